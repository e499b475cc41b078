// Server stand-in: the servers' state, kept in memory.
using System;
using System.Collections.Generic;
using Protocol;

namespace GameServer
{
    public class Account
    {
        public string UserId;
        public string Password;
        public string Sign;
        public string TimeStamp;
        public Role Role;
    }

    /// <summary>A role; each job's handlers add the state they keep in a partial part of their own file.</summary>
    public partial class Role
    {
        public string RoleId;
        public string UserId;
        public string Name;
        public string Face = "";
        public int Sex;
        public int Level = 1;
        public int Exp;
        public long CreateTime;
        /// <summary>True until the role is named: each login until then offers the name screen.</summary>
        public bool New = true;
        /// <summary>The random name last offered to the role while it is new: held for it, given to no other role.</summary>
        public string Offered;
        public int Gold = 1000, Diamond = 100, Crystal, Rune, Love;
        /// <summary>The bag: goods (id is the row's own id) and dresses, sent as GcItemList.</summary>
        public readonly List<PsGoodsInfo> Goods = new List<PsGoodsInfo>();
        public readonly List<PsDressInfo> Dresses = new List<PsDressInfo>();
        public string RunePages = "", RuneRooms = "";
    }

    /// <summary>Lock the state object while reading or changing it.</summary>
    public partial class ServerState
    {
        public string GameHost;
        public int GamePort;
        public string ServerId = "1";
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        public readonly Dictionary<string, Role> Roles = new Dictionary<string, Role>();
        /// <summary>Online roles: roleId -> session, set at role login, dropped on disconnect.</summary>
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        int _nextRoleId = 10001;
        readonly Random _random = new Random();

        public Role CreateRole(Account account)
        {
            Role role = new Role { RoleId = (_nextRoleId++).ToString(), UserId = account.UserId, CreateTime = NowMs() };
            role.Name = "玩家" + role.RoleId;
            account.Role = role;
            Roles[role.RoleId] = role;
            return role;
        }

        public bool NameTaken(string name, Role except)
        {
            foreach (Role r in Roles.Values)
                if (r != except && (r.Name == name || r.New && r.Offered == name)) return true;
            return false;
        }

        static readonly string[] Family = { "赵", "钱", "孙", "李", "周", "吴", "郑", "王", "冯", "陈" };
        static readonly string[] Boy = { "小龙", "大力", "子轩", "浩然", "一鸣", "天佑" };
        static readonly string[] Girl = { "小美", "婉儿", "诗涵", "梦琪", "雨桐", "欣怡" };

        /// <summary>A free random name for the sex given (1 boy, else girl), held for the role that asks.</summary>
        public string RandomName(int sex, Role asking)
        {
            string[] given = sex == 1 ? Boy : Girl;
            for (int i = 0; ; i++)
            {
                string name = Family[_random.Next(Family.Length)] + given[_random.Next(given.Length)];
                if (i > 50) name += _random.Next(100);
                if (NameTaken(name, null)) continue;
                if (asking != null) asking.Offered = name;
                return name;
            }
        }

        public string NewSign() { return Guid.NewGuid().ToString("N"); }

        public static long NowMs() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
    }
}
