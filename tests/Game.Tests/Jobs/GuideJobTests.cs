/*
 * Plays a new role through naming and the tutorial to the menu, checking the step counter at each
 * show, then logs in again to see that the tutorial is not offered a second time. The second test
 * taps skip about once a frame while the guide's scene loads and expects the menu with no
 * exception and the guide recorded as passed.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class GuideJobTests
    {
        [Fact]
        public void NewRolePlaysTheTutorialToTheMenuAndIsNotOfferedItAgain()
        {
            using var server = new Server();
            // The drag moves the guide from step 2/7 to 3/7, four _next clicks bring it to 7/7,
            // and a fifth leaves for the menu.
            string[] shows = server.Play("sdk", "guideuser", "wait 4", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn", "wait 5", "show",
                "drag ball 50 0", "wait 1", "show", "click _next", "wait 1", "click _next", "wait 1", "click _next", "wait 1", "click _next", "wait 1", "show",
                "click _next", "wait 4", "show").Split("\nCamera\n");
            Assert.Contains("Guide(Clone)/_tip text=\"新手引导 2/7\"", shows[1]); // the guide scene is up: both snakes and the guide's screen
            Assert.Contains("snakeName(Clone)/name text=\"敌方小蛇\"", shows[1]);
            Assert.Contains("Camera/Center/GuideFight/fire", shows[1]);
            Assert.Contains("新手引导 3/7", shows[2]); // the joystick move the step asks for advanced it
            Assert.Contains("新手引导 7/7", shows[3]);
            Assert.Contains("Camera/Center/MenuView", shows[4]);
            Assert.DoesNotContain("Guide(Clone)", shows[4]);
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "guideuser");
            Assert.Equal("1:7", role.Guide); // the time-limit guide passed its last step
            // No naming steps are needed now: waiting alone reaches the menu.
            string again = server.Play("sdk", "guideuser", "wait 6", "show");
            Assert.Contains("Camera/Center/MenuView", again);
            Assert.DoesNotContain("Guide(Clone)", again);
        }

        [Fact]
        public void TutorialSkippedTheFrameItShowsLeavesForTheMenu()
        {
            using var server = new Server();
            // 150 pairs of a tap and a 0.034 s wait, about 5.1 s of taps, roughly one per frame at
            // 30 frames a second.
            string[] tapEachFrame = Enumerable.Repeat(new[] { "click _skip", "wait 0.034" }, 150).SelectMany(x => x).ToArray();
            string output = server.Play("sdk", "skipuser", "until 60 RandomNameBtn", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn",
                tapEachFrame, "until 60 MenuView/TweenTopLeft/NameLab", "show");
            Assert.Contains("Camera/Center/MenuView", output); // the guide's scene, still loading, is given up
            Assert.DoesNotContain("Exception", output);
            // Skipping records the same "1:7" as playing the guide through.
            Assert.Equal("1:7", server.Host.State.Roles.Values.Single(r => r.UserId == "skipuser").Guide);
        }
    }
}
