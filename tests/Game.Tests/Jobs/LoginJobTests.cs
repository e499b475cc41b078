using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class LoginJobTests
    {
        [Fact]
        public void SdkLoginNamesTheNewRoleAndReachesTheMenu()
        {
            using var server = new Server();
            string output = server.Play("sdk", "sdkuser",
                Server.Login, "show");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "sdkuser");
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"" + role.Name + "\"", output);
            Assert.DoesNotContain("玩家", role.Name); // the default name gave way to the random one
        }

        [Fact]
        public void InternalRegisterThenLoginReachesTheNameScreen()
        {
            using var server = new Server();
            string output = server.Play("internal", "inneruser", "wait 4", "click rigisterButton",
                "type rigisterIdInput inneruser", "type rigisterPassWord secret1", "type rigisterPassWord2 secret1",
                "click rigisterCommitButton", "wait 2", "click start", "wait 4", "show");
            Assert.Equal("secret1", server.Host.State.Accounts["inneruser"].Password);
            Assert.NotNull(server.Host.State.Accounts["inneruser"].Role);
            Assert.Contains("ChangeNamePanel/RandomNameBtn", output);
        }

        [Fact]
        public void RoleLeftUnnamedIsOfferedTheNameAgain()
        {
            using var server = new Server();
            server.Play("sdk", "unnamed", "wait 4");
            string output = server.Play("sdk", "unnamed", Server.Login, "show");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "unnamed");
            Assert.DoesNotContain("玩家", role.Name);
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"" + role.Name + "\"", output);
        }
    }
}
