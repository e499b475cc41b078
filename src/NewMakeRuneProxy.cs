/*
 * Drives a rune-making screen built on NGUI. NewMakeRuneProxy links six rank tabs to six rune
 * lists, one per level from DressDataManager. On a tab click it fills a fixed pool of
 * NewRuneGoodProxy cells and hides the unused ones. Each cell shows one rune's icon, rank, up to
 * two properties and how many unequipped copies are in the bag, and on click it sends these to
 * RuneBuyOrSellProxy.Instance. NewRuneChangeProxy fills a pool of NewReplaceRuneProxy cells from
 * dress ids, and a click there sends an item id and level to NewFabricationProxy.Instance. OnInit
 * must run first in every proxy, because it creates the view and the cell pools.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JetBrains.Annotations;
using Communication;

/// <summary>
///   新的符文制作界面 控制器
/// </summary>
public class NewMakeRuneProxy : FrameBase.BaseViewProxy
{
    /// <summary>
    /// Tab widgets indexed 0 to 5 for ranks 1 to 6. SetBtn loops over BtnSpr.Length and reads
    /// BtnLab and RuneBag with the same index.
    /// </summary>
    private readonly UISprite[] BtnSpr = new UISprite[6];
    private readonly UILabel[] BtnLab = new UILabel[6];
    /// <summary>
    /// RuneBag[i] holds the runes of level i + 1 and is filled from Grade1 to Grade6 in OnInit.
    /// </summary>
    private readonly List<Dress>[] RuneBag = new List<Dress>[6];
    /// <summary>
    /// Index of the tab now shown. -1 means none, so the next SetBtn call always redraws. OnOpen
    /// resets it to -1.
    /// </summary>
    private int NowBtn = -1;
    private NewMakeRuneView mNewMakeRuneView;
    /// <summary>
    /// Set as the last step of OnInit and cleared in OnDestroy.
    /// </summary>
    public static NewMakeRuneProxy Instance;
    private NewMakeRuneViewData mNewMakeRuneViewData;
    /// <summary>
    /// Cell pool sized once to the grid's child count. A rank with more runes than cells shows only
    /// the first mRunes.Length of them.
    /// </summary>
    private NewRuneGoodProxy[] mRunes;
    public RuneBuyOrSellProxy mRuneBuySellPro;
    private List<Dress> Grade1; //1阶符文
    private List<Dress> Grade2; //2阶符文
    private List<Dress> Grade3; //3阶符文
    private List<Dress> Grade4; //4阶符文
    private List<Dress> Grade5; //5阶符文
    private List<Dress> Grade6; //6阶符文

    public NewMakeRuneProxy()
    {
    }

    /// <summary>
    ///   初始化
    /// </summary>
    /// <param name="obj"> </param>
    public override void OnInit(GameObject obj)
    {
        mView = new NewMakeRuneView(obj);
        mNewMakeRuneView = (NewMakeRuneView) mView;

        // One cell proxy per grid child, in child order. A grid with 20 children gives
        // mRunes[0..19]. Each cell's OnInit already calls its OnOpen.
        int runecount = mNewMakeRuneView._Grid.childCount;
        mRunes = new NewRuneGoodProxy[runecount];
        for (int i = 0; i < runecount; i++)
        {
            var runeone = new NewRuneGoodProxy();
            runeone.OnInit(mNewMakeRuneView._Grid.GetChild(i).gameObject);
            mRunes[i] = runeone;
        }

        mRuneBuySellPro = new RuneBuyOrSellProxy();
        mRuneBuySellPro.OnInit(mNewMakeRuneView._RuneBuyOrSell);

        BtnSpr[0] = mNewMakeRuneView._Rank1;
        BtnSpr[1] = mNewMakeRuneView._Rank2;
        BtnSpr[2] = mNewMakeRuneView._Rank3;
        BtnSpr[3] = mNewMakeRuneView._Rank4;
        BtnSpr[4] = mNewMakeRuneView._Rank5;
        BtnSpr[5] = mNewMakeRuneView._Rank6;
        BtnLab[0] = mNewMakeRuneView._Rank1Lab;
        BtnLab[1] = mNewMakeRuneView._Rank2Lab;
        BtnLab[2] = mNewMakeRuneView._Rank3Lab;
        BtnLab[3] = mNewMakeRuneView._Rank4Lab;
        BtnLab[4] = mNewMakeRuneView._Rank5Lab;
        BtnLab[5] = mNewMakeRuneView._Rank6Lab;

        // Levels 1 to 6 are fetched once here. SetBtn reads these lists later through RuneBag.
        Grade1 = FrameBase.Singleton<DressDataManager>.Instance.GetRuneByLv(1);
        Grade2 = FrameBase.Singleton<DressDataManager>.Instance.GetRuneByLv(2);
        Grade3 = FrameBase.Singleton<DressDataManager>.Instance.GetRuneByLv(3);
        Grade4 = FrameBase.Singleton<DressDataManager>.Instance.GetRuneByLv(4);
        Grade5 = FrameBase.Singleton<DressDataManager>.Instance.GetRuneByLv(5);
        Grade6 = FrameBase.Singleton<DressDataManager>.Instance.GetRuneByLv(6);

        RuneBag[0] = Grade1;
        RuneBag[1] = Grade2;
        RuneBag[2] = Grade3;
        RuneBag[3] = Grade4;
        RuneBag[4] = Grade5;
        RuneBag[5] = Grade6;

        // Each tab handler only calls SetBtn with its zero-based index. OnClickRankSex handles the
        // sixth tab, index 5.
        UIEventListener.Get(mNewMakeRuneView._Rank1.gameObject).onClick = OnClickRankOne;
        UIEventListener.Get(mNewMakeRuneView._Rank2.gameObject).onClick = OnClickRankTwo;
        UIEventListener.Get(mNewMakeRuneView._Rank3.gameObject).onClick = OnClickRankThree;
        UIEventListener.Get(mNewMakeRuneView._Rank4.gameObject).onClick = OnClickRankFour;
        UIEventListener.Get(mNewMakeRuneView._Rank5.gameObject).onClick = OnClickRankFive;
        UIEventListener.Get(mNewMakeRuneView._Rank6.gameObject).onClick = OnClickRankSex;

        Instance = this;
    }

    /// <summary>
    ///   设置UI层级
    /// </summary>
    /// <param name="depth"> </param>
    public void SetPanelDepth(int depth)
    {
        // The coroutine runs on the GameManager singleton because SetDepth may have to wait
        // several frames for the panel.
        FrameBase.SingletonExtendMono<FrameBase.GameManager>.Instance.StartCoroutine(SetDepth(depth));
    }

    /// <summary>
    /// Polls once per frame while _SV.panel is null. When the panel exists, it gives the scroll
    /// view and the buy/sell panel depth + 1 and stops. For example, depth 10 becomes 11 on both.
    /// </summary>
    private IEnumerator SetDepth(int depth)
    {
        while (true)
        {
            if (mNewMakeRuneView._SV.panel != null)
            {
                mNewMakeRuneView._SV.panel.depth = depth + 1;
                mRuneBuySellPro.SetPanelDepth(depth + 1);
                break;
            }
            yield return null;
        }
    }

    private void OnClickRankOne(GameObject go)
    {
        SetBtn(0);
    }

    private void OnClickRankTwo(GameObject go)
    {
        SetBtn(1);
    }

    private void OnClickRankThree(GameObject go)
    {
        SetBtn(2);
    }

    private void OnClickRankFour(GameObject go)
    {
        SetBtn(3);
    }

    private void OnClickRankFive(GameObject go)
    {
        SetBtn(4);
    }

    private void OnClickRankSex(GameObject go)
    {
        SetBtn(5);
    }

    /// <summary>
    /// The click sound plays before the same-tab check, so clicking the current tab still plays it
    /// but changes nothing else.
    /// </summary>
    private void SetBtn(int btn)
    {
        //点击音效
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // A repeat click keeps the cells and the scroll position as they are.
        if (NowBtn == btn)
        {
            return;
        }
        // NowBtn takes the new value before the range check. An index of 6 or more is logged and
        // returns with no tab repainted.
        NowBtn = btn;
        if (btn >= BtnSpr.Length)
        {
            Debug.LogError("传值错误:" + btn);
            return;
        }
        // Highlights the chosen tab with a white label and resets every other tab to its base
        // sprite and the RuneClick colour. Only the chosen tab reloads the cells.
        for (int i = 0; i < BtnSpr.Length; i++)
        {
            if (i == btn)
            {
                BtnSpr[i].spriteName = "fw_shaixuan2";
                BtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                int runecount = RuneBag[i].Count;
                // Clamps to the pool size. With 25 runes and 20 cells, runecount becomes 20 and
                // runes 20 to 24 are not shown. The log also fires when the counts are equal,
                // because the test is >=.
                if (runecount >= mRunes.Length)
                {
                    Debug.LogError("符文总数补充");
                    runecount = mRunes.Length;
                }
                // Opens and fills cells 0 to runecount - 1 in list order, then closes the rest.
                // With 7 runes and 20 cells, cells 0 to 6 are filled and 7 to 19 are closed.
                for (int j = 0; j < runecount; j++)
                {
                    mRunes[j].OnOpen();
                    mRunes[j].SetData(RuneBag[i][j]);
                }
                for (int j = runecount; j < mRunes.Length; j++)
                {
                    mRunes[j].OnClose();
                }
                // Resets the scroll view after its contents change, so it refits to the new set of
                // visible cells.
                mNewMakeRuneView._SV.ResetPosition();
            }
            else
            {
                BtnSpr[i].spriteName = "fw_zongdi";
                BtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.RuneClick);
            }
        }
    }

    public override void OnOpen()
    {
        // Clearing NowBtn keeps SetBtn(0) from returning early, so every open shows rank 1 again.
        NowBtn = -1;
        SetBtn(0);
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Teardown order: close this view, then the buy/sell proxy, then each cell, then the base.
        // The static Instance is cleared last, so lookups made through it during teardown still
        // find this object.
        OnClose();
        mRuneBuySellPro.OnDestroy();
        for (int i = 0, len = mRunes.Length; i < len; i++)
        {
            mRunes[i].OnDestroy();
            mRunes[i] = null;
        }
        mRunes = null;
        base.OnDestroy();

        mNewMakeRuneView = null;
        mNewMakeRuneViewData = null;
        Instance = null;
    }
}

///////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
///   Transfrom上的替换符文控制代理
/// </summary>
public class NewReplaceRuneView : BaseScriptView
{
    public GameObject _this;
    public UISprite _icon;
    public UISprite _iconbg;
    public UISprite _lv;
    public UILabel _name;
    public UILabel _SX1Des;
    public UILabel _SX1Value;
    public UILabel _SX2Des;
    public UILabel _SX2Value;
    public UILabel _Num;

    public NewReplaceRuneView(GameObject viewObj) : base(viewObj)
    {
        // Each widget is fetched by name from the skin with 'as'. A missing name or a wrong type
        // leaves the field null.
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _iconbg = _viewSkin.GetSingleProperty("_iconbg") as UISprite;
        _lv = _viewSkin.GetSingleProperty("_lv") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _SX1Des = _viewSkin.GetSingleProperty("_SX1Des") as UILabel;
        _SX1Value = _viewSkin.GetSingleProperty("_SX1Value") as UILabel;
        _SX2Des = _viewSkin.GetSingleProperty("_SX2Des") as UILabel;
        _SX2Value = _viewSkin.GetSingleProperty("_SX2Value") as UILabel;
        _Num = _viewSkin.GetSingleProperty("_Num") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class NewReplaceRuneViewData : IMessageHandler, IUIData
{
    public NewReplaceRuneViewData()
    {
    }

    #region Event handling functions that can be polymerized by interface IMessageHandler.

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

/// <summary>
///   Transfrom上的符文替换符文控制器
/// </summary>
public class NewReplaceRuneProxy : FrameBase.BaseViewProxy
{
    private NewReplaceRuneView mNewReplaceRuneView;
    private NewReplaceRuneViewData mNewReplaceRuneViewData;
    /// <summary>
    /// DressID is the rune being shown. Num counts the unequipped bag items that match it. Ids is
    /// the id of the last such item found. LV stays -1 until SetInfo reads the goods level.
    /// </summary>
    private string DressID;
    private int Num;
    private string Ids;
    private int LV = -1;

    public NewReplaceRuneProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new NewReplaceRuneView(obj);
        mNewReplaceRuneView = (NewReplaceRuneView) mView;

        // The handler is added with += and OnInit runs once per cell, so each cell holds one
        // handler.
        UIEventListener.Get(mNewReplaceRuneView._this).onClick += OnClickThis;

        OnOpen();
    }

    private void OnClickThis(GameObject go)
    {
        // Ids is not cleared in SetData. If no bag item matches, it still holds the id set by an
        // earlier call, or null if there was none.
        NewFabricationProxy.Instance.GetRunePre(Ids, LV);
    }

    /// <summary>
    /// Counts bag runes whose asset maps back to this dress id and that are not in
    /// DressingRuneList. For example, three copies with one equipped give Num 2, and Ids becomes
    /// the later of the two unequipped copies in bag order.
    /// </summary>
    public void SetData(string dressid)
    {
        DressID = dressid;
        Num = 0;
        for (int i = 0, len = GlobalBagManager.BagRune.Count; i < len; i++)
        {
            if ((FrameBase.Singleton<DressDataManager>.Instance.GetIDByAsset(GlobalBagManager.BagRune[i].goodsId) == DressID)
                && (GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id) == false))
            {
                Num++;
                Ids = GlobalBagManager.BagRune[i].id;
            }
        }
        // Adding string.Empty turns the count into label text.
        mNewReplaceRuneView._Num.text = Num + string.Empty;

        SetInfo();
    }

    private void SetInfo()
    {
        // Goods lookup goes dress id, then asset, then goods. The goods supplies the level, icon,
        // name and background sprite.
        Goods go = FrameBase.Singleton<GoodsDataManager>.Instance
            .GetGoodsID(FrameBase.Singleton<DressDataManager>.Instance.GetAssetByID(DressID));
        LV = (int) go.itemLevel;
        // Levels 1 to 6 choose a rank sprite. Any other level leaves the sprite from the previous
        // call.
        if (LV == 1)
        {
            mNewReplaceRuneView._lv.spriteName = TextData.RuneGrade1;
        }
        else if (LV == 2)
        {
            mNewReplaceRuneView._lv.spriteName = TextData.RuneGrade2;
        }
        else if (LV == 3)
        {
            mNewReplaceRuneView._lv.spriteName = TextData.RuneGrade3;
        }
        else if (LV == 4)
        {
            mNewReplaceRuneView._lv.spriteName = TextData.RuneGrade4;
        }
        else if (LV == 5)
        {
            mNewReplaceRuneView._lv.spriteName = TextData.RuneGrade5;
        }
        else if (LV == 6)
        {
            mNewReplaceRuneView._lv.spriteName = TextData.RuneGrade6;
        }

        mNewReplaceRuneView._icon.spriteName = go.Icon;
        mNewReplaceRuneView._name.text = go.name;
        mNewReplaceRuneView._iconbg.spriteName = go.param4;
        // Finds the player's item with this goods id. Its param2 is split on ';' into one or two
        // property ids, and each GetPropertyByID result is split on '|' into a name ([0]) and a
        // value ([1]).
        for (int i = 0, len = RunePanelProxy.MyRuneItems.Count; i < len; i++)
        {
            if (RunePanelProxy.MyRuneItems[i].id == go.id)
            {
                var MyGood = RunePanelProxy.MyRuneItems[i];
                var param2 = RunePanelProxy.MyRuneItems[i].param2.Split(';');
                string Param = string.Empty;
                // With a single property id, the second row's _SX2Des object is hidden and only
                // the first row is set.
                if (param2.Length == 1)
                {
                    mNewReplaceRuneView._SX2Des.gameObject.SetActive(false);
                    Param = RuneDataContrast.GetPropertyByID(param2[0],true);
                    mNewReplaceRuneView._SX1Des.text = Param.Split('|')[0];
                    mNewReplaceRuneView._SX1Value.text = Param.Split('|')[1];
                }
                else if (param2.Length == 2)
                {
                    // With two ids, the second row is shown again, since a previous rune may have
                    // hidden it.
                    mNewReplaceRuneView._SX2Des.gameObject.SetActive(true);
                    Param = RuneDataContrast.GetPropertyByID(param2[0], true);
                    mNewReplaceRuneView._SX1Des.text = Param.Split('|')[0];
                    mNewReplaceRuneView._SX1Value.text = Param.Split('|')[1];

                    Param = RuneDataContrast.GetPropertyByID(param2[1],true);
                    mNewReplaceRuneView._SX2Des.text = Param.Split('|')[0];
                    mNewReplaceRuneView._SX2Value.text = Param.Split('|')[1];
                }
                else
                {
                    // More than two ids logs an error and leaves both rows holding the previous
                    // rune's text.
                    Debug.LogError(RunePanelProxy.MyRuneItems[i].id + "没有Param2?");
                }
            }
        }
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
        mNewReplaceRuneView = null;
        mNewReplaceRuneViewData = null;
    }
}

/////////////////////////////////////////////////////////////////
/// <summary>
///   新的符文替换界面
/// </summary>
public class NewRuneChangeView : BaseScriptView
{
    public GameObject _exit;
    public Transform _this;
    public UILabel _des;
    public UISprite _desbg;
    public UIScrollView _sv;
    public UIGrid _grid;

    public NewRuneChangeView(GameObject viewObj) : base(viewObj)
    {
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _this = _viewSkin.GetSingleProperty("_this") as Transform;
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
        _desbg = _viewSkin.GetSingleProperty("_desbg") as UISprite;
        _sv = _viewSkin.GetSingleProperty("_sv") as UIScrollView;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class NewRuneChangeViewData : IMessageHandler, IUIData
{
    public NewRuneChangeViewData()
    {
    }

    #region Event handling functions that can be polymerized by interface IMessageHandler.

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

/// <summary>
///   新符文替换 控制器
/// </summary>
public class NewRuneChangeProxy : FrameBase.BaseViewProxy
{
    private NewRuneChangeView mNewRuneChangeView;
    private NewRuneChangeViewData mNewRuneChangeViewData;
    /// <summary>
    /// Pool of replace cells sized to the grid's child count in OnInit. SetRuneList never fills
    /// more than this.
    /// </summary>
    private NewReplaceRuneProxy[] mPres;

    public NewRuneChangeProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new NewRuneChangeView(obj);
        mNewRuneChangeView = (NewRuneChangeView) mView;

        int runeCount = mNewRuneChangeView._grid.transform.childCount;
        mPres = new NewReplaceRuneProxy[runeCount];
        for (int i = 0; i < runeCount; i++)
        {
            var runeone = new NewReplaceRuneProxy();
            runeone.OnInit(mNewRuneChangeView._grid.transform.GetChild(i).gameObject);
            mPres[i] = runeone;
        }
        UIEventListener.Get(mNewRuneChangeView._exit).onClick = OnClickExit;

        OnOpen();
    }

    public void SetPanelDepth(int depth)
    {
        // Sets the depth to depth + 2 right away, without waiting. The panel must already exist,
        // unlike NewMakeRuneProxy.SetDepth, which polls for it.
        mNewRuneChangeView._sv.panel.depth = depth + 2;
    }

    private void OnClickExit(GameObject go)
    {
        // Exit only calls NewFabricationProxy.Instance: it plays the tween with false and calls
        // SetClick(0). It does not close this proxy itself.
        NewFabricationProxy.Instance.PlayeTweenChnage(false);
        NewFabricationProxy.Instance.SetClick(0);
    }

    public void SetData(string des, bool local = false)
    {
        mNewRuneChangeView._des.text = des;
        // local = true moves the _this transform to x = -435. Otherwise it goes back to the parent
        // origin.
        if (local)
        {
            (mNewRuneChangeView._this).localPosition = new Vector3(-435, 0, 0);
        }
        else
        {
            (mNewRuneChangeView._this).localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// A null or empty list closes every cell. Otherwise it opens and fills min(count, pool size)
    /// cells and closes the rest. With 3 ids and 8 cells, cells 0 to 2 are filled. With 10 ids and
    /// 8 cells, ids 8 and 9 are dropped.
    /// </summary>
    public void SetRuneList([CanBeNull] List<string> Str = null)
    {
        int maxcount = mPres.Length;
        if ((Str == null) || (Str.Count == 0))
        {
            for (int i = 0; i < maxcount; i++)
            {
                mPres[i].OnClose();
            }
        }
        else
        {
            int count = Str.Count;
            if (count > maxcount)
            {
                count = maxcount;
            }
            for (int i = 0; i < count; i++)
            {
                mPres[i].OnOpen();
                mPres[i].SetData(Str[i]);
            }
            for (int i = count; i < maxcount; i++)
            {
                mPres[i].OnClose();
            }
        }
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
        // OnClose runs before the cells are destroyed. Each cell is destroyed and its slot nulled
        // before the pool is dropped.
        OnClose();
        for (int i = 0, len = mPres.Length; i < len; i++)
        {
            mPres[i].OnDestroy();
            mPres[i] = null;
        }
        mPres = null;
        base.OnDestroy();

        mNewRuneChangeView = null;
        mNewRuneChangeViewData = null;
    }
}
///////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
///   新的符文View
/// </summary>
public class NewRuneGoodView : BaseScriptView
{
    public UISprite _icon;
    public UISprite _iconbg;
    public UISprite _rank;
    public UILabel _num;
    public UILabel _name;
    public UILabel _SX1name;
    public UILabel _SX1value;
    public UILabel _SX2name;
    public UILabel _SX2value;
    public GameObject _this;

    public NewRuneGoodView(GameObject viewObj) : base(viewObj)
    {
        // Fetched from the skin by name. OnClickThis later reads _iconbg, _rank and the property
        // labels back as data.
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _iconbg = _viewSkin.GetSingleProperty("_iconbg") as UISprite;
        _rank = _viewSkin.GetSingleProperty("_rank") as UISprite;
        _num = _viewSkin.GetSingleProperty("_num") as UILabel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _SX1name = _viewSkin.GetSingleProperty("_SX1name") as UILabel;
        _SX1value = _viewSkin.GetSingleProperty("_SX1value") as UILabel;
        _SX2name = _viewSkin.GetSingleProperty("_SX2name") as UILabel;
        _SX2value = _viewSkin.GetSingleProperty("_SX2value") as UILabel;
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class NewRuneGoodViewData : IMessageHandler, IUIData
{
    public NewRuneGoodViewData()
    {
    }

    #region Event handling functions that can be polymerized by interface IMessageHandler.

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

/// <summary>
/// 新的符文的控制器
/// </summary>
public class NewRuneGoodProxy : FrameBase.BaseViewProxy
{
    private NewRuneGoodView mNewRuneGoodView;
    private NewRuneGoodViewData mNewRuneGoodViewData;
    /// <summary>
    /// Ids of unequipped bag items whose goodsId equals mData.assert. GetGoodsRuneNum clears and
    /// refills this same list object, and OnClickThis passes that object to the buy/sell panel.
    /// </summary>
    private List<string> SameRunesID = new List<string>();
    private Dress mData;
    /// <summary>
    /// Set only when SetProperties finds a matching item. Otherwise it keeps the item from an
    /// earlier rune, or null before the first match.
    /// </summary>
    private Goods MyGood;
    public NewRuneGoodProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new NewRuneGoodView(obj);
        mNewRuneGoodView = (NewRuneGoodView) mView;
        UIEventListener.Get(mNewRuneGoodView._this).onClick = OnClickThis;
        OnOpen();
    }

    private void OnClickThis(GameObject go)
    {
        // Whether the second property is sent depends on whether its label is active. The values
        // are read back from the labels, not recomputed. Both branches take the second '|' piece
        // of mData.obtainParam and of MyGood.param3, so each string needs at least one '|'.
        if (mNewRuneGoodView._SX2name.gameObject.activeInHierarchy)
        {
            RuneBuyOrSellProxy.Instance.SetData(SameRunesID,
                mData.id, mData.name, mData.icon, mNewRuneGoodView._iconbg.spriteName,
                mNewRuneGoodView._rank.spriteName, mData.obtainParam.Split('|')[1],
                MyGood.param3.Split('|')[1],
                mNewRuneGoodView._SX1name.text, mNewRuneGoodView._SX1value.text,
                mNewRuneGoodView._SX2name.text, mNewRuneGoodView._SX2value.text);
        }
        else
        {
            RuneBuyOrSellProxy.Instance.SetData(SameRunesID,
                mData.id, mData.name, mData.icon, mNewRuneGoodView._iconbg.spriteName,
                mNewRuneGoodView._rank.spriteName, mData.obtainParam.Split('|')[1],
                MyGood.param3.Split('|')[1],
                mNewRuneGoodView._SX1name.text, mNewRuneGoodView._SX1value.text,
                string.Empty, string.Empty);
        }
    }

    public void SetData(Dress data)
    {
        // mData must be set before ByLvToSpr and the helpers below, because they read it. Icon and
        // background come from the goods record, and the name comes from the dress.
        mData = data;
        Goods temp = FrameBase.Singleton<GoodsDataManager>.Instance
            .GetGoodsID(FrameBase.Singleton<DressDataManager>.Instance.GetAssetByID(mData.id));
        mNewRuneGoodView._icon.spriteName = temp.Icon;
        mNewRuneGoodView._iconbg.spriteName = temp.param4;
        mNewRuneGoodView._rank.spriteName = ByLvToSpr();
        mNewRuneGoodView._name.text = data.name;

        SetProperties();
        GetGoodsRuneNum();
    }

    private void GetGoodsRuneNum()
    {
        // Matches goodsId directly against mData.assert, where NewReplaceRuneProxy.SetData maps
        // each asset back through GetIDByAsset. For example, four matching items with one equipped
        // give 3.
        int maxNum = GlobalBagManager.BagRune.Count;
        SameRunesID.Clear();
        for (int i = 0; i < maxNum; i++)
        {
            if ((GlobalBagManager.BagRune[i].goodsId == mData.assert)
                && (GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id) == false))
            {
                SameRunesID.Add(GlobalBagManager.BagRune[i].id);
            }
        }
        mNewRuneGoodView._num.text = SameRunesID.Count + string.Empty;
    }

    /// <summary>
    /// Levels 1 to 6 return RuneGrade1 to RuneGrade6. Any other level returns an empty sprite name.
    /// </summary>
    private string ByLvToSpr()
    {
        if (mData.level == 1)
        {
            return TextData.RuneGrade1;
        }
        if (mData.level == 2)
        {
            return TextData.RuneGrade2;
        }
        if (mData.level == 3)
        {
            return TextData.RuneGrade3;
        }
        if (mData.level == 4)
        {
            return TextData.RuneGrade4;
        }
        if (mData.level == 5)
        {
            return TextData.RuneGrade5;
        }
        if (mData.level == 6)
        {
            return TextData.RuneGrade6;
        }
        return string.Empty;
    }

    /// <summary>
    /// 设置该符文属性
    /// </summary>
    private void SetProperties()
    {
        // Same parsing as NewReplaceRuneProxy.SetInfo, but keyed on mData.assert. It keeps the
        // matched item in MyGood for OnClickThis.
        for (int i = 0, len = RunePanelProxy.MyRuneItems.Count; i < len; i++)
        {
            if (RunePanelProxy.MyRuneItems[i].id == mData.assert)
            {
                MyGood = RunePanelProxy.MyRuneItems[i];
                string[] param2 = RunePanelProxy.MyRuneItems[i].param2.Split(';');
                if (param2.Length == 1)
                {
                    mNewRuneGoodView._SX2name.gameObject.SetActive(false);
                    string[] temp = RuneDataContrast.GetPropertyByID(param2[0],true).Split('|');
                    mNewRuneGoodView._SX1name.text = temp[0];
                    mNewRuneGoodView._SX1value.text = temp[1];
                }
                else if (param2.Length == 2)
                {
                    mNewRuneGoodView._SX2name.gameObject.SetActive(true);
                    string[] temp1 = RuneDataContrast.GetPropertyByID(param2[0],true).Split('|');
                    mNewRuneGoodView._SX1name.text = temp1[0];
                    mNewRuneGoodView._SX1value.text = temp1[1];

                    string[] temp2 = RuneDataContrast.GetPropertyByID(param2[1],true).Split('|');
                    mNewRuneGoodView._SX2name.text = temp2[0];
                    mNewRuneGoodView._SX2value.text = temp2[1];
                }
                else
                {
                    Debug.LogError(RunePanelProxy.MyRuneItems[i].id + "没有Param2?");
                }
            }
        }
    }

    private void TransmiyDreeIDToPre(object obj)
    {
        // The event argument is compared as a string with mData.id. Only cells showing that rune
        // recount their copies.
        if (obj.ToString() == mData.id)
        {
            GetGoodsRuneNum();
        }
    }

    public override void OnOpen()
    {
        // The recount listener is added on open and removed in OnClose. OnInit opens each cell
        // once, and NewMakeRuneProxy.SetBtn opens each cell again every time it fills it.
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(
            GameEventDefine.Action_TransmiyDreeIDToPre,
            TransmiyDreeIDToPre);
        base.OnOpen();
    }

    public override void OnClose()
    {
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(
            GameEventDefine.Action_TransmiyDreeIDToPre,
            TransmiyDreeIDToPre);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the event listener is removed before base teardown.
        OnClose();
        base.OnDestroy();
        mNewRuneGoodView = null;
        mNewRuneGoodViewData = null;
    }
}

public class NewRuneShowViewData : IMessageHandler, IUIData
{
    /// <summary>
    /// Every IMessageHandler method here has an empty body.
    /// </summary>
    public NewRuneShowViewData()
    {
    }

    #region Event handling functions that can be polymerized by interface IMessageHandler.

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
