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
            ServerState state = server.Host.State;
            var account = state.Accounts["menuuser"] = new Account { UserId = "menuuser", Password = "" };
            Role role = state.CreateRole(account);
            role.Name = "菜单侠";
            role.New = false;
            state.FightSeconds = 5;
            state.Bulletins.Add("今晚八点维护");
            state.Mail(role, "维护补偿", "请查收", "系统");
            string[] fight = { "click HappyBtn", "until 30 okBtn", "click okBtn", "wait 3", "click back", "wait 5" };
            string output = server.Play("sdk", "menuuser", new[] { "wait 4", "click _skip", "wait 3", "show" }.Concat(fight).Concat(fight)
                .Concat(new[] { "show", "click _SureBtn", "wait 2", "show" }).ToArray()); // two fights: level 2, its reward due
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"菜单侠\"", output);
            Assert.Contains("MenuView/TweenTopLeft/LevelLab text=\"2\"", output);
            Assert.Contains("MenuView/_Xialabtn/_Xialared", output); // one unread mail
            Assert.Contains("BulltinNoticePanel/text text=\"今晚八点维护\"", output);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "_NowLV text=\"2\"")); // shown, then taken
            Assert.Contains("PopGoodsShow/_BoxName text=\"铜钥匙\"", output);
            Assert.Equal(2, role.RewardLevel);
        }
    }
}
