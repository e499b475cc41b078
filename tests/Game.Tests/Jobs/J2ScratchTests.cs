using System;
using System.Linq;
using System.Net.Sockets;
using Communication;
using GameServer;
using Protocol;
using Xunit;

namespace Game.Tests
{
    public class J2ScratchTests
    {
        [Fact]
        public void Scratch()
        {
            var host = ServerHost.Start("127.0.0.1", 0, 0);
            host.State.Accounts["x"] = new Account { UserId = "x" };
            using var c = new TcpClient("127.0.0.1", host.GamePort);
            var st = c.GetStream();
            void Send(object m, int id = 0) => GameSocket.WriteFrame(st, id != 0 ? id : MessageCreate.INSTANCE.GetSenderID(m.GetType()), m);
            void Drain() { System.Threading.Thread.Sleep(300); while (c.Available > 0) { var b = GameSocket.ReadFrame(st, out int id); var t = MessageCreate.INSTANCE.GetReceiverType(id); var o = t == null ? null : MessageCreate.Deserialize(t, b); Console.WriteLine("<- " + id + " " + t?.Name + " " + (o == null ? "" : LitJson.JsonMapper.ToJson(o))); } }
            Send(new CgRoleCreate { userId = "x" }); Drain();
            Send(new CgBagDressList(), 1403); Drain();
            var role = host.State.Roles.Values.Single();
            ShopHandlers.Give(role, "301001", 7); ShopHandlers.Give(role, "300000", 4);
            Console.WriteLine("--- uplevel 101002 (7 frag + 3 univ)");
            Send(new CgDressUpLevel { dressId = "101002" }); Drain();
            Console.WriteLine("--- uplevel again (no frags)");
            Send(new CgDressUpLevel { dressId = "101002" }); Drain();
            var d = role.Dresses.Single(x => x.dressId == "101002");
            Console.WriteLine("--- use 101002");
            Send(new CgDressUse { dressId = d.id, use = true }); Drain();
            d.level = 3; ShopHandlers.Give(role, "301001", 5);
            Console.WriteLine("--- chips");
            Send(new CgItemUniversalChip()); Drain();
            Console.WriteLine("--- rune buy");
            role.Rune = 250; Send(new CgDressBuy { dressId = "501", num = 2 }); Drain();
            Console.WriteLine("--- legend box: start timer, then pay");
            var leg = role.Goods.First(g => g.goodsId == "205003");
            Send(new CgBagBoxGoodsOpen { id = leg.id, type = 2 }); Drain();
            Send(new CgBagBoxGoodsOpen { id = leg.id, type = 2 }); Drain();
            Console.WriteLine("--- rare box pay at once (other unlocking is fine)");
            var rare = role.Goods.First(g => g.goodsId == "205002");
            Send(new CgBagBoxGoodsOpen { id = rare.id, type = 3 }); Drain();
            Console.WriteLine("--- delete common");
            Send(new CgBoxDel { boxId = "205001" }); Drain();
            Console.WriteLine("--- weekly crystal with none");
            Send(new CgLotteryBoxOpen { boxId = "2" }); Drain();
            host.Stop();
        }
    }
}
