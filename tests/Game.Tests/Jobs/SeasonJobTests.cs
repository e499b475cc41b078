/*
 * Ends seasons on the host while roles are logged in and checks the end-of-season pop-up: its
 * title, the ladder led by the role that won a fight, the award and the next season's opening. A
 * second end, triggered after a signature is saved, must show the pop-up afresh for the following
 * season.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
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
            state.RoomPlayers = 1;
            state.FightSeconds = 5;
            // The fight runs in the background so role a can open the season panel meanwhile.
            var fight = Task.Run(() => server.Play("sdk", "seasonb", Server.Login, Server.Fight3v3, "click back", "wait 4"));
            string first = server.Play("sdk", "seasona", Server.Login, "until 30 _SeasonBtn", "click _SeasonBtn", "until 20 NowSeasonLab", "show");
            fight.Wait(); // b won a fight: its score leads the ladder
            Role a = state.Roles.Values.Single(r => r.UserId == "seasona"), b = state.Roles.Values.Single(r => r.UserId == "seasonb");
            // Ending season 1 here, after both sessions are done, leaves its pop-up for each
            // role's next login.
            SeasonHandlers.End(state);
            Assert.Contains("SeasonPanel/NowSeasonLab text=\"1\"", first);
            Assert.Contains("SeasonPanel/SV/Wrap/card0/now", first); // a new role's grade is the first card
            Assert.Contains("SeasonPanel/SV/Wrap/card0/iconmid/num text=\"x500\"", first);
            // Each run of these steps gives four shows: the title, the ladder, the award and the
            // next season's opening.
            string[] popUp = { "until 60 first/goon", "show", "click goon", "until 20 third/goon", "until 20 rank0/name text=\"" + b.Name, "show", "click goon", "until 20 sureBtn", "show",
                "click sureBtn", "until 20 final/btn", "show", "click Camera/Center/PopSeason/final/btn" };
            Func<bool> signedThenSeasonEnds = () => // the second season ends while the role, still logged in, is on its info screen
            {
                // Ends nothing and returns false until b's signature reads "s2"; then it ends the
                // season under the state's lock and returns true.
                lock (state) { if (b.Signature != "s2") return false; SeasonHandlers.End(state); return true; }
            };
            string output = server.Play("sdk", "seasonb", popUp, "click PlayerInfoBtn", "wait 3", "type Sign s2", signedThenSeasonEnds, "click ExitBtn", popUp);
            // Skip(1) drops the text before the first show; shows 0 to 3 belong to the first
            // pop-up, 4 to 7 to the second.
            string[] shows = output.Split("\nCamera\n").Skip(1).ToArray();
            Assert.Contains("mvp1\nduizhanWinCount1\nitemWinNumber0\nscore30\n", output); // the season's fight, in the counts the pop-up logs
            Assert.Contains("PopSeason/first/name text=\"第1赛季结束\"", shows[0]);
            Assert.Contains("PopSeason/third/grid/rank0/name text=\"" + b.Name + "\"", shows[1]);
            Assert.Contains("PopSeason/third/grid/rank1/name text=\"" + a.Name + "\"", shows[1]);
            Assert.Contains("PopPanel/grid/item0/num text=\"X500\"", shows[2]);
            Assert.Contains("PopSeason/final/name text=\"第2赛季开启\"", shows[3]);
            Assert.Contains("PopSeason/first/name text=\"第2赛季结束\"", shows[4]); // the second end, shown afresh
            Assert.Contains("PopSeason/third/grid/rank0/name text=\"" + b.Name + "\"", shows[5]);
            Assert.Contains("PopSeason/final/name text=\"第3赛季开启\"", shows[7]);
        }
    }
}
