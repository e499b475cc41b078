// Message id constants; the same numbers as ClientMessageInit and ServerMessageInit.

public enum ServerMessageDefine
{
    /// <summary>
    /// 1004 has no registered receiver type, so it arrives with a null Obj.
    /// </summary>
    GC_LOGIN = 1004,
    GC_ROLE_INFO = 1006,
    GC_SINGLE_INFO = 1114,
    GC_ENTER_COUNTDOWNS = 1116,
    GC_WATCHTV = 1153,
    GC_GET_WATCHTV_REWARD = 1157,
}

public enum ClientMessageDefine
{
    /// <summary>
    /// Answered one id higher: GcWatchTV is registered at 1153.
    /// </summary>
    CG_WATCHTV = 1152,
}

public enum MsgExLogic
{
    GC_ITEM_LIST = 1402,
    GC_DRESS_BUY = 1604,
    GC_DRESS_USE = 1606,
    GC_DRESS_LEVEL = 1608,
    GC_ITEM_UNIVERSAL_CHIP = 1610,
}

public enum ProtoIDDefine
{
    GC_ROOM_FIGHT_SHOW = 1126,
    GC_TEAMFIGHT_KILLS_NOTICE = 1127,
}

public enum MsgID2
{
    MsgIDChatRoomCreateGC = 1803,
}

public enum MessageId
{
    /// <summary>
    /// Each request here is answered one id higher, for example 1864 to 1865 and 1866 to 1867.
    /// </summary>
    CgActivityReward = 1864,
    GcActivityRewardResult = 1865,
    CgSignReward = 1866,
    GcSignReward = 1867,
    GcRewardActivity = 1869,
}

public static class MessFBId
{
    /// <summary>
    /// GcSyncTime is registered one id higher, at 1051.
    /// </summary>
    public const int EMSG_C2S_SYNC_TIME = 1050;
}
