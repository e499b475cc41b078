/*
 * Builds each client request from its arguments and sends it. Every public method creates one
 * request, copies its arguments into fields and calls Send. Send looks up the request's id from
 * its runtime type, and SendWithId puts the id and request into a pooled MessageObject for
 * CommunicationCenter. Only SentChat and SendNullMessage let a caller set the fight flag; every
 * other request is sent with it false.
 */
using System.Collections.Generic;
using Communication;
using Protocol;

namespace FrameBase
{
    /// <summary>Builds each request from its arguments and sends it under its id.</summary>
    public class NetMessageSendManager : Singleton<NetMessageSendManager>
    {
        /// <summary>
        /// The id depends only on the request's type, so each request class needs an id known to
        /// MessageCreate.
        /// </summary>
        void Send(object msg, bool fight = false)
        {
            SendWithId(MessageCreate.INSTANCE.GetSenderID(msg.GetType()), msg, fight);
        }

        static void SendWithId(int id, object msg, bool fight)
        {
            // The message object comes from the pool rather than being newly allocated.
            MessageObject data = MessageObjectPools.Instance.GetMessageObject();
            data.CmdID = id;
            data.Obj = msg;
            CommunicationCenter.Instance.SendMessage(data, fight);
        }

        /// <summary>
        /// For requests with no fields: the caller gives the id, and the body is a
        /// default-constructed T with nothing set.
        /// </summary>
        public void SendNullMessage<T>(int id, bool fight = false) where T : new()
        {
            SendWithId(id, new T(), fight);
        }

        /// <summary>
        /// This overload sets only userId and leaves the other fields at their defaults.
        /// </summary>
        public void SendRoleCreate(string userId)
        {
            CgRoleCreate msg = new CgRoleCreate();
            msg.userId = userId;
            Send(msg);
        }

        /// <summary>
        /// Fills the full set of login fields; the sign and time stamp are passed through exactly
        /// as given.
        /// </summary>
        public void SendRoleCreate(string userId, string timeStamp, string sign, string driveId, PsPlatformType platform)
        {
            CgRoleCreate msg = new CgRoleCreate();
            msg.userId = userId;
            msg.timeStamp = timeStamp;
            msg.sign = sign;
            msg.driveId = driveId;
            msg.platform = platform;
            Send(msg);
        }

        public void SendRoleInfo(string roleId)
        {
            CgRoleInfo msg = new CgRoleInfo();
            msg.roleId = roleId;
            Send(msg);
        }

        /// <summary>
        /// Sends the name together with the face and sex, so one request changes all three.
        /// </summary>
        public void SendPlayerChangeName(string roleId, string name, string face, int sex)
        {
            CgRoleNameChange msg = new CgRoleNameChange();
            msg.roleId = roleId;
            msg.name = name;
            msg.face = face;
            msg.sex = sex;
            Send(msg);
        }

        /// <summary>
        /// Asks for a random name for the given sex; the name itself comes back in the reply.
        /// </summary>
        public void SendPlayerRandomName(string roleId, int sex)
        {
            CgRoleNameRandom msg = new CgRoleNameRandom();
            msg.roleId = roleId;
            msg.sex = sex;
            Send(msg);
        }

        public void SendSignChange(string sign, string roleId)
        {
            CgSignChange msg = new CgSignChange();
            msg.sign = sign;
            msg.roleId = roleId;
            Send(msg);
        }

        public void SendFlowerRankList(string roleId)
        {
            CgFriendSendFlowerRank msg = new CgFriendSendFlowerRank();
            msg.roleId = roleId;
            Send(msg);
        }

        public void SendGetPhone(string roleId)
        {
            CgGetPhoto msg = new CgGetPhoto();
            msg.roleId = roleId;
            Send(msg);
        }

        /// <summary>
        /// The photo is saved at the given index, the same index that SendDelPhone takes to remove
        /// it.
        /// </summary>
        public void SendSavePhone(int index, string photo)
        {
            CgSavePhoto msg = new CgSavePhoto();
            msg.index = index;
            msg.photo = photo;
            Send(msg);
        }

        public void SendDelPhone(int index)
        {
            CgDelPhoto msg = new CgDelPhoto();
            msg.index = index;
            Send(msg);
        }

        /// <summary>
        /// Asks for one rank list, chosen by group, type and param, for entries from start to end.
        /// </summary>
        public void SendRankList(PsRankGroup group, PsRankType type, int param, int start, int end)
        {
            CgRankGet msg = new CgRankGet();
            msg.group = group;
            msg.type = type;
            msg.param = param;
            msg.start = start;
            msg.end = end;
            Send(msg);
        }

        /// <summary>
        /// FirstChargeProxy calls this with type 1 to claim the first-charge gift.
        /// </summary>
        public void SendChagreCard(int type)
        {
            CgRechargeGet msg = new CgRechargeGet();
            msg.type = type;
            Send(msg);
        }

        /// <summary>
        /// Both the team and the match request carry only the room type.
        /// </summary>
        public void SendCreateTeam(PsRoomType type)
        {
            CgRoomTeamCreate msg = new CgRoomTeamCreate();
            msg.type = type;
            Send(msg);
        }

        public void SendMatching(PsRoomType type)
        {
            CgRoomMatch msg = new CgRoomMatch();
            msg.type = type;
            Send(msg);
        }

        public void SendInvite(string roleId)
        {
            CgRoomInvite msg = new CgRoomInvite();
            msg.roleId = roleId;
            Send(msg);
        }

        public void SendAgreeInvite(string teamId)
        {
            CgRoomInviteAgree msg = new CgRoomInviteAgree();
            msg.teamId = teamId;
            Send(msg);
        }

        /// <summary>
        /// Removes the team member identified by memberId.
        /// </summary>
        public void TeamMemberRemove(string memberId)
        {
            CgRoomTeamMemerRemove msg = new CgRoomTeamMemerRemove();
            msg.memberId = memberId;
            Send(msg);
        }

        /// <summary>
        /// The ids are added to the request's own list instead of replacing it with the caller's.
        /// </summary>
        public void SendGetUserState(List<string> userIds)
        {
            CgGetUserState msg = new CgGetUserState();
            msg.userIds.AddRange(userIds);
            Send(msg);
        }

        /// <summary>
        /// online restricts the list, and start and end select the range of entries.
        /// </summary>
        public void SendFriendFocusList(bool online, int start, int end)
        {
            CgFriendMyFocus msg = new CgFriendMyFocus();
            msg.online = online;
            msg.start = start;
            msg.end = end;
            Send(msg);
        }

        /// <summary>
        /// Adds every id in friendIds to the request in a single message.
        /// </summary>
        public void SendAddFriends(string roleId, List<string> friendIds)
        {
            CgFriendAdd msg = new CgFriendAdd();
            msg.roleId = roleId;
            msg.friendIds.AddRange(friendIds);
            Send(msg);
        }

        /// <summary>
        /// voiceId defaults to an empty string, and fight is passed through unchanged to choose the
        /// connection.
        /// </summary>
        public void SentChat(PsChatRoomType type, string content, string roomId, string voiceId = "", bool fight = false)
        {
            CgChatSendMessage msg = new CgChatSendMessage();
            msg.type = type;
            msg.content = content;
            msg.roomId = roomId;
            msg.voiceId = voiceId;
            Send(msg, fight);
        }

        /// <summary>
        /// num is the quantity bought in this one request.
        /// </summary>
        public void SendDressBuy(string dressId, int num)
        {
            CgDressBuy msg = new CgDressBuy();
            msg.dressId = dressId;
            msg.num = num;
            Send(msg);
        }

        /// <summary>
        /// use true puts the dress on and false takes it off.
        /// </summary>
        public void GetDressUse(string dressId, bool use)
        {
            CgDressUse msg = new CgDressUse();
            msg.dressId = dressId;
            msg.use = use;
            Send(msg);
        }

        public void SendDressUpLev(string dressId)
        {
            CgDressUpLevel msg = new CgDressUpLevel();
            msg.dressId = dressId;
            Send(msg);
        }

        /// <summary>
        /// All listed runes are sold in one request, together with num.
        /// </summary>
        public void SendRuneSell(List<string> runeIds, int num)
        {
            CgRuneSell msg = new CgRuneSell();
            msg.num = num;
            msg.runeIds.AddRange(runeIds);
            Send(msg);
        }

        public void SendRuneSet(string runes)
        {
            CgRuneSet msg = new CgRuneSet();
            msg.runes = runes;
            Send(msg);
        }

        /// <summary>
        /// Names one rune page, chosen by its page number.
        /// </summary>
        public void SendRuneName(int page, string name)
        {
            CgRuneName msg = new CgRuneName();
            msg.page = page;
            msg.name = name;
            Send(msg);
        }

        /// <summary>
        /// Sends the slot position and page to unlock.
        /// </summary>
        public void SendRuneDeblocking(int pos, int page)
        {
            CgRunePos msg = new CgRunePos();
            msg.pos = pos;
            msg.page = page;
            Send(msg);
        }

        /// <summary>
        /// Sends the whole rune layout of one page in a single request.
        /// </summary>
        public void SendAllRunePos(List<PsRuneDress> runes, int page)
        {
            CgRuneDress msg = new CgRuneDress();
            msg.page = page;
            msg.runes.AddRange(runes);
            Send(msg);
        }

        /// <summary>
        /// type is passed through unchanged together with the box id.
        /// </summary>
        public void OpenBagBox(string id, int type)
        {
            CgBagBoxGoodsOpen msg = new CgBagBoxGoodsOpen();
            msg.id = id;
            msg.type = type;
            Send(msg);
        }

        public void OpenBox(string boxId)
        {
            CgLotteryBoxOpen msg = new CgLotteryBoxOpen();
            msg.boxId = boxId;
            Send(msg);
        }

        public void SendDeleBox(string boxId)
        {
            CgBoxDel msg = new CgBoxDel();
            msg.boxId = boxId;
            Send(msg);
        }

        public void DayActivityGetReward(string missionId)
        {
            CgMissionReward msg = new CgMissionReward();
            msg.missionId = missionId;
            Send(msg);
        }

        /// <summary>
        /// Sends the chosen reward option for the given login day.
        /// </summary>
        public void SendLoginRewardGet(int day, int choose)
        {
            CgLoginRewardGet msg = new CgLoginRewardGet();
            msg.day = day;
            msg.choose = choose;
            Send(msg);
        }

        /// <summary>
        /// The guide progress goes to the server as one content string.
        /// </summary>
        public void SendNoviceBoot(string content)
        {
            CgNoviceBootUpdata msg = new CgNoviceBootUpdata();
            msg.content = content;
            Send(msg);
        }

        public void SendQuestionnaire(string content)
        {
            CgQuestionnaire msg = new CgQuestionnaire();
            msg.content = content;
            Send(msg);
        }

        public void SendLotteryDraw(string lotteryId)
        {
            CgLotteryDraw msg = new CgLotteryDraw();
            msg.lotteryId = lotteryId;
            Send(msg);
        }

        public void SendFlower(string roleId, int num)
        {
            CgFriendSendGift msg = new CgFriendSendGift();
            msg.roleId = roleId;
            msg.num = num;
            Send(msg);
        }

        /// <summary>
        /// Sets one switch, chosen by type, to status.
        /// </summary>
        public void SendRoleSetting(PsSwitchType type, bool status)
        {
            CgRoleSettingChange msg = new CgRoleSettingChange();
            msg.type = type;
            msg.status = status;
            Send(msg);
        }

        public void SendCode(string code)
        {
            CgCode msg = new CgCode();
            msg.code = code;
            Send(msg);
        }

        /// <summary>
        /// Creates a chat room of the given type for roleId.
        /// </summary>
        public void SendChatRoomCreate(PsChatRoomType type, string roleId)
        {
            CgChatRoomCreate msg = new CgChatRoomCreate();
            msg.type = type;
            msg.roleId = roleId;
            Send(msg);
        }

        public void SendFriendDelete(string roleId, string friendId)
        {
            CgFriendDelete msg = new CgFriendDelete();
            msg.roleId = roleId;
            msg.friendId = friendId;
            Send(msg);
        }

        /// <summary>
        /// The three mail requests all carry only the mail id.
        /// </summary>
        public void SendEmailOpen(string id)
        {
            CgEmailOpen msg = new CgEmailOpen();
            msg.id = id;
            Send(msg);
        }

        public void SendEmailReward(string id)
        {
            CgEmailReward msg = new CgEmailReward();
            msg.id = id;
            Send(msg);
        }

        public void SendEmailDelete(string id)
        {
            CgEmailDelete msg = new CgEmailDelete();
            msg.id = id;
            Send(msg);
        }
    }
}
