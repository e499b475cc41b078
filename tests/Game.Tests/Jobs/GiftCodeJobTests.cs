using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class GiftCodeJobTests
    {
        [Fact]
        public void KnownCodeGivesItsGoodsOnceOthersAreRefused()
        {
            using var server = new Server();
            server.Host.Take("--gift", "VIP888/202002|50");
            string output = server.Play("sdk", "giftuser", Server.Login,
                "click _ShareBtn", "wait 2", "type _codeInput VIP888", "click _codeBtn", "wait 2", "show", "click sureBtn",
                "click _ShareBtn", "wait 2", "type _codeInput VIP888", "click _codeBtn", "until 3 验证码已失效或已使用",
                "type _codeInput NOPE", "wait 1", "click _codeBtn", "until 3 验证码已失效或已使用");
            var role = server.Host.State.Roles.Values.Single(r => r.UserId == "giftuser");
            Assert.Contains("PopPanel/grid/item0/num text=\"X50\"", output);
            Assert.DoesNotContain("until: not seen", output);
            Assert.Equal(150, role.Diamond);
        }
    }
}
