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
                "click _matchingBtn", "wait 1", "show" }).ToArray()));
            string mate = server.Play("sdk", "mate", ToMenu.Concat(new[] { "wait 13", "click okBtn", "wait 8", "show", "wait 7", "show" }).ToArray());
            string leader = lead.Result, running = "RunningPanel/item0 text=\"" + a.Name + "\"\nCamera/Center/RunningPanel/item1 text=\"" + b.Name + "\"";
            Assert.DoesNotContain("ready/label", leader.Split("\nCamera\n")[1]); // matching cancelled
            Assert.Contains("Scrollview/item1/_playerInfo/_name text=\"" + b.Name + "\"", leader);
            Assert.Contains("Scrollview/item0/_playerInfo/_name text=\"" + a.Name + "\"", mate);
            Assert.Contains("TeamPre0/_content text=\"hello\"", mate);
            Assert.Contains(running, leader);
            Assert.Contains(running, mate);
        }
    }
}
