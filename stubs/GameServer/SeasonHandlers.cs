// Server stand-in: the seasons of the game's Season table: each role's ladder score, the end of a season with its grade award given once and its fights' counts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LitJson;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>The ladder score of the running season; its grade is the Belt row reached.</summary>
        public int Score;
        /// <summary>Ended seasons: id -> {"score", "ranking"}, as GcRoleInfo.season carries them.</summary>
        public readonly Dictionary<string, Dictionary<string, int>> Seasons = new Dictionary<string, Dictionary<string, int>>();
        /// <summary>Seasons whose award the role has been given.</summary>
        public readonly HashSet<string> SeasonAwards = new HashSet<string>();
        /// <summary>The end of a season the role has not been told of yet.</summary>
        public GcSeasonOver SeasonOver;
        /// <summary>Fights won in the team rooms (FIGHT, MATCH: the season's 对战 wins).</summary>
        public int TeamWins;
        /// <summary>The season's counts as they stood when the running season began.</summary>
        public Dictionary<string, int> SeasonFrom = new Dictionary<string, int>();
    }

    public partial class ServerState
    {
        public int SeasonId = 1;
        public Timer SeasonTimer;
    }

    public static class SeasonHandlers
    {
        static readonly List<Season> SeasonRows = Tables.Load<Season>("Season");
        static readonly List<Belt> Belts = Tables.Load<Belt>("Belt");
        /// <summary>Setting: a season ends every SEASON_SECONDS seconds; unset, it runs until the table's end.</summary>
        public static int Seconds = int.TryParse(Environment.GetEnvironmentVariable("SEASON_SECONDS"), out int n) ? n : 0;

        public static void Register(GameTcpServer server, ServerState state)
        {
            DateTime now = DateTime.Now;
            Season running = SeasonRows.Find(x => DateTime.Parse(x.startTime) <= now && now <= DateTime.Parse(x.endTime));
            if (running != null) state.SeasonId = int.Parse(running.id);
            if (Seconds > 0) state.SeasonTimer = new Timer(_ => { lock (state) End(state); }, null, Seconds * 1000, Seconds * 1000);
        }

        /// <summary>The Belt row id reached by a score, 0 below the first.</summary>
        public static int Grade(int score)
        {
            Belt b = Belts.LastOrDefault(x => score >= x.score);
            return b == null ? 0 : int.Parse(b.id);
        }

        /// <summary>Ends the running season: keeps each role's score and place, gives the reached grade's award once,
        /// moves this season's counts to the last season's (its ranks; its fights' kills, mvps, team and item room wins in the end's
        /// message), and tells the roles (those offline at their next login);
        /// after a season without a table row (no awards) it sends the new season's id negated, as the client reads it.</summary>
        public static void End(ServerState state)
        {
            string id = state.SeasonId.ToString();
            Season row = SeasonRows.Find(x => x.id == id);
            var ladder = RankHandlers.Ordered(state, PsRankGroup.RANK_CURRENT, PsRankType.RANK_LADDER);
            for (int place = 0; place < ladder.Count; place++)
            {
                Role r = ladder[place].Role;
                r.Seasons[id] = new Dictionary<string, int> { { "score", r.Score }, { "ranking", place + 1 } };
                if (row != null && r.SeasonAwards.Add(id)) Award(r, row);
                foreach (var k in r.Ranks.Keys.Where(k => k.Item1 == PsRankGroup.RANK_LAST).ToList()) r.Ranks.Remove(k);
                foreach (var k in r.Ranks.Keys.Where(k => k.Item1 == PsRankGroup.RANK_CURRENT).ToList())
                {
                    r.Ranks[(PsRankGroup.RANK_LAST, k.Item2)] = r.Ranks[k];
                    r.Ranks.Remove(k);
                }
                r.Ranks[(PsRankGroup.RANK_LAST, PsRankType.RANK_LADDER)] = r.Score;
                var past = Counts(r);
                foreach (string k in past.Keys.ToList()) past[k] -= r.SeasonFrom.TryGetValue(k, out int from) ? from : 0;
                foreach (var kv in r.Seasons[id]) past[kv.Key] = kv.Value;
                r.SeasonOver = new GcSeasonOver { result = row != null ? int.Parse(id) : -(int.Parse(id) + 1), lastSeason = JsonMapper.ToJson(past) };
            }
            foreach (Role r in state.Roles.Values) r.SeasonFrom = Counts(r);
            state.SeasonId++;
            foreach (Session s in state.Sessions.Values.ToList()) Tell(s);
        }

        /// <summary>The counts the season's end tells of, as the role's fights have made them so far.</summary>
        static Dictionary<string, int> Counts(Role r)
        {
            return new Dictionary<string, int> { { "killcount", r.Kills }, { "mvp", r.Mvp }, { "duizhanWinCount", r.TeamWins }, { "itemWinNumber", r.ItemWins } };
        }

        /// <summary>A fight of the role's played to its end (its results counted): a team room's win counts too; the role's records
        /// go to it again.</summary>
        public static void Fought(ServerState state, Role r, bool teamWin)
        {
            if (teamWin) r.TeamWins++;
            LoginHandlers.SendRecords(state, r);
        }

        /// <summary>Tells the session's role of the season that ended since it last heard; called at role login too.</summary>
        public static void Tell(Session s)
        {
            Role r = s.Role;
            if (r == null || r.SeasonOver == null) return;
            s.Send(r.SeasonOver);
            r.SeasonOver = null;
            s.SendCurrency();
            s.SendBag();
        }

        /// <summary>The grade's row award ("goods|count;..."), and the season's own goods when its score is reached.</summary>
        static void Award(Role r, Season row)
        {
            int grade = Grade(r.Score);
            string goods = grade > 0 ? (string)typeof(Season).GetField("scoreReward" + grade)?.GetValue(row) : null;
            if (r.Score >= row.currencyScore) goods = row.currencyRewards + ";" + goods;
            foreach (string g in ShopHandlers.Split(goods))
            {
                string[] p = g.Split('|');
                if (p.Length == 2) ShopHandlers.Give(r, p[0], int.Parse(p[1]));
            }
        }
    }
}
