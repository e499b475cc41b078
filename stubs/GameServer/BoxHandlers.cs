// Server stand-in: the bag's boxes (opened with keys, time or diamonds, or deleted) and the weekly gold and crystal boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        public int BoxesDeleted, GoldBoxOpens, CrystalBoxOpens;
        public DateTime GoldBoxDay, CrystalBoxWeek;
    }

    public static class BoxHandlers
    {
        const string GoldBox = "1", CrystalBox = "2"; // rows of the Box table: their value is the price in gold or crystal
        const int GoldPerDay = 3, CrystalPerWeek = 5;
        static readonly Random Rand = new Random();

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgBagBoxGoodsOpen>((s, m) => Open(s, m));
            server.On<CgBoxDel>((s, m) => Delete(s, m));
            server.On<CgLotteryBoxList>(1703, (s, m) => { if (s.Role != null) s.Send(List(s.Role)); });
            server.On<CgLotteryBoxOpen>((s, m) => WeekOpen(s, m));
        }

        static string[] Param(string p) { return string.IsNullOrEmpty(p) ? null : p.Split('|'); }

        static bool PayDiamond(Role r, int price)
        {
            if (r.Diamond < price) return false;
            r.Diamond -= price;
            return true;
        }

        /// <summary>type 0 free, 1 with its keys, 2 starts its timer / opens it when done / pays the time left, 3 pays the whole time.</summary>
        static void Open(Session s, CgBagBoxGoodsOpen m)
        {
            Role r = s.Role;
            PsGoodsInfo box = r?.Goods.Find(g => g.id == m.id);
            Goods row = box == null ? null : Tables.Good(box.goodsId);
            if (row == null || row.type != 5) return;
            string[] key = Param(row.param0), time = Param(row.param5);
            int minutes = time == null ? 0 : int.Parse(time[0]);
            float rate = time == null || time.Length < 2 ? 0 : float.Parse(time[1]);
            long now = ServerState.NowMs();
            bool ok = false;
            if (m.type == 0) ok = key == null && time == null;
            else if (m.type == 1) ok = key != null && ShopHandlers.Take(r, key[0], int.Parse(key[1]));
            else if (m.type == 2 && time != null && box.openTime == 0)
            {
                if (!r.Goods.Any(g => g.openTime > 0)) box.openTime = now + minutes * 60000L;
                s.SendBag();
                return;
            }
            else if (m.type == 2 && time != null) ok = now >= box.openTime || PayDiamond(r, ((int)(rate * ((box.openTime - now) / 60000 + 1)) + 99) / 100);
            else if (m.type == 3 && time != null && box.openTime == 0) ok = PayDiamond(r, (int)(rate * minutes) / 100);
            if (!ok)
            {
                Console.WriteLine("game: box " + row.id + " open " + m.type + " not covered");
                s.SendCurrency();
                s.SendBag();
                return;
            }
            r.Goods.Remove(box);
            var reward = new GcBoxOpenReward();
            string[] rare = ShopHandlers.Split(row.param2), normal = ShopHandlers.Split(row.param3);
            if (rare.Length > 0) reward.rewards.Add(Draw(rare[Rand.Next(rare.Length)]));
            foreach (string id in normal) reward.rewards.Add(Draw(id));
            Reward(s, reward);
        }

        static PsSimpleGoods Draw(string goodsId)
        {
            Goods g = Tables.Good(goodsId);
            return new PsSimpleGoods { metaId = goodsId, count = g != null && g.type == 4 ? Rand.Next(20, 101) : Rand.Next(1, 4) };
        }

        static void Reward(Session s, GcBoxOpenReward reward)
        {
            foreach (PsSimpleGoods g in reward.rewards) ShopHandlers.Give(s.Role, g.metaId, g.count);
            s.SendCurrency();
            s.SendBag();
            s.Send(reward);
        }

        /// <summary>Deletes one box of the goods id given, a few times at most (the boxCancelTime setting).</summary>
        static void Delete(Session s, CgBoxDel m)
        {
            Role r = s.Role;
            PsGoodsInfo box = r?.Goods.Where(g => g.goodsId == m.boxId && Tables.Good(g.goodsId)?.type == 5).OrderBy(g => g.openTime).FirstOrDefault();
            int max = int.Parse(Tables.Settings.Find(x => x.key == "boxCancelTime").value);
            if (box == null || r.BoxesDeleted >= max) return;
            r.BoxesDeleted++;
            r.Goods.Remove(box);
            s.SendBag();
            LoginHandlers.SendRecords(s);
        }

        static DateTime WeekStart(DateTime day) { return day.AddDays(-(((int)day.DayOfWeek + 6) % 7)); }

        static GcLotteryBoxList List(Role r)
        {
            DateTime today = DateTime.Today;
            if (r.GoldBoxDay != today) { r.GoldBoxDay = today; r.GoldBoxOpens = 0; }
            if (r.CrystalBoxWeek != WeekStart(today)) { r.CrystalBoxWeek = WeekStart(today); r.CrystalBoxOpens = 0; }
            return new GcLotteryBoxList { goldBox = new PsLotteryBox { boxId = GoldBox, openNum = r.GoldBoxOpens }, crystalBox = new PsLotteryBox { boxId = CrystalBox, openNum = r.CrystalBoxOpens } };
        }

        /// <summary>A weekly box: its price taken, within its daily (gold) or weekly (crystal) count, gives a box or key of the bag.</summary>
        static void WeekOpen(Session s, CgLotteryBoxOpen m)
        {
            Role r = s.Role;
            Box row = r == null ? null : Tables.Boxes.Find(b => b.id == m.boxId);
            if (row == null) return;
            List(r);
            int price = int.Parse(row.value);
            bool gold = row.id == GoldBox;
            if (gold ? r.GoldBoxOpens >= GoldPerDay || r.Gold < price : r.CrystalBoxOpens >= CrystalPerWeek || r.Crystal < price)
            {
                Console.WriteLine("game: weekly box " + row.id + " refused");
                s.SendCurrency();
                return;
            }
            if (gold) { r.Gold -= price; r.GoldBoxOpens++; }
            else { r.Crystal -= price; r.CrystalBoxOpens++; }
            List<Goods> prizes = Tables.Goods.Where(g => gold ? g.type == 10 : g.type == 5).ToList();
            Goods prize = prizes[Rand.Next(prizes.Count)];
            var reward = new GcBoxOpenReward();
            reward.rewards.Add(new PsSimpleGoods { metaId = prize.id, count = 1 });
            Reward(s, reward);
            s.Send(new GcNoticeInfo { type = PsNoticeType.NOTICE_LOTTERY, data = LitJson.JsonMapper.ToJson(new[] { r.Name, gold ? "黄金宝箱" : "水晶宝箱", prize.name }) });
        }
    }
}
