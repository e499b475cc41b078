using System.Linq;
using System.Threading.Tasks;
using GameServer;
using Xunit;

namespace Game.Tests
{
    public class MatchingJobTests
    {
        static readonly string[] ToMenu = { "wait 4", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn", "wait 4", "click _skip", "wait 4" };

        [Fact]
        public void TwoPlayersTeamUpChatCancelAndMatch()
        {
            using var server = new Server();
            Role a, b;
            lock (server.Host.State)
            {
                server.Host.State.RoomPlayers = 2;
                a = server.Host.State.CreateRole(server.Host.State.Accounts["lead"] = new Account { UserId = "lead", Password = "" });
                b = server.Host.State.CreateRole(server.Host.State.Accounts["mate"] = new Account { UserId = "mate", Password = "" });
                a.Friends.Add(b.RoleId);
            }
            var lead = Task.Run(() => server.Play("sdk", "lead", ToMenu.Concat(new[] {
                "click FightBtn", "wait 1", "click _FightTiShiClose", "wait 1", "click PiPeiInBtn", "wait 3",
                "click _matchingBtn", "wait 4", "click _CanelMatch", "wait 2", "show",
                "click Camera/Center/MatchingView/content/matchFriendPanel/sv/wrap/item0/_inviteBtn", "wait 9", "show",
                "click _teamchatbtn", "wait 2", "type Camera/Center/ChatPanel/Win/TeamBG/_chatinput hello", "click _SendBtn", "wait 1", "click ExitChatBtn", "wait 3",
                "click _matchingBtn", "wait 1", "show", "until 40 snakeName(Clone)/name", "drag ball 0 100", "wait 2", "show" }).ToArray()));
            string mate = server.Play("sdk", "mate", ToMenu.Concat(new[] { "wait 13", "click okBtn", "wait 8", "show", "wait 7", "show", "until 40 snakeName(Clone)/name", "wait 2", "show" }).ToArray());
            string leader = lead.Result, running = "RunningPanel/item0 text=\"" + a.Name + "\"\nCamera/Center/RunningPanel/item1 text=\"" + b.Name + "\"";
            Assert.DoesNotContain("ready/label", leader.Split("\nCamera\n")[1]); // matching cancelled
            Assert.Contains("Scrollview/item1/_playerInfo/_name text=\"" + b.Name + "\"", leader);
            Assert.Contains("Scrollview/item0/_playerInfo/_name text=\"" + a.Name + "\"", mate);
            Assert.Contains("TeamPre0/_content text=\"hello\"", mate);
            Assert.Contains(running, leader);
            Assert.Contains(running, mate);
            foreach (string game in new[] { leader, mate }) // one fight: both snakes in each game, no AI's
            {
                Assert.Contains("snakeName(Clone)/name text=\"" + a.Name + "\"\n", game);
                Assert.Contains("snakeName(Clone)/name text=\"" + b.Name + "\"\n", game);
                Assert.DoesNotContain("电脑甲", game);
            }
            Assert.True(a.Snake.angle == 90 && b.Snake.angle == 0); // the leader's joystick turned the leader's snake
        }
    }
}
