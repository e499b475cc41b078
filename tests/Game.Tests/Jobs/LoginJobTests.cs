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
                "wait 4", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn", "wait 4", "click _skip", "wait 4", "show");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "sdkuser");
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"" + role.Name + "\"", output);
            Assert.DoesNotContain("玩家", role.Name); // the default name gave way to the random one
        }
    }
}
