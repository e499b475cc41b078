// Role, login, time, records, settings, recharge, missions and activity messages.
namespace Protocol
{
  /// <summary>
  /// Declares protobuf-net message contracts for role, session, profile, recharge, reward, mission,
  /// activity and mail traffic. Each class only wraps private fields in properties tagged with a
  /// ProtoMember number and has no behaviour of its own. Several messages nest others declared
  /// here: PsRoleInfo sits inside GcRoleCreate and GcRoleInfo and itself holds PsRoleDetail.
  /// PsSwitch, PsUserStage, PsMission, PsActivity, PsEmail and PsMonthlyCard appear as list
  /// elements. Only field numbers and wire types decide compatibility with the other side; property
  /// names and Name strings can change without altering the bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoleCreate")]
  public class CgRoleCreate
  {
    /// <summary>
    /// Strings here start as empty text, not null. A field missing from the incoming bytes keeps
    /// that initializer, so readers see an empty userId rather than null.
    /// </summary>
    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "userId")]
    public string userId { get { return _userId; } set { _userId = value; } }
    /// <summary>
    /// Held as text rather than a long, so whatever format the sender chose passes through
    /// unparsed; nothing in this contract ties it to sign.
    /// </summary>
    private string _timeStamp = "";
    [global::ProtoBuf.ProtoMember(2, Name = "timeStamp")]
    public string timeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
    private string _sign = "";
    [global::ProtoBuf.ProtoMember(3, Name = "sign")]
    public string sign { get { return _sign; } set { _sign = value; } }
    private string _driveId = "";
    [global::ProtoBuf.ProtoMember(4, Name = "driveId")]
    public string driveId { get { return _driveId; } set { _driveId = value; } }
    /// <summary>
    /// No initializer, so a new instance and a message lacking field 5 both hold the enum's zero
    /// value.
    /// </summary>
    private PsPlatformType _platform;
    [global::ProtoBuf.ProtoMember(5, Name = "platform")]
    public PsPlatformType platform { get { return _platform; } set { _platform = value; } }
  }

  /// <summary>
  /// Pairs a bool with a nested PsRoleInfo. Field 2 is written as a length-delimited block holding
  /// the full PsRoleInfo encoding, including its PsRoleDetail when that is set.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRoleCreate")]
  public class GcRoleCreate
  {
    /// <summary>
    /// A false value and an absent field 1 read back the same, so this flag cannot express an
    /// unknown state.
    /// </summary>
    private bool _newUser;
    [global::ProtoBuf.ProtoMember(1, Name = "newUser")]
    public bool newUser { get { return _newUser; } set { _newUser = value; } }
    /// <summary>
    /// No initializer: null on a new instance and still null after reading bytes without field 2,
    /// so check it before reading roleId or any other member.
    /// </summary>
    private PsRoleInfo _roleInfo;
    [global::ProtoBuf.ProtoMember(2, Name = "roleInfo")]
    public PsRoleInfo roleInfo { get { return _roleInfo; } set { _roleInfo = value; } }
  }

  /// <summary>
  /// Has no members, so it serializes to zero bytes and any empty buffer deserializes to a fresh
  /// instance; its meaning comes only from its type.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoleLogin")]
  public class CgRoleLogin { }

  [global::ProtoBuf.ProtoContract(Name = "CgRoleInfo")]
  public class CgRoleInfo
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
  }

  /// <summary>
  /// Wraps the same PsRoleInfo as GcRoleCreate, with a rank number and a season string added at
  /// fields 2 and 3.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRoleInfo")]
  public class GcRoleInfo
  {
    /// <summary>
    /// Same null rule as GcRoleCreate.roleInfo: an absent field 1 leaves this null, while rank and
    /// season still read as 0 and empty text.
    /// </summary>
    private PsRoleInfo _roleInfo;
    [global::ProtoBuf.ProtoMember(1, Name = "roleInfo")]
    public PsRoleInfo roleInfo { get { return _roleInfo; } set { _roleInfo = value; } }
    private int _rank;
    [global::ProtoBuf.ProtoMember(2, Name = "rank")]
    public int rank { get { return _rank; } set { _rank = value; } }
    private string _season = "";
    [global::ProtoBuf.ProtoMember(3, Name = "season")]
    public string season { get { return _season; } set { _season = value; } }
  }

  /// <summary>
  /// Flat role snapshot with eighteen fields. Numbers 1 to 15 take a one-byte tag, but 16 to 18
  /// need two: rune at field 16 has tag (16 &lt;&lt; 3) | 0 = 128, written as the varint bytes 0x80
  /// 0x01. Renumbering any field breaks any reader still using the current numbering.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsRoleInfo")]
  public class PsRoleInfo
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
    private string _userId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "userId")]
    public string userId { get { return _userId; } set { _userId = value; } }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, Name = "name")]
    public string name { get { return _name; } set { _name = value; } }
    /// <summary>
    /// Plain int with no enum behind it, so any value passes through; 0 is also what an absent
    /// field reads as.
    /// </summary>
    private int _sex;
    [global::ProtoBuf.ProtoMember(4, Name = "sex")]
    public int sex { get { return _sex; } set { _sex = value; } }
    private string _face = "";
    [global::ProtoBuf.ProtoMember(5, Name = "face")]
    public string face { get { return _face; } set { _face = value; } }
    private int _frame;
    [global::ProtoBuf.ProtoMember(6, Name = "frame")]
    public int frame { get { return _frame; } set { _frame = value; } }
    private string _signature = "";
    [global::ProtoBuf.ProtoMember(7, Name = "signature")]
    public string signature { get { return _signature; } set { _signature = value; } }
    private string _area = "";
    [global::ProtoBuf.ProtoMember(8, Name = "area")]
    public string area { get { return _area; } set { _area = value; } }
    private int _level;
    [global::ProtoBuf.ProtoMember(9, Name = "level")]
    public int level { get { return _level; } set { _level = value; } }
    /// <summary>
    /// Signed 64-bit, unlike level and score, so values above 2,147,483,647 fit here but would
    /// overflow the int fields beside it.
    /// </summary>
    private long _exp;
    [global::ProtoBuf.ProtoMember(10, Name = "exp")]
    public long exp { get { return _exp; } set { _exp = value; } }
    private int _score;
    [global::ProtoBuf.ProtoMember(11, Name = "score")]
    public int score { get { return _score; } set { _score = value; } }
    private int _gold;
    [global::ProtoBuf.ProtoMember(12, Name = "gold")]
    public int gold { get { return _gold; } set { _gold = value; } }
    private int _diamond;
    [global::ProtoBuf.ProtoMember(13, Name = "diamond")]
    public int diamond { get { return _diamond; } set { _diamond = value; } }
    private int _love;
    [global::ProtoBuf.ProtoMember(14, Name = "love")]
    public int love { get { return _love; } set { _love = value; } }
    private int _crystal;
    [global::ProtoBuf.ProtoMember(15, Name = "crystal")]
    public int crystal { get { return _crystal; } set { _crystal = value; } }
    private int _rune;
    [global::ProtoBuf.ProtoMember(16, Name = "rune")]
    public int rune { get { return _rune; } set { _rune = value; } }
    /// <summary>
    /// A 64-bit number only; the contract sets no unit or epoch, so that comes from the code that
    /// fills and reads it.
    /// </summary>
    private long _createTime;
    [global::ProtoBuf.ProtoMember(17, Name = "createTime")]
    public long createTime { get { return _createTime; } set { _createTime = value; } }
    /// <summary>
    /// Nested message with no initializer, null until assigned. Field 18 is length-delimited, so
    /// its tag is (18 &lt;&lt; 3) | 2 = 146, two varint bytes, followed by the length of
    /// PsRoleDetail's encoding.
    /// </summary>
    private PsRoleDetail _detail;
    [global::ProtoBuf.ProtoMember(18, Name = "detail")]
    public PsRoleDetail detail { get { return _detail; } set { _detail = value; } }
  }

  /// <summary>
  /// Six numeric statistics nested under PsRoleInfo.detail. Each starts at zero, and a zero reads
  /// back as zero whether or not it was written, so readers cannot tell an unset statistic from a
  /// real zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsRoleDetail")]
  public class PsRoleDetail
  {
    private int _fans;
    [global::ProtoBuf.ProtoMember(1, Name = "fans")]
    public int fans { get { return _fans; } set { _fans = value; } }
    private int _flowers;
    [global::ProtoBuf.ProtoMember(2, Name = "flowers")]
    public int flowers { get { return _flowers; } set { _flowers = value; } }
    /// <summary>
    /// The only 64-bit field in this block; the other five are 32-bit ints.
    /// </summary>
    private long _fightScore;
    [global::ProtoBuf.ProtoMember(3, Name = "fightScore")]
    public long fightScore { get { return _fightScore; } set { _fightScore = value; } }
    private int _killNum;
    [global::ProtoBuf.ProtoMember(4, Name = "killNum")]
    public int killNum { get { return _killNum; } set { _killNum = value; } }
    private int _mvp;
    [global::ProtoBuf.ProtoMember(5, Name = "mvp")]
    public int mvp { get { return _mvp; } set { _mvp = value; } }
    private int _roundCount;
    [global::ProtoBuf.ProtoMember(6, Name = "roundCount")]
    public int roundCount { get { return _roundCount; } set { _roundCount = value; } }
  }

  /// <summary>
  /// Holds name, face and sex together with roleId. A field left unset arrives as empty text or 0,
  /// which the reader cannot tell apart from an intended empty or zero value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoleNameChange")]
  public class CgRoleNameChange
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
  }

  /// <summary>
  /// Mirrors CgRoleNameChange, with errorCode in place of roleId at field 1; the other three fields
  /// keep the same numbers 2 to 4.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRoleNameChange")]
  public class GcRoleNameChange
  {
    /// <summary>
    /// Written as a varint: a code of 5 takes one byte, but a negative code such as -1 takes ten,
    /// because negative int32 values are sign-extended to 64 bits.
    /// </summary>
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, Name = "name")]
    public string name { get { return _name; } set { _name = value; } }
    private string _face = "";
    [global::ProtoBuf.ProtoMember(3, Name = "face")]
    public string face { get { return _face; } set { _face = value; } }
    private int _sex;
    [global::ProtoBuf.ProtoMember(4, Name = "sex")]
    public int sex { get { return _sex; } set { _sex = value; } }
  }

  /// <summary>
  /// roleId and sex sit at fields 1 and 2. sex is a plain int, so 0 is both the default and a value
  /// that can be sent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoleNameRandom")]
  public class CgRoleNameRandom
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
    private int _sex;
    [global::ProtoBuf.ProtoMember(2, Name = "sex")]
    public int sex { get { return _sex; } set { _sex = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoleNameRandom")]
  public class GcRoleNameRandom
  {
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, Name = "name")]
    public string name { get { return _name; } set { _name = value; } }
  }

  /// <summary>
  /// Same two fields, numbers and types as PsSwitch, so bytes written from one class parse cleanly
  /// as the other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoleSettingChange")]
  public class CgRoleSettingChange
  {
    private PsSwitchType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsSwitchType type { get { return _type; } set { _type = value; } }
    /// <summary>
    /// false is also the default, so a request turning a switch off reads the same as one where
    /// status was never set.
    /// </summary>
    private bool _status;
    [global::ProtoBuf.ProtoMember(2, Name = "status")]
    public bool status { get { return _status; } set { _status = value; } }
  }

  /// <summary>
  /// Switch states as a repeated field. Entries arrive in written order, and nothing here merges
  /// two entries with the same type.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRoleSettingInfo")]
  public class GcRoleSettingInfo
  {
    private readonly global::System.Collections.Generic.List<PsSwitch> _switches = new global::System.Collections.Generic.List<PsSwitch>();
    [global::ProtoBuf.ProtoMember(1, Name = "switches")]
    public global::System.Collections.Generic.List<PsSwitch> switches { get { return _switches; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsSwitch")]
  public class PsSwitch
  {
    private PsSwitchType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsSwitchType type { get { return _type; } set { _type = value; } }
    private bool _status;
    [global::ProtoBuf.ProtoMember(2, Name = "status")]
    public bool status { get { return _status; } set { _status = value; } }
  }

  /// <summary>
  /// Like CgGetFightRecord below, it has no members; both encode to zero bytes, so the bytes alone
  /// cannot tell the two apart.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRoleFightRecord")]
  public class CgRoleFightRecord { }

  [global::ProtoBuf.ProtoContract(Name = "CgGetFightRecord")]
  public class CgGetFightRecord { }

  /// <summary>
  /// roleId is field 2 here but field 1 in CgRoleInfo, CgRoleNameChange and CgRoleNameRandom, so
  /// field numbers must not be copied between these classes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgSignChange")]
  public class CgSignChange
  {
    private string _sign = "";
    [global::ProtoBuf.ProtoMember(1, Name = "sign")]
    public string sign { get { return _sign; } set { _sign = value; } }
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
  }

  /// <summary>
  /// errorCode alone at field 1, the same layout as GcRecharge and GcRechargeGet, so their bytes
  /// are identical for equal codes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcSignChange")]
  public class GcSignChange
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
  }

  /// <summary>
  /// Same five currency names as PsRoleInfo, but numbered 1 to 5 here and 12 to 16 there, with love
  /// moved from 14 to 5, so the two layouts never match byte for byte.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRoleCurrencyUpdate")]
  public class GcRoleCurrencyUpdate
  {
    private int _gold;
    [global::ProtoBuf.ProtoMember(1, Name = "gold")]
    public int gold { get { return _gold; } set { _gold = value; } }
    private int _diamond;
    [global::ProtoBuf.ProtoMember(2, Name = "diamond")]
    public int diamond { get { return _diamond; } set { _diamond = value; } }
    private int _crystal;
    [global::ProtoBuf.ProtoMember(3, Name = "crystal")]
    public int crystal { get { return _crystal; } set { _crystal = value; } }
    private int _rune;
    [global::ProtoBuf.ProtoMember(4, Name = "rune")]
    public int rune { get { return _rune; } set { _rune = value; } }
    private int _love;
    [global::ProtoBuf.ProtoMember(5, Name = "love")]
    public int love { get { return _love; } set { _love = value; } }
  }

  /// <summary>
  /// today and totle are both signed 64-bit values at fields 1 and 2, and both read as 0 when
  /// absent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRoleShare")]
  public class GcRoleShare
  {
    private long _today;
    [global::ProtoBuf.ProtoMember(1, Name = "today")]
    public long today { get { return _today; } set { _today = value; } }
    private long _totle;
    [global::ProtoBuf.ProtoMember(2, Name = "totle")]
    public long totle { get { return _totle; } set { _totle = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRoleRecords")]
  public class GcRoleRecords
  {
    /// <summary>
    /// A string despite its name, so the contract carries its content unparsed, while the other
    /// counts here are ints.
    /// </summary>
    private string _lotteryNum = "";
    [global::ProtoBuf.ProtoMember(1, Name = "lotteryNum")]
    public string lotteryNum { get { return _lotteryNum; } set { _lotteryNum = value; } }
    private int _changeNameNum;
    [global::ProtoBuf.ProtoMember(2, Name = "changeNameNum")]
    public int changeNameNum { get { return _changeNameNum; } set { _changeNameNum = value; } }
    private long _oneLotteryDataTime;
    [global::ProtoBuf.ProtoMember(3, Name = "oneLotteryDataTime")]
    public long oneLotteryDataTime { get { return _oneLotteryDataTime; } set { _oneLotteryDataTime = value; } }
    private long _tenLotteryDataTime;
    [global::ProtoBuf.ProtoMember(4, Name = "tenLotteryDataTime")]
    public long tenLotteryDataTime { get { return _tenLotteryDataTime; } set { _tenLotteryDataTime = value; } }
    private int _itemWinNum;
    [global::ProtoBuf.ProtoMember(5, Name = "itemWinNum")]
    public int itemWinNum { get { return _itemWinNum; } set { _itemWinNum = value; } }
    /// <summary>
    /// Fields 3 and 4 are 64-bit, but this one is a 32-bit int, so a value above 2,147,483,647 fits
    /// the first two and not this one.
    /// </summary>
    private int _boxCancelTime;
    [global::ProtoBuf.ProtoMember(6, Name = "boxCancelTime")]
    public int boxCancelTime { get { return _boxCancelTime; } set { _boxCancelTime = value; } }
  }

  /// <summary>
  /// facelist is one string at field 1, not a repeated field; any list structure inside it is built
  /// and split by the code on either side.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcFaceId")]
  public class GcFaceId
  {
    private string _facelist = "";
    [global::ProtoBuf.ProtoMember(1, Name = "facelist")]
    public string facelist { get { return _facelist; } set { _facelist = value; } }
  }

  /// <summary>
  /// Empty like CgSyncTime below, so each sends no body at all.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgHeart")]
  public class CgHeart { }

  [global::ProtoBuf.ProtoContract(Name = "CgSyncTime")]
  public class CgSyncTime { }

  /// <summary>
  /// now is a signed 64-bit value; the contract sets no unit, so sender and reader must agree on it
  /// outside this class.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcSyncTime")]
  public class GcSyncTime
  {
    private long _now;
    [global::ProtoBuf.ProtoMember(1, Name = "now")]
    public long now { get { return _now; } set { _now = value; } }
  }

  /// <summary>
  /// CgNoviceBootUpdata, GcNoviceBoot, CgQuestionnaire and GcQuestionnaire each hold one string
  /// named content at field 1, so their encodings are identical and interchangeable byte for byte.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgNoviceBootUpdata")]
  public class CgNoviceBootUpdata
  {
    private string _content = "";
    [global::ProtoBuf.ProtoMember(1, Name = "content")]
    public string content { get { return _content; } set { _content = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcNoviceBoot")]
  public class GcNoviceBoot
  {
    private string _content = "";
    [global::ProtoBuf.ProtoMember(1, Name = "content")]
    public string content { get { return _content; } set { _content = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgQuestionnaire")]
  public class CgQuestionnaire
  {
    private string _content = "";
    [global::ProtoBuf.ProtoMember(1, Name = "content")]
    public string content { get { return _content; } set { _content = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcQuestionnaire")]
  public class GcQuestionnaire
  {
    private string _content = "";
    [global::ProtoBuf.ProtoMember(1, Name = "content")]
    public string content { get { return _content; } set { _content = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgGetPhoto")]
  public class CgGetPhoto
  {
    private string _roleId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "roleId")]
    public string roleId { get { return _roleId; } set { _roleId = value; } }
  }

  /// <summary>
  /// Two independent strings; nothing here keeps photos and revieweds in step, so any pairing
  /// between them is left to the code that fills them.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcGetPhoto")]
  public class GcGetPhoto
  {
    private string _photos = "";
    [global::ProtoBuf.ProtoMember(1, Name = "photos")]
    public string photos { get { return _photos; } set { _photos = value; } }
    private string _revieweds = "";
    [global::ProtoBuf.ProtoMember(2, Name = "revieweds")]
    public string revieweds { get { return _revieweds; } set { _revieweds = value; } }
  }

  /// <summary>
  /// index defaults to 0, so a message without field 1 reads as index 0, indistinguishable from an
  /// explicit 0; the same holds for CgDelPhoto below.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgSavePhoto")]
  public class CgSavePhoto
  {
    private int _index;
    [global::ProtoBuf.ProtoMember(1, Name = "index")]
    public int index { get { return _index; } set { _index = value; } }
    private string _photo = "";
    [global::ProtoBuf.ProtoMember(2, Name = "photo")]
    public string photo { get { return _photo; } set { _photo = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgDelPhoto")]
  public class CgDelPhoto
  {
    private int _index;
    [global::ProtoBuf.ProtoMember(1, Name = "index")]
    public int index { get { return _index; } set { _index = value; } }
  }

  /// <summary>
  /// Repeated strings: each id is written as its own field-1 entry, order and duplicates are kept,
  /// and an empty list writes nothing and reads back empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgGetUserState")]
  public class CgGetUserState
  {
    private readonly global::System.Collections.Generic.List<string> _userIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name = "userIds")]
    public global::System.Collections.Generic.List<string> userIds { get { return _userIds; } }
  }

  /// <summary>
  /// Nothing here ties entry order to the order of CgGetUserState.userIds; each PsUserStage carries
  /// its own userId for matching.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcUserState")]
  public class GcUserState
  {
    private readonly global::System.Collections.Generic.List<PsUserStage> _userStageList = new global::System.Collections.Generic.List<PsUserStage>();
    [global::ProtoBuf.ProtoMember(1, Name = "userStageList")]
    public global::System.Collections.Generic.List<PsUserStage> userStageList { get { return _userStageList; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsUserStage")]
  public class PsUserStage
  {
    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "userId")]
    public string userId { get { return _userId; } set { _userId = value; } }
    private int _userStage;
    [global::ProtoBuf.ProtoMember(2, Name = "userStage")]
    public int userStage { get { return _userStage; } set { _userStage = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRecharge")]
  public class CgRecharge
  {
    private int _rechargeId;
    [global::ProtoBuf.ProtoMember(1, Name = "rechargeId")]
    public int rechargeId { get { return _rechargeId; } set { _rechargeId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRecharge")]
  public class GcRecharge
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
  }

  /// <summary>
  /// CgRecharge and CgRechargeGet each carry one int at field 1, so their bytes are identical for
  /// the same number.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRechargeGet")]
  public class CgRechargeGet
  {
    private int _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public int type { get { return _type; } set { _type = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRechargeGet")]
  public class GcRechargeGet
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
  }

  /// <summary>
  /// Combines a repeated int, two 64-bit values and three ints; nothing in the contract links the
  /// ids in field 1 to the flags and times after it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRechargeInfo")]
  public class GcRechargeInfo
  {
    /// <summary>
    /// Not marked IsPacked, so protobuf-net writes each id with its own tag. For example, [3, 7]
    /// becomes tag, 3, tag, 7, four bytes in all, and order and duplicates survive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _rechargeId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name = "rechargeId")]
    public global::System.Collections.Generic.List<int> rechargeId { get { return _rechargeId; } }
    private int _rechargeFirst;
    [global::ProtoBuf.ProtoMember(2, Name = "rechargeFirst")]
    public int rechargeFirst { get { return _rechargeFirst; } set { _rechargeFirst = value; } }
    private long _monthEndTime;
    [global::ProtoBuf.ProtoMember(3, Name = "monthEndTime")]
    public long monthEndTime { get { return _monthEndTime; } set { _monthEndTime = value; } }
    private int _monthGetFlg;
    [global::ProtoBuf.ProtoMember(4, Name = "monthGetFlg")]
    public int monthGetFlg { get { return _monthGetFlg; } set { _monthGetFlg = value; } }
    private long _longBeginTime;
    [global::ProtoBuf.ProtoMember(5, Name = "longBeginTime")]
    public long longBeginTime { get { return _longBeginTime; } set { _longBeginTime = value; } }
    private int _longGetFlg;
    [global::ProtoBuf.ProtoMember(6, Name = "longGetFlg")]
    public int longGetFlg { get { return _longGetFlg; } set { _longGetFlg = value; } }
  }

  /// <summary>
  /// Unlike every other list in this file, this one has a setter and no readonly, so callers can
  /// swap in another list instance; the list held at write time is what gets encoded.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRechargeTableInfo")]
  public class GcRechargeTableInfo
  {
    private global::System.Collections.Generic.List<PsMonthlyCard> _monthlyCards = new global::System.Collections.Generic.List<PsMonthlyCard>();
    [global::ProtoBuf.ProtoMember(1, Name = "monthlyCards")]
    public global::System.Collections.Generic.List<PsMonthlyCard> monthlyCards { get { return _monthlyCards; } set { _monthlyCards = value; } }
  }

  /// <summary>
  /// No members, so each element of monthlyCards is written as field 1 with length 0, two bytes
  /// apiece. Three cards take six bytes, and only their count survives a round trip.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsMonthlyCard")]
  public class PsMonthlyCard { }

  [global::ProtoBuf.ProtoContract(Name = "CgCode")]
  public class CgCode
  {
    private string _code = "";
    [global::ProtoBuf.ProtoMember(1, Name = "code")]
    public string code { get { return _code; } set { _code = value; } }
  }

  /// <summary>
  /// The goods list is readonly, so protobuf-net fills the existing instance; merging two payloads
  /// into one object appends both sets of goods.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcCode")]
  public class GcCode
  {
    private int _result;
    [global::ProtoBuf.ProtoMember(1, Name = "result")]
    public int result { get { return _result; } set { _result = value; } }
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _goods = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(2, Name = "goods")]
    public global::System.Collections.Generic.List<PsSimpleGoods> goods { get { return _goods; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgLevelReward")]
  public class CgLevelReward { }

  [global::ProtoBuf.ProtoContract(Name = "GcLevelReward")]
  public class GcLevelReward
  {
    private int _level;
    [global::ProtoBuf.ProtoMember(1, Name = "level")]
    public int level { get { return _level; } set { _level = value; } }
  }

  /// <summary>
  /// day and choose are both ints defaulting to 0, so a request that omits choose reads the same as
  /// one that chose 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgLoginRewardGet")]
  public class CgLoginRewardGet
  {
    private int _day;
    [global::ProtoBuf.ProtoMember(1, Name = "day")]
    public int day { get { return _day; } set { _day = value; } }
    private int _choose;
    [global::ProtoBuf.ProtoMember(2, Name = "choose")]
    public int choose { get { return _choose; } set { _choose = value; } }
  }

  /// <summary>
  /// getTimes and loginTimes are separate ints; nothing here keeps getTimes at or below loginTimes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcLoginReward")]
  public class GcLoginReward
  {
    private int _getTimes;
    [global::ProtoBuf.ProtoMember(1, Name = "getTimes")]
    public int getTimes { get { return _getTimes; } set { _getTimes = value; } }
    private int _loginTimes;
    [global::ProtoBuf.ProtoMember(2, Name = "loginTimes")]
    public int loginTimes { get { return _loginTimes; } set { _loginTimes = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcSeasonOver")]
  public class GcSeasonOver
  {
    private int _result;
    [global::ProtoBuf.ProtoMember(1, Name = "result")]
    public int result { get { return _result; } set { _result = value; } }
    private string _lastSeason = "";
    [global::ProtoBuf.ProtoMember(2, Name = "lastSeason")]
    public string lastSeason { get { return _lastSeason; } set { _lastSeason = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgWatchTV")]
  public class CgWatchTV { }

  /// <summary>
  /// endTime is 64-bit and reads as 0 when absent, which the reader cannot tell apart from a real
  /// zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcWatchTV")]
  public class GcWatchTV
  {
    private int _result;
    [global::ProtoBuf.ProtoMember(1, Name = "result")]
    public int result { get { return _result; } set { _result = value; } }
    private long _endTime;
    [global::ProtoBuf.ProtoMember(2, Name = "endTime")]
    public long endTime { get { return _endTime; } set { _endTime = value; } }
  }

  /// <summary>
  /// Reward list at field 2 after result; its elements are PsSimpleGoods, the element type also
  /// used by GcCode and the reward lists further down.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcGetWatchTVReward")]
  public class GcGetWatchTVReward
  {
    private int _result;
    [global::ProtoBuf.ProtoMember(1, Name = "result")]
    public int result { get { return _result; } set { _result = value; } }
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(2, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
  }

  /// <summary>
  /// The first of three empty messages in a row; each encodes to zero bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgWxBindGet")]
  public class CgWxBindGet { }

  [global::ProtoBuf.ProtoContract(Name = "CgWxBindStats")]
  public class CgWxBindStats { }

  [global::ProtoBuf.ProtoContract(Name = "CgGameNotice")]
  public class CgGameNotice { }

  /// <summary>
  /// type is an enum with no initializer, so an absent field 1 reads as the enum's zero value;
  /// content and data are separate free-text strings.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcNoticeInfo")]
  public class GcNoticeInfo
  {
    private PsNoticeType _type;
    [global::ProtoBuf.ProtoMember(1, Name = "type")]
    public PsNoticeType type { get { return _type; } set { _type = value; } }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(2, Name = "content")]
    public string content { get { return _content; } set { _content = value; } }
    private string _data = "";
    [global::ProtoBuf.ProtoMember(3, Name = "data")]
    public string data { get { return _data; } set { _data = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgEmailList")]
  public class CgEmailList { }

  /// <summary>
  /// CgEmailOpen, CgEmailReward and CgEmailDelete share one layout, a string id at field 1, so
  /// identical bytes parse as any of the three.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgEmailOpen")]
  public class CgEmailOpen
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgEmailReward")]
  public class CgEmailReward
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgEmailRewardAll")]
  public class CgEmailRewardAll { }

  [global::ProtoBuf.ProtoContract(Name = "CgEmailDelete")]
  public class CgEmailDelete
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgEmailDeleteAll")]
  public class CgEmailDeleteAll { }

  [global::ProtoBuf.ProtoContract(Name = "GcEmailNum")]
  public class GcEmailNum
  {
    private int _num;
    [global::ProtoBuf.ProtoMember(1, Name = "num")]
    public int num { get { return _num; } set { _num = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgMission")]
  public class CgMission { }

  /// <summary>
  /// missions is field 3 here, while upMissions in GcMissionUpdate is field 1, though both lists
  /// hold PsMission.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcMissionList")]
  public class GcMissionList
  {
    private int _dailyActivity;
    [global::ProtoBuf.ProtoMember(1, Name = "dailyActivity")]
    public int dailyActivity { get { return _dailyActivity; } set { _dailyActivity = value; } }
    private int _rewardActivity;
    [global::ProtoBuf.ProtoMember(2, Name = "rewardActivity")]
    public int rewardActivity { get { return _rewardActivity; } set { _rewardActivity = value; } }
    private readonly global::System.Collections.Generic.List<PsMission> _missions = new global::System.Collections.Generic.List<PsMission>();
    [global::ProtoBuf.ProtoMember(3, Name = "missions")]
    public global::System.Collections.Generic.List<PsMission> missions { get { return _missions; } }
  }

  /// <summary>
  /// Holds a PsMission list alone. Entries carry no position, so matching them to existing missions
  /// can only go by missionId.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcMissionUpdate")]
  public class GcMissionUpdate
  {
    private readonly global::System.Collections.Generic.List<PsMission> _upMissions = new global::System.Collections.Generic.List<PsMission>();
    [global::ProtoBuf.ProtoMember(1, Name = "upMissions")]
    public global::System.Collections.Generic.List<PsMission> upMissions { get { return _upMissions; } }
  }

  /// <summary>
  /// missionId is text while status and progress are ints; the contract sets no range on either, so
  /// any progress value passes through unchanged.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsMission")]
  public class PsMission
  {
    private string _missionId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "missionId")]
    public string missionId { get { return _missionId; } set { _missionId = value; } }
    private int _status;
    [global::ProtoBuf.ProtoMember(2, Name = "status")]
    public int status { get { return _status; } set { _status = value; } }
    private int _progress;
    [global::ProtoBuf.ProtoMember(3, Name = "progress")]
    public int progress { get { return _progress; } set { _progress = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgMissionReward")]
  public class CgMissionReward
  {
    private string _missionId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "missionId")]
    public string missionId { get { return _missionId; } set { _missionId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcMissionReward")]
  public class GcMissionReward
  {
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(1, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
  }

  /// <summary>
  /// dayNum and hasChecked default to 0 and false, which is also what a reader sees when the sender
  /// left them out.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcCheckData")]
  public class GcCheckData
  {
    private int _dayNum;
    [global::ProtoBuf.ProtoMember(1, Name = "dayNum")]
    public int dayNum { get { return _dayNum; } set { _dayNum = value; } }
    private bool _hasChecked;
    [global::ProtoBuf.ProtoMember(2, Name = "hasChecked")]
    public bool hasChecked { get { return _hasChecked; } set { _hasChecked = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcActivityList")]
  public class GcActivityList
  {
    private readonly global::System.Collections.Generic.List<PsActivity> _activity = new global::System.Collections.Generic.List<PsActivity>();
    [global::ProtoBuf.ProtoMember(1, Name = "activity")]
    public global::System.Collections.Generic.List<PsActivity> activity { get { return _activity; } }
  }

  /// <summary>
  /// startTime and endTime are independent 64-bit values; nothing here enforces startTime &lt;=
  /// endTime or sets their unit.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsActivity")]
  public class PsActivity
  {
    private string _activityId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "activityId")]
    public string activityId { get { return _activityId; } set { _activityId = value; } }
    private long _startTime;
    [global::ProtoBuf.ProtoMember(2, Name = "startTime")]
    public long startTime { get { return _startTime; } set { _startTime = value; } }
    private long _endTime;
    [global::ProtoBuf.ProtoMember(3, Name = "endTime")]
    public long endTime { get { return _endTime; } set { _endTime = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgActivityReward")]
  public class CgActivityReward { }

  /// <summary>
  /// Reward-carrying results put rewards at different numbers: field 3 here, field 2 in
  /// GcSignReward and field 4 in GcRewardActivity, so their layouts cannot be swapped.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcActivityRewardResult")]
  public class GcActivityRewardResult
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
    private int _rewardActivity;
    [global::ProtoBuf.ProtoMember(2, Name = "rewardActivity")]
    public int rewardActivity { get { return _rewardActivity; } set { _rewardActivity = value; } }
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(3, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcSignReward")]
  public class GcSignReward
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(2, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
  }

  /// <summary>
  /// Adds missionId and dailyActivity between errorCode and rewards, which pushes rewards to field
  /// 4.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcRewardActivity")]
  public class GcRewardActivity
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
    private string _missionId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "missionId")]
    public string missionId { get { return _missionId; } set { _missionId = value; } }
    private int _dailyActivity;
    [global::ProtoBuf.ProtoMember(3, Name = "dailyActivity")]
    public int dailyActivity { get { return _dailyActivity; } set { _dailyActivity = value; } }
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(4, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgSignReward")]
  public class CgSignReward { }

  [global::ProtoBuf.ProtoContract(Name = "CgRoleShare")]
  public class CgRoleShare { }

  /// <summary>
  /// Seven fields, with a nested reward list at field 7. state is a plain int whose values are set
  /// by the code on either side, not by this contract.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsEmail")]
  public class PsEmail
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, Name = "title")]
    public string title { get { return _title; } set { _title = value; } }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(3, Name = "content")]
    public string content { get { return _content; } set { _content = value; } }
    private string _sender = "";
    [global::ProtoBuf.ProtoMember(4, Name = "sender")]
    public string sender { get { return _sender; } set { _sender = value; } }
    /// <summary>
    /// time is 64-bit, with no unit set here, like the other time fields in this file.
    /// </summary>
    private long _time;
    [global::ProtoBuf.ProtoMember(5, Name = "time")]
    public long time { get { return _time; } set { _time = value; } }
    private int _state;
    [global::ProtoBuf.ProtoMember(6, Name = "state")]
    public int state { get { return _state; } set { _state = value; } }
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(7, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
  }

  /// <summary>
  /// Each PsEmail is written as its own length-delimited field-1 entry holding all seven email
  /// fields, nested rewards included, so list order is kept.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcEmailList")]
  public class GcEmailList
  {
    private readonly global::System.Collections.Generic.List<PsEmail> _emails = new global::System.Collections.Generic.List<PsEmail>();
    [global::ProtoBuf.ProtoMember(1, Name = "emails")]
    public global::System.Collections.Generic.List<PsEmail> emails { get { return _emails; } }
  }

  /// <summary>
  /// Carries the id at field 2 rather than at field 1 as in CgEmailReward, with errorCode first and
  /// rewards third.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcEmailReward")]
  public class GcEmailReward
  {
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
    private string _id = "";
    [global::ProtoBuf.ProtoMember(2, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(3, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
  }
}
