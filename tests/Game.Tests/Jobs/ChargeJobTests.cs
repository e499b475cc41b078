/*
 * Runs the pay flow twice against one server. First the game runs in its own process with no
 * payment allowed, and the role's diamonds and first-charge state must stay unchanged. Then, with
 * two payments allowed, it runs in this process: the charge and the month card are bought, and the
 * card's reward, its head and the first-charge gift are taken.
 */
using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class ChargeJobTests
    {
        [Fact]
        public void UnpaidChangesNothingPaidChargeAndMonthCardGiveDiamondsFirstGiftAfterCharge()
        {
            using var server = new Server();
            const string Item0 = "click Camera/Center/PayPanel/grid/item0";
            // Every "show" prints a "Camera" line, so each piece after the split holds one show
            // and the log lines that follow it; "Phone pay" therefore lands in shows[1].
            string[] shows = server.Play("sdk", "payuser", Server.Login,
                "click PayBtn", "wait 2", "show", Item0, "wait 0.3", "show", "click exit", "wait 1", "click FirstNtn", "wait 2", "click ChagreBtn", "wait 1", "show").Split("\nCamera\n");
            Assert.Contains("PayPanel/grid/item0/name text=\"充值60点券", shows[1]);
            Assert.Contains("PayPanel/grid/item3/num text=\"¥198\"", shows[1]);
            Assert.Contains("Phone pay 1 充值60点券 600", shows[1]); // the phone takes hundredths
            Assert.Contains("充值失败", shows[2]);
            Assert.Contains("Camera/Center/PayPanel", shows[3]); // no charge yet: the first-charge button sends to the pay panel
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "payuser");
            Assert.Equal(100, role.Diamond);
            Assert.Equal(0, role.RechargeFirst);

            // Phone.Pay uses up one of these for each order it marks paid, so the third order in
            // this run would be refused.
            SDK.Phone.PayNextOrder(); // the test pays two orders: the charge and the card
            SDK.Phone.PayNextOrder();
            // This runs in-process, where the phone's static counter set above is visible.
            string output = server.PlayHere("sdk", "payuser", "wait 6", "click PayBtn", "wait 2", Item0, "wait 2", "click exit", "wait 1",
                "click CardBtn", "wait 3", "click _MonthMidBtn", "wait 2", "click _MonthMidBtn", "wait 2", "click _MonthMidBtn", "wait 0.3", "show",
                "click _Exit", "wait 1", "click PlayerInfoBtn", "wait 3", "click ChangeHeadBtn", "wait 2", "click Camera/Center/ChangeHead/faceGrid/3/spr",
                "click sure", "wait 2", "click ExitBtn", "wait 2", "click FirstNtn", "wait 2", "click ChagreBtn", "wait 2");
            Assert.Contains("请明日再来领取", output);
            Assert.Equal(new[] { 1, 11 }, role.Recharged);
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), role.MonthTaken);
            Assert.Equal(2, role.RechargeFirst);
            Assert.StartsWith("3,", role.Face); // the month-card head, open while the card runs
            Assert.Equal(100 + 60 + 60 + 300 + 100 + 100, role.Diamond); // charge with first extra, card now and today, first-charge gift
        }
    }
}
