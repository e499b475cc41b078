// Server stand-in: the shop (bag list, dress buy, use, upgrade, universal fragments), priced from the game's data tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        public bool StarterGiven;
        public int NextGoodsRow;
        public readonly Dictionary<string, int> ShopBuys = new Dictionary<string, int>();
    }

    /// <summary>The game's own tables, read from the Resources folder beside the Game assembly.</summary>
    public static class Tables
    {
        public static readonly List<Dress> Dresses = Load<Dress>("Dress");
        public static readonly List<Goods> Goods = Load<Goods>("Goods");
        public static readonly List<Box> Boxes = Load<Box>("Box");
        public static readonly List<Setting> Settings = Load<Setting>("Setting");

        /// <summary>A table's rows as the game's row class.</summary>
        public static List<T> Load<T>(string name) { return JsonMapper.ToObject<List<T>>(Text(name)); }

        /// <summary>A table as JSON, with the server's own columns too.</summary>
        public static JsonData Table(string name) { return JsonMapper.ToObject(Text(name)); }

        static string Text(string name)
        {
            string dir = Path.GetDirectoryName(typeof(Dress).Assembly.Location);
            return File.ReadAllText(Path.Combine(dir, "Resources", "Data", name + ".json"));
        }

        public static Dress Dress(string id) { return Dresses.Find(d => d.id == id); }
        public static Goods Good(string id) { return Goods.Find(g => g.id == id); }
    }

    public static class ShopHandlers
    {
        public const string UniversalChip = "300000";
        static readonly string[] StarterBoxes = { "205001", "205001", "205002", "205003" };

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgBagDressList>(1403, (s, m) => Bag(s));
            server.On<CgDressBuy>((s, m) => Buy(s, m));
            server.On<CgDressUse>((s, m) => Use(s, m));
            server.On<CgDressUpLevel>((s, m) => UpLevel(s, m));
            server.On<CgItemUniversalChip>((s, m) => Chips(s));
        }

        /// <summary>The bag; a new role first gets the newbie skin worn, its boxes and a key.</summary>
        static void Bag(Session s)
        {
            Role r = s.Role;
            if (r == null) return;
            if (!r.StarterGiven)
            {
                r.StarterGiven = true;
                if (!r.Dresses.Any(d => Tables.Dress(d.dressId)?.type == 1))
                    r.Dresses.Add(new PsDressInfo { id = Row(r), dressId = Tables.Dresses.First(d => d.type == 1 && d.obtainType == 3).id, level = 1, dressing = 1 });
                foreach (string box in StarterBoxes) Give(r, box, 1);
                Give(r, "204001", 1);
            }
            s.Send(new GcPersonalShopList { buyoldlist = JsonMapper.ToJson(r.ShopBuys) });
            s.SendBag();
        }

        public static string Row(Role r) { return r.RoleId + "-" + ++r.NextGoodsRow; }

        public static string[] Split(string list) { return string.IsNullOrEmpty(list) ? new string[0] : list.Split(';'); }

        public static int Count(Role r, string goodsId) { return r.Goods.Where(g => g.goodsId == goodsId).Sum(g => g.goodsCount); }

        /// <summary>Adds goods: currencies to the purse, dress goods as dresses, boxes and runes one row each, others stacked.</summary>
        public static void Give(Role r, string goodsId, int count)
        {
            switch (goodsId)
            {
                case "202001": r.Gold += count; return;
                case "202002": r.Diamond += count; return;
                case "202003": r.Crystal += count; return;
                case "202006": r.Rune += count; return;
                case "202007": r.Love += count; return;
            }
            Goods g = Tables.Good(goodsId);
            if (g != null && g.type == 1)
            {
                if (!r.Dresses.Any(d => d.dressId == g.param1)) r.Dresses.Add(new PsDressInfo { id = Row(r), dressId = g.param1, level = 1 });
                return;
            }
            bool single = g != null && (g.type == 5 || g.type == RuneHandlers.RuneType);
            PsGoodsInfo stack = single ? null : r.Goods.Find(x => x.goodsId == goodsId);
            if (stack != null) stack.goodsCount += count;
            else if (single) for (int i = 0; i < count; i++) r.Goods.Add(new PsGoodsInfo { id = Row(r), goodsId = goodsId, goodsCount = 1 });
            else r.Goods.Add(new PsGoodsInfo { id = Row(r), goodsId = goodsId, goodsCount = count });
        }

        /// <summary>Takes count of a stacked goods; false (and nothing taken) when the bag holds fewer.</summary>
        public static bool Take(Role r, string goodsId, int count)
        {
            if (Count(r, goodsId) < count) return false;
            foreach (PsGoodsInfo g in r.Goods.Where(x => x.goodsId == goodsId).ToList())
            {
                int n = Math.Min(count, g.goodsCount);
                g.goodsCount -= n;
                count -= n;
                if (g.goodsCount == 0) r.Goods.Remove(g);
            }
            return true;
        }

        /// <summary>Pays a price in the shop's currency types (1 gold, 2 diamond, 5 rune essence, 6 love).</summary>
        public static bool Pay(Role r, string type, int price)
        {
            switch (type)
            {
                case "1": if (r.Gold < price) return false; r.Gold -= price; return true;
                case "2": if (r.Diamond < price) return false; r.Diamond -= price; return true;
                case "5": if (r.Rune < price) return false; r.Rune -= price; return true;
                case "6": if (r.Love < price) return false; r.Love -= price; return true;
            }
            return false;
        }

        /// <summary>A dress bought for its price; a rune (type 0) is bought num times into the bag.</summary>
        static void Buy(Session s, CgDressBuy m)
        {
            Role r = s.Role;
            Dress d = Tables.Dress(m.dressId);
            int num = Math.Max(1, m.num);
            bool rune = d != null && d.type == 0;
            if (r == null || d == null || d.obtainType != 1 || (!rune && (num != 1 || r.Dresses.Any(x => x.dressId == d.id))))
                return;
            string[] price = d.obtainParam.Split('|');
            if (!Pay(r, price[0], int.Parse(price[1]) * num))
            {
                Console.WriteLine("game: dress " + d.id + " not covered");
                s.SendCurrency();
                return;
            }
            PsDressInfo info;
            if (rune)
            {
                Give(r, d.assert, num);
                info = new PsDressInfo { dressId = d.id, level = (int)d.level };
            }
            else r.Dresses.Add(info = new PsDressInfo { id = Row(r), dressId = d.id, level = 1 });
            r.ShopBuys[d.id] = (r.ShopBuys.TryGetValue(d.id, out int n) ? n : 0) + num;
            if (rune) s.SendBag(); // the rune screen recounts its runes from the bag on the reply
            s.Send(new GcDressBuy { info = info });
            s.SendCurrency();
            if (!rune) s.SendBag();
        }

        /// <summary>Wears a dress (taking off the worn one of its type) or takes it off.</summary>
        static void Use(Session s, CgDressUse m)
        {
            Role r = s.Role;
            PsDressInfo dress = r?.Dresses.Find(x => x.id == m.dressId);
            if (dress == null) return;
            var reply = new GcDressUse();
            if (m.use)
            {
                float type = Tables.Dress(dress.dressId)?.type ?? -1;
                foreach (PsDressInfo worn in r.Dresses.Where(x => x != dress && x.dressing == 1 && Tables.Dress(x.dressId)?.type == type))
                {
                    worn.dressing = 0;
                    reply.changeDress.Add(worn);
                }
            }
            dress.dressing = m.use ? 1 : 0;
            reply.changeDress.Insert(0, dress);
            s.Send(reply);
        }

        /// <summary>A fragment dress made or raised a level for the fragments its level asks (universal ones cover up to their cap).</summary>
        static void UpLevel(Session s, CgDressUpLevel m)
        {
            Role r = s.Role;
            Dress d = Tables.Dress(m.dressId);
            if (r == null) return;
            PsDressInfo have = r.Dresses.Find(x => x.dressId == m.dressId);
            int level = have == null ? 0 : have.level;
            if (d == null || d.obtainType != 2 || level >= d.level)
            {
                s.Send(new GcDressUpLevel { ret = 1 });
                return;
            }
            string[] levels = d.obtainParam.Split(';');
            string[] need = levels[Math.Min(level, levels.Length - 1)].Split('|');
            int want = int.Parse(need[1]), own = Math.Min(Count(r, need[0]), want), rest = want - own;
            int cap = string.IsNullOrEmpty(d.universalChip) ? 0 : int.Parse(d.universalChip.Split(';')[0].Split('|')[1]);
            if (rest > cap || Count(r, UniversalChip) < rest)
            {
                s.Send(new GcDressUpLevel { ret = 1 });
                return;
            }
            Take(r, need[0], own);
            Take(r, UniversalChip, rest);
            if (have == null) r.Dresses.Add(have = new PsDressInfo { id = Row(r), dressId = d.id });
            have.level = level + 1;
            s.Send(new GcDressUpLevel { ret = 0, changeDress = have });
            s.SendBag();
        }

        /// <summary>Fragments of dresses owned at their top level become universal fragments, one for one.</summary>
        static void Chips(Session s)
        {
            Role r = s.Role;
            if (r == null) return;
            int total = 0;
            foreach (PsGoodsInfo g in r.Goods.ToList())
            {
                Goods row = Tables.Good(g.goodsId);
                Dress d = row != null && row.type == 3 ? Tables.Dress(row.param1) : null;
                if (d != null && r.Dresses.Any(x => x.dressId == d.id && x.level >= d.level))
                {
                    total += g.goodsCount;
                    r.Goods.Remove(g);
                }
            }
            if (total > 0) Give(r, UniversalChip, total);
            s.Send(new GcItemUniversalChip { ret = total > 0 ? 0 : 1 });
            s.SendBag();
        }
    }
}
