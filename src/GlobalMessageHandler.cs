/*
 * Receives server messages for many ids through one switch and turns them into shared static
 * state, such as chat histories, team members, missions, activities, shop counts, season and
 * lottery data, plus UI and event updates. RegistMessageHandler binds the ids to this instance,
 * UnRegistMessageHandler releases them, and CommunicationCenter passes each decoded message and
 * its id to HandleMessage. Most cases write static fields that other screens read, then either
 * call a panel proxy when its Instance exists or dispatch an EventManager event. Popups load
 * asynchronously, so a case first stores in fields (tempBuilder, _TeamInvite, _TeamData, LvReward)
 * what its load callback reads later. InitSetActivity adds client-side activities to the same
 * ActivityList that message 1872 fills.
 */
using System;
using Communication;
using FrameBase;
using Protocol;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Text;


/// <summary>
/// Implements IMessageHandler so CommunicationCenter can route ids here. Nearly all state is
/// static, so any screen can read it without a reference to the handler. The instance fields only
/// carry data from a case to its popup callback or timer.
/// </summary>
public class GlobalMessageHandler : IMessageHandler, IUIData
{
    /// <summary>
    /// World chat history, capped at 50 by case 1810. When the list is full, the entry at index 0
    /// is removed before the new one is appended, so the list stays oldest-first.
    /// </summary>
    public static List<GcChatMessageReceive> mData = new List<GcChatMessageReceive>();
    /// <summary>
    /// Room ids of private chats that have received a message. Case 1810 checks Contains before
    /// adding, so each id appears once, in first-arrival order.
    /// </summary>
    public static List<string> SLChatNotices = new List<string>();
    /// <summary>
    /// Private chat messages grouped by room id. Unlike mData and Teamchats, no room list has a
    /// size cap; each grows with every message for that room.
    /// </summary>
    public static Dictionary<string, List<GcChatMessageReceive>> SiLiaoDic = new Dictionary<string,List<GcChatMessageReceive>>();
    /// <summary>
    /// Team chat history, capped at 50 in the same oldest-out way as mData.
    /// </summary>
    public static List<GcChatMessageReceive> Teamchats = new List<GcChatMessageReceive>();

    /// <summary>
    /// Comma-separated role ids of the current team, rebuilt from scratch on every 1115 update. For
    /// example, members r1, r2 and r3 give "r1,r2,r3", and an empty member list gives an empty
    /// string.
    /// </summary>
    public static string TeamRoleIDs = string.Empty;
    /// <summary>
    /// Distinct private chat senders, matched by roleId. The first PsRoleInfo stored for a sender
    /// is kept, and later messages from the same sender do not replace it.
    /// </summary>
    public static List<PsRoleInfo> roomList = new List<PsRoleInfo>();
    public static string TeamResultTimeStr = string.Empty;

    /// <summary>
    /// Missions of group type 1. Case 1860 clears and refills the list; case 1861 only replaces
    /// entries that are already present.
    /// </summary>
    public static List<PsMission> mPsMissionList = new List<PsMission>();
    /// <summary>
    /// Group type 2 missions keyed by missionId. Case 1860 clears and refills the dictionary; case
    /// 1861 updates or adds entries.
    /// </summary>
    public static Dictionary<string, PsMission> DicGrowUp = new Dictionary<string, PsMission>();
    /// <summary>
    /// Group types 3, 4 and 5 share this dictionary. Case 1860 never clears it, so an entry stays
    /// until a later message writes the same missionId.
    /// </summary>
    public static Dictionary<string, PsMission> DicActivity = new Dictionary<string, PsMission>();
    public static int DayActivityData = 0;
    public static int RewardActivityData = 0;//奖励活动
    /// <summary>
    /// Replaced by the list carried in each 1057 message; the previous list object is cleared
    /// before the reference is swapped.
    /// </summary>
    public static List<PsMonthlyCard> MonthlyCardInfo = new List<PsMonthlyCard>();
    /// <summary>
    /// True only when the last 1065 message had non-empty content.
    /// </summary>
    public static bool HaveQues = false;
    public static string FaceID = string.Empty;
    public static string LotterNum = string.Empty;
    public static int ItenWinNum = 0;
    public static int OpenBoxTime = 0;

    /// <summary>
    /// Personal purchase counts per goods id. Case 1619 replaces the whole dictionary from JSON
    /// text, so ids missing from the latest message disappear.
    /// </summary>
    public static Dictionary<string, int> ShopGoodsDic = new Dictionary<string, int>();
    /// <summary>
    /// Global purchase counts per table id. Case 1618 updates or adds entries, so ids not named in
    /// a message keep their earlier counts.
    /// </summary>
    public static Dictionary<string, int> AllShopGoodsDic = new Dictionary<string, int>();

    /// <summary>
    /// Activities known to the client, filled by 1872 and by InitSetActivity. Both check activityId
    /// before adding, so a given id is not added twice.
    /// </summary>
    public static List<PsActivity> ActivityList = new List<PsActivity>();

    /// <summary>
    /// Last battle reply from 1232. It is cleared when the player leaves through the battle-over
    /// notice or the 1052 notice.
    /// </summary>
    public static GcBattleReply BattleReply = null;


    /// <summary>
    /// System notices held as JSON strings, at most 50. The list is mirrored into PlayerPrefs under
    /// RoleId + "XTChat", joined with '^'.
    /// </summary>
    public static List<string> XTChats = new List<string>();
    /// <summary>
    /// Set true whenever a system notice arrives in 1551, just before Action_XTred is dispatched.
    /// </summary>
    public static bool XTRed = false;

    /// <summary>
    /// The invite being shown. InitTeamNotice reads it when the notice popup loads, and
    /// NoticeTeamCallBack reads it when the player agrees, so a newer invite replaces it for both.
    /// </summary>
    private GcRoomInviteNotice _TeamInvite;
    /// <summary>
    /// The last team update. InitMathingTeamInfo reads it after the matching UI finishes loading.
    /// </summary>
    private GcRoomTeamUpdate _TeamData;

    /// <summary>
    /// Id of the world chat room, taken from a 1803 message whose room type is CHAT_WORLD.
    /// </summary>
    public static string WordChatID;
    /// <summary>
    /// Set false for two seconds after an invite is shown. Invites arriving in that window are
    /// dropped, not queued.
    /// </summary>
    private bool CanInvite = true;
    /// <summary>
    /// Text buffer shared by the 1108 and 1052 notices. Each case clears and refills it, and the
    /// popup init callback reads it later, so the popup shows whatever the buffer holds when
    /// loading finishes.
    /// </summary>
    private StringBuilder tempBuilder = new StringBuilder();
    /// <summary>
    /// Entries handed to PayPopPanelProxy.SetSure by cases 1146 and 1060. The list is cleared
    /// before each fill, so only the current result is shown.
    /// </summary>
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();

    /// <summary>
    /// Login reward counters, overwritten by each 1147 message.
    /// </summary>
    public static int GetTimes = 0;
    public static int LoginTimes = 0;

    /// <summary>
    /// Set by 1150. It is cleared at once when the season popup can open because the menu is
    /// showing; otherwise it stays true.
    /// </summary>
    public static bool IsNewSeason = false;
    /// <summary>
    /// True when the 1150 result is positive; LatsSeasonID holds that result whatever its sign.
    /// </summary>
    public static bool HaveLatsSeason = false;
    public static int LatsSeasonID = 0;
    /// <summary>
    /// Last-season values, replaced on each 1150 by parsing its lastSeason JSON text.
    /// </summary>
    public static Dictionary<string, int> SeasonDic = new Dictionary<string, int>();

    /// <summary>
    /// Sign-in day number and checked flag from 1851.
    /// </summary>
    public static int CheckData = 0;
    public static bool IsCheckData = false;
    /// <summary>
    /// Recharge state from 1058. Case 1060 appends completed charge ids to its rechargeId list, so
    /// a 1058 message must have been handled before a 1060 carrying a charge id.
    /// </summary>
    public static GcRechargeInfo ChargeInfoInit;

    /// <summary>
    /// Both lottery times are overwritten together with the other record fields by 1707.
    /// </summary>
    public static long OneLotteryDataTime = 0;//单抽活动
    public static long TenLotteryDataTime = 0;//十连抽活动

    /// <summary>
    /// Weekly lottery records as strings. Case 1151 replaces the list with the server record in
    /// reverse order, and each lottery notice in 1551 appends one "a,b,c" entry.
    /// </summary>
    public static List<string> WeekLotteryData = new List<string>();//周奖励数据

    /// <summary>
    /// Binds every id handled below to this one instance; HandleMessage then tells the messages
    /// apart by its id argument.
    /// </summary>
    public void RegistMessageHandler()
    {
        //1051	收到服务器时间
        CommunicationCenter.Instance.RegistMessageHandler(1051, this);
        //1108	房间邀请提示
        CommunicationCenter.Instance.RegistMessageHandler(1108, this);
        //1115	组队状态更新
        CommunicationCenter.Instance.RegistMessageHandler(1115, this);
        //1052	顶号
        CommunicationCenter.Instance.RegistMessageHandler(1052, this);
        //1551公告消息
        CommunicationCenter.Instance.RegistMessageHandler(1551, this);
        //1810聊天
        CommunicationCenter.Instance.RegistMessageHandler(1810, this);
        //1803 聊天明细
        CommunicationCenter.Instance.RegistMessageHandler(1803, this);
        // The unlabelled ids from here on each match a case in HandleMessage, which shows the
        // message type it expects.
        CommunicationCenter.Instance.RegistMessageHandler(1020, this);
        CommunicationCenter.Instance.RegistMessageHandler(1851, this);
        CommunicationCenter.Instance.RegistMessageHandler(1860, this);
        CommunicationCenter.Instance.RegistMessageHandler(1861, this);
        CommunicationCenter.Instance.RegistMessageHandler(1055, this);
        CommunicationCenter.Instance.RegistMessageHandler(1058, this);
        CommunicationCenter.Instance.RegistMessageHandler(1057, this);
        CommunicationCenter.Instance.RegistMessageHandler(1060, this);
        CommunicationCenter.Instance.RegistMessageHandler(1065, this);
        CommunicationCenter.Instance.RegistMessageHandler(1011, this);
        CommunicationCenter.Instance.RegistMessageHandler(1068, this);
        CommunicationCenter.Instance.RegistMessageHandler(1707, this);
        CommunicationCenter.Instance.RegistMessageHandler(1618, this);
        CommunicationCenter.Instance.RegistMessageHandler(1619, this);
        CommunicationCenter.Instance.RegistMessageHandler(1501, this);
        CommunicationCenter.Instance.RegistMessageHandler(1872, this);
        CommunicationCenter.Instance.RegistMessageHandler(1021, this);
        CommunicationCenter.Instance.RegistMessageHandler(1504, this);
        CommunicationCenter.Instance.RegistMessageHandler(1067, this);
        CommunicationCenter.Instance.RegistMessageHandler(1232, this);
        CommunicationCenter.Instance.RegistMessageHandler(1140, this);
        CommunicationCenter.Instance.RegistMessageHandler(1144, this);
        CommunicationCenter.Instance.RegistMessageHandler(1146, this);
        CommunicationCenter.Instance.RegistMessageHandler(1147, this);

        CommunicationCenter.Instance.RegistMessageHandler(1107, this);
        CommunicationCenter.Instance.RegistMessageHandler(1150, this);

        CommunicationCenter.Instance.RegistMessageHandler(1151, this);

    }


    /// <summary>
    /// Releases each id that RegistMessageHandler binds. Id 1006, which HandleMessage also handles,
    /// is released inside its own case after the first message.
    /// </summary>
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1051, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1108, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1107, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1115, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1052, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1551, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1810, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1803, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1020, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1851, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1860, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1861, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1055, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1058, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1057, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1060, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1065, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1011, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1068, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1707, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1618, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1619, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1501, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1872, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1021, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1504, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1067, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1232, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1140, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1144, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1146, null);
        CommunicationCenter.Instance.UnRegistMessageHandler(1147, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1150, this);

        CommunicationCenter.Instance.UnRegistMessageHandler(1151, this);

    }


    /// <summary>
    /// Entry point for every registered id. Each case casts msg with as to the type for its id, and
    /// a message of another type becomes null. A case that returns early ends the same way as one
    /// that breaks, because no code follows the switch.
    /// </summary>
    public void HandleMessage(object msg, int id)
    {
        switch (id)
        {
            case 1147:
                GcLoginReward glr = msg as GcLoginReward;
                GetTimes = glr.getTimes;
                LoginTimes = glr.loginTimes;
                break;
            case 1144:
                GcLevelReward gl = msg as GcLevelReward;
                // A positive level is a level reward. LivChange ends up true only while the reward
                // level is below the player's level: reward 5 at player level 8 gives true, and
                // reward 8 gives false.
                if (gl.level > 0)
                {
                    Singleton<PlayerInfoManager>.Instance.LivChange = true;
                    if (gl.level >= Singleton<PlayerInfoManager>.Instance.Level)
                    {
                        Singleton<PlayerInfoManager>.Instance.LivChange = false;
                    }
                    // If the goods popup is not loaded, the level is kept in LvReward for
                    // LoadPopGoodsShowOver, which runs after ShowPopUI finishes. An already loaded
                    // popup is reused directly with the same reward callback.
                    if (PopGoodsShowProxy.Instance == null)
                    {
                        LvReward = gl.level;
                        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGoodsShowProxy>(UI_SkinID.UI_PopGoodsShow, LoadPopGoodsShowOver);
                    }
                    else
                    {
                        PopGoodsShowProxy.Instance.SetBoxShow(gl.level, MenuViewProxy.Instance.SendLiveReward);
                    }
                }
                else 
                {
                    // A level of zero or below opens no popup and asks the menu to send the live
                    // reward at once.
                    Singleton<PlayerInfoManager>.Instance.LivChange = false;
                    MenuViewProxy.Instance.SendLiveReward();
                }
                break;
            case 1504:
                // Each 1504 adds one to the new-mail count, while 1501 sets the absolute number.
                // The menu recounts only when it is loaded.
                Singleton<PlayerInfoManager>.Instance.NewMailNum++;
                if (MenuViewProxy.Instance != null)
                {
                    MenuViewProxy.Instance.JudgeEmailNum();
                }
                break;
            case 1021:
                GcRoleShare gvs = msg as GcRoleShare;
                // Today's and total counts are narrowed to int before being stored, and the share
                // panel refreshes only if it exists.
                Singleton<PlayerInfoManager>.Instance.Lovetoday = (int)gvs.today;
                Singleton<PlayerInfoManager>.Instance.Lovetotal = (int)gvs.totle;
                if (SharePanelProxy.Instance != null)
                {
                    SharePanelProxy.Instance.SetValue();
                }

                break;
            case 1146:
                GcCode gc = msg as GcCode;
                Debug.Log("GcCode接收到" + gc.result + "  " + gc.goods.Count);
                // Only result 1 is a success; 0 and -1 show a tip, and any other value is only
                // logged.
                if (gc.result == 1)
                {
                    if (SharePanelProxy.Instance.mView.IsOpen())
                    {
                        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SharePanel);
                    }
                    // PopDes is also filled by case 1060, so it is cleared before the single goods
                    // entry is added. Type 3 with mgoods makes the pay popup list the received
                    // goods.
                    if (PopDes != null)
                    {
                        PopDes.Clear();
                    }
                    PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
                    PayPopPanelProxy.Instance.GetPopGoods0.mgoods = gc.goods;
                    PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                    PayPopPanelProxy.Instance.SetSure(PopDes, null);
                }
                else if (gc.result == 0)
                {
                    TipsProxy.Instance.SetData("没有连上兑换服务器");
                }
                else if (gc.result == -1)
                {
                    TipsProxy.Instance.SetData("验证码已失效或已使用");
                }
                else
                {
                    Debug.LogError("错误码" + gc.result);
                }
                break;
            case 1501:
                GcEmailNum gn = msg as GcEmailNum;
                // Overwrites the mail count with the server's number and dispatches the whole
                // message to listeners.
                Singleton<PlayerInfoManager>.Instance.NewMailNum = gn.num;
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_GetNewMailNum, gn);
                break;
            case 1872:
                GcActivityList gag = msg as GcActivityList;
                Debug.Log("收到活动" + gag.activity.Count);
                // When no activity is known yet, the incoming list is copied as is. Otherwise only
                // activities with an activityId not already stored are added.
                if (ActivityList.Count < 1)
                {
                    for (int i = gag.activity.Count, j = 0; j < i; j++)
                    {
                        ActivityList.Add(gag.activity[j]);
                    }
                }
                else
                {
                    // j is fixed before the loop, so each incoming activity is compared only with
                    // entries that existed before this message. For each one added, the menu
                    // refreshes its activity entry and red dot, but only when the activity panel
                    // exists and is closed.
                    int i = gag.activity.Count;
                    int j = ActivityList.Count;
                    for (int k = 0; k < i; k++)
                    {
                        bool isSame = false;
                        for (int b = 0; b < j; b++)
                        {
                            if (ActivityList[b].activityId == gag.activity[k].activityId)
                            {
                                isSame = true;
                                break;
                            }
                        }
                        if (!isSame)
                        {
                            ActivityList.Add(gag.activity[k]);
                            if (ActivityPanelProxy.Instance != null && !ActivityPanelProxy.Instance.mActivityPanelView.IsOpen() && MenuViewProxy.Instance != null)
                            {
                                MenuViewProxy.Instance.SetActivity();
                                MenuViewProxy.Instance.JudgeActivityRed();
                            }
                        }
                    }
                }
                break;
            case 1618:
                GcGloablShopList gsg = msg as GcGloablShopList;
                // Updates or adds one count per table id. For example, a stored {"a":3} and a
                // message with a=5 and b=1 give {"a":5,"b":1}.
                for (int i = gsg.psGloablShopInfo.Count, k = 0; k < i; k++)
                {
                    if (AllShopGoodsDic.ContainsKey(gsg.psGloablShopInfo[k].tableId))
                    {
                        AllShopGoodsDic[gsg.psGloablShopInfo[k].tableId] = gsg.psGloablShopInfo[k].gloablNum;
                    }
                    else
                    {
                        AllShopGoodsDic.Add(gsg.psGloablShopInfo[k].tableId, gsg.psGloablShopInfo[k].gloablNum);
                    }
                }
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveGlobData, null);
                break;
            case 1619:
                GcPersonalShopList gpg = msg as GcPersonalShopList;
                // LitJson's JsonMapper.ToObject parses buyoldlist, a JSON object from id to count,
                // into a new dictionary that replaces the old one.
                ShopGoodsDic = JsonMapper.ToObject<Dictionary<string, int>>(gpg.buyoldlist);
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShopDic, null);
                break;
            case 1707:
                GcRoleRecords GRECORDS = msg as GcRoleRecords;
                LotterNum = GRECORDS.lotteryNum;
                Singleton<PlayerInfoManager>.Instance.Changename = GRECORDS.changeNameNum;
                OneLotteryDataTime = GRECORDS.oneLotteryDataTime;
                TenLotteryDataTime = GRECORDS.tenLotteryDataTime;
                ItenWinNum = GRECORDS.itemWinNum;
                OpenBoxTime = GRECORDS.boxCancelTime;
                break;
            case 1068:
                GcFaceId GCFACE = msg as GcFaceId;
                FaceID = GCFACE.facelist;
                break;
            case 1051:
                {
                    GcSyncTime gst = msg as GcSyncTime;
                    // Stores the server clock in milliseconds and resets mStartToNewTime together
                    // with it. InitSetActivity compares activity end times against mNowTime.
                    GameManager.mStartToNewTime = 0;
                    GameManager.mNowTime = gst.now;//毫秒
                    break;
                }
            case 1232:
                // Stored before the menu check, so the reply stays available even when no menu UI
                // exists; the menu is notified only when it is present.
                BattleReply = msg as GcBattleReply;
                UIInfo lobbyUI = SingletonExtendMono<UIManager>.Instance.GetUI(UI_SkinID.UI_Menu);
                if (lobbyUI != null)
                {
                    MenuViewProxy _mlobby = lobbyUI.m_ViewBaseProxy as MenuViewProxy;
                    _mlobby.BattlePeply();
                }
                break;
            case 1011:
                GcRoleSettingInfo gapRoleSetting = msg as GcRoleSettingInfo;
                // Only the FRIEND, CHAT and TEAM switch types are copied, and any other type is
                // ignored. If one type appears twice, the later entry wins.
                for (int i = 0; i < gapRoleSetting.switches.Count; i++)
                {
                    if (gapRoleSetting.switches[i].type == PsSwitchType.FRIEND)
                    {
                        Singleton<PlayerInfoManager>.Instance.SetGameFriends = gapRoleSetting.switches[i].status;
                    }
                    else if (gapRoleSetting.switches[i].type == PsSwitchType.CHAT)
                    {
                        Singleton<PlayerInfoManager>.Instance.SetChat = gapRoleSetting.switches[i].status;
                    }
                    else if (gapRoleSetting.switches[i].type == PsSwitchType.TEAM)
                    {
                        Singleton<PlayerInfoManager>.Instance.SetTeam = gapRoleSetting.switches[i].status;
                    }
                }
                break;
            case 1108:
                // Any failing guard drops the invite without queuing it: inside the two-second
                // window, outside MainScene, while a matching view with more than one member is
                // shown, or while the guide is open.
                if (!CanInvite)
                {
                    return;
                }
                if (!SingletonExtendMono<GameSceneManager>.Instance.GetCurScene().SceneName.Equals("MainScene"))
                {
                    return;
                }
                if (MatchingProxy.Instance != null && MatchingProxy.Instance.isShow && MatchingProxy.Instance.mTeamInfo.members.Count > 1)
                {
                    return;
                }
                if (GuideProxy.Instance != null && GuideProxy.Instance.mView.IsOpen())
                {
                    return;
                }
                // Closes the invite window now and schedules CanInviteBool after two seconds; that
                // callback also removes its own time event.
                CanInvite = false;
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2f, CanInviteBool, 0, false, false);
                // Remove(0, Length) empties the shared builder. The new text is the inviter's name
                // between the colour tag and the closing [-] tag, followed by the invite text.
                tempBuilder.Remove(0, tempBuilder.Length);
                _TeamInvite = msg as GcRoomInviteNotice;
                tempBuilder.Append("[1665D1FF]");
                tempBuilder.Append(_TeamInvite.inviterInfo.name);
                tempBuilder.Append("[-]");
                tempBuilder.Append(TextData.Invite_To_Join);

                // An open notice is re-initialised in place. Otherwise the popup loads and
                // InitTeamNotice reads tempBuilder and _TeamInvite, which were just set for it. In
                // both paths the team id is passed on and comes back to NoticeTeamCallBack as its
                // argument.
                if (NoticeProxy.Instance != null && NoticeProxy.Instance.mView.IsOpen())
                {
                    NoticeProxy.Instance.InitNotice(TextData.Team_Invite, tempBuilder.ToString(), NoticeTeamCallBack, TextData.Agree, TextData.Refuse, _TeamInvite.teamId);
                }
                else
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitTeamNotice);
                }
                break;
            case 1052:
                // Fills the shared builder with the offsite-login text, which InitRepeate reads
                // once the notice popup loads.
                tempBuilder.Remove(0, tempBuilder.Length);
                tempBuilder.Append(TextData.Account_Offsite_Login);
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitRepeate);
                break;
            case 1107:
                GcRoomInvite _Invite = msg as GcRoomInvite;
                // Status 0 shows nothing; every other status becomes a tip through the switch
                // below.
                if (_Invite.status == 0)// 0成功
                {
                    return;
                }
                string str = string.Empty;
                switch (_Invite.status)
                {
                    case 1:// 1不在线
                        str = "好友不在线！";
                        break;
                    case 2:// 2对方在游戏
                        str = "好友正在游戏中！";
                        break;
                    case 3:// 3对方有房间
                        str = "好友已有队伍！";
                        break;
                    case 4:// 4房间满了
                        str = "队伍已满！";
                        break;
                    case -1:// -1不在线
                        str = "不在线";
                        break;
                    case -2:// -2房间销毁了
                        str = "队伍已销毁";
                        break;
                    case -4:// -4邀请等级不足
                        str = "对方等级不足";
                        break;
                    case -5:// -5拒绝邀请
                        str = "对方设置邀请权限";
                        break;
                   // An unknown status is still shown, as its number followed by the text.
                   default:
                        str = _Invite.status + "新的返回错误码";
                        break;
                }
                TipsProxy.Instance.SetData(str);
                break;
            case 1115:
                {

                    _TeamData = msg as GcRoomTeamUpdate;
                    int count = _TeamData.teamInfo.members.Count;
                    // Rebuilt on each update. The first member id is taken as is, and every later
                    // one is prefixed with a comma.
                    TeamRoleIDs = string.Empty;
                    for (int i = 0; i < count; i++)
                    {
                        if (TeamRoleIDs == string.Empty)
                        {
                            TeamRoleIDs = _TeamData.teamInfo.members[i].roleId;
                        }
                        else
                        {
                            TeamRoleIDs = TeamRoleIDs + "," + _TeamData.teamInfo.members[i].roleId;
                        }
                    }
                    // Team ids are recorded in every scene, but the UI reaction below happens only
                    // in MainScene.
                    if (!SingletonExtendMono<GameSceneManager>.Instance.GetCurScene().SceneName.Equals("MainScene"))
                    {
                        return;
                    }
                    // While UI_EatChicken is the current UI, the update cancels matching there
                    // instead of opening the matching UI.
                    if (SingletonExtendMono<UIManager>.Instance.GetCurUISkinID() == UI_SkinID.UI_EatChicken)
                    {
                        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CancelMatchingEat, null);
                        return;
                    }
                    // If matching is open behind another UI, only the members are sent. From any
                    // other non-menu UI, the current UI closes and matching opens; from the menu,
                    // the menu plays its reverse animation first. If matching was minimised
                    // (mBackToMini), both of those paths only send the members. If matching is
                    // current, the members are sent directly.
                    if (SingletonExtendMono<UIManager>.Instance.GetCurUISkinID() != UI_SkinID.UI_Matching)
                    {
                        if (SingletonExtendMono<UIManager>.Instance.CheckUIOpenBySkinID(UI_SkinID.UI_Matching))
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MatchingMember, _TeamData.teamInfo);
                        }
                        else if (SingletonExtendMono<UIManager>.Instance.GetCurUISkinID() != UI_SkinID.UI_Menu)
                        {
                            if (MatchingProxy.Instance != null && MatchingProxy.Instance.mBackToMini)
                            {
                                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MatchingMember, _TeamData.teamInfo);
                                return;
                            }
                            SingletonExtendMono<UIManager>.Instance.CloseCurUI();
                            // InitMathingTeamInfo runs once the UI is loaded and sends _TeamData,
                            // so the new view receives the members that triggered it.
                            SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingProxy>(UI_SkinID.UI_Matching, UIAnchorType.Center, false, true, InitMathingTeamInfo);
                        }
                        else
                        {
                            if (MatchingProxy.Instance != null && MatchingProxy.Instance.mBackToMini)
                            {
                                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MatchingMember, _TeamData.teamInfo);
                                return;
                            }
                            MenuViewProxy.Instance.AniPlayReverse();
                            SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingProxy>(UI_SkinID.UI_Matching, UIAnchorType.Center, false, true, InitMathingTeamInfo);
                        }
                    }
                    else if (SingletonExtendMono<UIManager>.Instance.GetCurUISkinID() == UI_SkinID.UI_Matching)
                    {
                        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MatchingMember, _TeamData.teamInfo);
                    }
                    break;
                }
            case 1551:
                GcNoticeInfo gcNoticeInfo = msg as GcNoticeInfo;
                // Each notice type is dispatched as its own event. Activity and common notices
                // share Action_NoticeOne, and system and lottery notices are also stored here.
                if (gcNoticeInfo.type == PsNoticeType.NOTICE_BUFF)
                {
                    Debug.Log("收到Buff");
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NoticeThree, gcNoticeInfo);
                }
                else if (gcNoticeInfo.type == PsNoticeType.NOTICE_FIGHT)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NoticeTwo, gcNoticeInfo);
                }
                else if (gcNoticeInfo.type == PsNoticeType.NOTICE_ACTIVITY || gcNoticeInfo.type == PsNoticeType.NOTICE_COMMON)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NoticeOne, gcNoticeInfo);
                }
                else if (gcNoticeInfo.type == PsNoticeType.NOTICE_SYSTEM)
                {
                    // The history is loaded from PlayerPrefs only while the in-memory list is
                    // empty, for example at the first system notice after start. A stored "a^b"
                    // becomes two entries.
                    if (XTChats.Count < 1)
                    {
                        string xttemp = PlayerPrefs.GetString(Singleton<PlayerInfoManager>.Instance.RoleId + "XTChat");
                        if (!string.IsNullOrEmpty(xttemp))
                        {
                            string[] s = xttemp.Split('^');
                            for (int i = 0; i < s.Length; i++)
                            {
                                XTChats.Add(s[i]);
                            }
                        }
                    }
                    // KeyNoticeManager turns the notice into JSON text, which is dispatched before
                    // it is stored.
                    string jsonData = KeyNoticeManager.Instance.GetJsonData(gcNoticeInfo);
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_XTWordChat, jsonData);
                    // Keeps at most 50 entries: with 50 stored, the oldest is removed and the new
                    // one appended, leaving 50.
                    if (XTChats.Count >= 50)
                    {
                        XTChats.RemoveAt(0);
                        XTChats.Add(jsonData);
                    }
                    else
                    {
                        XTChats.Add(jsonData);
                    }
                    // Rebuilds the whole '^'-joined string on every notice, so [a, b, c] gives
                    // "a^b^c", and writes it back under the same PlayerPrefs key so it persists.
                    int count = XTChats.Count;
                    string temp = string.Empty;
                    for (int i = 0; i < count; i++)
                    {
                        if (i != count - 1)
                        {
                            temp = temp + XTChats[i] + "^";
                        }
                        else
                        {
                            temp = temp + XTChats[i];
                        }
                    }
                    PlayerPrefs.SetString(Singleton<PlayerInfoManager>.Instance.RoleId + "XTChat", temp);
                    XTRed = true;
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_XTred, null);
                }
                else if (gcNoticeInfo.type==PsNoticeType.NOTICE_LOTTERY) 
                {
                    Debug.Log("收到");
                    // The notice data is a JSON array. Only exactly three elements are accepted
                    // and joined with commas, so [x, y, z] appends "x,y,z" to WeekLotteryData; any
                    // other count is only logged.
                    mDataWeekLottery = JsonMapper.ToObject<List<object>>(gcNoticeInfo.data);
                    if (mDataWeekLottery.Count == 3)
                    {
                        string temp = mDataWeekLottery[0] + "," + mDataWeekLottery[1] + "," + mDataWeekLottery[2];
                        Debug.Log(temp);
                        WeekLotteryData.Add(temp);
                        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpDataEveryWeekItem, null);
                    }
                    else
                    {
                        Debug.LogError("数量错误/" + mDataWeekLottery.Count);
                    }
                }
                break;
            case 1810:
                GcChatMessageReceive msgData = msg as GcChatMessageReceive;
                if (msgData.type == PsChatRoomType.CHAT_WORLD)
                {
                    // World chat keeps the newest 50 messages, oldest first, before the message is
                    // dispatched.
                    if (mData.Count < 50)
                    {
                        mData.Add(msgData);
                    }
                    else
                    {
                        mData.RemoveAt(0);
                        mData.Add(msgData);
                    }
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_WordChat, msgData);
                }
                else if (msgData.type == PsChatRoomType.CHAT_PERSONAL)
                {
                    // Private messages record their room id once and are appended to that room's
                    // uncapped list.
                    if (!SLChatNotices.Contains(msgData.roomId))
                    {
                        SLChatNotices.Add(msgData.roomId);
                    }
                    if (!SiLiaoDic.ContainsKey(msgData.roomId))
                    {
                        List<GcChatMessageReceive> tempgcl = new List<GcChatMessageReceive>();
                        tempgcl.Add(msgData);
                        SiLiaoDic.Add(msgData.roomId, tempgcl);
                    }
                    else
                    {
                        SiLiaoDic[msgData.roomId].Add(msgData);
                    }
                    //存储聊天房间
                    int count = roomList.Count;
                    bool isHave = false;
                    for (int i = 0; i < count; i++)
                    {
                        if (roomList[i].roleId == msgData.senderInfo.roleId)
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        roomList.Add(msgData.senderInfo);
                    }
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSlNotice, null);
                    // Private messages are dispatched through Action_WordChat as world messages
                    // are, after the private-notice event.
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_WordChat, msgData);
                }
                else if (msgData.type == PsChatRoomType.CHAT_TEAM)
                {
                    if (Teamchats.Count < 50)
                    {
                        Teamchats.Add(msgData);
                    }
                    else
                    {
                        Teamchats.RemoveAt(0);
                        Teamchats.Add(msgData);
                    }
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TeamMas, msgData);
                }
                else if (msgData.type == PsChatRoomType.CHAT_TEAM_BATTLE)
                {
                    // A team battle message holds a one-character code, one skipped character,
                    // then optional text, so content needs at least two characters for
                    // Substring(2). For example, "5:go" gives code "5" and text "go". Codes "5"
                    // and "6" play fixed sounds and dispatch their own events.
                    string _Content = msgData.content.Substring(0, 1);
                    if (_Content.Equals("5"))
                    {
                        Singleton<AudioManager>.Instance.PlayAudio("JiHe");
                        _Content = msgData.content.Substring(2);
                        if (_Content.Length > 0)
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NoticeThree2, _Content);
                        }
                        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_JiHe, _Content);
                    }
                    else if (_Content.Equals("6"))
                    {
                        Singleton<AudioManager>.Instance.PlayAudio("HelpSelfCrystal");
                        _Content = msgData.content.Substring(2);
                        if (_Content.Length > 0)
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NoticeThree2, _Content);
                        }
                        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_HelpSelfCrystal, _Content);
                    }
                    else
                    {
                        // For any other code, the code itself is used as the audio name.
                        Singleton<AudioManager>.Instance.PlayAudio(_Content);

                        _Content = msgData.content.Substring(2);
                        // For those other codes, the text notice is shown only when the message's
                        // roomId equals the player's RoleId.
                        if (_Content.Length > 0 && msgData.roomId == Singleton<PlayerInfoManager>.Instance.RoleId)
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NoticeThree2, _Content);
                        }
                    }
                }
                break;
            case 1803:
                GcChatRoomCreate gcc = msg as GcChatRoomCreate;
                if (gcc.room.type == PsChatRoomType.CHAT_WORLD)
                {
                    WordChatID = gcc.room.id;
                }
                break;
            case 1140:
                // Acts only while the fight is not over. InitBattleOverNotice checks again when
                // the popup loads, because the fight can end between the request and the load.
                if (!Singleton<SceneData>.Instance.GetFightOver())
                {
                    Singleton<CamerManager>.Instance.SceneEffectManager.SetEnd();
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitBattleOverNotice);
                }
                break;
            case 1020:
                GcRoleCurrencyUpdate gfc = msg as GcRoleCurrencyUpdate;
                // All five currencies are overwritten together, and the whole message is
                // dispatched so listeners can read any field.
                Singleton<PlayerInfoManager>.Instance.Money = gfc.gold;
                Singleton<PlayerInfoManager>.Instance.Diamond = gfc.diamond;
                Singleton<PlayerInfoManager>.Instance.Crystal = gfc.crystal;
                Singleton<PlayerInfoManager>.Instance.Essence = gfc.rune;
                Singleton<PlayerInfoManager>.Instance.Love = gfc.love;
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateMoneyDiamond, msg);
                break;
            case 1851:
                GcCheckData gcheck = msg as GcCheckData;
                CheckData = gcheck.dayNum;
                IsCheckData = gcheck.hasChecked;
                // The sign-in panel refreshes its day red dot only if it exists.
                if (SignInProxy.Intance != null)
                {
                    SignInProxy.Intance.SetDayRed();
                }
                break;
            case 1860:
                GcMissionList gml = msg as GcMissionList;
                if (gml == null)
                {
                    return;
                }
                DayActivityData = gml.dailyActivity;
                RewardActivityData = gml.rewardActivity;
                // The type-1 list and the type-2 dictionary are cleared so this message replaces
                // them; DicActivity is only updated.
                if (mPsMissionList != null)
                {
                    mPsMissionList.Clear();
                }
                if (DicGrowUp != null)
                {
                    DicGrowUp.Clear();
                }
                // GetGroupTypeByID chooses the store for each mission: a group 2 mission goes into
                // DicGrowUp under its missionId. Types outside 1 to 5 are logged and skipped. For
                // groups 3 to 5, the activity-background event fires once per mission while the
                // activity panel is open.
                for (int i = gml.missions.Count, j = 0; j < i; j++)
                {
                    if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gml.missions[j].missionId) == 1)
                    {
                        mPsMissionList.Add(gml.missions[j]);
                    }
                    else if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gml.missions[j].missionId) == 2)
                    {
                        if (DicGrowUp.ContainsKey(gml.missions[j].missionId))
                        {
                            DicGrowUp[gml.missions[j].missionId] = gml.missions[j];
                        }
                        else
                        {
                            DicGrowUp.Add(gml.missions[j].missionId, gml.missions[j]);
                        }
                    }
                    else if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gml.missions[j].missionId) == 3)
                    {
                        if (DicActivity.ContainsKey(gml.missions[j].missionId))
                        {
                            DicActivity[gml.missions[j].missionId] = gml.missions[j];
                        }
                        else
                        {
                            DicActivity.Add(gml.missions[j].missionId, gml.missions[j]);
                        }
                        if (ActivityPanelProxy.Instance != null && ActivityPanelProxy.Instance.mView.IsOpen())
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpDataActivityBG, null);
                        }
                    }
                    else if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gml.missions[j].missionId) == 4)
                    {
                        if (DicActivity.ContainsKey(gml.missions[j].missionId))
                        {
                            DicActivity[gml.missions[j].missionId] = gml.missions[j];
                        }
                        else
                        {
                            DicActivity.Add(gml.missions[j].missionId, gml.missions[j]);
                        }
                        if (ActivityPanelProxy.Instance != null && ActivityPanelProxy.Instance.mView.IsOpen())
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpDataActivityBG, null);
                        }
                    }
                    else if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gml.missions[j].missionId) == 5)
                    {
                        if (DicActivity.ContainsKey(gml.missions[j].missionId))
                        {
                            DicActivity[gml.missions[j].missionId] = gml.missions[j];
                        }
                        else
                        {
                            DicActivity.Add(gml.missions[j].missionId, gml.missions[j]);
                        }
                        if (ActivityPanelProxy.Instance != null && ActivityPanelProxy.Instance.mView.IsOpen())
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpDataActivityBG, null);
                        }
                    }
                    else
                    {
                        Debug.LogError("没有这个类型" + Singleton<MissionManager>.Instance.GetGroupTypeByID(gml.missions[j].missionId) + "/" + gml.missions[j].missionId);
                    }
                }
                break;
            case 1861:
                GcMissionUpdate gmu = msg as GcMissionUpdate;
                // The flags record which groups changed, so each refresh event is dispatched once
                // after the loop instead of once per mission.
                bool isUp = false;
                bool isUpGrowUp = false;
                bool isUpActivity = false;
                for (int i = 0; i < gmu.upMissions.Count; i++)
                {

                    // A group 1 update replaces a matching entry in place, and a mission not yet
                    // in mPsMissionList is not added. Groups 2 to 5 are added when missing, and
                    // other types are skipped without logging.
                    if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gmu.upMissions[i].missionId) == 1)
                    {
                        isUp = true;
                        for (int j = 0; j < mPsMissionList.Count; j++)
                        {
                            if (mPsMissionList[j].missionId == gmu.upMissions[i].missionId)
                            {
                                mPsMissionList[j] = gmu.upMissions[i];
                                break;
                            }
                        }

                    }
                    else if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gmu.upMissions[i].missionId) == 2)
                    {
                        isUpGrowUp = true;
                        if (DicGrowUp.ContainsKey(gmu.upMissions[i].missionId))
                        {
                            DicGrowUp[gmu.upMissions[i].missionId] = gmu.upMissions[i];
                        }
                        else
                        {
                            DicGrowUp.Add(gmu.upMissions[i].missionId, gmu.upMissions[i]);
                        }
                    }
                    else if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gmu.upMissions[i].missionId) == 3)
                    {
                        isUpActivity = true;
                        if (DicActivity.ContainsKey(gmu.upMissions[i].missionId))
                        {
                            DicActivity[gmu.upMissions[i].missionId] = gmu.upMissions[i];
                        }
                        else
                        {
                            DicActivity.Add(gmu.upMissions[i].missionId, gmu.upMissions[i]);
                        }

                        // The menu's activity entry and red dot refresh per mission, and only
                        // while the activity panel exists but is closed.
                        if (ActivityPanelProxy.Instance != null && !ActivityPanelProxy.Instance.mActivityPanelView.IsOpen() && MenuViewProxy.Instance != null)
                        {
                            MenuViewProxy.Instance.SetActivity();
                            MenuViewProxy.Instance.JudgeActivityRed();
                        }

                    }
                    else if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gmu.upMissions[i].missionId) == 4)
                    {
                        isUpActivity = true;
                        if (DicActivity.ContainsKey(gmu.upMissions[i].missionId))
                        {
                            DicActivity[gmu.upMissions[i].missionId] = gmu.upMissions[i];
                        }
                        else
                        {
                            DicActivity.Add(gmu.upMissions[i].missionId, gmu.upMissions[i]);
                        }

                        if (ActivityPanelProxy.Instance != null && !ActivityPanelProxy.Instance.mActivityPanelView.IsOpen() && MenuViewProxy.Instance != null)
                        {
                            MenuViewProxy.Instance.SetActivity();
                            MenuViewProxy.Instance.JudgeActivityRed();
                        }

                    }
                    else if (Singleton<MissionManager>.Instance.GetGroupTypeByID(gmu.upMissions[i].missionId) == 5)
                    {
                        isUpActivity = true;
                        if (DicActivity.ContainsKey(gmu.upMissions[i].missionId))
                        {
                            DicActivity[gmu.upMissions[i].missionId] = gmu.upMissions[i];
                        }
                        else
                        {
                            DicActivity.Add(gmu.upMissions[i].missionId, gmu.upMissions[i]);
                        }

                        if (ActivityPanelProxy.Instance != null && !ActivityPanelProxy.Instance.mActivityPanelView.IsOpen() && MenuViewProxy.Instance != null)
                        {
                            MenuViewProxy.Instance.SetActivity();
                            MenuViewProxy.Instance.JudgeActivityRed();
                        }
                    }
                }
                // Three group 3 updates and one group 1 update dispatch Action_UpDataActivityBG
                // once and Action_UpdateMissSatae once.
                if (isUp)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpdateMissSatae, null);
                }
                if (isUpGrowUp)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpDataGrowUp, null);
                }
                if (isUpActivity)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_UpDataActivityBG, null);
                }
                break;
            case 1006:
                GcRoleInfo rolem = msg as GcRoleInfo;
                // A new role at level 1 with 0 exp and IsNew goes to the name screen first.
                // Otherwise, while TimeLimitGuide is not done, a time sync request with id 1050 is
                // sent and the guide opens; once the guide is done, MainScene is entered. IsNew is
                // cleared in both of those latter paths.
                if (rolem.roleInfo.level == 1 && rolem.roleInfo.exp == 0 && Singleton<PlayerInfoManager>.Instance.IsNew)
                {
                    SingletonExtendMono<UIManager>.Instance.ShowUI<ChangeNameProxy>(UI_SkinID.UI_ChangeName, UIAnchorType.Center, false, false);
                }
                else if (!GuideDefine.CheckGuideIsDone(GuideType.TimeLimitGuide))
                {
                    Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgSyncTime>(1050);
                    // When GameConfig.isUpdate is set, asset bundles are cleared and the manifest,
                    // needed resources and shaders reload in that order. The flag is reset
                    // afterwards so the reload runs once.
                    if (GameConfig.isUpdate)
                    {
                        SingletonExtendMono<ResourceManager>.Instance.ForceClearAllAssetBundle();
                        SingletonExtendMono<ResourceManager>.Instance.InitManifest();
                        SingletonExtendMono<ResourceManager>.Instance.LoadGameNeedResources();
                        SingletonExtendMono<ResourceManager>.Instance.InitShader();
                        GameConfig.isUpdate = false;
                    }
                    GuideDefine.OpenGuide(GuideType.TimeLimitGuide);
                    if (Singleton<PlayerInfoManager>.Instance.IsNew)
                    {
                        Singleton<PlayerInfoManager>.Instance.IsNew = false;
                    }
                }
                else
                {
                    if (Singleton<PlayerInfoManager>.Instance.IsNew)
                    {
                        Singleton<PlayerInfoManager>.Instance.IsNew = false;
                    }
                    SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");//加载预加载之下的前置场景
                }
                // Removes this handler for 1006 after the first message, so later role info
                // messages are not routed here.
                CommunicationCenter.Instance.UnRegistMessageHandler(1006, this);
                break;

            case 1055:
                GcNoviceBoot gcnb = msg as GcNoviceBoot;
                // Guide data is stored before CheckGuideIsDone is consulted below.
                GuideDefine.SetGuideData(gcnb.content);
                if (Singleton<PlayerInfoManager>.Instance.IsNew)
                {
                    // A new player gets the opening animation: the OpenAnim prefab is instantiated
                    // under the centre UI anchor with zero local position and unit scale, and an
                    // OpenAnimPanelProxy is initialised on it.
                    GameObject go = UnityEngine.Object.Instantiate(SingletonExtendMono<ResourceManager>.Instance.LoadRes("Prefabs/UI/OpenAnim")) as GameObject;
                    go.transform.parent = SingletonExtendMono<UIManager>.Instance.GetUIAnchor(UIAnchorType.Center).transform;
                    go.transform.localPosition = CommonUtil.V3Zero;
                    go.transform.localScale = CommonUtil.V3One;
                    OpenAnimPanelProxy temp = new OpenAnimPanelProxy();
                    temp.OnInit(go);
                }
                else if (!GuideDefine.CheckGuideIsDone(GuideType.TimeLimitGuide))
                {
                    Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgSyncTime>(1050);
                    GuideDefine.OpenGuide(GuideType.TimeLimitGuide);
                }
                else
                {
                    SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");//加载预加载之下的前置场景
                }
                break;
            case 1057:
                GcRechargeTableInfo gcrct = msg as GcRechargeTableInfo;
                // The old list is emptied in place, then the field points to the message's list.
                if (MonthlyCardInfo != null)
                {
                    MonthlyCardInfo.Clear();
                }
                MonthlyCardInfo = gcrct.monthlyCards;
                break;
            case 1058:
                GcRechargeInfo gcrecInfo = msg as GcRechargeInfo;
                ChargeInfoInit = gcrecInfo;
                // The long-term time wins over the monthly one. For example, longBeginTime 0 and
                // monthEndTime 5 give VipLv 1, and both 0 give 0.
                if (gcrecInfo.longBeginTime > 0)
                {
                    Singleton<PlayerInfoManager>.Instance.VipLv = 2;
                }
                else if (gcrecInfo.monthEndTime > 0)
                {
                    Singleton<PlayerInfoManager>.Instance.VipLv = 1;
                }
                else
                {
                    Singleton<PlayerInfoManager>.Instance.VipLv = 0;
                }
                break;
            case 1060:
                GcRecharge gcrech = msg as GcRecharge;
                // The menu's care red dot refreshes for every recharge result, before the code is
                // examined.
                if (MenuViewProxy.Instance != null)
                {
                    MenuViewProxy.Instance.SetCareRed();
                }
                Debug.Log(gcrech.errorCode);
                // Codes 11 and 12 are card purchase results, with text from MonthlyCardManager: 11
                // re-enables the card button with SetInitBtn(true) and 12 with false. Any other
                // value is treated as the purchased charge id.
                if (gcrech.errorCode == 11)
                {
                    if (AllCardProxy.Instance != null)
                    {
                        AllCardProxy.Instance.CanBtn = true;
                        AllCardProxy.Instance.SetInitBtn(true);
                    }
                    if (PopDes != null)
                    {
                        PopDes.Clear();
                    }
                    PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                    PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<MonthlyCardManager>.Instance.GetImmediastring("11");
                    PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                    PayPopPanelProxy.Instance.SetSure(PopDes, null);
                }
                else if (gcrech.errorCode == 12)
                {
                    if (AllCardProxy.Instance != null)
                    {
                        AllCardProxy.Instance.CanBtn = true;
                        AllCardProxy.Instance.SetInitBtn(false);
                    }
                    if (PopDes != null)
                    {
                        PopDes.Clear();
                    }
                    PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                    PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<MonthlyCardManager>.Instance.GetImmediastring("12");
                    PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                    PayPopPanelProxy.Instance.SetSure(PopDes, null);
                }
                else
                {
                    Debug.Log(gcrech.errorCode + "充值信息");
                    // isNotOne becomes true only when the pay panel exists and its NowChargeInfo
                    // lacks this id; with no pay panel it stays false.
                    bool isNotOne = false;
                    if (PopDes != null)
                    {
                        PopDes.Clear();
                    }
                    if (PayPanelProxy.Instance != null)
                    {
                        if (PayPanelProxy.Instance.NowChargeInfo.Contains(gcrech.errorCode))
                        {
                            isNotOne = false;
                        }
                        else
                        {
                            isNotOne = true;
                        }
                    }
                    // When false, the popup shows the diamonds plus the GetExtra bonus if it is
                    // positive; when true, it shows the diamonds plus the GetFirstExtra bonus. For
                    // example, id 30 with GetExtra("30") of 0 shows a single entry.
                    if (!isNotOne)
                    {
                        PayPopPanelProxy.Instance.GetPopGoods0.Type = 1;
                        PayPopPanelProxy.Instance.GetPopGoods0.des = TextData.ChongZhiTips;
                        PayPopPanelProxy.Instance.GetPopGoods0.Num = Singleton<ChargeManager>.Instance.GetDiamond(gcrech.errorCode.ToString())+"";
                        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                        if (Singleton<ChargeManager>.Instance.GetExtra(gcrech.errorCode.ToString()) > 0)
                        {
                            PayPopPanelProxy.Instance.GetPopGoods1.Type = 1;
                            PayPopPanelProxy.Instance.GetPopGoods1.des = TextData.ChongZhiMoreGetTips;
                            PayPopPanelProxy.Instance.GetPopGoods1.Num = Singleton<ChargeManager>.Instance.GetExtra(gcrech.errorCode.ToString()).ToString();
                            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods1);
                        }
                        PayPopPanelProxy.Instance.SetSure(PopDes, null);
                    }
                    else
                    {
                        PayPopPanelProxy.Instance.GetPopGoods0.Type = 1;
                        PayPopPanelProxy.Instance.GetPopGoods0.des = TextData.ChongZhiTips;
                        PayPopPanelProxy.Instance.GetPopGoods0.Num = Singleton<ChargeManager>.Instance.GetDiamond(gcrech.errorCode.ToString()) + "";
                        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                        if (Singleton<ChargeManager>.Instance.GetFirstExtra(gcrech.errorCode.ToString()) > 0)
                        {
                            PayPopPanelProxy.Instance.GetPopGoods1.Type = 1;
                            PayPopPanelProxy.Instance.GetPopGoods1.des = TextData.ChongZhiFirstTips;
                            PayPopPanelProxy.Instance.GetPopGoods1.Num = Singleton<ChargeManager>.Instance.GetFirstExtra(gcrech.errorCode.ToString()) + "";
                            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods1);
                        }
                        PayPopPanelProxy.Instance.SetSure(PopDes, null);
                    }
                    // Records the id once in ChargeInfoInit.rechargeId, which needs ChargeInfoInit
                    // from 1058. The pay panel then rebuilds its items if it exists.
                    if (!ChargeInfoInit.rechargeId.Contains(gcrech.errorCode))
                    {
                        ChargeInfoInit.rechargeId.Add(gcrech.errorCode);
                    }
                    if (PayPanelProxy.Instance != null)
                    {
                        PayPanelProxy.Instance.SetSVItem();
                    }
                }
                //globalmessage传值 充值成功刷新界面
                break;
            case 1065:
                GcQuestionnaire gcques = msg as GcQuestionnaire;
                // A null message or empty content clears the flag, and any other content sets it.
                if (gcques == null || gcques.content == string.Empty)
                {
                    HaveQues = false;
                }
                else if (gcques.content != string.Empty)
                {
                    HaveQues = true;
                }
                break;
            case 1067:
                // Only informs CommunicationCenter through UpdateHeartMsg(false); no other state
                // changes.
                CommunicationCenter.Instance.UpdateHeartMsg(false);
                break;
            case 1150:
                GcSeasonOver gso = msg as GcSeasonOver;
                IsNewSeason = true;
                LatsSeasonID = gso.result;
                // A positive result marks that a last season exists, and LatsSeasonID stores the
                // result either way.
                if (gso.result > 0)
                {
                    HaveLatsSeason = true;
                }
                else
                {
                    HaveLatsSeason = false;
                }
                SeasonDic = JsonMapper.ToObject<Dictionary<string, int>>(gso.lastSeason);
                // The season popup opens at once only when the menu view is open. Otherwise
                // IsNewSeason stays true for later handling.
                if (MenuViewProxy.Instance != null && MenuViewProxy.Instance.mView.IsOpen())
                {
                    IsNewSeason = false;
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopSeasonProxy>(UI_SkinID.UI_PopSeason, null);
                }
                break;

            case 1151:
                GcLotteryReward gclr = msg as GcLotteryReward;
                // The message's own list becomes WeekLotteryData and is reversed in place, so [a,
                // b, c] becomes [c, b, a]. Later lottery notices append to this list.
                WeekLotteryData = gclr.record;
                WeekLotteryData.Reverse();
                break;
        }
    }

    /// <summary>
    /// Timer callback from case 1108: reopens the invite window and removes its own time event.
    /// </summary>
    private void CanInviteBool()
    {
        CanInvite = true;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CanInviteBool);
    }


    /// <summary>
    /// The level reward waiting for the goods popup to finish loading, set by case 1144.
    /// </summary>
    private int LvReward = 0;
    /// <summary>
    /// Load callback from case 1144; it passes the stored level and the menu's live-reward callback
    /// to the new popup.
    /// </summary>
    private void LoadPopGoodsShowOver(UIInfo info)
    {
        
        PopGoodsShowProxy.Instance.SetBoxShow(LvReward, MenuViewProxy.Instance.SendLiveReward);

    }

    /// <summary>
    /// Load callback for the matching UI, sending the members saved by case 1115.
    /// </summary>
    private void InitMathingTeamInfo(UIInfo info)
    {
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MatchingMember, _TeamData.teamInfo);
    }

    /// <summary>
    /// Load callback from case 1108; it reads the text and invite stored before ShowPopUI was
    /// called.
    /// </summary>
    private void InitTeamNotice(UIInfo ui)
    {
        NoticeProxy np = ui.m_ViewBaseProxy as NoticeProxy;
        np.InitNotice(TextData.Team_Invite, tempBuilder.ToString(), NoticeTeamCallBack, TextData.Agree, TextData.Refuse,_TeamInvite.teamId);
    }

    /// <summary>
    /// Parsed array from the latest lottery notice, checked for exactly three elements.
    /// </summary>
    private List<object> mDataWeekLottery;

    private Mission data;
    /// <summary>
    /// Runs when the battle-over notice loads. If the fight ended while loading, the notice is
    /// closed instead of initialised.
    /// </summary>
    private void InitBattleOverNotice(UIInfo ui)
    {
        NoticeProxy np = ui.m_ViewBaseProxy as NoticeProxy;
        if (!Singleton<SceneData>.Instance.GetFightOver())
        {
            np.InitNoticeOne(TextData.Notice, TextData.BattleOver, NoticeBattleOverCallBack, TextData.Back, null);
        }
        else
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Notice);
        }
    }


    /// <summary>
    /// Leaves the battle: SceneData stops handling messages, the stored reply is dropped, and
    /// BattleOverScene is entered through PreloadScene.
    /// </summary>
    private void NoticeBattleOverCallBack(object obj)
    {
        Singleton<SceneData>.Instance.UnRegistMessageHandler();
        BattleReply = null;
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<BattleOverScene>("PreloadScene");
    }

    private void LoadOverUI(UIInfo info)
    {
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<TimeLimitScene>("TimeLimitScene");
    }

    private void ClosePopNot()
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        PopNotProxy.Instance.OnClose();
    }

    /// <summary>
    /// Load callback from case 1052; it shows the text that case wrote into tempBuilder.
    /// </summary>
    private void InitRepeate(UIInfo ui)
    {
        NoticeProxy np = ui.m_ViewBaseProxy as NoticeProxy;
        np.InitNotice(TextData.Notice, tempBuilder.ToString(), NoticeRepeateCallBack, TextData.Confirm, "取消");
    }

    /// <summary>
    /// Returns to login: the reply is dropped, scene effects are reinitialised, every connection is
    /// closed, and LoginScene is entered through PreloadScene.
    /// </summary>
    private void NoticeRepeateCallBack(object obj)
    {
        BattleReply = null;
        Singleton<CamerManager>.Instance.SceneEffectManager.Init();
        CommunicationCenter.Instance.CloseAllConnection();
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<LoginScene>("PreloadScene");
    }

    /// <summary>
    /// obj is the team id given to InitNotice. If the matching view is shown with only the player
    /// in it, the player is removed from that team before the accept is sent.
    /// </summary>
    private void NoticeTeamCallBack(object obj)
    {

        if (MatchingProxy.Instance != null && MatchingProxy.Instance.isShow && MatchingProxy.Instance.mTeamInfo.members.Count == 1)
        {
            Singleton<NetMessageSendManager>.Instance.TeamMemberRemove(Singleton<PlayerInfoManager>.Instance.RoleId);
        }
        // roomType 5 sets MATCH and 4 sets FIGHT; any other room type leaves _FightType unchanged.
        if (_TeamInvite.roomType == 5)//匹配
        {
            FightSceneBase._FightType = PsRoomType.MATCH;
        }
        else if (_TeamInvite.roomType == 4)
        {
            FightSceneBase._FightType = PsRoomType.FIGHT;
        }
        Debug.Log("接受");
        Singleton<NetMessageSendManager>.Instance.SendAgreeInvite(obj as string);
    }

    /// <summary>
    /// Adds client-side activities of typeClient 1 that have not yet ended to ActivityList, using
    /// the role creation time as the start time.
    /// </summary>
    public static void InitSetActivity()
    {
        List<Activity> Alist = Singleton<ActivityManager>.Instance.GetData();
        for (int j = Alist.Count, i = 0; i < j; i++)
        {
            if (Alist[i].typeClient == 1)
            {
                // Rounds CreatTime up to the next multiple of 86400000, adds daysClient days, then
                // subtracts 28800001. For example, CreatTime 100000000 gives 172800000, and 3 days
                // give 432000000 - 28800001 = 403199999. An exact multiple still moves a full day
                // ahead. The cast to long makes the multiplication run in 64 bits.
                long endtime = (long)(int)Alist[i].daysClient * 86400000 + Singleton<PlayerInfoManager>.Instance.CreatTime + (86400000 - Singleton<PlayerInfoManager>.Instance.CreatTime % 86400000) - 28800001;
                // Activities whose end time has passed by the server clock from case 1051 are
                // skipped.
                if (GameManager.mNowTime < endtime)
                {
                    if (ActivityList.Count < 1)
                    {
                        PsActivity temp = new PsActivity();
                        temp.startTime = Singleton<PlayerInfoManager>.Instance.CreatTime;
                        temp.endTime = endtime;
                        temp.activityId = Alist[i].id;
                        ActivityList.Add(temp);
                    }
                    else
                    {
                        // isHave stays true only when no stored activity has this id, so true
                        // means the activity still needs adding.
                        bool isHave = true;
                        for (int m = ActivityList.Count, n = 0; n < m; n++)
                        {
                            if (ActivityList[n].activityId == Alist[i].id)
                            {
                                isHave = false;
                                break;
                            }
                        }
                        if (isHave)
                        {
                            PsActivity temp = new PsActivity();
                            temp.activityId = Alist[i].id;
                            temp.startTime = Singleton<PlayerInfoManager>.Instance.CreatTime;
                            temp.endTime = endtime;
                            // Inserting at index 0 places client activities before those from
                            // 1872. Into an empty list the first one is simply added.
                            ActivityList.Insert(0, temp);
                        }
                    }
                }
            }
        }
    }
}
