// Server stand-in: a role's information: signature, photos, flowers given and received, fight records.
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        public string Signature = "";
        public int Flowers;
        /// <summary>Flowers received by giver role id.</summary>
        public readonly Dictionary<string, int> FlowersFrom = new Dictionary<string, int>();
        /// <summary>Photo slots 0-3: the picture (base64 as sent), null when empty.</summary>
        public readonly string[] Photos = new string[4];

        public PsRoleDetail Detail() { return new PsRoleDetail { flowers = Flowers, fightScore = FightScore, mvp = Mvp, roundCount = Rounds, killNum = Kills }; }
    }

    public static class PlayerInfoHandlers
    {
        const int SignMax = 30, SignDone = 5, SignRefused = 6, SignError = 7, SaveReplyId = 1874, DelReplyId = 1876;

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgSignChange>((s, m) => Sign(s, m));
            server.On<CgFriendSendFlowerRank>((s, m) => FlowerRank(state, s, m));
            server.On<CgFriendSendGift>((s, m) => SendFlowers(state, s, m));
            server.On<CgGetPhoto>((s, m) => GetPhotos(state, s, m));
            server.On<CgSavePhoto>((s, m) => { if (s.Role != null && m.index >= 0 && m.index < 4 && !string.IsNullOrEmpty(m.photo)) { s.Role.Photos[m.index] = m.photo; s.Send(SaveReplyId, null); } });
            server.On<CgDelPhoto>((s, m) => { if (s.Role != null && m.index >= 0 && m.index < 4) { s.Role.Photos[m.index] = null; s.Send(DelReplyId, null); } });
        }

        /// <summary>The role's information with its ladder place and past seasons.</summary>
        public static GcRoleInfo RoleInfo(ServerState state, Role r)
        {
            int place = RankHandlers.Ordered(state, PsRankGroup.RANK_CURRENT, PsRankType.RANK_LADDER).FindIndex(x => x.Role == r);
            return new GcRoleInfo { roleInfo = LoginHandlers.Info(r), rank = place + 1, season = LitJson.JsonMapper.ToJson(r.Seasons) };
        }

        /// <summary>errorCode 5 kept, 6 refused (too long or a line break), 7 not the asker's own role.</summary>
        static void Sign(Session s, CgSignChange m)
        {
            Role r = s.Role;
            if (r == null) return;
            string sign = m.sign ?? "";
            int code = r.RoleId != m.roleId ? SignError : sign.Length > SignMax || sign.IndexOfAny(new[] { '\n', '\r' }) >= 0 ? SignRefused : SignDone;
            if (code == SignDone) r.Signature = sign;
            s.Send(new GcSignChange { errorCode = code });
        }

        /// <summary>Who gave the role flowers, most first.</summary>
        static void FlowerRank(ServerState state, Session s, CgFriendSendFlowerRank m)
        {
            Role r;
            if (s.Role == null || !state.Roles.TryGetValue(m.roleId ?? "", out r)) return;
            GcFriendSendFlowerRank gc = new GcFriendSendFlowerRank();
            foreach (var kv in r.FlowersFrom.OrderByDescending(kv => kv.Value))
            {
                Role giver;
                if (state.Roles.TryGetValue(kv.Key, out giver)) gc.info.Add(RankHandlers.Entry(giver, kv.Value));
            }
            s.Send(gc);
        }

        /// <summary>Each flower costs the giver one love; errorCode 0 given, 1 not enough love, 2 no such other role.</summary>
        static void SendFlowers(ServerState state, Session s, CgFriendSendGift m)
        {
            Role me = s.Role, to = null;
            if (me == null) return;
            int code = m.num < 1 || !state.Roles.TryGetValue(m.roleId ?? "", out to) || to == me ? 2 : me.Love < m.num ? 1 : 0;
            if (code == 0)
            {
                me.Love -= m.num;
                to.Flowers += m.num;
                int given;
                to.FlowersFrom.TryGetValue(me.RoleId, out given);
                to.FlowersFrom[me.RoleId] = given + m.num;
                RankHandlers.Add(to, PsRankType.RANK_FLOWER, m.num);
                RankHandlers.Add(me, PsRankType.RANK_SEND_GIFT, m.num);
            }
            s.Send(new GcFriendSendGift { errorCode = code });
            s.SendCurrency();
        }

        /// <summary>The role's photo slots as "0.jpg_2.jpg" with their review states "1_1" (the stand-in passes every photo).</summary>
        static void GetPhotos(ServerState state, Session s, CgGetPhoto m)
        {
            Role r;
            if (s.Role == null || !state.Roles.TryGetValue(m.roleId ?? "", out r)) return;
            var slots = Enumerable.Range(0, 4).Where(i => r.Photos[i] != null).ToList();
            s.Send(new GcGetPhoto { photos = string.Join("_", slots.Select(i => i + ".jpg")), revieweds = string.Join("_", slots.Select(i => "1")) });
        }
    }
}
