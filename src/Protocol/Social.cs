// Chat, friend and rank messages.
namespace Protocol
{
  /// <summary>
  /// Values travel as varints of their Value. CHAT_UNKNOW (0) is what an unset chat type field
  /// reads as, so code switching on this enum should handle 0 as well as the four named kinds.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsChatRoomType")]
  public enum PsChatRoomType
  {
    [global::ProtoBuf.ProtoEnum(Name = "CHAT_UNKNOW", Value = 0)]
    CHAT_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = "CHAT_WORLD", Value = 1)]
    CHAT_WORLD = 1,
    [global::ProtoBuf.ProtoEnum(Name = "CHAT_PERSONAL", Value = 2)]
    CHAT_PERSONAL = 2,
    [global::ProtoBuf.ProtoEnum(Name = "CHAT_TEAM", Value = 3)]
    CHAT_TEAM = 3,
    [global::ProtoBuf.ProtoEnum(Name = "CHAT_TEAM_BATTLE", Value = 4)]
    CHAT_TEAM_BATTLE = 4
  }

  /// <summary>
  /// Only one relation besides 0 is defined. An unset PsFriendInfo.relation and an explicit
  /// FRD_RELATION_UNKNOW decode to the same value and cannot be told apart.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsFriendRelationType")]
  public enum PsFriendRelationType
  {
    [global::ProtoBuf.ProtoEnum(Name = "FRD_RELATION_UNKNOW", Value = 0)]
    FRD_RELATION_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = "FRD_RELATION_MUTUAL", Value = 1)]
    FRD_RELATION_MUTUAL = 1
  }

  [global::ProtoBuf.ProtoContract(Name = "CgChatRoomCreate")]
  public class CgChatRoomCreate
  {
    /// <summary>
    /// type defaults to CHAT_UNKNOW and roleId to "". A request that sets neither still decodes,
    /// with those defaults.
    /// </summary>
    private PsChatRoomType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsChatRoomType type { get { return _type; } set { _type = value; } }
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcChatRoomCreate")]
  public class GcChatRoomCreate
  {
    /// <summary>
    /// room starts null and stays null when the reply omits field 1, so a reader must check it
    /// before using id or type.
    /// </summary>
    private PsChatRoom _room;
    [global::ProtoBuf.ProtoMember(1, Name = "room")]
    public PsChatRoom room { get { return _room; } set { _room = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsChatRoom")]
  public class PsChatRoom
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    private PsChatRoomType _type;
    [global::ProtoBuf.ProtoMember(2, Name = "type")]
    public PsChatRoomType type { get { return _type; } set { _type = value; } }
  }

  /// <summary>
  /// It has no fields, so the request body is empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgChatRoomDelete")]
  public class CgChatRoomDelete { }

  [global::ProtoBuf.ProtoContract(Name = "CgChatSendMessage")]
  public class CgChatSendMessage
  {
    private PsChatRoomType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsChatRoomType type { get { return _type; } set { _type = value; } }
    /// <summary>
    /// The tags differ from GcChatMessageReceive. Here content is tag 2 and roomId is tag 3, while
    /// there roomId is tag 2 and content is tag 3. Copying between the two must go by property
    /// name, never by tag number.
    /// </summary>
    private string _content = "";
    [global::ProtoBuf.ProtoMember(2, Name = "content")]
    public string content { get { return _content; } set { _content = value; } }
    private string _roomId = "";
    [global::ProtoBuf.ProtoMember(3, Name = "roomId")]
    public string roomId { get { return _roomId; } set { _roomId = value; } }
    private string _voiceId = "";
    [global::ProtoBuf.ProtoMember(4, Name = "voiceId")]
    public string voiceId { get { return _voiceId; } set { _voiceId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcChatMessageReceive")]
  public class GcChatMessageReceive
  {
    private PsChatRoomType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsChatRoomType type { get { return _type; } set { _type = value; } }
    private string _roomId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "roomId")]
    public string roomId { get { return _roomId; } set { _roomId = value; } }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(3, Name = "content")]
    public string content { get { return _content; } set { _content = value; } }
    private string _voiceId = "";
    [global::ProtoBuf.ProtoMember(4, Name = "voiceId")]
    public string voiceId { get { return _voiceId; } set { _voiceId = value; } }
    /// <summary>
    /// cardLevel is an int that defaults to 0. senderInfo below starts null and must be checked
    /// before use.
    /// </summary>
    private int _cardLevel;
    [global::ProtoBuf.ProtoMember(5, Name = "cardLevel")]
    public int cardLevel { get { return _cardLevel; } set { _cardLevel = value; } }
    private PsRoleInfo _senderInfo;
    [global::ProtoBuf.ProtoMember(6, Name = "senderInfo")]
    public PsRoleInfo senderInfo { get { return _senderInfo; } set { _senderInfo = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgFriendAdd")]
  public class CgFriendAdd
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
    /// <summary>
    /// Strings are not packable, so each id goes out as its own field 2 record. Duplicates are kept
    /// exactly as sent, because a List does not remove them. Like the other getter-only lists, it
    /// decodes in place and is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _friendIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name = "friendIds")]
    public global::System.Collections.Generic.List<string> friendIds { get { return _friendIds; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcFriendAdd")]
  public class GcFriendAdd
  {
    /// <summary>
    /// A bare int with no enum attached. The same pattern appears in GcFriendSendGift and
    /// GcRoomTeamMemberRemove.
    /// </summary>
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgFriendDelete")]
  public class CgFriendDelete
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
    /// <summary>
    /// This deletes a single friend id, while CgFriendAdd carries a list of ids.
    /// </summary>
    private string _friendId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "friendId")]
    public string friendId { get { return _friendId; } set { _friendId = value; } }
  }

  /// <summary>
  /// CgFriendList, CgFriendSearch and CgFriendSuggestList have no fields and serialize to empty
  /// bodies.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgFriendList")]
  public class CgFriendList { }

  [global::ProtoBuf.ProtoContract(Name = "CgFriendSearch")]
  public class CgFriendSearch { }

  [global::ProtoBuf.ProtoContract(Name = "CgFriendSuggestList")]
  public class CgFriendSuggestList { }

  [global::ProtoBuf.ProtoContract(Name = "CgFriendSendGift")]
  public class CgFriendSendGift
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
    /// <summary>
    /// num is an int that defaults to 0 when unset.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMember(2, Name = "num")]
    public int num { get { return _num; } set { _num = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcFriendSendGift")]
  public class GcFriendSendGift
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgFriendMyFocus")]
  public class CgFriendMyFocus
  {
    private bool _online;
    [global::ProtoBuf.ProtoMember(1, Name = "online")]
    public bool online { get { return _online; } set { _online = value; } }
    /// <summary>
    /// start and end both read as 0 when left unset. Whether end is inclusive is not decided by
    /// this contract, and the same start/end pair appears in CgRankGet.
    /// </summary>
    private int _start;
    [global::ProtoBuf.ProtoMember(2, Name = "start")]
    public int start { get { return _start; } set { _start = value; } }
    private int _end;
    [global::ProtoBuf.ProtoMember(3, Name = "end")]
    public int end { get { return _end; } set { _end = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcFriendMyFocus")]
  public class GcFriendMyFocus
  {
    /// <summary>
    /// Decoded in place and never null. An empty reply yields an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsFriendInfo> _focuses = new global::System.Collections.Generic.List<PsFriendInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = "focuses")]
    public global::System.Collections.Generic.List<PsFriendInfo> focuses { get { return _focuses; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsFriendInfo")]
  public class PsFriendInfo
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, Name = "name")]
    public string name { get { return _name; } set { _name = value; } }
    private string _face = "";
    [global::ProtoBuf.ProtoMember(3, Name = "face")]
    public string face { get { return _face; } set { _face = value; } }
    private int _sex;
    [global::ProtoBuf.ProtoMember(4, Name = "sex")]
    public int sex { get { return _sex; } set { _sex = value; } }
    private int _cardLevel;
    [global::ProtoBuf.ProtoMember(5, Name = "cardLevel")]
    public int cardLevel { get { return _cardLevel; } set { _cardLevel = value; } }
    /// <summary>
    /// score is a long here but an int in PsTeamMemberInfo. Values above int.MaxValue fit only in
    /// this field.
    /// </summary>
    private long _score;
    [global::ProtoBuf.ProtoMember(6, Name = "score")]
    public long score { get { return _score; } set { _score = value; } }
    /// <summary>
    /// state and relation start at their enums' zero values until set.
    /// </summary>
    private PsStateType _state;
    [global::ProtoBuf.ProtoMember(7, Name = "state")]
    public PsStateType state { get { return _state; } set { _state = value; } }
    private PsFriendRelationType _relation;
    [global::ProtoBuf.ProtoMember(8, Name = "relation")]
    public PsFriendRelationType relation { get { return _relation; } set { _relation = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgFriendSendFlowerRank")]
  public class CgFriendSendFlowerRank
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcFriendSendFlowerRank")]
  public class GcFriendSendFlowerRank
  {
    /// <summary>
    /// A getter-only list of PsRoleRankInfo, filled in place during decoding. Its order is the
    /// sender's order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsRoleRankInfo> _info = new global::System.Collections.Generic.List<PsRoleRankInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = "info")]
    public global::System.Collections.Generic.List<PsRoleRankInfo> info { get { return _info; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRankGet")]
  public class CgRankGet
  {
    private PsRankGroup _group;
    [global::ProtoBuf.ProtoMember(1, Name = "group")]
    public PsRankGroup group { get { return _group; } set { _group = value; } }
    private PsRankType _type;
    [global::ProtoBuf.ProtoMember(2, Name = "type")]
    public PsRankType type { get { return _type; } set { _type = value; } }
    /// <summary>
    /// group, type and param together select the ranking. param is a bare int whose meaning this
    /// code does not fix. start and end default to 0.
    /// </summary>
    private int _param;
    [global::ProtoBuf.ProtoMember(3, Name = "param")]
    public int param { get { return _param; } set { _param = value; } }
    private int _start;
    [global::ProtoBuf.ProtoMember(4, Name = "start")]
    public int start { get { return _start; } set { _start = value; } }
    private int _end;
    [global::ProtoBuf.ProtoMember(5, Name = "end")]
    public int end { get { return _end; } set { _end = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRankGet")]
  public class GcRankGet
  {
    private readonly global::System.Collections.Generic.List<PsRoleRankInfo> _members = new global::System.Collections.Generic.List<PsRoleRankInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = "members")]
    public global::System.Collections.Generic.List<PsRoleRankInfo> members { get { return _members; } }
    /// <summary>
    /// selfInfo sits outside the members list, and nothing here ties selfRank to an index in
    /// members. The caller's own entry may or may not also appear there. selfInfo starts null, and
    /// selfRank starts at 0.
    /// </summary>
    private PsRoleRankInfo _selfInfo;
    [global::ProtoBuf.ProtoMember(2, Name = "selfInfo")]
    public PsRoleRankInfo selfInfo { get { return _selfInfo; } set { _selfInfo = value; } }
    private int _selfRank;
    [global::ProtoBuf.ProtoMember(3, Name = "selfRank")]
    public int selfRank { get { return _selfRank; } set { _selfRank = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsRoleRankInfo")]
  public class PsRoleRankInfo
  {
    private PsRoleInfo _roleInfo;
    [global::ProtoBuf.ProtoMember(1, Name = "roleInfo")]
    public PsRoleInfo roleInfo { get { return _roleInfo; } set { _roleInfo = value; } }
    /// <summary>
    /// In this setter, value is the implicit setter parameter, which shadows the property of the
    /// same name. The field is a long, unlike the int value in PsAttributeInfo.
    /// </summary>
    private long _value;
    [global::ProtoBuf.ProtoMember(2, Name = "value")]
    public long value { get { return _value; } set { _value = value; } }
  }
}
