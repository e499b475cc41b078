/*
 * Logs a new role in through the sdk path, checks the random name it gets, then renames three
 * times to see the price climb from free to 50 and then 100, the last refused. Another test
 * registers through the internal path, and a third leaves a role unnamed and logs in again to be
 * offered the name screen.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class LoginJobTests
    {
        [Fact]
        public void SdkLoginNamesTheNewRoleAndReachesTheMenuThenRenamesFreeOnceThenForDiamonds()
        {
            using var server = new Server();
            const string Rename = "click ChangeNameBtn"; // the screen opens with a random name in its input
            // Diamonds trace as 100 at start, 50 after the paid rename, and 50 is below the third
            // price of 100.
            string output = server.Play("sdk", "sdkuser",
                Server.Login, "show", "click PlayerInfoBtn", "wait 3", Rename, "wait 2", "show", "click SureChangeNameBtn", "wait 0.5", "show", "wait 2",
                Rename, "wait 2", "show", "click SureChangeNameBtn", "wait 1", "click _payBtn", "wait 2", Rename, "wait 2", "click SureChangeNameBtn", "wait 0.3", "show");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "sdkuser");
            // Skip(1) drops the text before the first show, so shows[0] is the first show itself.
            string[] shows = output.Split("\nCamera\n").Skip(1).ToArray();
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"", shows[0]);
            Assert.DoesNotContain("MenuView/TweenTopLeft/NameLab text=\"玩家", shows[0]); // the default name gave way to the random one
            Assert.Contains("SureChangeNameBtn/SureChangeNameLab text=\"免 费\"", shows[1]);
            Assert.DoesNotContain("ChangeNamePanel/BoyBtn", shows[1]); // the gender buttons are a new role's only
            Assert.Contains("TipsPanel/move/text text=\"恭喜改名成功\"", shows[2]);
            Assert.Contains("SureChangeNameBtn/RMBValue text=\"50\"", shows[3]);
            Assert.Contains("SureChangeNameBtn/RMBValue text=\"100\"", shows[4]);
            Assert.Contains("TipsPanel/move/text text=\"点券不足\"", shows[4]);
            Assert.Equal(50, role.Diamond); // the second rename cost 50, the third was refused
            Assert.Equal(1, role.Sex); // the free rename kept the boy chosen when the role was named
            Assert.Contains("PlayerInfoNewPanel/body/BasicInfoBG/NameLab text=\"" + role.Name + "\"", shows[4]);
        }

        [Fact]
        public void InternalRegisterThenLoginReachesTheNameScreen()
        {
            using var server = new Server();
            // Registering takes the id and the same password twice; start then logs in with them.
            string output = server.Play("internal", "inneruser", "wait 4", "click rigisterButton",
                "type rigisterIdInput inneruser", "type rigisterPassWord secret1", "type rigisterPassWord2 secret1",
                "click rigisterCommitButton", "wait 2", "click start", "wait 4", "show");
            // The account is keyed by the user id and holds the password as typed.
            Assert.Equal("secret1", server.Host.State.Accounts["inneruser"].Password);
            Assert.NotNull(server.Host.State.Accounts["inneruser"].Role);
            Assert.Contains("ChangeNamePanel/RandomNameBtn", output);
        }

        [Fact]
        public void RoleLeftUnnamedIsOfferedTheNameAgain()
        {
            using var server = new Server();
            // This session ends after 4 s without naming, leaving the role with its default name.
            server.Play("sdk", "unnamed", "wait 4");
            string output = server.Play("sdk", "unnamed", Server.Login, "show");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "unnamed");
            // Naming on the second login replaced the default "玩家" name.
            Assert.DoesNotContain("玩家", role.Name);
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"" + role.Name + "\"", output);
        }
    }
}
