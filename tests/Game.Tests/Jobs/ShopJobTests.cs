/*
 * Checks buying a dress through the shop screens by driving a client session with scripted clicks
 * and waits against an in-process server. Each "show" command dumps the screen, and the asserts
 * read those dumps alongside the server's stored role. The first session buys the wing for 300 of
 * the starting 1000 gold. The second session spends 400 of the remaining 700 and leaves 300, which
 * is too little for a 500 item.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class ShopJobTests
    {
        [Fact]
        public void DressBoughtWithGoldIsOwnedAndWornTooLittleGoldBuysNothing()
        {
            using var server = new Server();
            // Splitting on the camera line makes index n hold the nth "show" dump, because the
            // text before the first dump is index 0 and is never checked.
            string[] shows = server.Play("sdk", "shopuser", Server.Login,
                "click ShopBtn", "wait 3", "click WingBtn", "wait 1", "show", "click _BuyBtn", "wait 1", "show", "click _payBtn", "wait 2",
                "click Camera/Center/PopPanel/sureBtn", "wait 1", "show", "click ExitShopBtn", "wait 2", "click WeekBtn", "wait 3", "show").Split("\nCamera\n");
            const string row = "ShopPanel/ScrollView/Grid/item(Clone)/";
            Assert.Contains(row + "_name text=\"冰翼\"", shows[1]); // the wing tab from the dress data, with its price
            Assert.Contains(row + "_state text=\"300\"", shows[1]);
            Assert.Contains("PopNotEnoughBG/_desLab text=\"是否要以金币300购买冰翼\"", shows[2]);
            Assert.Contains(row + "_state text=\"已获得\"", shows[3]); // owned, and worn: the button now takes it off
            Assert.Contains("ShopPanel/_BuyMidLab text=\"卸下\"", shows[3]);
            Assert.Contains("EveryWeekBox/_moneylab text=\"700\"", shows[4]);
            // The role is fetched once and checked again after the second session, so these
            // asserts depend on the server updating this same object.
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "shopuser");
            // The bought wing must be worn as well as owned, which matches the "卸下" button label
            // in the third dump.
            Assert.Equal(1, role.Dresses.Single(d => d.dressId == "102001").dressing);

            // 花纹 for 400 of the 700 left, then 金蛇 for 500 is too dear
            string output = server.Play("sdk", "shopuser", "until 60 ShopBtn", "click ShopBtn", "wait 3", "click Body", "wait 1", "click _BuyBtn", "wait 1",
                "click _payBtn", "wait 2", "click Camera/Center/PopPanel/sureBtn", "wait 1", "click SkinBtn", "wait 1", "click item#3", "wait 1", "click _BuyBtn", "wait 1", "show");
            Assert.Contains("PopNotEnoughBG/_desLab text=\"金币不足,是否去充值\"", output);
            // The 1000 start minus 300 and then minus 400 leaves 300, so the refused 500 item must
            // not have been charged.
            Assert.Equal(300, role.Gold);
            Assert.DoesNotContain(role.Dresses, d => d.dressId == "101014");
        }
    }
}
