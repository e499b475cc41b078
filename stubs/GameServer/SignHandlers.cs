// Server stand-in: login-day rewards (the LoginPrize table) and the daily sign-in (the "signReward" setting).
using System.Collections.Generic;
using System.Linq;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        public int LoginRewardsTaken, SignDays;
        public string SignedDay = "";
    }

    public static class SignHandlers
    {
        static readonly List<LoginPrize> Prizes = Tables.Load<LoginPrize>("LoginPrize");

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgLoginRewardGet>((s, m) => LoginReward(s, m));
            server.On<CgSignReward>((int)MessageId.CgSignReward, (s, m) => Sign(s));
        }

        public static void Login(Session s)
        {
            Role r = s.Role;
            ActivityHandlers.NewDay(r);
            s.Send(new GcLoginReward { getTimes = r.LoginRewardsTaken, loginTimes = r.LoginDays });
            s.Send(new GcCheckData { dayNum = r.SignDays, hasChecked = r.SignedDay == ActivityHandlers.Today });
        }

        /// <summary>Only the day after the last one taken, once reached; a choice day gives the option chosen. The counts go back either way.</summary>
        static void LoginReward(Session s, CgLoginRewardGet m)
        {
            Role r = s.Role;
            if (r == null) return;
            LoginPrize prize = Prizes.Find(p => p.id == m.day.ToString());
            string[] choices = prize == null ? null : ShopHandlers.Split(prize.chooseItems);
            bool choice = prize != null && prize.ItemType == "1";
            if (prize != null && m.day == r.LoginRewardsTaken + 1 && m.day <= r.LoginDays && (!choice || (m.choose >= 0 && m.choose < choices.Length)))
            {
                r.LoginRewardsTaken++;
                ActivityHandlers.GiveAll(r, choice ? choices[m.choose] : prize.items);
                s.SendCurrency();
                s.SendBag();
            }
            s.Send(new GcLoginReward { getTimes = r.LoginRewardsTaken, loginTimes = r.LoginDays });
        }

        /// <summary>Once a day: the next day's reward of the seven (errorCode 1 when signed already today).</summary>
        static void Sign(Session s)
        {
            Role r = s.Role;
            if (r == null) return;
            var answer = new GcSignReward { errorCode = 1 };
            if (r.SignedDay != ActivityHandlers.Today)
            {
                string[] rewards = ShopHandlers.Split(Tables.Settings.Find(x => x.key == "signReward").value);
                r.SignedDay = ActivityHandlers.Today;
                answer.errorCode = 0;
                answer.rewards.AddRange(ActivityHandlers.GiveAll(r, rewards[r.SignDays++ % rewards.Length]));
                s.SendCurrency();
                s.SendBag();
            }
            s.Send(answer);
        }
    }
}
