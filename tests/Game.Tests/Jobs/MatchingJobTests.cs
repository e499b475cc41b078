using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    public class MatchingJobTests
    {
        [Fact]
        public async Task TwoPlayersTeamUpChatCancelMatchAndKill()
        {
            using var server = new Server();
            server.Host.State.RoomPlayers = 2;
            server.Host.State.FightSeconds = 15;
            // The mate waits on its menu for the invitation, then for the team's line and the room; it opens the scoreboard,
            // sees the lead die, and after the fight its player information.
            var mate = Task.Run(() => server.Play("sdk", "mate", [.. Server.Login, "until 120 /okBtn", "click okBtn",
                "until 60 TeamPre0/_content text=\"hello\"", "show", "until 60 RunningPanel/item1", "show",
                "until 40 snakeName(Clone)/name", "click rankBtn", "until 20 item5/death text=\"1\"", "wait 4", "show",
                "until 30 okBtn", "click okBtn", "wait 3", "click back", "wait 4", "click PlayerInfoBtn", "wait 3", "click MyInfoBtn", "wait 2", "show"]));
            server.Until(server.AtMenu("mate"));
            var b = server.Host.State.Roles.Values.Single(r => r.UserId == "mate");
            // The lead follows the mate, matches and cancels, invites the mate, says hello to the team and matches (a 5v5);
            // in the fight it opens the scoreboard and turns its snake into the mate's, beside it.
            string leader = server.Play("sdk", "lead", [.. Server.Login, "click FriendsBtn", "wait 1", "type _searchInput " + b.RoleId,
                "click _addBtn", "wait 1", "click Camera/Center/SocialPanel/_exit", "wait 1", "click FightBtn", "wait 1", "click _FightTiShiClose",
                "wait 1", "click FightInBtn", "wait 3", "click _matchingBtn", "wait 4", "click _CanelMatch", "wait 2", "show",
                "click Camera/Center/MatchingView/content/matchFriendPanel/sv/wrap/item0/_inviteBtn", "until 60 Scrollview/item1/_playerInfo/_name",
                "show", "click _teamchatbtn", "wait 2", "type Camera/Center/ChatPanel/Win/TeamBG/_chatinput hello", "click _SendBtn", "wait 1",
                "click ExitChatBtn", "wait 3", "click _matchingBtn", "until 60 RunningPanel/item1", "show",
                "until 40 snakeName(Clone)/name", "click rankBtn", "drag ball 0 100", "until 20 item5/death text=\"1\"", "wait 4", "show"]);
            string mated = await mate;
            var a = server.Host.State.Roles.Values.Single(r => r.UserId == "lead");
            string running = "RunningPanel/item0 text=\"" + a.Name + "\"\nCamera/Center/RunningPanel/item1 text=\"" + b.Name + "\"";
            Assert.DoesNotContain("ready/label", leader.Split("\nCamera\n")[1]); // matching cancelled
            Assert.Contains("Scrollview/item1/_playerInfo/_name text=\"" + b.Name + "\"", leader);
            Assert.Contains("Scrollview/item0/_playerInfo/_name text=\"" + a.Name + "\"", mated);
            Assert.Contains("TeamPre0/_content text=\"hello\"", mated);
            Assert.Contains(running, leader);
            Assert.Contains(running, mated);
            // One fight: both snakes in each game (the lead's reborn), no AI's; the lead's joystick turned its head into the mate's body:
            // the mate's kill and the lead's death on both scoreboards.
            foreach (string game in new[] { leader, mated })
            {
                string fight = game.Split("\nCamera\n").First(show => show.Contains("TeamRankView"));
                Assert.Contains("snakeName(Clone)/name text=\"" + a.Name + "\"\n", fight);
                Assert.Contains("snakeName(Clone)/name text=\"" + b.Name + "\"\n", fight);
                Assert.DoesNotContain("电脑甲", game);
                Assert.Contains("red/item5/name text=\"" + a.Name + "\"\nCamera/Center/TeamRankView/red/item5/kill text=\"0\"\nCamera/Center/TeamRankView/red/item5/death text=\"1\"", fight);
                Assert.Contains("red/item6/name text=\"" + b.Name + "\"\nCamera/Center/TeamRankView/red/item6/kill text=\"1\"\nCamera/Center/TeamRankView/red/item6/death text=\"0\"", fight);
                Assert.Contains("TeamRankView/red/total text=\"1\"", fight);
                Assert.Contains("TeamRankView/blue/total text=\"0\"", fight);
            }
            Assert.Contains("TeamFightMainView/kill text=\"1\"", mated); // the killer's kill label
            Assert.Contains("NumberBG/FourLab text=\"1\"", mated.Split("\nCamera\n").Last()); // and, after the fight, its player information
        }
    }
}
