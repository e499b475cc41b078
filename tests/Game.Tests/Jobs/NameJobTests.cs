using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class NameJobTests
    {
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
