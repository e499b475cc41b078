/*
 * Keeps the role's bag in static fields shared by all callers. HandleMessage, once
 * RegistMessageHandler has tied it to GC_ITEM_LIST, splits the goods into rune, sp and other lists
 * by goods type and replaces the dresses. It then sets the two JSON properties, whose setters
 * rebuild the parsed dictionaries, and raises Action_TransmitBox. The Perpetual and Limit
 * properties build fresh lists from DressDataManager on every read.
 */
using System.Collections.Generic;
using Communication;
using FrameBase;
using LitJson;
using Protocol;

/// <summary>The role's bag, dresses and rune pages, as the server last sent them.</summary>
public class GlobalBagManager : IMessageHandler
{
    /// <summary>
    /// These lists are cleared and refilled in place on each message, so references held elsewhere
    /// see the new contents.
    /// </summary>
    public static List<PsGoodsInfo> BagOther = new List<PsGoodsInfo>();
    public static List<PsGoodsInfo> BagRune = new List<PsGoodsInfo>();
    public static List<PsGoodsInfo> BagSp = new List<PsGoodsInfo>();
    public static List<PsDressInfo> DressList = new List<PsDressInfo>();
    /// <summary>Ids of the runes set into any page.</summary>
    public static List<string> DressingRuneList = new List<string>();
    /// <summary>Page index by room type.</summary>
    public static Dictionary<string, string> RuneDeploytDic = new Dictionary<string, string>();
    /// <summary>
    /// Parsed from MyRuneIDPos and replaced by a new dictionary on each set.
    /// </summary>
    public static Dictionary<string, RunePageData> AllJsonRuneDic = new Dictionary<string, RunePageData>();
    public static Dictionary<string, string> FirstRunePageInfo = new Dictionary<string, string>();

    private static string mRuneIDPos = string.Empty;
    private static string mRuneDeployStr = string.Empty;

    /// <summary>The rune pages as JSON: page index to {name, data}.</summary>
    public static string MyRuneIDPos
    {
        get { return mRuneIDPos; }
        set
        {
            // Null is stored as empty, and empty gives an empty dictionary without parsing.
            mRuneIDPos = value ?? string.Empty;
            if (mRuneIDPos == string.Empty)
            {
                AllJsonRuneDic = new Dictionary<string, RunePageData>();
            }
            else
            {
                AllJsonRuneDic = JsonMapper.ToObject<Dictionary<string, RunePageData>>(mRuneIDPos);
            }
            // The first page is key "0"; FirstRunePageInfo refers to that page's own data
            // dictionary.
            if (AllJsonRuneDic.ContainsKey("0"))
            {
                FirstRunePageInfo = AllJsonRuneDic["0"].data;
            }
            else
            {
                FirstRunePageInfo = new Dictionary<string, string>();
            }
            // Rebuilt from every page, listing each non-empty rune id once. For example, page "0"
            // with data {a:"r1", b:"r2"} and page "1" with data {a:"r1", b:""} give [r1, r2].
            DressingRuneList.Clear();
            foreach (RunePageData page in AllJsonRuneDic.Values)
            {
                foreach (string id in page.data.Values)
                {
                    if (id != string.Empty && !DressingRuneList.Contains(id))
                    {
                        DressingRuneList.Add(id);
                    }
                }
            }
        }
    }

    /// <summary>The page used in each room type, as JSON.</summary>
    public static string RuneDeployStr
    {
        get { return mRuneDeployStr; }
        set
        {
            // As with MyRuneIDPos, null is stored as empty and empty gives an empty dictionary.
            mRuneDeployStr = value ?? string.Empty;
            if (mRuneDeployStr == string.Empty)
            {
                RuneDeploytDic = new Dictionary<string, string>();
            }
            else
            {
                RuneDeploytDic = JsonMapper.ToObject<Dictionary<string, string>>(mRuneDeployStr);
            }
        }
    }

    public static List<Dress> PerpetualSkin { get { return ShopDresses(1, false); } }
    public static List<Dress> PerpetualWing { get { return ShopDresses(2, false); } }
    public static List<Dress> PerpetualSpeed { get { return ShopDresses(3, false); } }
    public static List<Dress> PerpetualBullet { get { return ShopDresses(6, false); } }
    public static List<Dress> PerpetualPendant { get { return ShopDresses(8, false); } }
    public static List<Dress> perpetualBody { get { return ShopDresses(10, false); } }
    public static List<Dress> LimitSkin { get { return ShopDresses(1, true); } }
    public static List<Dress> LimitWing { get { return ShopDresses(2, true); } }
    public static List<Dress> LimitSpeed { get { return ShopDresses(3, true); } }
    public static List<Dress> LimitBullet { get { return ShopDresses(6, true); } }
    public static List<Dress> LimitPendant { get { return ShopDresses(8, true); } }
    public static List<Dress> LimitBody { get { return ShopDresses(10, true); } }

    /// <summary>
    /// Since &gt; binds tighter than ==, a dress matches when its type equals type and whether
    /// limit &gt; 0 equals limited. For example, (2, true) picks wings with a limit above 0. A new
    /// list is built on every call.
    /// </summary>
    private static List<Dress> ShopDresses(int type, bool limited)
    {
        List<Dress> list = new List<Dress>();
        foreach (Dress d in Singleton<DressDataManager>.Instance.mDatas)
        {
            if (d.type == type && d.limit > 0 == limited)
            {
                list.Add(d);
            }
        }
        return list;
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgExLogic.GC_ITEM_LIST, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgExLogic.GC_ITEM_LIST, this);
    }

    public void HandleMessage(object message, int id)
    {
        GcItemList bag = message as GcItemList;
        // Any other message type is ignored.
        if (bag == null)
        {
            return;
        }
        BagOther.Clear();
        BagRune.Clear();
        BagSp.Clear();
        foreach (PsGoodsInfo g in bag.goods)
        {
            // Goods type 11 goes to BagRune, 3 to BagSp, and any other to BagOther.
            int type = Singleton<GoodsDataManager>.Instance.GetGoodsType(g.goodsId);
            if (type == 11)
            {
                BagRune.Add(g);
            }
            else if (type == 3)
            {
                BagSp.Add(g);
            }
            else
            {
                BagOther.Add(g);
            }
        }
        DressList.Clear();
        DressList.AddRange(bag.dresses);
        // Set through the properties so their setters parse the JSON and refresh the rune lists.
        MyRuneIDPos = bag.idpos;
        RuneDeployStr = bag.runes;
        // Raised only after every list and dictionary has been updated.
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitBox, null);
    }
}
