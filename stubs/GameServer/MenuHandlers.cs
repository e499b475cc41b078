// Server stand-in: what the main menu reads: role info, bulletins, level rewards and mail.
using System.Collections.Generic;
using System.Linq;
using FrameBase.Sheet;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>The levels up to this one have had their reward handed out.</summary>
        public int RewardLevel = 1;
        /// <summary>Set at role login: the bulletins go out when the menu first asks for the role.</summary>
        public bool BulletinsDue;
        public readonly List<PsEmail> Mails = new List<PsEmail>();
        /// <summary>How many of the server's mails for every role this role has been given.</summary>
        public int MailsGiven;
    }

    public partial class ServerState
    {
        /// <summary>Bulletins (NOTICE_COMMON) shown on each role's menu once a login.</summary>
        public readonly List<string> Bulletins = new List<string>();
        int _nextMailId = 1;
        /// <summary>Mails for every role (--mail): title, content, goods.</summary>
        readonly List<string[]> _mailsForAll = new List<string[]>();

        /// <summary>A mail for every role: given now to each, and to a role made later at its login.</summary>
        public void HandOutMail(string[] mail)
        {
            _mailsForAll.Add(mail);
            foreach (Role r in Roles.Values) HandOutMail(r);
        }

        /// <summary>Gives the role the mails for every role it has not had yet.</summary>
        public void HandOutMail(Role r)
        {
            for (; r.MailsGiven < _mailsForAll.Count; r.MailsGiven++)
            {
                string[] m = _mailsForAll[r.MailsGiven];
                Mail(r, m[0], m[1], "系统", ShopHandlers.Split(m[2]).Select(g => new PsSimpleGoods { metaId = g.Split('|')[0], count = int.Parse(g.Split('|')[1]) }).ToArray());
            }
        }

        /// <summary>Puts a mail in the role's box and tells the role if it is online.</summary>
        public void Mail(Role r, string title, string content, string sender, params PsSimpleGoods[] rewards)
        {
            PsEmail m = new PsEmail { id = (_nextMailId++).ToString(), title = title, content = content, sender = sender, time = NowMs() };
            m.rewards.AddRange(rewards);
            r.Mails.Add(m);
            Session s;
            if (Sessions.TryGetValue(r.RoleId, out s)) s.Send(MenuHandlers.NewMailId, null);
        }
    }

    public static class MenuHandlers
    {
        public const int NewMailId = 1504;
        static readonly List<Level> Levels = Tables.Load<Level>("Level");

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgRoleInfo>((s, m) => RoleInfo(state, s, m));
            server.On<CgLevelReward>(1143, (s, m) => { if (s.Role != null) LevelReward(s); });
            server.On<CgEmailList>(1502, (s, m) => { if (s.Role != null) { var l = new GcEmailList(); l.emails.AddRange(s.Role.Mails); s.Send(l); } });
            server.On<CgEmailOpen>((s, m) => OpenMail(s, m.id));
            server.On<CgEmailReward>((s, m) => TakeMail(s, m.id));
            server.On<CgEmailDelete>((s, m) => { if (s.Role != null) s.Role.Mails.RemoveAll(x => x.id == m.id); });
        }

        /// <summary>Any role's info; asked for its own role from the menu, it also brings the due bulletins and a level reward.</summary>
        static void RoleInfo(ServerState state, Session s, CgRoleInfo m)
        {
            Role role;
            if (s.Role == null || !state.Roles.TryGetValue(m.roleId ?? "", out role)) return;
            s.Send(PlayerInfoHandlers.RoleInfo(state, role));
            if (role != s.Role) return;
            if (role.BulletinsDue)
            {
                role.BulletinsDue = false;
                foreach (string b in state.Bulletins) s.Send(new GcNoticeInfo { type = PsNoticeType.NOTICE_COMMON, content = b });
            }
            if (role.RewardLevel < role.Level) LevelReward(s);
        }

        /// <summary>Hands out the next level's reward not yet given (level 0 when none is left).</summary>
        static void LevelReward(Session s)
        {
            Role r = s.Role;
            if (r.RewardLevel >= r.Level)
            {
                s.Send(new GcLevelReward { level = 0 });
                return;
            }
            r.RewardLevel++;
            Level row = Levels.Find(x => x.id == r.RewardLevel.ToString());
            string[] reward = row == null || string.IsNullOrEmpty(row.reward) ? null : row.reward.Split('|');
            if (reward != null) ShopHandlers.Give(r, reward[0], int.Parse(reward[1]));
            s.Send(new GcLevelReward { level = r.RewardLevel });
            s.SendCurrency();
            s.SendBag();
        }

        static void OpenMail(Session s, string id)
        {
            PsEmail mail = s.Role == null ? null : s.Role.Mails.Find(x => x.id == id);
            if (mail == null || mail.state != 0) return;
            mail.state = 1;
            s.Send(new GcEmailNum { num = s.Role.Mails.Count(x => x.state == 0) });
        }

        /// <summary>errorCode 0 taken, 1 no such mail or nothing left to take.</summary>
        static void TakeMail(Session s, string id)
        {
            PsEmail mail = s.Role == null ? null : s.Role.Mails.Find(x => x.id == id);
            GcEmailReward answer = new GcEmailReward { id = id, errorCode = 1 };
            if (mail != null && mail.state != 2 && mail.rewards.Count > 0)
            {
                mail.state = 2;
                foreach (PsSimpleGoods g in mail.rewards) ShopHandlers.Give(s.Role, g.metaId, g.count);
                answer.errorCode = 0;
                answer.rewards.AddRange(mail.rewards);
                s.SendCurrency();
                s.SendBag();
            }
            s.Send(answer);
        }
    }
}
