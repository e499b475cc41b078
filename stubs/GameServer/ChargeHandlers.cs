// Server stand-in: charges paid on the phone (Charge and MonthlyCard tables), monthly cards' daily diamonds and the month-card heads, the first-charge gift, share and ad rewards, gift codes.
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>Charge ids paid at least once; RechargeFirst 0 never paid, 1 paid, 2 first-charge gift taken.</summary>
        public readonly List<int> Recharged = new List<int>();
        public int RechargeFirst, ShareToday, ShareTotal, AdCount;
        /// <summary>When the month card and the year card run out.</summary>
        public long MonthEnd, LongBegin, AdNext;
        public string MonthTaken = "", LongTaken = "", ShareDay = "", AdDay = "";
        public readonly HashSet<string> CodesUsed = new HashSet<string>();
    }

    public partial class ServerState
    {
        /// <summary>Gift codes the server is given (--gift): code -> goods "id|count;...".</summary>
        public readonly Dictionary<string, string> GiftCodes = new Dictionary<string, string>();
    }

    public static class ChargeHandlers
    {
        const int ShareId = 1022, WatchTvId = 1152, AdWatchedId = 1154;
        const long Day = 86400000L;
        static readonly List<Charge> Charges = Tables.Load<Charge>("Charge");
        static readonly List<MonthlyCard> Cards = Tables.Load<MonthlyCard>("MonthlyCard");
        static readonly List<Face> Faces = Tables.Load<Face>("Face");

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgRecharge>((s, m) => Recharge(s, m.rechargeId));
            server.On<CgRechargeGet>((s, m) => Take(s, m.type));
            server.On<CgRoleShare>(ShareId, (s, m) => Share(s));
            server.On<CgWatchTV>(WatchTvId, (s, m) => { if (s.Role != null) s.Send(WatchTv(s.Role)); });
            server.On<CgWxBindGet>(AdWatchedId, (s, m) => AdWatched(s));
            server.On<CgCode>((s, m) => Code(state, s, m.code));
        }

        /// <summary>A known gift code gives its goods once a role: result 1 with the goods; else -1 (no such code, or used).</summary>
        static void Code(ServerState state, Session s, string code)
        {
            Role r = s.Role;
            string goods;
            if (r == null) return;
            var answer = new GcCode { result = -1 };
            if (state.GiftCodes.TryGetValue(code ?? "", out goods) && r.CodesUsed.Add(code))
            {
                answer.result = 1;
                answer.goods.AddRange(ActivityHandlers.GiveAll(r, goods));
                s.SendCurrency();
                s.SendBag();
            }
            s.Send(answer);
        }

        static string Setting(string key) { return Tables.Settings.Find(x => x.key == key).value; }

        public static void Login(Session s)
        {
            var table = new GcRechargeTableInfo();
            foreach (MonthlyCard c in Cards) table.monthlyCards.Add(new PsMonthlyCard());
            s.Send(table);
            s.Send(Info(s.Role));
            s.Send(new GcRoleShare { today = Today(s.Role).ShareToday, totle = s.Role.ShareTotal });
            SendFaces(s);
        }

        /// <summary>The heads the role has beyond the open ones: the month-card heads (Face rows of type 1, lockType 2) while its month card runs.</summary>
        static void SendFaces(Session s)
        {
            IEnumerable<string> heads = s.Role.MonthEnd > ServerState.NowMs() ? Faces.Where(f => f.type == 1 && f.lockType == 2).Select(f => f.id) : new string[0];
            s.Send(new GcFaceId { facelist = string.Join(",", heads) });
        }

        static GcRechargeInfo Info(Role r)
        {
            string today = ActivityHandlers.Today;
            var info = new GcRechargeInfo { rechargeFirst = r.RechargeFirst, monthEndTime = r.MonthEnd > ServerState.NowMs() ? r.MonthEnd : 0,
                monthGetFlg = r.MonthTaken == today ? 1 : 0, longBeginTime = r.LongBegin > ServerState.NowMs() ? r.LongBegin : 0, longGetFlg = r.LongTaken == today ? 1 : 0 };
            info.rechargeId.AddRange(r.Recharged);
            return info;
        }

        /// <summary>An order the phone's pay reported paid: a charge's diamonds (its first time with the first extra), or a card.</summary>
        static void Recharge(Session s, int id)
        {
            Role r = s.Role;
            Charge charge = Charges.Find(c => c.id == id.ToString());
            MonthlyCard card = Cards.Find(c => c.id == id.ToString());
            if (r == null || (charge == null && card == null)) return;
            long now = ServerState.NowMs();
            if (charge != null) r.Diamond += (int)(charge.diamond + (r.Recharged.Contains(id) ? charge.extraGift : charge.firstExtraGift));
            else
            {
                if (id == 11) r.MonthEnd = Math.Max(r.MonthEnd, now) + 30 * Day;
                else r.LongBegin = Math.Max(r.LongBegin, now) + 365 * Day; // the client counts the year card's days left to it
                ActivityHandlers.GiveAll(r, card.immediateReward);
            }
            if (!r.Recharged.Contains(id)) r.Recharged.Add(id);
            if (r.RechargeFirst == 0) r.RechargeFirst = 1;
            s.Send(Info(r));
            s.Send(new GcRecharge { errorCode = id });
            s.SendCurrency();
            s.SendBag();
            if (id == 11) SendFaces(s);
        }

        /// <summary>Type 1 the first-charge gift (once, after a charge); 11 and 12 a card's diamonds, once a day while it runs.</summary>
        static void Take(Session s, int type)
        {
            Role r = s.Role;
            if (r == null) return;
            string today = ActivityHandlers.Today, rewards = null;
            if (type == 1 && r.RechargeFirst == 1)
            {
                r.RechargeFirst = 2;
                rewards = Setting("firstChargeReward");
            }
            else if (type == 11 && r.MonthEnd > ServerState.NowMs() && r.MonthTaken != today)
            {
                r.MonthTaken = today;
                rewards = Cards.Find(c => c.id == "11").dayReward;
            }
            else if (type == 12 && r.LongBegin > ServerState.NowMs() && r.LongTaken != today)
            {
                r.LongTaken = today;
                rewards = Cards.Find(c => c.id == "12").dayReward;
            }
            if (rewards != null) ActivityHandlers.GiveAll(r, rewards);
            s.Send(Info(r));
            s.Send(new GcRechargeGet { errorCode = rewards == null ? 1 : 0 });
            if (rewards == null) return;
            s.SendCurrency();
            s.SendBag();
        }

        static Role Today(Role r)
        {
            string today = ActivityHandlers.Today;
            if (r.ShareDay != today) { r.ShareDay = today; r.ShareToday = 0; }
            if (r.AdDay != today) { r.AdDay = today; r.AdCount = 0; }
            return r;
        }

        /// <summary>A share done: the day's first gives the "shareLove" love.</summary>
        static void Share(Session s)
        {
            Role r = s.Role;
            if (r == null) return;
            if (Today(r).ShareToday == 0)
            {
                int love = int.Parse(Setting("shareLove"));
                r.Love += love;
                r.ShareToday += love;
                r.ShareTotal += love;
                s.SendCurrency();
            }
            s.Send(new GcRoleShare { today = r.ShareToday, totle = r.ShareTotal });
        }

        /// <summary>1 an ad may be watched, 2 cooling down until endTime, 3 the day's "adTimes" used.</summary>
        static GcWatchTV WatchTv(Role r)
        {
            if (Today(r).AdCount >= int.Parse(Setting("adTimes"))) return new GcWatchTV { result = 3 };
            if (ServerState.NowMs() < r.AdNext) return new GcWatchTV { result = 2, endTime = r.AdNext };
            return new GcWatchTV { result = 1 };
        }

        /// <summary>The ad service reported an ad watched: its reward, when one was due.</summary>
        static void AdWatched(Session s)
        {
            Role r = s.Role;
            if (r == null) return;
            var answer = new GcGetWatchTVReward();
            if (WatchTv(r).result == 1)
            {
                r.AdCount++;
                r.AdNext = ServerState.NowMs() + long.Parse(Setting("adCoolDown")) * 1000;
                answer.result = 1;
                answer.rewards.AddRange(ActivityHandlers.GiveAll(r, Setting("adReward")));
                s.SendCurrency();
                s.SendBag();
            }
            s.Send(answer);
        }
    }
}
