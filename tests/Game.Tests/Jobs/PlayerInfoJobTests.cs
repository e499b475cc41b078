/*
 * Drives two roles through the scripted client and checks the player information screens against
 * the host's stored roles. Role A wins an item-room fight, and its win count shows both right
 * after the fight and on a later login. Role B redeems a gift code, edits its sign, photo and
 * head, opens A's info from the rank list, sends A a flower and views the flower ranking.
 */
using System.Linq;
using GameServer;
using Xunit;

namespace Game.Tests
{
    public class PlayerInfoJobTests
    {
        [Fact]
        public void OwnInfoItemWinsSignPhotoHeadAndAnotherRolesInfoWithFlowers()
        {
            using var server = new Server();
            // Registers the gift code LOVE with the host before any role plays, so B's script can
            // redeem it later by typing it.
            server.Host.Take("--gift", "LOVE/202007|3");
            // Five-second fights keep A's item-room match short, so "until 30 okBtn" sees its end.
            server.Host.State.FightSeconds = 5;
            // Opens the role's own info from the menu; it is reused after the fight and on A's
            // second login.
            string[] data = { "click PlayerInfoBtn", "wait 3", "click MyInfoBtn", "wait 2", "show" };
            string won = server.Play("sdk", "infoa", "until 60 RandomNameBtn", "click GirlBtn", Server.Login, // a girl
                "click HappyBtn", "until 30 okBtn", "click okBtn", "wait 3", "click back", "wait 4", data);
            Role a = server.Host.State.Roles.Values.Single(r => r.UserId == "infoa");
            Assert.Contains("MyInfoBG/NumberBG/FiveLab text=\"1\"", won); // the item room won against the AI snakes
            // A second session of the same user shows that the win count was kept, not just held
            // by the first client.
            Assert.Contains("MyInfoBG/NumberBG/FiveLab text=\"1\"", server.Play("sdk", "infoa", "wait 6", data));
            string output = server.Play("sdk", "infob", [.. Server.Login, // three love from a gift code, one sent as a flower
                "click _ShareBtn", "wait 2", "type _codeInput LOVE", "click _codeBtn", "wait 2", "click sureBtn", "wait 1",
                "click PlayerInfoBtn", "wait 3", "type Sign 天天向上", "wait 1", "click Picture0", "wait 1", "click PhoneBtn", "wait 2",
                "click ExitBtn", "wait 2", "click PlayerInfoBtn", "wait 3", "show",
                "click Picture0", "wait 1", "click del", "click D", "wait 1", "click ChangeHeadBtn", "wait 2",
                "click Camera/Center/ChangeHead/faceGrid/1/spr", "click sure", "wait 2", "click ExitBtn", "wait 2",
                "click RankBtn", "wait 2", "click item0", "wait 2", "show", "click sendflower", "wait 1", "click send", "wait 2",
                "click FlowerBtn", "wait 2", "click ThisBtn", "wait 2", "click NowBtn", "wait 2", "click ThisBtn", "wait 2", "show"]);
            Role b = server.Host.State.Roles.Values.Single(r => r.UserId == "infob");
            // Skip(1) drops the text before the first show, leaving shows[0] as B's own info,
            // shows[1] as A's info opened from the rank list and shows[2] as the flower ranking.
            string[] shows = output.Split("\nCamera\n").Skip(1).ToArray();
            Assert.Contains("BasicInfoBG/NameLab text=\"" + b.Name + "\"", shows[0]);
            Assert.Contains("BasicInfoBG/Sign/label text=\"天天向上\"", shows[0]);
            Assert.Contains("pictures/Picture0/texture", shows[0]);
            Assert.Contains("MenuView/TweenTopLeft/PlayerInfoBtn sprite=tx_1", shows[1]);
            Assert.Contains("Center/Info/body/name text=\"" + a.Name + "\"", shows[1]);
            Assert.Contains("Center/Info/body/sex sprite=gr_nv", shows[1]); // A's sex, not B's
            // The photo set earlier was deleted, so every photo slot is null again.
            Assert.All(b.Photos, p => Assert.Null(p));
            Assert.Equal(1, a.FlowersFrom[b.RoleId]);
            Assert.Contains("RankPanel/body/scroll/grid/item0/name text=\"" + a.Name + "\"", shows[2]); // this season's flowers, seen again
            Assert.DoesNotContain("RankPanel/body/scroll/grid/item1", shows[2]); // from the cache, not asked and added again
            // Three love redeemed, minus one spent on A's flower, leaves two.
            Assert.Equal(2, b.Love);
        }
    }
}
