// The bag: goods, dresses and rune setup, sent as MsgExLogic.GC_ITEM_LIST after a bag request or change.
namespace Protocol
{
  /// <summary>
  /// Carries the bag in one protobuf message: two repeated lists and two text fields, each keyed by
  /// its ProtoMember number. A new or freshly read instance holds empty lists and empty strings,
  /// never null.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "GcItemList")]
  public class GcItemList
  {
    /// <summary>
    /// Readonly and get-only, so protobuf-net fills this existing list on read, appending each
    /// field-1 entry in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsGoodsInfo> _goods = new global::System.Collections.Generic.List<PsGoodsInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = "goods")]
    public global::System.Collections.Generic.List<PsGoodsInfo> goods { get { return _goods; } }
    private readonly global::System.Collections.Generic.List<PsDressInfo> _dresses = new global::System.Collections.Generic.List<PsDressInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = "dresses")]
    public global::System.Collections.Generic.List<PsDressInfo> dresses { get { return _dresses; } }
    private string _idpos = "";
    [global::ProtoBuf.ProtoMember(3, Name = "idpos")]
    public string idpos { get { return _idpos; } set { _idpos = value; } }
    private string _runes = "";
    [global::ProtoBuf.ProtoMember(4, Name = "runes")]
    public string runes { get { return _runes; } set { _runes = value; } }
  }
}
