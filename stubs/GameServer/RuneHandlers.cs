// Server stand-in: runes (goods of type 11, one bag row each), rune pages with names and slots, rooms' pages, selling, the rune draw.
using System.Collections.Generic;
using System.Linq;
using LitJson;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>Page index -> page; mirrored into RunePages (the bag's idpos) after each change.</summary>
        public readonly SortedDictionary<string, RunePageData> Pages = new SortedDictionary<string, RunePageData>();
        /// <summary>Runes drawn so far, and when each Lottery row's draw is free again (ms; none: free now).</summary>
        public int Draws;
        public readonly Dictionary<string, long> DrawFreeAt = new Dictionary<string, long>();
    }

    public static class RuneHandlers
    {
        public const int RuneType = 11;
        static readonly List<Rune> Slots = Tables.Load<Rune>("Rune");
        static readonly List<RunePage> PageRows = Tables.Load<RunePage>("RunePage");
        static readonly string[] StarterRunes = { "401003", "401003", "401002", "401001" };
        static readonly List<Lottery> Lotteries = Tables.Load<Lottery>("Lottery");
        const long FreeEvery = 86400000L; // a row's draw is free again a day after its free draw
        static readonly System.Random Rand = new System.Random();

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgBagDressList>(1403, (s, m) => { if (s.Role != null && s.Role.Pages.Count == 0) { Start(s.Role); s.SendBag(); } });
            server.On<CgRuneDress>((s, m) => Dress(s, m));
            server.On<CgRunePos>((s, m) => Unlock(s, m));
            server.On<CgRunePage>(1622, (s, m) => OpenPage(s));
            server.On<CgRuneName>((s, m) => Name(s, m));
            server.On<CgRuneSet>((s, m) => Rooms(s, m));
            server.On<CgRuneSell>((s, m) => Sell(s, m));
            server.On<CgLotteryDraw>((s, m) => Draw(s, m));
        }

        /// <summary>When the draw of the Lottery table's row given is free again (ms; 0 free now).</summary>
        public static long FreeAt(Role r, int row)
        {
            long at;
            return row < Lotteries.Count && r.DrawFreeAt.TryGetValue(Lotteries[row].id, out at) ? at : 0;
        }

        /// <summary>A draw of a Lottery row (the first row one rune, another ten), free once its time has passed, else for its cost
        /// in diamonds: errorCode 0 with the runes, put in the bag; 1 when the role has too few diamonds. Each rune is of the
        /// rarity the row's normal drop names, every ctrlCycle-th rune of its special drop's.</summary>
        static void Draw(Session s, CgLotteryDraw m)
        {
            Role r = s.Role;
            int index = Lotteries.FindIndex(x => x.id == m.lotteryId);
            if (r == null || index < 0) return;
            Lottery row = Lotteries[index];
            long now = ServerState.NowMs();
            bool free = now >= FreeAt(r, index);
            var answer = new GcLotteryDraw { errorCode = !free && r.Diamond < int.Parse(row.cost) ? 1 : 0 };
            if (answer.errorCode == 0)
            {
                if (free) r.DrawFreeAt[row.id] = now + FreeEvery;
                else r.Diamond -= int.Parse(row.cost);
                for (int i = 0; i < (index == 0 ? 1 : 10); i++)
                {
                    string drop = ++r.Draws % int.Parse(row.ctrlCycle) == 0 ? row.spclDrop : row.normDrop;
                    List<Goods> runes = Tables.Goods.Where(g => g.type == RuneType && g.rareLevel.ToString() == drop).ToList();
                    Goods rune = runes[Rand.Next(runes.Count)];
                    ShopHandlers.Give(r, rune.id, 1);
                    answer.rewards.Add(new PsSimpleGoods { metaId = rune.id, count = 1 });
                }
                s.SendCurrency();
                s.SendBag();
                LoginHandlers.SendRecords(s);
            }
            answer.oneLotteryDataTime = FreeAt(r, 0);
            answer.tenLotteryDataTime = FreeAt(r, 1);
            s.Send(answer);
        }

        /// <summary>A role's first bag: its starting runes and page 0 with the slots its level opens for free.</summary>
        static void Start(Role r)
        {
            foreach (string rune in StarterRunes) ShopHandlers.Give(r, rune, 1);
            r.Pages["0"] = NewPage(r);
            Save(r);
        }

        static RunePageData NewPage(Role r)
        {
            var page = new RunePageData { name = "" };
            foreach (Rune slot in Slots.Where(x => x.levelunlock <= r.Level && x.num == 0)) page.data[slot.id] = "";
            return page;
        }

        static void Save(Role r) { r.RunePages = JsonMapper.ToJson(r.Pages); }

        static bool IsRune(Role r, string id) { return r.Goods.Any(g => g.id == id && Tables.Good(g.goodsId)?.type == RuneType); }

        static bool Worn(Role r, string id, string exceptPage)
        {
            return r.Pages.Any(p => p.Key != exceptPage && p.Value.data.ContainsValue(id));
        }

        /// <summary>A page's slots set as sent (the bag follows, as the screen may close before the answer): ret 0, or 1 when a slot is locked, a rune not in the bag, of another colour
        /// than its slot (1-5 type 1, 6-10 type 2, 11-15 type 3), twice in the page or in another page.</summary>
        static void Dress(Session s, CgRuneDress m)
        {
            Role r = s.Role;
            RunePageData page;
            if (r == null) return;
            string key = m.page.ToString();
            bool ok = r.Pages.TryGetValue(key, out page);
            var seen = new HashSet<string>();
            foreach (PsRuneDress d in ok ? m.runes : new List<PsRuneDress>())
            {
                if (!page.data.ContainsKey(d.position.ToString())) ok = false;
                else if (d.id == "") continue;
                else if (!IsRune(r, d.id) || !seen.Add(d.id) || Worn(r, d.id, key)) ok = false;
                else if (Tables.Good(r.Goods.First(g => g.id == d.id).goodsId).subType != (d.position - 1) / 5 + 1) ok = false;
            }
            if (ok)
            {
                foreach (PsRuneDress d in m.runes) page.data[d.position.ToString()] = d.id;
                Save(r);
            }
            s.Send(new GcRuneDress { ret = ok ? 0 : 1, idpos = r.RunePages });
            if (ok) s.SendBag();
        }

        /// <summary>Opens a slot of a page for its price (Rune table: goodtype 1 gold, 2 diamond, 3 crystal): ret 0; 1 when the
        /// role's level is below the slot's, 2 when it cannot pay, 3 when the page or slot is unknown or already open.</summary>
        static void Unlock(Session s, CgRunePos m)
        {
            Role r = s.Role;
            RunePageData page;
            if (r == null) return;
            Rune slot = Slots.Find(x => x.id == m.pos.ToString());
            int ret = 0;
            if (slot == null || !r.Pages.TryGetValue(m.page.ToString(), out page) || page.data.ContainsKey(slot.id)) ret = 3;
            else if (r.Level < slot.levelunlock) ret = 1;
            else if (!Pay(r, slot.goodtype, (int)slot.num)) ret = 2;
            else
            {
                page.data[slot.id] = "";
                Save(r);
                s.SendCurrency();
            }
            s.Send(new GcRunePos { ret = ret, idpos = r.RunePages });
        }

        /// <summary>Pays in the rune tables' currency types (1 gold, 2 diamond, 3 crystal).</summary>
        static bool Pay(Role r, float type, int price)
        {
            if (type != 3) return ShopHandlers.Pay(r, type.ToString(), price);
            if (r.Crystal < price) return false;
            r.Crystal -= price;
            return true;
        }

        /// <summary>Opens the next page (RunePage table: its level, and its price when goodtype is 1 gold, 2 diamond or 3
        /// crystal): result 0; 1 when all are open, 2 when the level is too low, 3 when the role cannot pay.</summary>
        static void OpenPage(Session s)
        {
            Role r = s.Role;
            if (r == null) return;
            RunePage row = PageRows.Find(p => !r.Pages.ContainsKey(p.id));
            int result = 0;
            if (row == null) result = 1;
            else if (r.Level < row.levelunlock) result = 2;
            else if (row.goodtype != 0 && !Pay(r, row.goodtype, int.Parse(row.num))) result = 3;
            else
            {
                r.Pages[row.id] = NewPage(r);
                Save(r);
                s.SendCurrency();
            }
            s.Send(new GcRunePage { result = result, idpos = r.RunePages });
        }

        /// <summary>Names an open page: result 0; 1 for an unknown page, 2 for an empty name or one over 6 characters.</summary>
        static void Name(Session s, CgRuneName m)
        {
            Role r = s.Role;
            RunePageData page;
            if (r == null) return;
            string name = (m.name ?? "").Trim();
            int result = !r.Pages.TryGetValue(m.page.ToString(), out page) ? 1 : name.Length == 0 || name.Length > 6 ? 2 : 0;
            if (result == 0)
            {
                page.name = name;
                Save(r);
            }
            s.Send(new GcRuneName { result = result });
        }

        /// <summary>The page used in each room type ({"room type":"page"}); kept when every page named is open (or -1, none).</summary>
        static void Rooms(Session s, CgRuneSet m)
        {
            Role r = s.Role;
            if (r == null) return;
            Dictionary<string, string> rooms;
            try { rooms = JsonMapper.ToObject<Dictionary<string, string>>(m.runes); }
            catch (JsonException) { return; }
            if (rooms.Values.All(p => p == "-1" || r.Pages.ContainsKey(p))) r.RuneRooms = m.runes;
        }

        /// <summary>Sells num of the runes named that are in the bag and in no page, each for its goods row's param3
        /// (essence|price): ret 0 with the ids sold, 1 when fewer than num can be sold.</summary>
        static void Sell(Session s, CgRuneSell m)
        {
            Role r = s.Role;
            if (r == null) return;
            List<PsGoodsInfo> sold = m.runeIds.Distinct().Where(id => IsRune(r, id) && !Worn(r, id, null))
                .Select(id => r.Goods.First(g => g.id == id)).Take(m.num).ToList();
            var reply = new GcRuneSell { ret = m.num > 0 && sold.Count == m.num ? 0 : 1 };
            if (reply.ret == 0)
            {
                foreach (PsGoodsInfo g in sold)
                {
                    string[] price = Tables.Good(g.goodsId).param3.Split('|');
                    r.Goods.Remove(g);
                    ShopHandlers.Give(r, price[0], int.Parse(price[1]));
                    reply.id.Add(g.id);
                }
            }
            s.Send(reply);
            s.SendCurrency();
            s.SendBag();
        }
    }
}
