/*
 * Posts a notice and a mail through host commands before login, plays two short fights to reach
 * level 2, and checks the menu's name, level, mail dot and bulletin, and that the level reward is
 * shown once and taken.
 */
using System.Linq;
using GameServer;
using Xunit;

namespace Game.Tests
{
    public class MenuJobTests
    {
        [Fact]
        public void MenuShowsTheRoleMailBulletinAndLevelReward()
        {
            using var server = new Server();
            server.Host.State.FightSeconds = 5;
            // The mail argument is given in the form its option reads, split by slashes.
            server.Host.Take("--notice", "今晚八点维护", "--mail", "维护补偿/请查收/202002|20");
            string[] fight = { "click HappyBtn", "until 30 okBtn", "click okBtn", "wait 3", "click back", "wait 5" };
            // Three shows: after login, after both fights, after the reward is taken.
            string output = server.Play("sdk", "menuuser", [.. Server.Login, "show", .. fight, .. fight, "show", "click _SureBtn", "wait 2", "show"]); // two fights: level 2, its reward due
            Role role = server.Host.State.Roles.Values.Single(r => r.UserId == "menuuser");
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"" + role.Name + "\"", output);
            Assert.Contains("MenuView/TweenTopLeft/LevelLab text=\"2\"", output);
            Assert.Contains("MenuView/_Xialabtn/_Xialared", output); // one unread mail
            Assert.Contains("BulltinNoticePanel/text text=\"今晚八点维护\"", output);
            // The level-2 label appears in the second show only; by the third the reward has been
            // taken.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "_NowLV text=\"2\"")); // shown, then taken
            Assert.Contains("PopGoodsShow/_BoxName text=\"铜钥匙\"", output);
            Assert.Equal(2, role.RewardLevel);
        }
    }
}
