// Server stand-in: role login and creation (with the pushes that follow it), the role's records, names and the rename price, heartbeat and time sync.
using System;
using System.Linq;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>Names given so far, the first naming included: the client's changeNameNum.</summary>
        public int NameChanges;
    }

    public static class LoginHandlers
    {
        const int HeartReplyId = 1067;

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgRoleCreate>((s, m) => RoleLogin(state, s, m));
            server.On<CgRoleNameRandom>((s, m) => s.Send(new GcRoleNameRandom { name = state.RandomName(m.sex, s.Role) }));
            server.On<CgRoleNameChange>((s, m) => NameChange(state, s, m));
            server.On<CgHeart>((s, m) => s.Send(HeartReplyId, null));
            server.On<CgSyncTime>(MessFBId.EMSG_C2S_SYNC_TIME, (s, m) => s.Send(new GcSyncTime { now = ServerState.NowMs() }));
        }

        /// <summary>The account's role, made on its first login; then what the login needs.</summary>
        static void RoleLogin(ServerState state, Session s, CgRoleCreate m)
        {
            Account a;
            if (m.userId == null || !state.Accounts.TryGetValue(m.userId, out a) || (a.Sign != null && a.Sign != m.sign))
            {
                Console.WriteLine("game: refused role login of " + m.userId);
                s.Close();
                return;
            }
            s.Account = a;
            Role role = a.Role ?? state.CreateRole(a);
            state.Sessions[role.RoleId] = s;
            s.Send(new GcRoleCreate { newUser = role.New, roleInfo = Info(role) });
            s.Send(new GcRoleInfo { roleInfo = Info(role) });
            SettingHandlers.Push(s);
            SendRecords(s);
            s.Send(new GcNoviceBoot { content = role.Guide });
            s.SendBag();
            state.HandOutMail(role);
            s.Send(new GcEmailNum { num = role.Mails.Count(x => x.state == 0) });
            role.BulletinsDue = true;
            SeasonHandlers.Tell(s);
            ActivityHandlers.Tell(s);
            ChatHandlers.Tell(s);
            FightHandlers.Offer(state, s);
        }

        /// <summary>The role's counts in one message (the client keeps the last one sent): at login and again when one changes.</summary>
        public static void SendRecords(Session s)
        {
            Role r = s.Role;
            s.Send(new GcRoleRecords { lotteryNum = r.Draws.ToString(), changeNameNum = r.NameChanges, oneLotteryDataTime = RuneHandlers.FreeAt(r, 0),
                tenLotteryDataTime = RuneHandlers.FreeAt(r, 1), itemWinNum = r.ItemWins, boxCancelTime = r.BoxesDeleted });
        }

        /// <summary>The role's counts to its session, when it is online.</summary>
        public static void SendRecords(ServerState state, Role r)
        {
            Session s;
            if (state.Sessions.TryGetValue(r.RoleId, out s)) SendRecords(s);
        }

        /// <summary>errorCode 1 done, 2 name taken, 3 name not allowed, 4 too few diamonds for the rename's price. A new role's first
        /// naming and a face change (the name kept, from the head picker) are free; a rename costs the Setting table's freeNameNum
        /// price at the role's count of names given, the first naming included, as the client reads changeNameNum (1 free, 2 the
        /// third price, past the list its last).</summary>
        static void NameChange(ServerState state, Session s, CgRoleNameChange m)
        {
            Role role = s.Role;
            if (role == null || role.RoleId != m.roleId) return;
            string name = (m.name ?? "").Trim();
            int code = 1;
            if (name.Length == 0 || name.Length > 6) code = 3;
            else foreach (char c in name) if (!char.IsLetterOrDigit(c)) code = 3;
            if (code == 1 && state.NameTaken(name, role)) code = 2;
            bool named = role.New || name != role.Name;
            string[] prices = Tables.Settings.Find(x => x.key == "freeNameNum").value.Split(';');
            int price = named && !role.New ? int.Parse(prices[Math.Min(role.NameChanges, prices.Length - 1)]) : 0;
            if (code == 1 && role.Diamond < price) code = 4;
            if (code == 1)
            {
                if (named) role.NameChanges++;
                role.Diamond -= price;
                role.Name = name;
                role.Face = m.face ?? "";
                role.Sex = m.sex;
                role.New = false;
                if (price > 0) s.SendCurrency();
                if (named) SendRecords(s);
            }
            s.Send(new GcRoleNameChange { errorCode = code, name = role.Name, face = role.Face, sex = role.Sex });
        }

        public static PsRoleInfo Info(Role r)
        {
            PsRoleInfo info = new PsRoleInfo { roleId = r.RoleId, userId = r.UserId, name = r.Name, face = r.Face, sex = r.Sex, level = r.Level, exp = r.Exp, createTime = r.CreateTime,
                gold = r.Gold, diamond = r.Diamond, crystal = r.Crystal, rune = r.Rune, love = r.Love, signature = r.Signature, score = r.Score, detail = r.Detail() };
            info.detail.fans = r.Fans;
            return info;
        }
    }
}
