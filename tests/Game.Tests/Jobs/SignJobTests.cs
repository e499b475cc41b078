/*
 * Checks the first-day login reward and the daily sign-in by scripting a client session against an
 * in-process server. It then compares the screen dumps with the stored role counters. The reward
 * is taken once and the later day stays locked. A second sign-in on the same day is refused.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class SignJobTests
    {
        [Fact]
        public void FirstLoginDayTakenOnceLaterDayNotReachedSignInOnceADay()
        {
            using var server = new Server();
            // The second "_Signspr" click comes after a short wait, and its dump must show the
            // used-up message rather than a second sign-in.
            string[] shows = server.Play("sdk", "signuser", Server.Login,
                "click LoginDay", "wait 2", "show", "click _GetBtn", "wait 2", "show", "click _item1", "wait 1", "show", "click _Exit", "wait 1",
                "click SignBtn", "wait 2", "click _Signspr", "wait 2", "show", "click _Signspr", "wait 0.3", "show").Split("\nCamera\n");
            Assert.Contains("LoginMoreDay/_GetBtn/lab text=\"领取奖励\"", shows[1]);
            Assert.Contains("LoginMoreDay/goods/_GoodItem0/_name text=\"金币X1000\"", shows[1]);
            Assert.Contains("PopPanel/grid/item0/num text=\"X1000\"", shows[2]);
            Assert.Contains("LoginMoreDay/_GetBtn/lab text=\"已领取\"", shows[2]);
            Assert.DoesNotContain("LoginMoreDay/_GetBtn", shows[3]); // day two is not reached
            Assert.Contains("_SignLab text=\"今日已签到(1天)\"", shows[4]);
            Assert.Contains("今日次数已用完", shows[5]);
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "signuser");
            Assert.Equal(1, role.LoginDays);
            Assert.Equal(1, role.LoginRewardsTaken);
            Assert.Equal(1, role.SignDays);
            // The 1000 starting gold plus the 1000 login reward plus the 100 from one sign-in
            // gives 2100, so a doubled reward or a second sign-in would change this total.
            Assert.Equal(1000 + 1000 + 100, role.Gold);
        }
    }
}
