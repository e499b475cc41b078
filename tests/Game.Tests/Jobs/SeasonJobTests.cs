using System.Linq;
using GameServer;
using Xunit;

namespace Game.Tests
{
    public class SeasonJobTests
    {
        [Fact]
        public void SeasonShowsGradeEndsWithAwardsOnceAndTheLadderTop()
        {
            using var server = new Server();
            var state = server.Host.State;
            string[] newRole = { "wait 4", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn", "wait 4", "click _skip", "wait 4" };
            string first = server.Play("sdk", "seasona", newRole.Concat(new[] { "click _SeasonBtn", "wait 2", "show" }).ToArray());
            Role a = state.Roles.Values.Single(r => r.UserId == "seasona");
            Role b = state.CreateRole(state.Accounts["seasonb"] = new Account { UserId = "seasonb", Password = "" });
            a.Score = 1300; // green belt (3) and the season's own goods (1000); b stays white (1)
            int diamond = a.Diamond, gold = b.Gold;
            SeasonHandlers.End(state);
            Assert.Equal(diamond + 50 + 100, a.Diamond); // green's award and the season's own, not black's
            Assert.Equal(gold + 500, b.Gold);
            Assert.Contains("1", b.SeasonAwards);
            Assert.Contains("SeasonPanel/NowSeasonLab text=\"1\"", first);
            Assert.Contains("SeasonPanel/SV/Wrap/card0/now", first); // a new role's grade is the first card
            Assert.Contains("SeasonPanel/SV/Wrap/card0/iconmid/num text=\"x500\"", first);
            string output = server.Play("sdk", "seasonb", newRole.Concat(new[] { "wait 2", "show", "click goon", "wait 3", "show",
                "click goon", "wait 2", "show", "click sureBtn", "wait 2", "show" }).ToArray());
            string[] shows = output.Split("\nCamera\n").Skip(1).ToArray();
            Assert.Contains("PopSeason/first/name text=\"第1赛季结束\"", shows[0]);
            Assert.Contains("PopSeason/third/grid/rank0/name text=\"" + a.Name + "\"", shows[1]);
            Assert.Contains("PopSeason/third/grid/rank1/name text=\"" + b.Name + "\"", shows[1]);
            Assert.Contains("PopPanel/grid/item0/num text=\"X500\"", shows[2]);
            Assert.Contains("PopSeason/final/name text=\"第2赛季开启\"", shows[3]);
        }
    }
}
