using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class BoxJobTests
    {
        [Fact]
        public void WarehouseBoxOpensWithItsKeyNotWithoutAndWeeklyBoxOpens()
        {
            using var server = new Server();
            server.Host.State.FightSeconds = 5;
            const string box0 = "click Camera/Center/WarehouseBox/boxes/_item0/_box", next = "click Camera/Center/GetGoodsPanel/_Next";
            string[] shows = server.Play("sdk", "boxuser", Server.Login, "click HappyBtn", "until 30 okBtn", "click okBtn", "wait 3", "click back", "wait 5", "click WareHouseBox", "wait 2", "show", // after a whole free fight the open-box guide opens it
                "click _skip", box0, "wait 2", "click _buybtn", "wait 2", next, "wait 1", next, "wait 1", next, "wait 2", "show",
                "click Camera/Center/OpenBox/_close", "wait 1", box0, "wait 2", "click _buybtn", "wait 2", "show",
                "click Camera/Center/PopNoKey/_rightbtn", "wait 1", "click _exitw", "wait 2", "click WeekBtn", "wait 3", "click _goldBtn", "wait 5", "show")
                .Split("\nCamera\n");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "boxuser");
            const string slot = "WarehouseBox/boxes/_item";
            Assert.Contains("Guide(Clone)/_tip text=\"新手引导 6/16\"", shows[1]); // the open-box guide runs
            Assert.Contains(slot + "1/_name text=\"普通宝箱\"", shows[1]); // the server's boxes: two common ones (one key), a legendary, a rare
            Assert.Contains(slot + "3/_name text=\"稀有宝箱\"", shows[1]);
            Assert.Contains("OpenBox/_item0/_name", shows[2]); // opened with the key: its rewards, and it left the list
            Assert.Contains(slot + "1/_name text=\"传说宝箱\"", shows[2]);
            Assert.Contains("_key1value text=\"0\"", shows[2]);
            Assert.Contains("Camera/Center/PopNoKey", shows[3]); // no key left: the key pop-up, the box kept
            Assert.Contains(slot + "0/_name text=\"普通宝箱\"", shows[3]);
            Assert.Equal(1, role.Goods.Count(g => g.goodsId == "205001"));
            Assert.True(role.Rune > 0); // the common box's rune essence reached the bag
            Assert.Contains("_glodNum text=\"今日进度  1/3\"", shows[4]); // the weekly gold box opened and the list came again
            Assert.Contains("PopPanel/grid/item0/num text=\"X1\"", shows[4]);
            Assert.Equal(1, role.GoldBoxOpens);
        }
    }
}
