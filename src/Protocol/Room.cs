// Team, match, battle and map messages.
namespace Protocol
{
  /// <summary>
  /// Each member travels as the varint of its Value, so peers see the number and not the C# name.
  /// Renaming a member is harmless on the wire, but renumbering one breaks every peer. CAMP_UNKNOW
  /// at 0 is also what any unset PsCampType field holds, because 0 is the C# default of an enum.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsCampType")]
  public enum PsCampType
  {
    [global::ProtoBuf.ProtoEnum(Name = "CAMP_UNKNOW", Value = 0)]
    CAMP_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = "CAMP_RED", Value = 1)]
    CAMP_RED = 1,
    [global::ProtoBuf.ProtoEnum(Name = "CAMP_BLUE", Value = 2)]
    CAMP_BLUE = 2
  }

  /// <summary>
  /// Used by PsMapElement.type. ELEMENT_UNKNOW (0) is the value an element holds until a sender
  /// sets its type, so code reading a map element should expect 0 as well as MONSTER and SNAKE.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsElementType")]
  public enum PsElementType
  {
    [global::ProtoBuf.ProtoEnum(Name = "ELEMENT_UNKNOW", Value = 0)]
    ELEMENT_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = "MONSTER", Value = 1)]
    MONSTER = 1,
    [global::ProtoBuf.ProtoEnum(Name = "SNAKE", Value = 2)]
    SNAKE = 2
  }

  /// <summary>
  /// Pairs with the int in PsAttributeInfo and names which quantity that number is. ATTR_UNKNOW (0)
  /// is the default, so an attribute whose type was never set reads as unknown rather than as HP.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsAttributeType")]
  public enum PsAttributeType
  {
    [global::ProtoBuf.ProtoEnum(Name = "ATTR_UNKNOW", Value = 0)]
    ATTR_UNKNOW = 0,
    [global::ProtoBuf.ProtoEnum(Name = "ATTR_HP", Value = 1)]
    ATTR_HP = 1,
    [global::ProtoBuf.ProtoEnum(Name = "ATTR_SHIELD", Value = 2)]
    ATTR_SHIELD = 2,
    [global::ProtoBuf.ProtoEnum(Name = "ATTR_SNAKE_SPEED", Value = 3)]
    ATTR_SNAKE_SPEED = 3
  }

  /// <summary>
  /// It has no members, so protobuf-net writes an empty body for it. The message carries no data
  /// beyond its type, and the other member-less classes below behave the same way.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoomJoin")]
  public class CgRoomJoin { }

  [global::ProtoBuf.ProtoContract(Name = "CgRoomMatch")]
  public class CgRoomMatch
  {
    /// <summary>
    /// _type starts at the zero value of PsRoomType until the sender sets it. A request that never
    /// assigns type therefore still sends or reads as that zero member.
    /// </summary>
    private PsRoomType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsRoomType type { get { return _type; } set { _type = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomMatchSuccess")]
  public class GcRoomMatchSuccess { }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomMatchSuccessChangeServer")]
  public class GcRoomMatchSuccessChangeServer
  {
    /// <summary>
    /// Strings in these contracts start as "" instead of null. A receiver decoding a message that
    /// lacks field 1 still gets an empty string, because protobuf-net runs the field initializers
    /// before it reads the fields.
    /// </summary>
    private string _serverIp = "";
    [global::ProtoBuf.ProtoMember(1, Name = "serverIp")]
    public string serverIp { get { return _serverIp; } set { _serverIp = value; } }
    /// <summary>
    /// The port is a varint whose key byte is (2 &lt;&lt; 3) | 0 = 0x10. A port such as 8080
    /// (0x1F90) then takes two more bytes, 0x90 0x3F. The address and the port are separate fields,
    /// so either can arrive without the other.
    /// </summary>
    private int _serverPort;
    [global::ProtoBuf.ProtoMember(2, Name = "serverPort")]
    public int serverPort { get { return _serverPort; } set { _serverPort = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRoomCancel")]
  public class CgRoomCancel { }

  [global::ProtoBuf.ProtoContract(Name = "CgMatchCancel")]
  public class CgMatchCancel { }

  [global::ProtoBuf.ProtoContract(Name = "CgRoomInvite")]
  public class CgRoomInvite
  {
    /// <summary>
    /// This is the only payload. Tag 1 with the length-delimited wire type gives key byte (1
    /// &lt;&lt; 3) | 2 = 0x0A, followed by the UTF-8 byte length and the bytes.
    /// </summary>
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomInvite")]
  public class GcRoomInvite
  {
    /// <summary>
    /// A plain int with no enum, so nothing in the contract limits which status values arrive, and
    /// this code gives no meaning to particular numbers.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMember(1, Name = "status")]
    public int status { get { return _status; } set { _status = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomInviteNotice")]
  public class GcRoomInviteNotice
  {
    /// <summary>
    /// A reference field that starts null. If the sender leaves field 1 out, it stays null, so a
    /// receiver must check it before reading members of the role info.
    /// </summary>
    private PsRoleInfo _inviterInfo;
    [global::ProtoBuf.ProtoMember(1, Name = "inviterInfo")]
    public PsRoleInfo inviterInfo { get { return _inviterInfo; } set { _inviterInfo = value; } }
    private string _teamId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "teamId")]
    public string teamId { get { return _teamId; } set { _teamId = value; } }
    /// <summary>
    /// This is an int, while CgRoomMatch and CgRoomTeamCreate carry a PsRoomType. Both encode as a
    /// varint, so a PsRoomType can be cast to int to fill this field and cast back on read.
    /// </summary>
    private int _roomType;
    [global::ProtoBuf.ProtoMember(3, Name = "roomType")]
    public int roomType { get { return _roomType; } set { _roomType = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRoomInviteAgree")]
  public class CgRoomInviteAgree
  {
    private string _teamId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "teamId")]
    public string teamId { get { return _teamId; } set { _teamId = value; } }
  }

  /// <summary>
  /// This message and CgRoomMemerOut declare no fields, so each serializes to an empty body.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoomMemerReady")]
  public class CgRoomMemerReady { }

  [global::ProtoBuf.ProtoContract(Name = "CgRoomMemerOut")]
  public class CgRoomMemerOut { }

  [global::ProtoBuf.ProtoContract(Name = "CgRoomTeamCreate")]
  public class CgRoomTeamCreate
  {
    private PsRoomType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsRoomType type { get { return _type; } set { _type = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomTeamCreate")]
  public class GcRoomTeamCreate
  {
    /// <summary>
    /// Same single field and tag as GcRoomTeamUpdate. For the same team the two bodies are
    /// byte-identical and cannot be told apart from the body alone. It starts null like every
    /// message-typed field here.
    /// </summary>
    private PsTeamInfo _teamInfo;
    [global::ProtoBuf.ProtoMember(1, Name = "teamInfo")]
    public PsTeamInfo teamInfo { get { return _teamInfo; } set { _teamInfo = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomTeamUpdate")]
  public class GcRoomTeamUpdate
  {
    private PsTeamInfo _teamInfo;
    [global::ProtoBuf.ProtoMember(1, Name = "teamInfo")]
    public PsTeamInfo teamInfo { get { return _teamInfo; } set { _teamInfo = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsTeamInfo")]
  public class PsTeamInfo
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    private string _leaderId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "leaderId")]
    public string leaderId { get { return _leaderId; } set { _leaderId = value; } }
    /// <summary>
    /// The list is readonly and has only a getter. protobuf-net adds decoded entries to this
    /// existing list, and code must Add or Clear it rather than assign a new one. Each member goes
    /// out as its own field 3 record, so an empty list writes nothing and reads back empty, never
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsTeamMemberInfo> _members = new global::System.Collections.Generic.List<PsTeamMemberInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = "members")]
    public global::System.Collections.Generic.List<PsTeamMemberInfo> members { get { return _members; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsTeamMemberInfo")]
  public class PsTeamMemberInfo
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
    /// <summary>
    /// This is an int here, while PsFriendInfo.score is a long. Copying a friend's score into this
    /// field needs an explicit narrowing cast for values above int.MaxValue (2147483647).
    /// </summary>
    private int _score;
    [global::ProtoBuf.ProtoMember(5, Name = "score")]
    public int score { get { return _score; } set { _score = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRoomTeamMemerRemove")]
  public class CgRoomTeamMemerRemove
  {
    private string _memberId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "memberId")]
    public string memberId { get { return _memberId; } set { _memberId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomTeamMemberRemove")]
  public class GcRoomTeamMemberRemove
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
    /// <summary>
    /// Tag 2 sits next to errorCode at tag 1. The reply carries the id back in the same string form
    /// that CgRoomTeamMemerRemove sends.
    /// </summary>
    private string _memberId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "memberId")]
    public string memberId { get { return _memberId; } set { _memberId = value; } }
  }

  /// <summary>
  /// This message and CgRoomFightShow have no fields and serialize to empty bodies.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoomFightAgain")]
  public class CgRoomFightAgain { }

  [global::ProtoBuf.ProtoContract(Name = "CgRoomFightShow")]
  public class CgRoomFightShow { }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomFightShow")]
  public class GcRoomFightShow
  {
    /// <summary>
    /// Same shape and tag as GcRoomFightCountUpdate, so the two bodies are interchangeable. team is
    /// null if the sender omits it.
    /// </summary>
    private PsFightCountTeam _team;
    [global::ProtoBuf.ProtoMember(1, Name = "team")]
    public PsFightCountTeam team { get { return _team; } set { _team = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoomFightCountUpdate")]
  public class GcRoomFightCountUpdate
  {
    private PsFightCountTeam _team;
    [global::ProtoBuf.ProtoMember(1, Name = "team")]
    public PsFightCountTeam team { get { return _team; } set { _team = value; } }
  }

  /// <summary>
  /// The kill totals are stored apart from the per-member lists. Nothing here keeps redKillCount
  /// equal to the sum of koCount over reds, or blueKillCount equal to that sum over blues, so each
  /// total must be read from its own field.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsFightCountTeam")]
  public class PsFightCountTeam
  {
    private int _redKillCount;
    [global::ProtoBuf.ProtoMember(1, Name = "redKillCount")]
    public int redKillCount { get { return _redKillCount; } set { _redKillCount = value; } }
    private int _blueKillCount;
    [global::ProtoBuf.ProtoMember(2, Name = "blueKillCount")]
    public int blueKillCount { get { return _blueKillCount; } set { _blueKillCount = value; } }
    /// <summary>
    /// Like the other getter-only lists, reds and blues are filled in place during decoding and are
    /// never null. Their order is the order the sender wrote them in.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsFightCountMember> _reds = new global::System.Collections.Generic.List<PsFightCountMember>();
    [global::ProtoBuf.ProtoMember(3, Name = "reds")]
    public global::System.Collections.Generic.List<PsFightCountMember> reds { get { return _reds; } }
    private readonly global::System.Collections.Generic.List<PsFightCountMember> _blues = new global::System.Collections.Generic.List<PsFightCountMember>();
    [global::ProtoBuf.ProtoMember(4, Name = "blues")]
    public global::System.Collections.Generic.List<PsFightCountMember> blues { get { return _blues; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsFightCountMember")]
  public class PsFightCountMember
  {
    /// <summary>
    /// roleInfo starts null and stays null if the sender omits field 1. koCount and deathCount
    /// default to 0.
    /// </summary>
    private PsRoleInfo _roleInfo;
    [global::ProtoBuf.ProtoMember(1, Name = "roleInfo")]
    public PsRoleInfo roleInfo { get { return _roleInfo; } set { _roleInfo = value; } }
    private int _koCount;
    [global::ProtoBuf.ProtoMember(2, Name = "koCount")]
    public int koCount { get { return _koCount; } set { _koCount = value; } }
    private int _deathCount;
    [global::ProtoBuf.ProtoMember(3, Name = "deathCount")]
    public int deathCount { get { return _deathCount; } set { _deathCount = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgBattleCheck")]
  public class CgBattleCheck { }

  [global::ProtoBuf.ProtoContract(Name = "GcBattleReply")]
  public class GcBattleReply
  {
    private PsRoomType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsRoomType type { get { return _type; } set { _type = value; } }
    /// <summary>
    /// serverInfo is a single string, unlike GcRoomMatchSuccessChangeServer, which splits the
    /// address and the port into two fields. Any format inside this string is not parsed here.
    /// </summary>
    private string _serverInfo = "";
    [global::ProtoBuf.ProtoMember(2, Name = "serverInfo")]
    public string serverInfo { get { return _serverInfo; } set { _serverInfo = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CbEnterBattleRoom")]
  public class CbEnterBattleRoom
  {
    /// <summary>
    /// Carries a role id string at tag 1 and a PsRoomType at tag 2. The type defaults to the enum's
    /// zero value when unset.
    /// </summary>
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
    private PsRoomType _type;
    [global::ProtoBuf.ProtoMember(2, Name = "type")]
    public PsRoomType type { get { return _type; } set { _type = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CbBattleRoomSpeed")]
  public class CbBattleRoomSpeed { }

  [global::ProtoBuf.ProtoContract(Name = "CgPubgJoin")]
  public class CgPubgJoin { }

  [global::ProtoBuf.ProtoContract(Name = "CgPubgGetInfo")]
  public class CgPubgGetInfo { }

  [global::ProtoBuf.ProtoContract(Name = "GcPubgJoin")]
  public class GcPubgJoin
  {
    /// <summary>
    /// Each float is a fixed 32-bit field. x goes out as key (1 &lt;&lt; 3) | 5 = 0x0D and then
    /// four bytes, so its size on the wire does not depend on its value.
    /// </summary>
    private float _x;
    [global::ProtoBuf.ProtoMember(1, Name = "x")]
    public float x { get { return _x; } set { _x = value; } }
    private float _y;
    [global::ProtoBuf.ProtoMember(2, Name = "y")]
    public float y { get { return _y; } set { _y = value; } }
    private float _r;
    [global::ProtoBuf.ProtoMember(3, Name = "r")]
    public float r { get { return _r; } set { _r = value; } }
    private float _newX;
    [global::ProtoBuf.ProtoMember(4, Name = "newX")]
    public float newX { get { return _newX; } set { _newX = value; } }
    private float _newY;
    [global::ProtoBuf.ProtoMember(5, Name = "newY")]
    public float newY { get { return _newY; } set { _newY = value; } }
    private float _newR;
    [global::ProtoBuf.ProtoMember(6, Name = "newR")]
    public float newR { get { return _newR; } set { _newR = value; } }
    private float _nextR;
    [global::ProtoBuf.ProtoMember(7, Name = "nextR")]
    public float nextR { get { return _nextR; } set { _nextR = value; } }
    private bool _isMove;
    [global::ProtoBuf.ProtoMember(8, Name = "isMove")]
    public bool isMove { get { return _isMove; } set { _isMove = value; } }
    /// <summary>
    /// time is a long sent as a varint, while GcCircleMove.time is a float. Converting between them
    /// is lossy, because a float holds whole numbers exactly only up to 2^24 = 16777216.
    /// </summary>
    private long _time;
    [global::ProtoBuf.ProtoMember(9, Name = "time")]
    public long time { get { return _time; } set { _time = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcCircleMove")]
  public class GcCircleMove
  {
    private float _x;
    [global::ProtoBuf.ProtoMember(1, Name = "x")]
    public float x { get { return _x; } set { _x = value; } }
    private float _y;
    [global::ProtoBuf.ProtoMember(2, Name = "y")]
    public float y { get { return _y; } set { _y = value; } }
    private float _r;
    [global::ProtoBuf.ProtoMember(3, Name = "r")]
    public float r { get { return _r; } set { _r = value; } }
    /// <summary>
    /// Both time and stopTime are floats, unlike the long time in GcPubgJoin. No unit is fixed by
    /// this contract.
    /// </summary>
    private float _time;
    [global::ProtoBuf.ProtoMember(4, Name = "time")]
    public float time { get { return _time; } set { _time = value; } }
    private float _stopTime;
    [global::ProtoBuf.ProtoMember(5, Name = "stopTime")]
    public float stopTime { get { return _stopTime; } set { _stopTime = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgMapElementMove")]
  public class CgMapElementMove
  {
    /// <summary>
    /// angle is an int here but a float in PsMapElement, so a float angle must be converted before
    /// sending, which drops any fraction. A negative int32 costs ten bytes on the wire, because
    /// protobuf sign-extends it to 64 bits.
    /// </summary>
    private int _angle;
    [global::ProtoBuf.ProtoMember(1, Name = "angle")]
    public int angle { get { return _angle; } set { _angle = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgMapElementCollide")]
  public class CgMapElementCollide { }

  [global::ProtoBuf.ProtoContract(Name = "CgMapElementReborn")]
  public class CgMapElementReborn { }

  [global::ProtoBuf.ProtoContract(Name = "CgMapElementSpeedup")]
  public class CgMapElementSpeedup
  {
    /// <summary>
    /// A bool is written as a varint of 0 or 1. An unset request reads as false.
    /// </summary>
    private bool _isSpeedup;
    [global::ProtoBuf.ProtoMember(1, Name = "isSpeedup")]
    public bool isSpeedup { get { return _isSpeedup; } set { _isSpeedup = value; } }
  }

  /// <summary>
  /// CgMapMine through CgSendToRoberCmd declare no members, and each serializes to an empty body.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgMapMine")]
  public class CgMapMine { }

  [global::ProtoBuf.ProtoContract(Name = "CgMapMineFire")]
  public class CgMapMineFire { }

  [global::ProtoBuf.ProtoContract(Name = "CgMapTownRebornRequestby")]
  public class CgMapTownRebornRequestby { }

  [global::ProtoBuf.ProtoContract(Name = "CgMapTownRebornApply")]
  public class CgMapTownRebornApply { }

  [global::ProtoBuf.ProtoContract(Name = "CgSendToRoberCmd")]
  public class CgSendToRoberCmd { }

  [global::ProtoBuf.ProtoContract(Name = "GcMapElementStateUpdate")]
  public class GcMapElementStateUpdate
  {
    /// <summary>
    /// There are three getter-only lists at tags 1–3. Serializer.Deserialize builds a fresh
    /// instance, but merging into an existing one appends to these lists. Reusing one object across
    /// updates therefore accumulates entries unless each list is cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsMapElement> _elements = new global::System.Collections.Generic.List<PsMapElement>();
    [global::ProtoBuf.ProtoMember(1, Name = "elements")]
    public global::System.Collections.Generic.List<PsMapElement> elements { get { return _elements; } }
    private readonly global::System.Collections.Generic.List<PsMapTower> _towers = new global::System.Collections.Generic.List<PsMapTower>();
    [global::ProtoBuf.ProtoMember(2, Name = "towers")]
    public global::System.Collections.Generic.List<PsMapTower> towers { get { return _towers; } }
    private readonly global::System.Collections.Generic.List<PsMapCrystal> _crystals = new global::System.Collections.Generic.List<PsMapCrystal>();
    [global::ProtoBuf.ProtoMember(3, Name = "crystals")]
    public global::System.Collections.Generic.List<PsMapCrystal> crystals { get { return _crystals; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsMapElement")]
  public class PsMapElement
  {
    private int _elementId;
    [global::ProtoBuf.ProtoMember(1, Name = "elementId")]
    public int elementId { get { return _elementId; } set { _elementId = value; } }
    /// <summary>
    /// Nothing in this class ties the other fields to type. roleId, name and skinId are strings for
    /// every element type and default to "", and the numeric fields default to 0 or false.
    /// </summary>
    private PsElementType _type;
    [global::ProtoBuf.ProtoMember(2, Name = "type")]
    public PsElementType type { get { return _type; } set { _type = value; } }
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(3, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, Name = "name")]
    public string name { get { return _name; } set { _name = value; } }
    private PsCampType _camp;
    [global::ProtoBuf.ProtoMember(5, Name = "camp")]
    public PsCampType camp { get { return _camp; } set { _camp = value; } }
    private float _x;
    [global::ProtoBuf.ProtoMember(6, Name = "x")]
    public float x { get { return _x; } set { _x = value; } }
    private float _y;
    [global::ProtoBuf.ProtoMember(7, Name = "y")]
    public float y { get { return _y; } set { _y = value; } }
    private float _angle;
    [global::ProtoBuf.ProtoMember(8, Name = "angle")]
    public float angle { get { return _angle; } set { _angle = value; } }
    /// <summary>
    /// length is an int while r is a float. The two are separate fields with no relation enforced
    /// here.
    /// </summary>
    private int _length;
    [global::ProtoBuf.ProtoMember(9, Name = "length")]
    public int length { get { return _length; } set { _length = value; } }
    private float _r;
    [global::ProtoBuf.ProtoMember(10, Name = "r")]
    public float r { get { return _r; } set { _r = value; } }
    private string _skinId = "";
    [global::ProtoBuf.ProtoMember(11, Name = "skinId")]
    public string skinId { get { return _skinId; } set { _skinId = value; } }
    private bool _dead;
    [global::ProtoBuf.ProtoMember(12, Name = "dead")]
    public bool dead { get { return _dead; } set { _dead = value; } }
    private bool _speedUp;
    [global::ProtoBuf.ProtoMember(13, Name = "speedUp")]
    public bool speedUp { get { return _speedUp; } set { _speedUp = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsMapTower")]
  public class PsMapTower
  {
    /// <summary>
    /// element starts null. PsMapElement has its own camp at tag 5, and this class adds a separate
    /// camp at tag 2. The two are independent on the wire, and nothing here keeps them equal.
    /// </summary>
    private PsMapElement _element;
    [global::ProtoBuf.ProtoMember(1, Name = "element")]
    public PsMapElement element { get { return _element; } set { _element = value; } }
    private PsCampType _camp;
    [global::ProtoBuf.ProtoMember(2, Name = "camp")]
    public PsCampType camp { get { return _camp; } set { _camp = value; } }
    private int _hp;
    [global::ProtoBuf.ProtoMember(3, Name = "hp")]
    public int hp { get { return _hp; } set { _hp = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsMapCrystal")]
  public class PsMapCrystal
  {
    /// <summary>
    /// The same layout as PsMapTower, plus shield at tag 4. Both camp fields, the embedded one and
    /// this one, can differ, since no code links them.
    /// </summary>
    private PsMapElement _element;
    [global::ProtoBuf.ProtoMember(1, Name = "element")]
    public PsMapElement element { get { return _element; } set { _element = value; } }
    private PsCampType _camp;
    [global::ProtoBuf.ProtoMember(2, Name = "camp")]
    public PsCampType camp { get { return _camp; } set { _camp = value; } }
    private int _hp;
    [global::ProtoBuf.ProtoMember(3, Name = "hp")]
    public int hp { get { return _hp; } set { _hp = value; } }
    private int _shield;
    [global::ProtoBuf.ProtoMember(4, Name = "shield")]
    public int shield { get { return _shield; } set { _shield = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsAttributeInfo")]
  public class PsAttributeInfo
  {
    private PsAttributeType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsAttributeType type { get { return _type; } set { _type = value; } }
    /// <summary>
    /// Inside this setter, value is C#'s implicit setter parameter, not the property named value.
    /// So _value = value stores the incoming number rather than reading the property back.
    /// </summary>
    private int _value;
    [global::ProtoBuf.ProtoMember(2, Name = "value")]
    public int value { get { return _value; } set { _value = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsBuffInfo")]
  public class PsBuffInfo
  {
    /// <summary>
    /// id and buffMetaId are independent strings, and nothing here links one to the other. duration
    /// is an int that defaults to 0, and no unit is fixed by this contract.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    private string _buffMetaId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "buffMetaId")]
    public string buffMetaId { get { return _buffMetaId; } set { _buffMetaId = value; } }
    private int _duration;
    [global::ProtoBuf.ProtoMember(3, Name = "duration")]
    public int duration { get { return _duration; } set { _duration = value; } }
  }
}
