/*
 * Drives one scripted client through each way into a fight, steering its snake with the joystick
 * until the final result and back to the menu, then checks the host's role state. The second test
 * leaves a fight midway and logs in twice more to see the rejoin offer and the menu afterwards.
 * Host settings are written before any Play, because the scripts' waits are sized to them.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class FightJobTests
    {
        /// <summary>
        /// Each row gives the button that starts a mode, the view its fight opens and a pattern for
        /// live state: "(?!2500)\d+/2500" needs a tower below its full 2500, and "00:(?!00)" a
        /// clock not yet at zero.
        /// </summary>
        [Theory]
        [InlineData("FightInBtn", "TeamFightMainView", @"towerName\(Clone\)/hpLabel text=""(?!2500)\d+/2500""")] // MATCH: a tower's health falls
        [InlineData("PiPeiInBtn", "FightMainView", "FightMainView/rank/item0/length text=\"20\"")] // FIGHT
        [InlineData("AwardBtn", "FightEatView", "FightEatView/topdes text=\"安全区")] // PUBG: the circle's countdown
        [InlineData("HappyBtn", "FightMainView", "FightMainView/time text=\"00:(?!00)")] // the item room, against the clock
        public void MatchLeadsIntoTheFightAndBackToTheMenu(string button, string main, string shown)
        {
            using var server = new Server();
            server.Host.State.RoomPlayers = 1;
            // A 10 s fight is over within the 6 s and 12 s waits that follow the first show, so
            // okBtn then finds the result screen.
            server.Host.State.FightSeconds = 10;
            // HappyBtn starts at once, AwardBtn needs startBtn, and the two matching modes go
            // through FightBtn, close its tip, pick the mode and press match.
            string[] match = button == "HappyBtn" ? new[] { "click HappyBtn" } : button == "AwardBtn" ? new[] { "click AwardBtn", "wait 2", "click startBtn" }
                : new[] { "click FightBtn", "wait 1", "click _FightTiShiClose", "wait 1", "click " + button, "wait 3", "click _matchingBtn" };
            // Three shows: mid-fight, after the result is accepted, and back on the menu.
            string output = server.Play("sdk", button, Server.Login, match,
                "wait 6", "show", "drag ball 0 100", "wait 12", "click okBtn", "wait 3", "show", "click back", "wait 4", "show");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == button);
            Assert.Contains("Camera/Center/" + main + "/", output);
            Assert.Matches(shown, output);
            Assert.Contains("JoyStickView/bg/ball", output);
            Assert.Contains("snakeName(Clone)/name text=\"" + role.Name + "\"", output);
            // The drag of 0 across and 100 up must leave the snake's angle at 90 and carry it past
            // y 200.
            Assert.True(role.Snake.angle == 90 && role.Snake.y > 200); // the joystick turned the snake upward
            Assert.Contains("FinalView/result text=\"", output);
            // Only the last show, taken after back, must hold the menu's name label.
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"" + role.Name + "\"", output.Split("\nCamera\n").Last());
        }

        [Fact]
        public void AFightLeftMidwayIsOfferedAgainAndRejoinedToItsEnd()
        {
            using var server = new Server();
            server.Host.State.RoomPlayers = 1;
            // The fight lasts 40 s, so the first session's script runs out once the snake appears,
            // leaving the fight unfinished.
            server.Host.State.FightSeconds = 40;
            string[] pick = { "click FightBtn", "wait 1", "click _FightTiShiClose", "wait 1", "click PiPeiInBtn" };
            server.Play("sdk", "rejoin", Server.Login, pick, "wait 3", "click _matchingBtn", "until 40 snakeName(Clone)/name", "wait 1");
            // Back at login: declined, the menu stays; a fight picked offers it again, and 加入 leads back in until its end.
            string back = server.Play("sdk", "rejoin", "until 60 重新连接", "show", "click closeBtn", "wait 2", "show", pick, "until 10 重新连接",
                "click okBtn", "until 40 snakeName(Clone)/name", "wait 1", "show", "until 60 战斗已结束", "click okBtn", "wait 3", "show");
            string after = server.Play("sdk", "rejoin", "until 60 MenuView/TweenTopLeft/NameLab", "wait 2", "show");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "rejoin");
            // Index 0 is the text before the first show, so shown[1] is the offer, [2] the menu
            // after declining, [3] the rejoined fight and [4] its end.
            string[] shown = back.Split("\nCamera\n");
            Assert.Contains("NoticePanel/content text=\"您有一局比赛未完成，是否加入？\"", shown[1]);
            Assert.Contains("MenuView/TweenTopLeft/NameLab", shown[2]);
            Assert.DoesNotContain("NoticePanel", shown[2]);
            Assert.Contains("snakeName(Clone)/name text=\"" + role.Name + "\"", shown[3]);
            Assert.Matches("FinalView/result text=\"[^\"]* " + role.Name + " ", shown[4]);
            Assert.Equal(1, role.Rounds); // the one fight, rejoined, gave its result once
            Assert.Contains("MenuView/TweenTopLeft/NameLab", after);
            Assert.DoesNotContain("重新连接", after);
        }
    }
}
