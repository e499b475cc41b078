/*
 * Registers, for each id the server sends, the protobuf type its body is decoded into.
 * MessageCreate keeps the first registration of each type and id, so calling this again on every
 * connect changes nothing. The registration must be done before frames arrive: GameSocket's
 * receive thread calls GetReceiverType for each frame, and an id missing here is still delivered,
 * but with a null Obj. Handlers can get these ids back by type through GetReceiverID.
 */
using Communication;
using Protocol;

/// <summary>
/// Ids of the messages the server sends, each under the id its handlers register. Ids that carry no body the
/// client reads (1004, 1052, 1067, 1112, 1116, 1140, 1504, 1580, 1874, 1876) arrive with a null object.
/// </summary>
public static class ServerMessageInit
{
    public static void InitializeServerNetProtoBuf()
    {
        // The lowest ids registered here are below 1100. 1006 matches
        // ServerMessageDefine.GC_ROLE_INFO.
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoleCreate>(1002);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoleInfo>(1006);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoleNameChange>(1008);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoleNameRandom>(1010);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoleSettingInfo>(1011);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcSignChange>(1016);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoleCurrencyUpdate>(1020);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoleShare>(1021);
        // Answers the sync request EMSG_C2S_SYNC_TIME (1050).
        MessageCreate.INSTANCE.AddReceiverProtocol<GcSyncTime>(1051);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcNoviceBoot>(1055);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRechargeTableInfo>(1057);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRechargeInfo>(1058);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRecharge>(1060);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRechargeGet>(1062);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcUserState>(1063);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcQuestionnaire>(1065);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcFaceId>(1068);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomMatchSuccess>(1105);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomInvite>(1107);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomInviteNotice>(1108);
        // ServerMessageDefine names 1114 GC_SINGLE_INFO; this line decodes its body as
        // GcRoomTeamCreate.
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomTeamCreate>(1114);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomTeamUpdate>(1115);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomTeamMemberRemove>(1118);
        // PsTeamInfo is registered like the Gc types; the receive path needs only a protobuf type
        // for the id.
        MessageCreate.INSTANCE.AddReceiverProtocol<PsTeamInfo>(1121);
        // 1126 and 1127 are the ids ProtoIDDefine names GC_ROOM_FIGHT_SHOW and
        // GC_TEAMFIGHT_KILLS_NOTICE.
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomFightShow>(1126);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomFightCountUpdate>(1127);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoomMatchSuccessChangeServer>(1128);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcPubgJoin>(1135);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcCircleMove>(1136);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcLevelReward>(1144);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcCode>(1146);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcLoginReward>(1147);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcSeasonOver>(1150);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcLotteryReward>(1151);
        // Reply to CG_WATCHTV (1152), one id higher; 1157 below matches GC_GET_WATCHTV_REWARD.
        MessageCreate.INSTANCE.AddReceiverProtocol<GcWatchTV>(1153);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcGetWatchTVReward>(1157);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcMapElementStateUpdate>(1207);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcBattleReply>(1232);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRankGet>(1302);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcFriendSendFlowerRank>(1304);
        // Matches MsgExLogic.GC_ITEM_LIST.
        MessageCreate.INSTANCE.AddReceiverProtocol<GcItemList>(1402);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcEmailNum>(1501);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcEmailList>(1503);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcEmailReward>(1508);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcNoticeInfo>(1551);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcFriendAdd>(1562);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcFriendMyFocus>(1582);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcFriendSendGift>(1588);
        // 1604 to 1610 match MsgExLogic's GC_DRESS_BUY, GC_DRESS_USE, GC_DRESS_LEVEL and
        // GC_ITEM_UNIVERSAL_CHIP.
        MessageCreate.INSTANCE.AddReceiverProtocol<GcDressBuy>(1604);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcDressUse>(1606);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcDressUpLevel>(1608);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcItemUniversalChip>(1610);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRuneSell>(1612);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRuneDress>(1614);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRunePos>(1616);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcGloablShopList>(1618);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcPersonalShopList>(1619);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRunePage>(1623);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRuneName>(1625);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcLotteryDraw>(1702);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcLotteryBoxList>(1704);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcBoxOpenReward>(1706);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRoleRecords>(1707);
        // Matches MsgID2.MsgIDChatRoomCreateGC.
        MessageCreate.INSTANCE.AddReceiverProtocol<GcChatRoomCreate>(1803);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcChatMessageReceive>(1810);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcCheckData>(1851);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcMissionList>(1860);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcMissionUpdate>(1861);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcMissionReward>(1863);
        // 1865, 1867 and 1869 match MessageId's result ids; the first two answer CgActivityReward
        // (1864) and CgSignReward (1866).
        MessageCreate.INSTANCE.AddReceiverProtocol<GcActivityRewardResult>(1865);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcSignReward>(1867);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcRewardActivity>(1869);
        MessageCreate.INSTANCE.AddReceiverProtocol<GcActivityList>(1872);
        // The highest id registered here; any id above it, like any other unregistered one,
        // decodes to a null Obj.
        MessageCreate.INSTANCE.AddReceiverProtocol<GcGetPhoto>(1878);
    }
}
