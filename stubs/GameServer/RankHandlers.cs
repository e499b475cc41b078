// Server stand-in: the rank lists: the roles held, ordered by the asked type's value in the asked period.
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>Counted values by period and type; no entry means not ranked there. The ladder is the score.</summary>
        public readonly Dictionary<(PsRankGroup, PsRankType), long> Ranks = new Dictionary<(PsRankGroup, PsRankType), long>();
        public DateTime RankDay;
    }

    public static class RankHandlers
    {
        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgRankGet>((s, m) => { if (s.Role != null) s.Send(List(state, s.Role, m.group, m.type, m.start, m.end)); });
        }

        /// <summary>Adds n to a role's value of type t today, this season and in all time.</summary>
        public static void Add(Role r, PsRankType t, long n)
        {
            NewDay(r);
            foreach (PsRankGroup g in new[] { PsRankGroup.RANK_DAY, PsRankGroup.RANK_CURRENT, PsRankGroup.RANK_ALL })
            {
                long v;
                r.Ranks.TryGetValue((g, t), out v);
                r.Ranks[(g, t)] = v + n;
            }
        }

        static void NewDay(Role r)
        {
            if (r.RankDay == DateTime.Today) return;
            r.RankDay = DateTime.Today;
            foreach (var k in r.Ranks.Keys.Where(k => k.Item1 == PsRankGroup.RANK_DAY).ToList()) r.Ranks.Remove(k);
        }

        /// <summary>A role's value, null when it has none there.</summary>
        public static long? Value(Role r, PsRankGroup g, PsRankType t)
        {
            NewDay(r);
            long v;
            bool held = r.Ranks.TryGetValue((g, t), out v);
            if (t == PsRankType.RANK_LADDER && g != PsRankGroup.RANK_LAST) return g == PsRankGroup.RANK_ALL ? Math.Max(v, r.Score) : r.Score;
            return held ? v : (long?)null;
        }

        /// <summary>The roles holding a value, highest first (earlier roles first on ties).</summary>
        public static List<(Role Role, long Value)> Ordered(ServerState state, PsRankGroup g, PsRankType t)
        {
            return state.Roles.Values.Select(r => (r, v: Value(r, g, t))).Where(x => x.v != null)
                .Select(x => (x.r, x.v.Value)).OrderByDescending(x => x.Item2).ThenBy(x => x.r.CreateTime).ToList();
        }

        /// <summary>Places start..end (0-based, inclusive) and the asker's own place, -1 when not ranked.</summary>
        public static GcRankGet List(ServerState state, Role me, PsRankGroup g, PsRankType t, int start, int end)
        {
            var all = Ordered(state, g, t);
            GcRankGet gc = new GcRankGet { selfRank = all.FindIndex(x => x.Role == me) };
            for (int i = Math.Max(0, start); i <= end && i < all.Count; i++) gc.members.Add(Entry(all[i].Role, all[i].Value));
            if (gc.selfRank >= 0) gc.selfInfo = Entry(me, all[gc.selfRank].Value);
            return gc;
        }

        public static PsRoleRankInfo Entry(Role r, long value) { return new PsRoleRankInfo { roleInfo = LoginHandlers.Info(r), value = value }; }
    }
}
