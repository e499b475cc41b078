using System.Collections.Generic;
using Communication;
using Protocol;

namespace FrameBase
{
    /// <summary>Builds each request from its arguments and sends it under its id.</summary>
    public class NetMessageSendManager : Singleton<NetMessageSendManager>
    {
        public static NetMessageSendManager Singleton { get { return Instance; } }

        void Send(object msg, bool fight = false)
        {
            SendWithId(MessageCreate.INSTANCE.GetSenderID(msg.GetType()), msg, fight);
        }

        static void SendWithId(int id, object msg, bool fight)
        {
            MessageObject data = MessageObjectPools.Instance.GetMessageObject();
            data.CmdID = id;
            data.Obj = msg;
            CommunicationCenter.Instance.SendMessage(data, fight);
        }

        public void SendNullMessage<T>(int id, bool fight = false) where T : new()
        {
            SendWithId(id, new T(), fight);
        }

        public void SendRoleCreate(string userId)
        {
            Send(new CgRoleCreate { userId = userId });
        }

        public void SendRoleCreate(string userId, string timeStamp, string sign, string driveId, PsPlatformType platform)
        {
            Send(new CgRoleCreate { userId = userId, timeStamp = timeStamp, sign = sign, driveId = driveId, platform = platform });
        }

        public void SendRoleInfo(string roleId) { Send(new CgRoleInfo { roleId = roleId }); }

        public void SendPlayerChangeName(string roleId, string name, string face, int sex)
        {
            Send(new CgRoleNameChange { roleId = roleId, name = name, face = face, sex = sex });
        }

        public void SendPlayerRandomName(string roleId, int sex) { Send(new CgRoleNameRandom { roleId = roleId, sex = sex }); }

        public void SendSignChange(string sign, string roleId) { Send(new CgSignChange { sign = sign, roleId = roleId }); }

        public void SendFlowerRankList(string roleId) { Send(new CgFriendSendFlowerRank { roleId = roleId }); }

        public void SendGetPhone(string roleId) { Send(new CgGetPhoto { roleId = roleId }); }

        public void SendSavePhone(int index, string photo) { Send(new CgSavePhoto { index = index, photo = photo }); }

        public void SendDelPhone(int index) { Send(new CgDelPhoto { index = index }); }

        public void SendRankList(PsRankGroup group, PsRankType type, int param, int start, int end)
        {
            Send(new CgRankGet { group = group, type = type, param = param, start = start, end = end });
        }

        public void SendChagreCard(int type) { Send(new CgRechargeGet { type = type }); }

        public void SendCreateTeam(PsRoomType type) { Send(new CgRoomTeamCreate { type = type }); }

        public void SendMatching(PsRoomType type) { Send(new CgRoomMatch { type = type }); }

        public void SendInvite(string roleId) { Send(new CgRoomInvite { roleId = roleId }); }

        public void SendAgreeInvite(string teamId) { Send(new CgRoomInviteAgree { teamId = teamId }); }

        public void TeamMemberRemove(string memberId) { Send(new CgRoomTeamMemerRemove { memberId = memberId }); }

        public void SendGetUserState(List<string> userIds)
        {
            CgGetUserState msg = new CgGetUserState();
            msg.userIds.AddRange(userIds);
            Send(msg);
        }

        public void SendFriendFocusList(bool online, int start, int end)
        {
            Send(new CgFriendMyFocus { online = online, start = start, end = end });
        }

        public void SendAddFriends(string roleId, List<string> friendIds)
        {
            CgFriendAdd msg = new CgFriendAdd { roleId = roleId };
            msg.friendIds.AddRange(friendIds);
            Send(msg);
        }

        public void SentChat(PsChatRoomType type, string content, string roomId, string voiceId = "", bool fight = false)
        {
            Send(new CgChatSendMessage { type = type, content = content, roomId = roomId, voiceId = voiceId }, fight);
        }

        public void SendDressBuy(string dressId, int num) { Send(new CgDressBuy { dressId = dressId, num = num }); }

        public void GetDressUse(string dressId, bool use) { Send(new CgDressUse { dressId = dressId, use = use }); }

        public void SendDressUpLev(string dressId) { Send(new CgDressUpLevel { dressId = dressId }); }

        public void SendRuneSell(List<string> runeIds, int num)
        {
            CgRuneSell msg = new CgRuneSell { num = num };
            msg.runeIds.AddRange(runeIds);
            Send(msg);
        }

        public void SendRuneSet(string runes) { Send(new CgRuneSet { runes = runes }); }

        public void SendRuneName(int page, string name) { Send(new CgRuneName { page = page, name = name }); }

        public void SendRuneDeblocking(int pos, int page) { Send(new CgRunePos { pos = pos, page = page }); }

        public void SendAllRunePos(List<PsRuneDress> runes, int page)
        {
            CgRuneDress msg = new CgRuneDress { page = page };
            msg.runes.AddRange(runes);
            Send(msg);
        }

        public void OpenBagBox(string id, int type) { Send(new CgBagBoxGoodsOpen { id = id, type = type }); }

        public void OpenBox(string boxId) { Send(new CgLotteryBoxOpen { boxId = boxId }); }

        public void SendDeleBox(string boxId) { Send(new CgBoxDel { boxId = boxId }); }

        public void DayActivityGetReward(string missionId) { Send(new CgMissionReward { missionId = missionId }); }

        public void SendLoginRewardGet(int day, int choose) { Send(new CgLoginRewardGet { day = day, choose = choose }); }

        public void SendNoviceBoot(string content) { Send(new CgNoviceBootUpdata { content = content }); }

        public void SendQuestionnaire(string content) { Send(new CgQuestionnaire { content = content }); }

        public void SendLotteryDraw(string lotteryId) { Send(new CgLotteryDraw { lotteryId = lotteryId }); }

        public void SendFlower(string roleId, int num) { Send(new CgFriendSendGift { roleId = roleId, num = num }); }

        public void SendRoleSetting(PsSwitchType type, bool status) { Send(new CgRoleSettingChange { type = type, status = status }); }

        public void SendCode(string code) { Send(new CgCode { code = code }); }

        public void SendChatRoomCreate(PsChatRoomType type, string roleId) { Send(new CgChatRoomCreate { type = type, roleId = roleId }); }

        public void SendFriendDelete(string roleId, string friendId) { Send(new CgFriendDelete { roleId = roleId, friendId = friendId }); }

        public void SendEmailOpen(string id) { Send(new CgEmailOpen { id = id }); }

        public void SendEmailReward(string id) { Send(new CgEmailReward { id = id }); }

        public void SendEmailDelete(string id) { Send(new CgEmailDelete { id = id }); }
    }
}
