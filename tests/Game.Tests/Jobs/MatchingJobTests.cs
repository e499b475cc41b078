using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    public class MatchingJobTests
    {
        [Fact]
        public async Task TwoPlayersTeamUpChatCancelAndMatch()
        {
            using var server = new Server();
            server.Host.State.RoomPlayers = 2;
            // The mate waits on its menu for the invitation, then for the team's line and the room.
            var mate = Task.Run(() => server.Play("sdk", "mate", [.. Server.Login, "until 120 /okBtn", "click okBtn",
                "until 60 TeamPre0/_content text=\"hello\"", "show", "until 60 RunningPanel/item1", "show",
                "until 40 snakeName(Clone)/name", "wait 2", "show"]));
            server.Until(server.AtMenu("mate"));
            var b = server.Host.State.Roles.Values.Single(r => r.UserId == "mate");
            // The lead follows the mate, matches and cancels, invites the mate, says hello to the team and matches.
            string leader = server.Play("sdk", "lead", [.. Server.Login, "click FriendsBtn", "wait 1", "type _searchInput " + b.RoleId,
                "click _addBtn", "wait 1", "click Camera/Center/SocialPanel/_exit", "wait 1", "click FightBtn", "wait 1", "click _FightTiShiClose",
                "wait 1", "click PiPeiInBtn", "wait 3", "click _matchingBtn", "wait 4", "click _CanelMatch", "wait 2", "show",
                "click Camera/Center/MatchingView/content/matchFriendPanel/sv/wrap/item0/_inviteBtn", "until 60 Scrollview/item1/_playerInfo/_name",
                "show", "click _teamchatbtn", "wait 2", "type Camera/Center/ChatPanel/Win/TeamBG/_chatinput hello", "click _SendBtn", "wait 1",
                "click ExitChatBtn", "wait 3", "click _matchingBtn", "until 60 RunningPanel/item1", "show",
                "until 40 snakeName(Clone)/name", "drag ball 0 100", "wait 2", "show"]);
            string mated = await mate;
            var a = server.Host.State.Roles.Values.Single(r => r.UserId == "lead");
            string running = "RunningPanel/item0 text=\"" + a.Name + "\"\nCamera/Center/RunningPanel/item1 text=\"" + b.Name + "\"";
            Assert.DoesNotContain("ready/label", leader.Split("\nCamera\n")[1]); // matching cancelled
            Assert.Contains("Scrollview/item1/_playerInfo/_name text=\"" + b.Name + "\"", leader);
            Assert.Contains("Scrollview/item0/_playerInfo/_name text=\"" + a.Name + "\"", mated);
            Assert.Contains("TeamPre0/_content text=\"hello\"", mated);
            Assert.Contains(running, leader);
            Assert.Contains(running, mated);
            foreach (string game in new[] { leader, mated }) // one fight: both snakes in each game, no AI's
            {
                Assert.Contains("snakeName(Clone)/name text=\"" + a.Name + "\"\n", game);
                Assert.Contains("snakeName(Clone)/name text=\"" + b.Name + "\"\n", game);
                Assert.DoesNotContain("电脑甲", game);
            }
            Assert.True(a.Snake.angle == 90 && b.Snake.angle == 0); // the leader's joystick turned the leader's snake
        }
    }
}
