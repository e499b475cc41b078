/*
 * Checks the rank panel for two roles: A wins a 3v3 alone in a one-player room, then B opens the
 * ladder, the flower list, this season's ladder and the all-time ladder.
 */
using System.Linq;
using GameServer;
using Xunit;

namespace Game.Tests
{
    public class RankJobTests
    {
        [Fact]
        public void RankListsBothRolesInOrderPerTypeAndPeriod()
        {
            using var server = new Server();
            server.Host.State.RoomPlayers = 1;
            server.Host.State.FightSeconds = 5;
            server.Play("sdk", "ranka", Server.Login, Server.Fight3v3); // a 3v3 won: the ladder's 30
            Role a = server.Host.State.Roles.Values.Single(r => r.UserId == "ranka");
            string output = server.Play("sdk", "rankb", Server.Login, "click RankBtn", "wait 2", "show",
                "click FlowerBtn", "wait 2", "show", "click ScoreBtn", "wait 1",
                "click HistoryBtn", "click ThisBtn", "wait 2", "show", "click HistoryBtn", "wait 2", "show"); // switched before the reply
            Role b = server.Host.State.Roles.Values.Single(r => r.UserId == "rankb");
            // Splitting on the panel's root line gives one section per show, so four shows give
            // four sections.
            string[] shows = output.Split("Camera/Center/RankPanel\n").Skip(1).ToArray();
            Assert.Equal(4, shows.Length);
            string grid = "RankPanel/body/scroll/grid/";
            Assert.Contains(grid + "item0/name text=\"" + a.Name + "\"", shows[0]);
            Assert.Contains(grid + "item0/value text=\"30\"", shows[0]);
            Assert.Contains(grid + "item1/name text=\"" + b.Name + "\"", shows[0]);
            // B has no score yet, so it sits second, under A's 30.
            Assert.Contains("RankPanel/body/self/rank text=\"2\"", shows[0]);
            Assert.DoesNotContain(grid + "item", shows[1]); // nobody has received flowers
            // With no flowers given, B's own rank shows the not-ranked label.
            Assert.Contains("RankPanel/body/self/rank text=\"未上榜\"", shows[1]);
            Assert.Contains(grid + "item0/value text=\"30\"", shows[2]); // this season's ladder, without the all-time one's reply
            // Only two roles exist, so a third row could only come from the all-time reply being
            // added to this season's grid.
            Assert.DoesNotContain(grid + "item2", shows[2]);
            Assert.Contains(grid + "item0/value text=\"30\"", shows[3]); // the all-time ladder, asked anew
            Assert.DoesNotContain(grid + "item2", shows[3]);
        }
    }
}
