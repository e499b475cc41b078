/*
 * Sets a rune into a page slot, renames the page, tries a locked slot, sells a rune, and checks
 * both the panel's shows and the saved page and bag. The second test draws runes, the first for
 * free and then for diamonds, until a draw is refused.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class RuneJobTests
    {
        [Fact]
        public void RunesAreSetIntoAPageRenamedSoldAndLockedSlotsRefused()
        {
            const string Fab = "Camera/Center/RunePanel/Fab/";
            using var server = new Server();
            // Three shows: the rune list for slot blue0, the panel reopened after setting,
            // renaming and the locked-slot try, and the make screen after the sale.
            string output = server.Play("sdk", "runeuser", Server.Login,
                "click RuneBtn", "wait 3", "click " + Fab + "blue0", "wait 1", "show",
                "click " + Fab + "side/RuneChnage/sv/grid/rune0", "wait 1", "click Exit", "wait 2", "click RuneBtn", "wait 3",
                "click RunePageBtn", "wait 1", "type " + Fab + "RuneSelect/pages/item0/name 攻击页", "wait 1",
                "click " + Fab + "Green0", "wait 1", "click _payBtn", "wait 1", "click Exit", "wait 2", "click RuneBtn", "wait 3", "show",
                "click MakeBtn", "wait 2", "click Camera/Center/RunePanel/Make/SV/Grid/rune0", "wait 1",
                "click Camera/Center/RunePanel/Make/RuneBuyOrSell/sell", "wait 2", "show");
            string[] shows = output.Split("\nCamera\n");
            // Four parts: the text before the first show plus the three shows.
            Assert.Equal(4, shows.Length);
            Assert.Contains("side/RuneChnage/sv/grid/rune0/name text=\"护盾符文\"", shows[1]);
            Assert.Contains("side/RuneChnage/sv/grid/rune0/Num text=\"2\"", shows[1]);
            Assert.Contains("Fab/blue0/iconbg/icon sprite=401003", shows[2]);
            Assert.Contains("RuneValue/Num text=\"3\"", shows[2]);
            Assert.Contains("RuneValue/sv/grid/data0/value text=\"+8\"", shows[2]);
            Assert.Contains("RunePageName text=\"攻击页\"", shows[2]);
            Assert.Contains("Fab/Green0/lock sprite=fw_suo3", shows[2]);
            Assert.Contains("RunePanel/essence text=\"20\"", shows[3]);
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "runeuser");
            RunePageData page = role.Pages["0"];
            // The page maps a slot key to a good's id, and slot "1" holds the set shield rune,
            // goods id 401003.
            Assert.Equal("401003", role.Goods.Single(g => g.id == page.data["1"]).goodsId);
            Assert.False(page.data.ContainsKey("6"));
            // The sale leaves no 401001 goods in the bag.
            Assert.DoesNotContain(role.Goods, g => g.goodsId == "401001");
        }

        [Fact]
        public void FreeDrawThenDrawsForDiamondsUntilTooFew()
        {
            using var server = new Server();
            // One free draw, then four more clicks, of which the last is refused.
            string output = server.Play("sdk", "drawuser", Server.Login,
                "click LuckCJBtn", "wait 2", "click _oneBtn", "wait 2", "show", "click _oneBtn", "wait 1", "click _oneBtn", "wait 1",
                "click _oneBtn", "wait 1", "click _oneBtn", "until 2 点券不足", "click _sureBtn", "click _exit", "wait 2",
                "click RuneBtn", "wait 3", "click MakeBtn", "wait 2", "show");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "drawuser");
            Assert.Contains("PopGetRune/_grid/item0/name text=\"生命符文\"", output);
            Assert.Contains("LuckCJPanel/_moneyLab text=\"100\"", output); // the first draw was free
            // The until step waits up to 2 s for the shortage tip; "until: not seen" in the output
            // would mean it never came.
            Assert.DoesNotContain("until: not seen", output); // the fifth was refused
            Assert.Contains("Make/SV/Grid/rune0/num text=\"5\"", output); // the starter's and four drawn
            // Three paid draws at 30 each: 100 minus 90 leaves 10, too few for another.
            Assert.Equal(10, role.Diamond);
            Assert.Equal(5, role.Goods.Count(g => g.goodsId == "401001"));
        }
    }
}
