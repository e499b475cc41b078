// Bag, goods, dress, rune, shop and box messages.
namespace Protocol
{
  /// <summary>
  /// Has no members, so protobuf-net encodes it as an empty payload; the request is told apart only
  /// by which message type is sent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgBag")]
  public class CgBag { }

  [global::ProtoBuf.ProtoContract(Name = "CgBagSell")]
  public class CgBagSell { }

  [global::ProtoBuf.ProtoContract(Name = "CgBagUseItem")]
  public class CgBagUseItem { }

  [global::ProtoBuf.ProtoContract(Name = "CgBagLevelUse")]
  public class CgBagLevelUse { }

  [global::ProtoBuf.ProtoContract(Name = "CgBagDressList")]
  public class CgBagDressList { }

  /// <summary>
  /// Fields are tagged 1 and 2. In the binary data the tags, not the property names, identify each
  /// field, so renumbering a tag breaks decoding against the other side.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgBagBoxGoodsOpen")]
  public class CgBagBoxGoodsOpen
  {
    /// <summary>
    /// Starts as the empty string, so an instance built here, or decoded without this field, never
    /// yields a null id.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    /// <summary>
    /// No values are defined here; 0 is what an unset or absent field reads as.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(2, Name = "type")]
    public int type { get { return _type; } set { _type = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgBoxDel")]
  public class CgBoxDel
  {
    private string _boxId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "boxId")]
    public string boxId { get { return _boxId; } set { _boxId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcBoxOpenReward")]
  public class GcBoxOpenReward
  {
    /// <summary>
    /// Read-only: the getter hands out the single list created with the object. protobuf-net fills
    /// that list in place while decoding, and senders add to it instead of assigning a new one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(1, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
  }

  /// <summary>
  /// An inventory entry with two separate string ids, a 32-bit count, and a 64-bit openTime whose
  /// unit this class does not fix.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsGoodsInfo")]
  public class PsGoodsInfo
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    private string _goodsId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "goodsId")]
    public string goodsId { get { return _goodsId; } set { _goodsId = value; } }
    private int _goodsCount;
    [global::ProtoBuf.ProtoMember(3, Name = "goodsCount")]
    public int goodsCount { get { return _goodsCount; } set { _goodsCount = value; } }
    private long _openTime;
    [global::ProtoBuf.ProtoMember(4, Name = "openTime")]
    public long openTime { get { return _openTime; } set { _openTime = value; } }
  }

  /// <summary>
  /// A goods id paired with a count. PayPopPanelProxy and PopGetRuneProxy join the two as metaId +
  /// "|" + count before handing them to a slot.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsSimpleGoods")]
  public class PsSimpleGoods
  {
    private string _metaId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "metaId")]
    public string metaId { get { return _metaId; } set { _metaId = value; } }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, Name = "count")]
    public int count { get { return _count; } set { _count = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgDressBuy")]
  public class CgDressBuy
  {
    /// <summary>
    /// Pairs a dress id with a quantity; an absent field decodes as "" and 0.
    /// </summary>
    private string _dressId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "dressId")]
    public string dressId { get { return _dressId; } set { _dressId = value; } }
    private int _num;
    [global::ProtoBuf.ProtoMember(2, Name = "num")]
    public int num { get { return _num; } set { _num = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcDressBuy")]
  public class GcDressBuy
  {
    /// <summary>
    /// A nested message that stays null when the data carries no field 1, so readers of info must
    /// check for null.
    /// </summary>
    private PsDressInfo _info;
    [global::ProtoBuf.ProtoMember(1, Name = "info")]
    public PsDressInfo info { get { return _info; } set { _info = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgDressUse")]
  public class CgDressUse
  {
    private string _dressId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "dressId")]
    public string dressId { get { return _dressId; } set { _dressId = value; } }
    /// <summary>
    /// protobuf-net by default omits a false bool, so an absent field and a false value read the
    /// same.
    /// </summary>
    private bool _use;
    [global::ProtoBuf.ProtoMember(2, Name = "use")]
    public bool use { get { return _use; } set { _use = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcDressUse")]
  public class GcDressUse
  {
    /// <summary>
    /// A list, so one reply can carry several changed dress records, or none.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsDressInfo> _changeDress = new global::System.Collections.Generic.List<PsDressInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = "changeDress")]
    public global::System.Collections.Generic.List<PsDressInfo> changeDress { get { return _changeDress; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgDressUpLevel")]
  public class CgDressUpLevel
  {
    private string _dressId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "dressId")]
    public string dressId { get { return _dressId; } set { _dressId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcDressUpLevel")]
  public class GcDressUpLevel
  {
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, Name = "ret")]
    public int ret { get { return _ret; } set { _ret = value; } }
    /// <summary>
    /// Nested, so it is null when field 2 is absent, whatever ret holds.
    /// </summary>
    private PsDressInfo _changeDress;
    [global::ProtoBuf.ProtoMember(2, Name = "changeDress")]
    public PsDressInfo changeDress { get { return _changeDress; } set { _changeDress = value; } }
  }

  /// <summary>
  /// PayPopPanelProxy's type 4 reads only dressId from each entry of mdress; id, level and dressing
  /// travel alongside it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PsDressInfo")]
  public class PsDressInfo
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    private string _dressId = "";
    [global::ProtoBuf.ProtoMember(2, Name = "dressId")]
    public string dressId { get { return _dressId; } set { _dressId = value; } }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, Name = "level")]
    public int level { get { return _level; } set { _level = value; } }
    /// <summary>
    /// Stored as an int, not a bool; this class gives its values no meaning.
    /// </summary>
    private int _dressing;
    [global::ProtoBuf.ProtoMember(4, Name = "dressing")]
    public int dressing { get { return _dressing; } set { _dressing = value; } }
  }

  /// <summary>
  /// Like CgBag, it has no fields and is identified only by its type.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgItemUniversalChip")]
  public class CgItemUniversalChip { }

  [global::ProtoBuf.ProtoContract(Name = "GcItemUniversalChip")]
  public class GcItemUniversalChip
  {
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, Name = "ret")]
    public int ret { get { return _ret; } set { _ret = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRuneSell")]
  public class CgRuneSell
  {
    /// <summary>
    /// A list of ids sent together with a single num at tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _runeIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name = "runeIds")]
    public global::System.Collections.Generic.List<string> runeIds { get { return _runeIds; } }
    private int _num;
    [global::ProtoBuf.ProtoMember(2, Name = "num")]
    public int num { get { return _num; } set { _num = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRuneSell")]
  public class GcRuneSell
  {
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, Name = "ret")]
    public int ret { get { return _ret; } set { _ret = value; } }
    /// <summary>
    /// Named id, but it is a list of strings at tag 2, after the int ret at tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _id = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name = "id")]
    public global::System.Collections.Generic.List<string> id { get { return _id; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRuneSet")]
  public class CgRuneSet
  {
    /// <summary>
    /// A single string rather than a list, so any packing of several runes into it is up to the
    /// code that builds it.
    /// </summary>
    private string _runes = "";
    [global::ProtoBuf.ProtoMember(1, Name = "runes")]
    public string runes { get { return _runes; } set { _runes = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRunePos")]
  public class CgRunePos
  {
    private int _pos;
    [global::ProtoBuf.ProtoMember(1, Name = "pos")]
    public int pos { get { return _pos; } set { _pos = value; } }
    private int _page;
    [global::ProtoBuf.ProtoMember(2, Name = "page")]
    public int page { get { return _page; } set { _page = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRunePos")]
  public class GcRunePos
  {
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, Name = "ret")]
    public int ret { get { return _ret; } set { _ret = value; } }
    /// <summary>
    /// The same idpos string appears at tag 2 in GcRuneDress and GcRunePage, each after an int
    /// status at tag 1.
    /// </summary>
    private string _idpos = "";
    [global::ProtoBuf.ProtoMember(2, Name = "idpos")]
    public string idpos { get { return _idpos; } set { _idpos = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRuneDress")]
  public class CgRuneDress
  {
    private int _page;
    [global::ProtoBuf.ProtoMember(1, Name = "page")]
    public int page { get { return _page; } set { _page = value; } }
    /// <summary>
    /// Each PsRuneDress entry pairs a rune id with an int position.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsRuneDress> _runes = new global::System.Collections.Generic.List<PsRuneDress>();
    [global::ProtoBuf.ProtoMember(2, Name = "runes")]
    public global::System.Collections.Generic.List<PsRuneDress> runes { get { return _runes; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRuneDress")]
  public class GcRuneDress
  {
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, Name = "ret")]
    public int ret { get { return _ret; } set { _ret = value; } }
    private string _idpos = "";
    [global::ProtoBuf.ProtoMember(2, Name = "idpos")]
    public string idpos { get { return _idpos; } set { _idpos = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsRuneDress")]
  public class PsRuneDress
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, Name = "id")]
    public string id { get { return _id; } set { _id = value; } }
    private int _position;
    [global::ProtoBuf.ProtoMember(2, Name = "position")]
    public int position { get { return _position; } set { _position = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRunePage")]
  public class CgRunePage { }

  [global::ProtoBuf.ProtoContract(Name = "GcRunePage")]
  public class GcRunePage
  {
    /// <summary>
    /// The status is named result here and in GcRuneName, ret in the other replies, and errorCode
    /// in GcLotteryDraw, so code that reads it must use each class's own name.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(1, Name = "result")]
    public int result { get { return _result; } set { _result = value; } }
    private string _idpos = "";
    [global::ProtoBuf.ProtoMember(2, Name = "idpos")]
    public string idpos { get { return _idpos; } set { _idpos = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgRuneName")]
  public class CgRuneName
  {
    private int _page;
    [global::ProtoBuf.ProtoMember(1, Name = "page")]
    public int page { get { return _page; } set { _page = value; } }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, Name = "name")]
    public string name { get { return _name; } set { _name = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcRuneName")]
  public class GcRuneName
  {
    private int _result;
    [global::ProtoBuf.ProtoMember(1, Name = "result")]
    public int result { get { return _result; } set { _result = value; } }
  }

  /// <summary>
  /// Has no fields, like the other empty requests in this namespace.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "CgRuneFuse")]
  public class CgRuneFuse { }

  [global::ProtoBuf.ProtoContract(Name = "CgComposeBabyStart")]
  public class CgComposeBabyStart { }

  [global::ProtoBuf.ProtoContract(Name = "CgComposeBabyFastFinish")]
  public class CgComposeBabyFastFinish { }

  [global::ProtoBuf.ProtoContract(Name = "CgShopBuy")]
  public class CgShopBuy { }

  [global::ProtoBuf.ProtoContract(Name = "GcGloablShopList")]
  public class GcGloablShopList
  {
    /// <summary>
    /// Each entry pairs a tableId with an int gloablNum; the names are spelled as they appear in
    /// the contract.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsGloablShopInfo> _psGloablShopInfo = new global::System.Collections.Generic.List<PsGloablShopInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = "psGloablShopInfo")]
    public global::System.Collections.Generic.List<PsGloablShopInfo> psGloablShopInfo { get { return _psGloablShopInfo; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsGloablShopInfo")]
  public class PsGloablShopInfo
  {
    private string _tableId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "tableId")]
    public string tableId { get { return _tableId; } set { _tableId = value; } }
    private int _gloablNum;
    [global::ProtoBuf.ProtoMember(2, Name = "gloablNum")]
    public int gloablNum { get { return _gloablNum; } set { _gloablNum = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcPersonalShopList")]
  public class GcPersonalShopList
  {
    /// <summary>
    /// A single string field rather than a list of entries.
    /// </summary>
    private string _buyoldlist = "";
    [global::ProtoBuf.ProtoMember(1, Name = "buyoldlist")]
    public string buyoldlist { get { return _buyoldlist; } set { _buyoldlist = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgLotteryBoxList")]
  public class CgLotteryBoxList { }

  [global::ProtoBuf.ProtoContract(Name = "GcLotteryBoxList")]
  public class GcLotteryBoxList
  {
    /// <summary>
    /// Both boxes are nested messages, so either may be null when its field is absent.
    /// </summary>
    private PsLotteryBox _goldBox;
    [global::ProtoBuf.ProtoMember(1, Name = "goldBox")]
    public PsLotteryBox goldBox { get { return _goldBox; } set { _goldBox = value; } }
    private PsLotteryBox _crystalBox;
    [global::ProtoBuf.ProtoMember(2, Name = "crystalBox")]
    public PsLotteryBox crystalBox { get { return _crystalBox; } set { _crystalBox = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "PsLotteryBox")]
  public class PsLotteryBox
  {
    private string _boxId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "boxId")]
    public string boxId { get { return _boxId; } set { _boxId = value; } }
    private int _openNum;
    /// <summary>
    /// An int with no range check here; a value not sent reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = "openNum")]
    public int openNum { get { return _openNum; } set { _openNum = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgLotteryBoxOpen")]
  public class CgLotteryBoxOpen
  {
    private string _boxId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "boxId")]
    public string boxId { get { return _boxId; } set { _boxId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "CgLotteryDraw")]
  public class CgLotteryDraw
  {
    private string _lotteryId = "";
    [global::ProtoBuf.ProtoMember(1, Name = "lotteryId")]
    public string lotteryId { get { return _lotteryId; } set { _lotteryId = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcLotteryReward")]
  public class GcLotteryReward
  {
    /// <summary>
    /// Unlike the other list fields here, this one has a setter, so the list can be replaced, even
    /// with null, after which record returns null.
    /// </summary>
    private global::System.Collections.Generic.List<string> _record = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name = "record")]
    public global::System.Collections.Generic.List<string> record { get { return _record; } set { _record = value; } }
  }

  [global::ProtoBuf.ProtoContract(Name = "GcLotteryDraw")]
  public class GcLotteryDraw
  {
    /// <summary>
    /// The int status comes first at tag 1, and the rewards list follows at tag 2.
    /// </summary>
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(1, Name = "errorCode")]
    public int errorCode { get { return _errorCode; } set { _errorCode = value; } }
    private readonly global::System.Collections.Generic.List<PsSimpleGoods> _rewards = new global::System.Collections.Generic.List<PsSimpleGoods>();
    [global::ProtoBuf.ProtoMember(2, Name = "rewards")]
    public global::System.Collections.Generic.List<PsSimpleGoods> rewards { get { return _rewards; } }
    /// <summary>
    /// Both times are 64-bit longs whose unit this class does not fix; each is 0 when not sent.
    /// </summary>
    private long _oneLotteryDataTime;
    [global::ProtoBuf.ProtoMember(3, Name = "oneLotteryDataTime")]
    public long oneLotteryDataTime { get { return _oneLotteryDataTime; } set { _oneLotteryDataTime = value; } }
    private long _tenLotteryDataTime;
    [global::ProtoBuf.ProtoMember(4, Name = "tenLotteryDataTime")]
    public long tenLotteryDataTime { get { return _tenLotteryDataTime; } set { _tenLotteryDataTime = value; } }
  }
}
