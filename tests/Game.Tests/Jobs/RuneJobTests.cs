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
            string output = server.Play("sdk", "runeuser",
                "wait 4", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn", "wait 4", "click _skip", "wait 4",
                "click RuneBtn", "wait 3", "click " + Fab + "blue0", "wait 1", "show",
                "click " + Fab + "side/RuneChnage/sv/grid/rune0", "wait 1", "click Exit", "wait 2", "click RuneBtn", "wait 3",
                "click RunePageBtn", "wait 1", "type " + Fab + "RuneSelect/pages/item0/name 攻击页", "wait 1",
                "click " + Fab + "Green0", "wait 1", "click _payBtn", "wait 1", "click Exit", "wait 2", "click RuneBtn", "wait 3", "show",
                "click MakeBtn", "wait 2", "click Camera/Center/RunePanel/Make/SV/Grid/rune0", "wait 1",
                "click Camera/Center/RunePanel/Make/RuneBuyOrSell/sell", "wait 2", "show");
            string[] shows = output.Split("\nCamera\n");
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
            Assert.Equal("401003", role.Goods.Single(g => g.id == page.data["1"]).goodsId);
            Assert.Equal("攻击页", page.name);
            Assert.False(page.data.ContainsKey("6"));
            Assert.Equal(20, role.Rune);
            Assert.DoesNotContain(role.Goods, g => g.goodsId == "401001");
        }
    }
}
