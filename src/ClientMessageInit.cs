/*
 * Registers every outgoing Protocol message type with a numeric command id by calling
 * MessageCreate.INSTANCE.AddSenderProtocol once per type, in one flat run with no branching. The
 * method keeps no state of its own; whatever it sets up lives in the MessageCreate singleton.
 * Calls are loosely grouped by type-name prefix, but ids are not in ascending order within or
 * across groups. To see which ids are already taken, the whole list has to be searched.
 */
using Communication;
using Protocol;

/// <summary>
/// 客户端数据初始化模块
/// </summary>
public static class ClientMessageInit
{
    /// <summary>
    /// 进行PB消息的实例初始化
    /// </summary>
    public static void InitializeClientNetProtoBuf()
    {
        // The CgRole* types and the other account-level types through CgHeart use ids between 1001
        // and 1066. Call order is not id order: CgGetFightRecord (1054) sits between 1013 and
        // 1015, and CgNoviceBootUpdata (1056) comes before 1059.
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleCreate>(1001);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleLogin>(1003);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleInfo>(1005);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleNameChange>(1007);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleNameRandom>(1009);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleSettingChange>(1012);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleFightRecord>(1013);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgGetFightRecord>(1054);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgSignChange>(1015);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgNoviceBootUpdata>(1056);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRecharge>(1059);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRechargeGet>(1061);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgQuestionnaire>(1064);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgHeart>(1066);

        // CgRoom* ids fall in the 1100s and CgMap* ids in the 1200s, and this block mixes the two
        // ranges. For example, CgMapMine (1213) is registered before CgMapTownRebornRequestby
        // (1203).
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomJoin>(1101);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomMatch>(1103);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomInvite>(1106);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomInviteAgree>(1109);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomMemerReady>(1111);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomMemerOut>(1134);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapMine>(1213);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapTownRebornRequestby>(1203);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapTownRebornApply>(1204);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapMineFire>(1224);

        // This block mixes several ranges: CgBag* in the 1400s, CgMission at 1050 beside the role
        // ids, more CgRoom* ids in the 1100s, CgMapElement* ids in the 1200s, and CgRankGet at
        // 1301. CbEnterBattleRoom and CbBattleRoomSpeed carry a Cb prefix but are registered with
        // the same sender call as the Cg types.
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBag>(1401);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBagSell>(1403);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMission>(1050);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomTeamCreate>(1113);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomTeamMemerRemove>(1117);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomFightAgain>(1119);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomFightShow>(1125);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CbEnterBattleRoom>(1129);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CbBattleRoomSpeed>(1131);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapElementMove>(1205);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapElementCollide>(1210);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapElementReborn>(1212);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapElementSpeedup>(1214);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRankGet>(1301);

        // CgEmail* types use 1502 to 1513 and CgFriend* types 1561 to 1587, mostly stepping by
        // two. The CgShop*, CgDress*, CgLottery* and CgChat* types follow in the 1600s, 1700s and
        // 1800s, with CgMissionReward (1862) and CgGameNotice (1870) placed next to the chat ids.
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBagBoxGoodsOpen>(1407);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailList>(1502);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailOpen>(1505);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailReward>(1507);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailDelete>(1509);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailDeleteAll>(1511);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailRewardAll>(1513);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendAdd>(1561);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendDelete>(1563);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendList>(1569);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendSearch>(1574);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendMyFocus>(1581);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendSuggestList>(1585);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendSendGift>(1587);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgShopBuy>(1601);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgDressBuy>(1603);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgDressUse>(1605);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgLotteryDraw>(1701);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgLotteryBoxOpen>(1705);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgChatSendMessage>(1801);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgChatRoomCreate>(1802);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgChatRoomDelete>(1852);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMissionReward>(1862);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgGameNotice>(1870);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgChatRoomDelete>(1852);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgLotteryDraw>(1703);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgQuestionnaire>(1064);

        // CgDressUpLevel, CgItemUniversalChip and the CgRune* types continue the 1600s range. The
        // last three calls jump back to 1589, 1303 and 1229, near the friend, rank and map ranges.
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgDressUpLevel>(1607);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgItemUniversalChip>(1609);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneSell>(1611);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneDress>(1613);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRunePos>(1615);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneFuse>(1617);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgGetUserState>(1589);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendSendFlowerRank>(1303);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBagUseItem>(1229);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBagLevelUse>(1231);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBagLevelUse>(1231);
        // CgRoomCancel, the CgComposeBaby* types, the CgPubg* types, CgCode and CgLoginRewardGet
        // take ids between 1122 and 1148. CgBoxDel takes 1708, beside the lottery ids.
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomCancel>(1122);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgComposeBabyStart>(1138);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBoxDel>(1708);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgComposeBabyFastFinish>(1141);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgPubgJoin>(1124);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgPubgGetInfo>(1143);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgCode>(1145);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgLoginRewardGet>(1148);

        // CgSendToRoberCmd takes 1235, in the same 1200s range as CgBagUseItem (1229) and
        // CgBagLevelUse (1231).
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgSendToRoberCmd>(1235);

        // CgRuneSet, CgRunePage and CgRuneName extend the rune ids past 1617, to 1620, 1622 and
        // 1624.
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneSet>(1620);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRunePage>(1622);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneName>(1624);

        // The photo types take 1873, 1875 and 1877, just after CgGameNotice at 1870.
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgSavePhoto>(1873);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgDelPhoto>(1875);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgGetPhoto>(1877);
		// CgWxBindStats and CgWxBindGet return to the 1100s at 1152 and 1154, following
		// CgLoginRewardGet at 1148.
		MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgWxBindStats>(1152);
		MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgWxBindGet>(1154);
    }

}
