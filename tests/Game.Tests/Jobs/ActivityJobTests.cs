/*
 * Plays the real game as a player against the in-process server, driving it by typed commands and
 * checking both the printed screen dumps and the roles the server stored. The first test walks the
 * activity panel, the daily task chest and the questionnaire, then replays the same account to see
 * the questionnaire entry gone. The second registers a gift code on the server, redeems it, and
 * checks that a second use and an unknown code are both refused with the same message.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class ActivityJobTests
    {
        [Fact]
        public void ActivityMissionTakenOnceDailyTaskOpensChestQuestionnaireAnsweredOnce()
        {
            using var server = new Server();
            const string A = "ActivityPanel/missonSv/grid/MissonPre(Clone)/", T = "SignInPanel/_TastBG/", Q = "Camera/Center/Question/";
            // Splitting where a line reads Camera puts the four show dumps in shows[1] to
            // shows[4], in the order the show commands were typed.
            string[] shows = server.Play("sdk", "actuser", Server.Login,
                "click _activityBtn", "wait 3", "show", "click _getbtn", "wait 2", "show", "click _Exit", "wait 1",
                "click SignBtn", "wait 2", "click _TastBtn", "wait 1", "click Camera/Center/" + T + "sv/wrap/Item0/_btn", "wait 2", "click _HydBox1", "wait 2", "show",
                "click _ExitBtn", "wait 1", "click _Xialabtn", "wait 1", "show", "click Question", "wait 2",
                "click " + Q + "_options/option0", "click _next", "click " + Q + "_options/option1", "click _next", "type " + Q + "_input 更多模式", "click _next", "wait 2").Split("\nCamera\n");
            Assert.Contains("btnSv/grid/ClickBtn(Clone)/_lab text=\"新手七日\"", shows[1]); // the data's activities, the first shown
            Assert.Contains("btnSv/grid/ClickBtn(Clone)/_lab text=\"周末狂欢\"", shows[1]);
            Assert.Contains("ActivityPanel/_des text=\"创建角色七日内完成任务领取奖励\"", shows[1]);
            Assert.Single(shows[1].Split('\n'), l => l.EndsWith(A + "_getbtn")); // only the reached mission may be taken
            Assert.Contains(A + "_des text=\"累计登录3天(1/3)\"", shows[1]);
            Assert.Contains("PopPanel/grid/item0/num text=\"X500\"", shows[2]);
            Assert.DoesNotContain(A + "_getbtn", shows[2]);
            Assert.Contains(T + "_HydValueLab text=\"40\"", shows[3]);
            Assert.Contains(T + "boxes/_HydBox1 sprite=rw_baoxiang1_k", shows[3]);
            Assert.Contains("_Xialabg/Question", shows[4]);
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "actuser");
            // Sorted so the check does not depend on the order in which the missions were taken.
            Assert.Equal(new[] { "1001", "3001" }, role.MissionsTaken.OrderBy(x => x));
            Assert.Equal(20, role.RewardActivity);
            // The answers as the steps gave them: option0 recorded as 1, option1 as 2, and the
            // typed text kept as typed, each after its question number.
            Assert.Equal("1:1|2:2|3:更多模式", role.Questionnaire);

            // Same account and settings file, so the replay starts already logged in and the
            // answered questionnaire no longer appears.
            string again = server.Play("sdk", "actuser", "wait 6", "click _Xialabtn", "wait 1", "show");
            Assert.Contains("_Xialabg/MailBtn", again);
            Assert.DoesNotContain("_Xialabg/Question", again);
        }

        [Fact]
        public void KnownCodeGivesItsGoodsOnceOthersAreRefused()
        {
            using var server = new Server();
            // The code is registered on the server before the game starts, so the first redemption
            // can succeed.
            server.Host.Take("--gift", "VIP888/202002|50");
            string output = server.Play("sdk", "giftuser", Server.Login,
                "click _ShareBtn", "wait 2", "type _codeInput VIP888", "click _codeBtn", "wait 2", "show", "click sureBtn",
                "click _ShareBtn", "wait 2", "type _codeInput VIP888", "click _codeBtn", "until 3 验证码已失效或已使用",
                "type _codeInput NOPE", "wait 1", "click _codeBtn", "until 3 验证码已失效或已使用");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "giftuser");
            Assert.Contains("PopPanel/grid/item0/num text=\"X50\"", output);
            // Both waits for the refusal message must have seen it rather than run out.
            Assert.DoesNotContain("until: not seen", output);
            // Reflects one redemption only; the refused second use adds nothing.
            Assert.Equal(150, role.Diamond);
        }
    }
}
