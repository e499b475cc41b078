using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    public class FriendJobTests
    {
        [Fact]
        public async Task AddedFriendGetsPrivateLineOnly()
        {
            using var server = new Server();
            // B waits for a private line (its chat's red dot), then reads its world and private tabs.
            var playB = Task.Run(() => server.Play("sdk", "friendb", [.. Server.Login, "until 90 TweenBottomLeftChat/ChatNotice",
                "click _WordChat", "wait 1", "show", "click SiLiaoBtn", "wait 1",
                "click Camera/Center/ChatPanel/Win/SiLiaoBG/List/_gridList/_FriendItem/_btnpre", "wait 1", "show"]));
            server.Until(server.AtMenu("friendb"));
            var roles = server.Host.State.Roles.Values;
            var b = roles.Single(r => r.UserId == "friendb");
            // A adds B by the id B's info shows and sends it an empty line (refused) and a line.
            string outA = server.Play("sdk", "frienda", [.. Server.Login, "click FriendsBtn", "wait 1", "type _searchInput friendb",
                "click _addBtn", "wait 1", "show", "click Camera/Center/SocialPanel/_grid/friend0/_chat", "wait 2", "click _sendBtn",
                "type _input 悄悄话", "click _sendBtn", "wait 2"]);
            string outB = await playB;
            var a = roles.Single(r => r.UserId == "frienda");
            Assert.Equal(new[] { b.RoleId }, a.Friends);
            Assert.Contains("SocialPanel/_grid/friend0/_name text=\"" + b.Name + "\"", outA);
            Assert.Contains("SocialPanel/_grid/friend0/_state text=\"在线\"", outA);
            Assert.Contains("SiLiaoBG/List/_gridList/_FriendItem(Clone)/_name text=\"" + a.Name + "\"", outB);
            Assert.Contains("SiLiaoBG/SV/Table/s0/L/L_sprite/L_content text=\"悄悄话\"", outB);
            Assert.DoesNotContain("SiLiaoBG/SV/Table/s1", outB); // the empty line was not sent
            Assert.DoesNotContain("WordBG/SV/Table/w0", outB); // nor did the line reach the world chat
        }

        [Fact]
        public async Task FollowedRoleCountsAFanAndShowsInAFightThenOffline()
        {
            using var server = new Server();
            server.Host.State.RoomPlayers = 1;
            server.Play("sdk", "fighter", Server.Login);
            var a = server.Host.State.Roles.Values.Single(r => r.UserId == "fighter");
            // B follows A and watches its friends on the matching screen; A sees its fan, then fights a while and leaves.
            const string State = "matchFriendPanel/sv/wrap/item0/_state text=";
            var playB = Task.Run(() => server.Play("sdk", "watcher", [.. Server.Login, "click FriendsBtn", "wait 1", "type _searchInput fighter",
                "click _addBtn", "wait 1", "click _exit", "wait 1", "click FightBtn", "wait 1", "click _FightTiShiClose", "wait 1",
                "click PiPeiInBtn", "until 40 " + State + "\"游戏中\"", "until 40 " + State + "\"离线\""]));
            string outA = server.Play("sdk", "fighter", "wait 6", (Func<bool>)(() => a.Fans == 1), "click PlayerInfoBtn", "wait 3", "show",
                "click ExitBtn", "wait 1", "click HappyBtn", "wait 15");
            string outB = await playB;
            Assert.Contains("BasicInfoBG/FenSiLab text=\"1\"", outA);
            Assert.DoesNotContain("until: not seen", outB);
        }
    }
}
