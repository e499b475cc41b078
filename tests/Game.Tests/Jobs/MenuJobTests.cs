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
            role.Level = 4;
            role.RewardLevel = 3; // level 4's reward (20 diamonds) is still due
            role.Diamond = 345;
            state.Bulletins.Add("今晚八点维护");
            server.Host.Take("--mail", "维护补偿/请查收/202002|20");
            string output = server.Play("sdk", "menuuser", "wait 4", "click _skip", "wait 3", "show",
                "click _SureBtn", "wait 2", "click ShopBtn", "wait 2", "show");
            Assert.Contains("MenuView/TweenTopLeft/NameLab text=\"菜单侠\"", output);
            Assert.Contains("MenuView/TweenTopLeft/LevelLab text=\"4\"", output);
            Assert.Contains("MenuView/_Xialabtn/_Xialared", output); // one unread mail
            Assert.Contains("BulltinNoticePanel/text text=\"今晚八点维护\"", output);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "_NowLV text=\"4\"")); // shown, then taken
            Assert.Contains("ShopPanel/DiamondLab text=\"365\"", output);
            Assert.Equal(4, role.RewardLevel);
            Assert.Equal(365, role.Diamond);
        }
    }
}
