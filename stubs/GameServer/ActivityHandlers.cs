// Server stand-in: activities and missions (daily, growth, activity) with progress and rewards, liveness chests, the questionnaire.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>The day the daily state belongs to (liveness, the day's counts, daily missions taken).</summary>
        public string Day = "";
        public int LoginDays, DailyActivity, RewardActivity;
        /// <summary>Events done (mission "type" column): ever, and today.</summary>
        public readonly Dictionary<string, int> Counts = new Dictionary<string, int>(), DayCounts = new Dictionary<string, int>();
        public readonly HashSet<string> MissionsTaken = new HashSet<string>();
        public string Questionnaire;
    }

    public static class ActivityHandlers
    {
        static readonly JsonData Missions = Tables.Table("Mission"), Activities = Tables.Table("Activity"), Liveness = Tables.Table("Liveness");

        public static IEnumerable<JsonData> Rows(JsonData table) { for (int i = 0; i < table.Count; i++) yield return table[i]; }

        public static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgMissionReward>((s, m) => Take(s, m.missionId));
            server.On<CgActivityReward>((int)MessageId.CgActivityReward, (s, m) => Chest(s));
            server.On<CgBagBoxGoodsOpen>((s, m) => Count(s, "box", 1));
            server.On<CgFriendAdd>((s, m) => Count(s, "friend", m.friendIds.Count));
            server.On<CgQuestionnaire>((s, m) => Answer(s, m.content));
        }

        /// <summary>A new day counts a login day and starts the day's missions and liveness afresh.</summary>
        public static void NewDay(Role r)
        {
            if (r.Day == Today) return;
            r.Day = Today;
            r.LoginDays++;
            r.DailyActivity = r.RewardActivity = 0;
            r.DayCounts.Clear();
            foreach (JsonData row in Rows(Missions))
                if ((int)row["groupType"] == 1) r.MissionsTaken.Remove((string)row["id"]);
        }

        /// <summary>Goods "id|count;..." put in the role's purse and bag.</summary>
        public static List<PsSimpleGoods> GiveAll(Role r, string list)
        {
            var given = new List<PsSimpleGoods>();
            foreach (string item in ShopHandlers.Split(list))
            {
                string[] p = item.Split('|');
                ShopHandlers.Give(r, p[0], int.Parse(p[1]));
                given.Add(new PsSimpleGoods { metaId = p[0], count = int.Parse(p[1]) });
            }
            return given;
        }

        /// <summary>At role login, before the menu opens: activities, missions, questionnaire, login days, sign-in, charges.</summary>
        public static void Tell(Session s)
        {
            Login(s);
            SignHandlers.Login(s);
            ChargeHandlers.Login(s);
        }

        static void Login(Session s)
        {
            Role r = s.Role;
            NewDay(r);
            long now = ServerState.NowMs();
            DateTime monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            var list = new GcActivityList();
            foreach (JsonData a in Rows(Activities))
            {
                long start = (int)a["typeClient"] == 1 ? r.CreateTime : new DateTimeOffset(monday).ToUnixTimeMilliseconds();
                long end = (int)a["typeClient"] == 1 ? start + (int)a["daysClient"] * 86400000L : start + 7 * 86400000L;
                if (end > now) list.activity.Add(new PsActivity { activityId = (string)a["id"], startTime = start, endTime = end });
            }
            s.Send(list);
            var missions = new GcMissionList { dailyActivity = r.DailyActivity, rewardActivity = r.RewardActivity };
            missions.missions.AddRange(Rows(Missions).Select(row => Mission(r, row)));
            s.Send(missions);
            s.Send(new GcQuestionnaire { content = r.Questionnaire == null ? string.Join(";", Rows(Tables.Table("Question")).Select(q => (string)q["id"])) : "" });
        }

        /// <summary>Status 0 under way, 1 reached (its reward may be taken), 2 taken.</summary>
        static PsMission Mission(Role r, JsonData row)
        {
            string id = (string)row["id"], type = (string)row["type"];
            int reach = (int)row["reachNum"], progress;
            switch (type)
            {
                case "login": progress = 1; break;
                case "loginDays": progress = r.LoginDays; break;
                case "level": progress = r.Level; break;
                default: (((int)row["groupType"] == 1) ? r.DayCounts : r.Counts).TryGetValue(type, out progress); break;
            }
            int status = r.MissionsTaken.Contains(id) ? 2 : progress >= reach ? 1 : 0;
            return new PsMission { missionId = id, progress = Math.Min(progress, reach), status = status };
        }

        /// <summary>A reached mission's reward, once: a daily one answers 1869 with the liveness it adds, others 1861 and 1863.</summary>
        static void Take(Session s, string id)
        {
            Role r = s.Role;
            JsonData row = r == null ? null : Rows(Missions).FirstOrDefault(x => (string)x["id"] == id);
            if (row == null) return;
            bool daily = (int)row["groupType"] == 1;
            bool reached = Mission(r, row).status == 1;
            List<PsSimpleGoods> rewards = null;
            if (reached)
            {
                r.MissionsTaken.Add(id);
                if (daily) r.DailyActivity += (int)row["hyd"];
                rewards = GiveAll(r, (string)row["rewards"]);
            }
            if (daily)
            {
                var answer = new GcRewardActivity { errorCode = reached ? 0 : 1, missionId = id, dailyActivity = r.DailyActivity };
                if (reached) answer.rewards.AddRange(rewards);
                s.Send(answer);
            }
            else
            {
                var update = new GcMissionUpdate();
                update.upMissions.Add(Mission(r, row));
                s.Send(update);
                if (reached)
                {
                    var answer = new GcMissionReward();
                    answer.rewards.AddRange(rewards);
                    s.Send(answer);
                }
            }
            if (!reached) return;
            s.SendCurrency();
            s.SendBag();
        }

        /// <summary>The next liveness chest, once the day's liveness reaches it.</summary>
        static void Chest(Session s)
        {
            Role r = s.Role;
            if (r == null) return;
            JsonData next = Rows(Liveness).FirstOrDefault(x => (int)x["need"] > r.RewardActivity);
            var answer = new GcActivityRewardResult { errorCode = 1, rewardActivity = r.RewardActivity };
            if (next != null && r.DailyActivity >= (int)next["need"])
            {
                r.RewardActivity = answer.rewardActivity = (int)next["need"];
                answer.errorCode = 0;
                answer.rewards.AddRange(GiveAll(r, (string)next["reward"]));
            }
            s.Send(answer);
            if (answer.errorCode != 0) return;
            s.SendCurrency();
            s.SendBag();
        }

        /// <summary>An event done: the missions counting it move on.</summary>
        static void Count(Session s, string type, int n)
        {
            Role r = s.Role;
            if (r == null || n <= 0) return;
            NewDay(r);
            r.Counts[type] = (r.Counts.TryGetValue(type, out int c) ? c : 0) + n;
            r.DayCounts[type] = (r.DayCounts.TryGetValue(type, out c) ? c : 0) + n;
            var update = new GcMissionUpdate();
            update.upMissions.AddRange(Rows(Missions).Where(row => (string)row["type"] == type).Select(row => Mission(r, row)));
            s.Send(update);
        }

        /// <summary>The questionnaire is answered once; the answer withdraws the offer.</summary>
        static void Answer(Session s, string content)
        {
            Role r = s.Role;
            if (r == null) return;
            if (r.Questionnaire == null && !string.IsNullOrEmpty(content)) r.Questionnaire = content;
            s.Send(new GcQuestionnaire { content = "" });
        }
    }
}
