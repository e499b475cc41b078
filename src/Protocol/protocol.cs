/*
 * A set of enumerations used as protobuf-net message field types, with no behaviour of their own.
 * Each member's ProtoEnum Value is the integer written on the wire, and its Name is the label used
 * when protobuf-net describes the schema. The C# identifier can therefore be renamed without
 * affecting serialized data, but changing a Value breaks any side still using the old number. Most
 * enums reserve 0 as an unknown marker, because 0 is what default(T) and an unassigned field hold
 * in C#.
 */
namespace Protocol
{
	
  /// <summary>
  /// Values 1 to 8 go clockwise around the eight outer positions, starting at the upper-left, so
  /// neighbours differ by one and 8 wraps round to 1. Value 9 sits outside that ring, and 0 means
  /// no direction.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsMapDirection")]
  public enum PsMapDirection
  {
    
    /// <summary>
    /// An enum field that is never set reads as this value, so it marks the absence of a heading
    /// rather than a real one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_UNKONW", Value = 0)]
    DIRECTION_UNKONW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_LEFTTOP", Value = 1)]
    DIRECTION_LEFTTOP = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_TOP", Value = 2)]
    DIRECTION_TOP = 2,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_RIGHTTOP", Value = 3)]
    DIRECTION_RIGHTTOP = 3,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_RIGHT", Value = 4)]
    DIRECTION_RIGHT = 4,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_RIGHTBOTTOM", Value = 5)]
    DIRECTION_RIGHTBOTTOM = 5,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_BOTTOM", Value = 6)]
    DIRECTION_BOTTOM = 6,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_LEFTBOTTOM", Value = 7)]
    DIRECTION_LEFTBOTTOM = 7,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_LEFT", Value = 8)]
    DIRECTION_LEFT = 8,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIRECTION_CENTER", Value = 9)]
    DIRECTION_CENTER = 9
  }
  
  /// <summary>
  /// Values run without gaps from 0 to 6, so appending a new kind as 7 leaves every existing wire
  /// value unchanged.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsNoticeType")]
  public enum PsNoticeType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "NOTICE_UNKNOW", Value = 0)]
    NOTICE_UNKNOW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "NOTICE_COMMON", Value = 1)]
    NOTICE_COMMON = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "NOTICE_SYSTEM", Value = 2)]
    NOTICE_SYSTEM = 2,
    
    [global::ProtoBuf.ProtoEnum(Name = "NOTICE_ACTIVITY", Value = 3)]
    NOTICE_ACTIVITY = 3,
    
    [global::ProtoBuf.ProtoEnum(Name = "NOTICE_FIGHT", Value = 4)]
    NOTICE_FIGHT = 4,
    
    [global::ProtoBuf.ProtoEnum(Name = "NOTICE_BUFF", Value = 5)]
    NOTICE_BUFF = 5,
    
    [global::ProtoBuf.ProtoEnum(Name = "NOTICE_LOTTERY", Value = 6)]
    NOTICE_LOTTERY = 6
  }
  
  /// <summary>
  /// Values jump 1, 11, 21, leaving 2–10 and 12–20 unnamed. Casting such an integer to this enum
  /// still succeeds in C# but matches no member, so a switch over it needs a default branch.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsPlatformType")]
  public enum PsPlatformType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "PLAT_UNKNOW", Value = 0)]
    PLAT_UNKNOW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "PLAT_DEV", Value = 1)]
    PLAT_DEV = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "PLAT_VISITOR", Value = 11)]
    PLAT_VISITOR = 11,
    
    [global::ProtoBuf.ProtoEnum(Name = "PLAT_WELBEVIA", Value = 21)]
    PLAT_WELBEVIA = 21
  }
  
  /// <summary>
  /// Values are contiguous from 0 to 6, and 0 marks an unset group.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsRankGroup")]
  public enum PsRankGroup
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_GROUP_UNKNOW", Value = 0)]
    RANK_GROUP_UNKNOW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_DAY", Value = 1)]
    RANK_DAY = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_WEEK", Value = 2)]
    RANK_WEEK = 2,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_MONTH", Value = 3)]
    RANK_MONTH = 3,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_ALL", Value = 4)]
    RANK_ALL = 4,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_LAST", Value = 5)]
    RANK_LAST = 5,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_CURRENT", Value = 6)]
    RANK_CURRENT = 6
  }
  
  /// <summary>
  /// Values run without gaps from 0 to 18, giving nineteen members, so the next free value is 19.
  /// Each ProtoEnum Name repeats its identifier exactly.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsRankType")]
  public enum PsRankType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_TYPE_UNKNOW", Value = 0)]
    RANK_TYPE_UNKNOW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_LIMITED_LENGTH", Value = 1)]
    RANK_LIMITED_LENGTH = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_LIMITED_WIN", Value = 2)]
    RANK_LIMITED_WIN = 2,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_LIMITED_CHAMPION", Value = 3)]
    RANK_LIMITED_CHAMPION = 3,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_BATTLE33_WIN", Value = 4)]
    RANK_BATTLE33_WIN = 4,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_BATTLE33_CHAMPION", Value = 5)]
    RANK_BATTLE33_CHAMPION = 5,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_ITEM_CHAMPION", Value = 6)]
    RANK_ITEM_CHAMPION = 6,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_POPU_FANS", Value = 7)]
    RANK_POPU_FANS = 7,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_POPU_POPULARITY", Value = 8)]
    RANK_POPU_POPULARITY = 8,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_POPU_CONTRIBUTION", Value = 9)]
    RANK_POPU_CONTRIBUTION = 9,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_LADDER", Value = 10)]
    RANK_LADDER = 10,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_BATTLE55_WIN", Value = 11)]
    RANK_BATTLE55_WIN = 11,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_BATTLE55_CHAMPION", Value = 12)]
    RANK_BATTLE55_CHAMPION = 12,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_FLOWER", Value = 13)]
    RANK_FLOWER = 13,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_FRIEND_FLOWER", Value = 14)]
    RANK_FRIEND_FLOWER = 14,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_PUBG_WIN", Value = 15)]
    RANK_PUBG_WIN = 15,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_PUBG_COUNT", Value = 16)]
    RANK_PUBG_COUNT = 16,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_RUNE_LEVEL", Value = 17)]
    RANK_RUNE_LEVEL = 17,
    
    [global::ProtoBuf.ProtoEnum(Name = "RANK_SEND_GIFT", Value = 18)]
    RANK_SEND_GIFT = 18
  }
  
  /// <summary>
  /// Its members carry no prefix, and their ProtoEnum Name strings repeat the bare words FREE and
  /// PAY.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsRebornType")]
  public enum PsRebornType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "REBORN_UNKNOW", Value = 0)]
    REBORN_UNKNOW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "FREE", Value = 1)]
    FREE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "PAY", Value = 2)]
    PAY = 2
  }
  
  /// <summary>
  /// Contiguous from 0 to 6, with 0 as the unset marker and the named kinds at 1 through 6.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsRoomType")]
  public enum PsRoomType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "ROOM_TYPE_UNKNOW", Value = 0)]
    ROOM_TYPE_UNKNOW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "ENDLESS", Value = 1)]
    ENDLESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "TIME_LIMIT", Value = 2)]
    TIME_LIMIT = 2,
    
    [global::ProtoBuf.ProtoEnum(Name = "ITEM", Value = 3)]
    ITEM = 3,
    
    [global::ProtoBuf.ProtoEnum(Name = "FIGHT", Value = 4)]
    FIGHT = 4,
    
    [global::ProtoBuf.ProtoEnum(Name = "MATCH", Value = 5)]
    MATCH = 5,
    
    [global::ProtoBuf.ProtoEnum(Name = "PUBG", Value = 6)]
    PUBG = 6
  }
  
  /// <summary>
  /// Unlike most enums here, zero is a real member rather than an unknown marker. An unset field or
  /// default(PsSnakeDieType) therefore reads as DIE_SNAKE and cannot be told apart from one
  /// assigned on purpose.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsSnakeDieType")]
  public enum PsSnakeDieType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "DIE_SNAKE", Value = 0)]
    DIE_SNAKE = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIE_GUN", Value = 1)]
    DIE_GUN = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "DIE_MINE", Value = 2)]
    DIE_MINE = 2
  }
  
  /// <summary>
  /// Zero is SNAKE_HEAD, so an unset node type is indistinguishable from an explicit head, and the
  /// enum has only the two values 0 and 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsSnakeNodeType")]
  public enum PsSnakeNodeType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "SNAKE_HEAD", Value = 0)]
    SNAKE_HEAD = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "SNAKE_BODY", Value = 1)]
    SNAKE_BODY = 1
  }
  
  /// <summary>
  /// Values fall into three separate bands: −1 and −2, then 1 and 2, then 30 to 37 with 33
  /// unassigned. Range checks must therefore treat each band on its own rather than assume one
  /// ordered sequence.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsStateType")]
  public enum PsStateType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_UNKNOW", Value = 0)]
    STATE_UNKNOW = 0,
    
    /// <summary>
    /// Protobuf encodes a negative enum value as a sign-extended varint, so −1 and −2 each take ten
    /// bytes on the wire instead of one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "STATE_ONLINE", Value = -1)]
    STATE_ONLINE = -1,
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_OFFLINE", Value = -2)]
    STATE_OFFLINE = -2,
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_FIGHTING", Value = 1)]
    STATE_FIGHTING = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_DEAD", Value = 2)]
    STATE_DEAD = 2,
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_WUDI", Value = 30)]
    STATE_WUDI = 30,
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_SPEEDUP", Value = 31)]
    STATE_SPEEDUP = 31,
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_MINEUSABLE", Value = 32)]
    STATE_MINEUSABLE = 32,
    
    /// <summary>
    /// Value 33 is skipped between STATE_MINEUSABLE at 32 and this member at 34, so a new member
    /// could take 33 without clashing with any existing Value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "STATE_SHIELD", Value = 34)]
    STATE_SHIELD = 34,
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_MINEUSABLE_SKILL", Value = 35)]
    STATE_MINEUSABLE_SKILL = 35,
    
    [global::ProtoBuf.ProtoEnum(Name = "STATE_ITEM_FREEZE", Value = 36)]
    STATE_ITEM_FREEZE = 36,
    
    /// <summary>
    /// Highest value in the enum; the next free number above the band is 38.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "STATE_MINEUSABLE2_SKILL", Value = 37)]
    STATE_MINEUSABLE2_SKILL = 37
  }
  
  /// <summary>
  /// Contiguous from 0 to 3. Like PsRebornType, its members and Name strings carry no prefix.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsSwitchType")]
  public enum PsSwitchType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "SWITCH_UNKNOW", Value = 0)]
    SWITCH_UNKNOW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "FRIEND", Value = 1)]
    FRIEND = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "TEAM", Value = 2)]
    TEAM = 2,
    
    [global::ProtoBuf.ProtoEnum(Name = "CHAT", Value = 3)]
    CHAT = 3
  }
  
  /// <summary>
  /// Values run without gaps from 0 to 6, with 0 as the unset marker and six named titles above it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsTitleType")]
  public enum PsTitleType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = "TITLE_UNKNOW", Value = 0)]
    TITLE_UNKNOW = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = "TITLE_MVP", Value = 1)]
    TITLE_MVP = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = "TITLE_BEST_FAIL", Value = 2)]
    TITLE_BEST_FAIL = 2,
    
    [global::ProtoBuf.ProtoEnum(Name = "TITLE_BEST_KILL", Value = 3)]
    TITLE_BEST_KILL = 3,
    
    [global::ProtoBuf.ProtoEnum(Name = "TITLE_BEST_BLEW", Value = 4)]
    TITLE_BEST_BLEW = 4,
    
    [global::ProtoBuf.ProtoEnum(Name = "TITLE_BEST_DAMG", Value = 5)]
    TITLE_BEST_DAMG = 5,
    
    [global::ProtoBuf.ProtoEnum(Name = "TITLE_BEST_DEFN", Value = 6)]
    TITLE_BEST_DEFN = 6
  }
}
