/*
 * Fills one reward slot on the end-of-game panel with an item's icon, quality frame, name with
 * count and an optional title badge, and lets the player hold the icon to preview the item.
 * SetData must run before the press handler or SetTween, because both read the item id it stores.
 * SetTween passes that id and the slot's world position to the shared PopGoodsShowProxy popup. If
 * no popup instance exists yet, it first opens one through UIManager and delivers the data in the
 * open callback.
 */
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// 获得道具预设处理（第三种面板，游戏结束获得道具面板）
/// </summary>
public class GetGoodsPreView : BaseScriptView
{
    public UISprite _goodspr;
    public UILabel _goodlab;
    public UISprite _goodquaspr;
    public UISprite _gettitle;

    public GetGoodsPreView(GameObject viewObj)
        : base(viewObj)
    {
        _goodspr = _viewSkin.GetSingleProperty("_goodspr") as UISprite;
        _goodlab = _viewSkin.GetSingleProperty("_goodlab") as UILabel;
        _goodquaspr = _viewSkin.GetSingleProperty("_goodquaspr") as UISprite;
        _gettitle = _viewSkin.GetSingleProperty("_gettitle") as UISprite;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
/// <summary>
/// Placeholder data class; all of its message-handler methods are empty, so it registers and
/// handles nothing.
/// </summary>
public class GetGoodsPreViewData : IMessageHandler, IUIData
{
    public GetGoodsPreViewData()
    {

    }

    #region IMessageHandler Members

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }

    #endregion
}
public class GetGoodsPreProxy : BaseViewProxy
{
    private GetGoodsPreView mGetGoodsPreView;
    /// <summary>
    /// Tracks whether a press is in progress, so each press opens one preview and the matching
    /// release closes it once.
    /// </summary>
    private bool FirPress = false;
    private string goodid;//获取当中的得到的物品id
    public GetGoodsPreProxy():
        base()
    { }

    public override void OnInit(GameObject obj)
    {
        mView = new GetGoodsPreView(obj);
        mGetGoodsPreView = mView as GetGoodsPreView;

        UIEventListener.Get(mGetGoodsPreView._goodspr.gameObject).onPress += this.OnPressGood;
        OnOpen();
    }
    private void OnPressGood(GameObject go, bool press)
    {
        // Repeated press-down events while already held are ignored, and a release with no
        // recorded press does nothing.
        if (press && !FirPress)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(goodid);
        }

        if (!press && FirPress)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }

    }

    /// <summary>
    /// 判断是否是宝箱
    /// </summary>
    /// <returns></returns>
    public bool ChectIsBox()
    {
        // Goods type 5 is the only value this check counts as a box; every other type returns
        // false.
        if (Singleton<GoodsDataManager>.Instance.GetGoodsType(goodid) == 5)
        {
            return true;
        }
        return false;
    }
    public void SetTween()
    {
        // When the popup has not been created yet, it is opened asynchronously and OverFun
        // delivers the item once loading finishes; otherwise the item goes straight to the
        // existing instance.
        if (PopGoodsShowProxy.Instance == null)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGoodsShowProxy>(UI_SkinID.UI_PopGoodsShow, OverFun);
        }
        else
        {
            // This slot's world position becomes the point the popup box grows out of.
            PopGoodsShowProxy.Instance.SetFinalBoxShow(goodid, mGetGoodsPreView.gameObject.transform.position);
        }
    }

    private void OverFun(UIInfo b)
    {
        PopGoodsShowProxy.Instance.SetFinalBoxShow(goodid, mGetGoodsPreView.gameObject.transform.position);
    }


    public void SetData(string id, string num, PsTitleType data= PsTitleType.TITLE_UNKNOW)
    {
        goodid = id;
        ChectUpAltas.Intance.GetGoodTypeAltas(id,mGetGoodsPreView._goodspr);
        // Quality is turned into a string and mapped to a frame sprite; for example quality 3
        // gives GetAwardFrameSpr3.
        mGetGoodsPreView._goodquaspr.spriteName = GetGrameQuality(Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id).ToString());
        mGetGoodsPreView._goodlab.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(id) + "X " + num;

        // The badge is hidden first; below, a zero title keeps it hidden, MVP shows the MVP
        // sprite, and any other title shows the generic result sprite.
        mGetGoodsPreView._gettitle.gameObject.SetActive(false);
        if (data == 0)
        {
            mGetGoodsPreView._gettitle.gameObject.SetActive(false);
        }
        else
        {
            if (data == PsTitleType.TITLE_MVP)
            {
                mGetGoodsPreView._gettitle.gameObject.SetActive(true);
                mGetGoodsPreView._gettitle.spriteName = TextData.FightResultMVP;
            }
            else
            {
                mGetGoodsPreView._gettitle.gameObject.SetActive(true);
                mGetGoodsPreView._gettitle.spriteName = TextData.FightResultTitle;
            }
        }
    }
    /// <summary>
    /// Qualities 1 and 2 share frame 2, 3 to 5 each have their own frame, and any other string
    /// falls back to frame 2.
    /// </summary>
    private string GetGrameQuality(string id)
    {
        if (id == "1"){return TextData.GetAwardFrameSpr2;}
        if (id == "2"){return TextData.GetAwardFrameSpr2;}
        if (id == "3"){return TextData.GetAwardFrameSpr3;
        }
        if (id == "4"){ return TextData.GetAwardFrameSpr4; }
        if (id == "5"){return TextData.GetAwardFrameSpr5;}
        return TextData.GetAwardFrameSpr2;
    }
    private string GetGoodsFrameSpr(int type){
    
        if (type == 1){return TextData.GetAwardFrameSpr2;}

        if (type == 2){ return TextData.GetAwardFrameSpr2; }

        if (type == 3){return TextData.GetAwardFrameSpr3;}

        if (type == 4){ return TextData.GetAwardFrameSpr4; }

        if (type == 5){ return TextData.GetAwardFrameSpr5; }

        return string.Empty;
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }
    public override void OnClose()
    {
        base.OnClose();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        mGetGoodsPreView = null;
    }
}
