/*
 * Drives a multi-day login reward panel: eight day buttons, a reward area that switches between a
 * three-slot item grid, one large sprite and a dress display, plus a claim button. OnInit builds
 * the view, wires clicks, sizes the backgrounds, requests effects and ends by calling OnOpen,
 * which selects a day through SetBtn. SetBtn stores the day in ClickBtn, lets SetCommon restyle
 * the buttons and the claim state, then fills the reward area for that day. A claim click compares
 * ClickBtn with GlobalMessageHandler.GetTimes before sending a request, and SuccessGetAward later
 * shows a popup for the received good and reselects a day. When the slide tween finishes, a
 * coroutine renders day 8 dress previews into the grid slots through a camera capture; ClickBtn,
 * Choose and dres are shared between these paths.
 */
using System.Collections;
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

public class LoginMoreDayProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so it is non-null only while this panel exists;
    /// other code reaches SetSelec and SuccessGetAward through it.
    /// </summary>
    public static LoginMoreDayProxy Instance;
    private LoginMoreDayView mLoginMoreDayView;
    private LoginMoreDayViewData mLoginMoreDayViewData;
    /// <summary>
    /// The three per-day arrays are indexed by day minus one and filled by InitItem; their length
    /// of 8 also bounds the day chosen in OnOpen.
    /// </summary>
    UISprite[] BtnSpr = new UISprite[8];
    UILabel[] BtnLab = new UILabel[8];
    GameObject[] BtnRed = new GameObject[8];
    /// <summary>
    /// Allocated with three slots in OnInit; every grid fill stops at this length and closes any
    /// slot left without data.
    /// </summary>
    LoginItemProxy[] GoodItems;//依次为6个物品
    /// <summary>
    /// Becomes true only at the end of SetTextureBuItem, after which later tween finishes no longer
    /// start the preview coroutine.
    /// </summary>
    bool LoadOver = false;
    /// <summary>
    /// Waits 0.1 seconds; the single instance is reused by every yield in SetTextureBuItem.
    /// </summary>
    private readonly WaitForSeconds waitFrame = new WaitForSeconds(0.1f); //一帧等待时间
    /// <summary>
    /// Camera position and rotation passed to both CaptureScreen and GetTexture, so the coroutine
    /// and SetSelectSnake render previews from the same pose.
    /// </summary>
    private static Vector3 _CameraPos = new Vector3(10.14f, 113.92f, -0.18f);//摄像机位置
    private static Vector3 _CameraRotate = new Vector3(90, 90, 0);//摄像机角度

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="obj"></param>
    public override void OnInit(GameObject obj)
    {
        // mView is the base class reference; the cast keeps a typed copy for the view's named
        // widgets.
        mView = new LoginMoreDayView(obj);
        mLoginMoreDayView = mView as LoginMoreDayView;
        mLoginMoreDayViewData = new LoginMoreDayViewData();
        // Paired with UnRegistMessageHandler in OnDestroy.
        mLoginMoreDayViewData.RegistMessageHandler();
        // Button at index i is day i + 1: the click handlers below call SetBtn(1) for _item0 up to
        // SetBtn(8) for _item7.
        InitItem(mLoginMoreDayView._item0,0);
        InitItem(mLoginMoreDayView._item1, 1);
        InitItem(mLoginMoreDayView._item2, 2);
        InitItem(mLoginMoreDayView._item3, 3);
        InitItem(mLoginMoreDayView._item4, 4);
        InitItem(mLoginMoreDayView._item5, 5);
        InitItem(mLoginMoreDayView._item6, 6);
        InitItem(mLoginMoreDayView._item7, 7);
        UIEventListener.Get(mLoginMoreDayView._item0).onClick += OnClickItem0;
        UIEventListener.Get(mLoginMoreDayView._item1).onClick += OnClickItem1;
        UIEventListener.Get(mLoginMoreDayView._item2).onClick += OnClickItem2;
        UIEventListener.Get(mLoginMoreDayView._item3).onClick += OnClickItem3;
        UIEventListener.Get(mLoginMoreDayView._item4).onClick += OnClickItem4;
        UIEventListener.Get(mLoginMoreDayView._item5).onClick += OnClickItem5;
        UIEventListener.Get(mLoginMoreDayView._item6).onClick += OnClickItem6;
        UIEventListener.Get(mLoginMoreDayView._item7).onClick += OnClickItem7;
        UIEventListener.Get(mLoginMoreDayView._Exit).onClick += OnClickExit;

        UIEventListener.Get(mLoginMoreDayView._GetBtn.gameObject).onClick += OnClickGetBtn;
        // Press and release on the single sprite show and hide a goods preview; see OnPressSingle.
        UIEventListener.Get(mLoginMoreDayView._SingleSpr.gameObject).onPress += OnPressSingle;
        // Each time the slide tween finishes, OnFinished may start the preview rendering.
        mLoginMoreDayView._TweenPos.AddOnFinished(OnFinished);
        // Must be allocated before InitGoodItem stores the proxies by index.
        GoodItems = new LoginItemProxy[3];
        InitGoodItem(mLoginMoreDayView._GoodItem0, 0);
        InitGoodItem(mLoginMoreDayView._GoodItem1, 1);
        InitGoodItem(mLoginMoreDayView._GoodItem2, 2);

        // Both backgrounds are sized to the screen times the UI scale factor, rounded up; for
        // example a 1080 pixel high screen with a factor of 0.7 gives CeilToInt(756) = 756.
        var scale = UIManager.Instance.GetScalePre();

        var _height = (int)(Mathf.CeilToInt(Screen.height * scale));
        mLoginMoreDayView._bgs.height = _height;
        mLoginMoreDayView._bg.height = _height;

        var _width = (int)(Mathf.CeilToInt(Screen.width * scale));
        mLoginMoreDayView._bgs.width = _width;
        mLoginMoreDayView._bg.width = _width;

        // Scale is reset to one so the pixel sizes set above are the drawn sizes.
        mLoginMoreDayView._bg.transform.localScale = Vector3.one;
        mLoginMoreDayView._bgs.transform.localScale = Vector3.one;
        // Lets the OnOpen call at the end of this method run even if the view already reports
        // itself open.
        isFirst = true;
        Instance = this;

        // Effects load asynchronously; the callback receives the instance and the trailing
        // arguments as data, here the parent transform and a render offset of 1.
        ResourceManager.Instance.LoadEffect("Q_Effect076", LoadType.Type_UnFightEffect,
            LoadBtnCenter, TextData.Asset_Prefab, mLoginMoreDayView._effectbg.transform, 1 );
        // This effect uses LoadBtnCenter1, whose data is the parent, a separate widget object for
        // the render queue, and an offset of -1.
        ResourceManager.Instance.LoadEffect("Q_Effect078", LoadType.Type_UnFightEffect,
    LoadBtnCenter1, TextData.Asset_Prefab, mLoginMoreDayView._wingbg.transform, mLoginMoreDayView._rightwing,-1);

        ResourceManager.Instance.LoadEffect("Q_Effect079", LoadType.Type_UnFightEffect,
            LoadBtnCenter, TextData.Asset_Prefab, mLoginMoreDayView._rightwing.transform, 1);

        ResourceManager.Instance.LoadEffect("Q_Effect079", LoadType.Type_UnFightEffect,
           LoadBtnCenter, TextData.Asset_Prefab, mLoginMoreDayView._leftwing.transform, 1);

        ResourceManager.Instance.LoadEffect("Q_Effect077", LoadType.Type_UnFightEffect,
            LoadBtnCenter, TextData.Asset_Prefab, mLoginMoreDayView._TweenPos.transform, 1);

        // Called last, after every widget, slot and listener above exists, since SetBtn uses all
        // of them.
        OnOpen();
    }

    /// <summary>
    /// Runs on every tween finish, but the LoadOver guard stops new runs once preview rendering has
    /// completed.
    /// </summary>
    void OnFinished()
    {
        if (!LoadOver)
        {
            // The coroutine is started on GameManager.Instance rather than on this proxy.
            GameManager.Instance.StartCoroutine(SetTextureBuItem());
        }
    }
    /// <summary>
    /// Effect load callback: data[0] is the parent transform, data[1] the GameObject given as
    /// basewidget, data[2] the int render offset.
    /// </summary>
    void LoadBtnCenter1(GameObject obj, params object[] data)//挂载点位置
    {
        Transform _parent = data[0] as Transform;
        Transform child = obj.transform;
        child.SetParent(_parent.transform);
        child.localPosition = CommonUtil.V3Zero;
        child.localScale = Vector3.one;
        var count = child.childCount;
        var ppp = data[1] as GameObject;
        var cccc = (int)data[2];
        // Only direct children of the effect get a UIEffectQueue; deeper descendants are left as
        // loaded.
        for (int i = 0; i < count; i++)
        {
            var childs = child.GetChild(i);
            var queue = childs.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = ppp;
            queue.rendererOffset = cccc;
        }
    }
    /// <summary>
    /// Same as LoadBtnCenter1 except data holds only the parent and the offset, and the parent
    /// itself becomes each child's basewidget.
    /// </summary>
    void LoadBtnCenter(GameObject obj, params object[] data)//挂载点位置
    {
        Transform _parent = data[0] as Transform;
        Transform child = obj.transform;
        child.SetParent(_parent.transform);
        child.localPosition = CommonUtil.V3Zero;
        child.localScale = Vector3.one;
        var count = child.childCount;
        var cccc = (int)data[1];
        for (int i = 0; i < count; i++)
        {
            var childs = child.GetChild(i);
            var queue = childs.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = _parent.gameObject;
            queue.rendererOffset = cccc;
        }
    }
    /// <summary>
    /// 按下奖池
    /// </summary>
    /// <param name="go"></param>
    /// <param name="press"></param>
    void OnPressSingle(GameObject go, bool press)
    {
        // FirPress makes the preview open once per press. Only days 5 and 6 activate _SingleSpr
        // and clear the flag in SetBtn, so a press there shows the first goods id of that day's
        // list.
        if (press && !FirPress)
        {
            FirPress = true;
            if(IsPlane)
            {
                // Takes the id before the first '|' of the first ';' entry; for an item string
                // "1001|2;1002|1" this passes "1001".
                GoodShowProxy.Instance.SetData(LoginPrizeManager.Instance.GetItems(ClickBtn).Split(';')[0].Split('|')[0]);
            }
            else
            {
                GoodShowProxy.Instance.SetData(LoginPrizeManager.Instance.GetItems(ClickBtn).Split(';')[0].Split('|')[0]);
            }
        }
        // Release always clears the flag and closes the preview, so the next press opens it again.
        if (!press)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    /// <summary>
    /// Renders a preview for each grid slot from day 8's choose list: load the dress into UISnake,
    /// wait, then capture if UISnake is ready. When it is not ready, the slot is retried without
    /// loading the dress again, until a capture succeeds.
    /// </summary>
    IEnumerator SetTextureBuItem()
    {
        yield return waitFrame;
        bool HaveCreat = true;
        for (int i = 0; i < GoodItems.Length; i++)
        {
            if (HaveCreat)
            {
                // Indexing str[i] requires day 8's choose list to have at least as many entries as
                // GoodItems has slots.
                var str = LoginPrizeManager.Instance.GetChooseItems(8).Split(';');
                dres = DressDataManager.Instance.GetDressID(GoodsDataManager.Instance.GetGoodParam1(str[i].Split('|')[0]));
                SetStaticTexture(dres,0);
            }
            yield return waitFrame;
            if (UISnake.Instance.mCanCreate)
            {
                HaveCreat = true;
                var snakes = CamerManager.Instance.CaptureScreen(0, "UISnake", 20, _CameraPos, _CameraRotate, CameraClearFlags.SolidColor, 0);
                GoodItems[i].SetTexturePic(snakes);
            }
            else
            {
                // Together with the loop's i++ this repeats the same slot; HaveCreat false skips
                // the reload on the retry.
                i = i - 1;
                HaveCreat = false;
            }
            yield return waitFrame;
        }
        // If day 8 is the day on screen, its slots are refilled with SetData after the captures,
        // showing up to three entries and closing unused slots.
        if (ClickBtn == 8)
        {
            var sstt = LoginPrizeManager.Instance.GetChooseItems(ClickBtn).Split(';');
            if (sstt.Length > GoodItems.Length)
            {
                for (int i = 0, length = GoodItems.Length; i < length; i++)
                {
                    GoodItems[i].OnOpen();
                    GoodItems[i].SetData(sstt[i], true, i, 8);
                }
            }
            else
            {
                var length = sstt.Length;
                for (int i = 0; i < length; i++)
                {
                    GoodItems[i].OnOpen();
                    GoodItems[i].SetData(sstt[i], true, i, 8);
                }
                for (int i = length; i < GoodItems.Length; i++)
                {
                    GoodItems[i].OnClose();
                }
            }
        }
        // The render texture camera is reopened once all slots have been captured.
        CamerManager.Instance.OpenmRenderTextureCamera();
        LoadOver = true;
    }
    /// <summary>
    /// Only dresses with type 1 load into UISnake; null and other types leave it unchanged. For
    /// level above 1 the asset field holds ';' separated names and Rank picks one, so "a;b;c" with
    /// Rank 0 loads "a".
    /// </summary>
    public void SetStaticTexture(Dress good, int Rank = 0)
    {//图集显示
        if (good == null)
        {
            return;
        }
        if (good.type == 1)//图集
        {
            if (good.level > 1)
            {
                UISnake.Instance.Init(good.assert.Split(';')[Rank], string.Empty, string.Empty, 0, string.Empty,
                    string.Empty, 0);
            }
            else
            {
                UISnake.Instance.Init(good.assert, string.Empty, string.Empty, 0, string.Empty, string.Empty, 0);
            }
        }
    }
    /// <summary>
    /// Loads one day 8 option into UISnake and sets that slot's picture from GetTexture at once,
    /// without the readiness check or waits used by the coroutine.
    /// </summary>
    public void SetSelectSnake(int ChoseIndex)
    {
        var str = LoginPrizeManager.Instance.GetChooseItems(8).Split(';');
        dres = DressDataManager.Instance.GetDressID(GoodsDataManager.Instance.GetGoodParam1(str[ChoseIndex].Split('|')[0]));
        SetStaticTexture(dres,0);
        GoodItems[ChoseIndex].SetTexturePic(CamerManager.Instance.GetTexture(0, "UISnake", 20, _CameraPos, _CameraRotate,
                    CameraClearFlags.SolidColor, 0));
    }
    /// <summary>
    /// Index of the picked option in a choose list, or -1 for no pick; SetBtn, OnOpen, InitSetBtn
    /// and SuccessGetAward reset it.
    /// </summary>
    int Choose = -1;
    /// <summary>
    /// Records the pick for the claim request and forwards it only to slots whose view is open.
    /// </summary>
    public void SetSelec(int ChoseIndex)
    {
        Choose = ChoseIndex;
        for (int i = 0, length = GoodItems.Length; i < length; i++)
        {
            if (GoodItems[i].mView.IsOpen())
            {
                GoodItems[i].SetSelect(ChoseIndex);
            }
        }
    }
    /// <summary>
    /// 物品展示
    /// </summary>
    /// <param name="go"></param>

    void InitGoodItem(GameObject go, int index)
    {
        LoginItemProxy proxy = new LoginItemProxy();
        proxy.OnInit(go);
        GoodItems[index] = proxy;
    }

    /// <summary>
    /// GetTimes is the number of days already claimed, so only day GetTimes + 1 can be claimed.
    /// With GetTimes = 2, day 3 sends a request, day 5 shows the claim-earlier tip and day 1 shows
    /// the already-claimed tip. Reward type "1" needs a pick in Choose; other types send -1.
    /// </summary>
    void OnClickGetBtn(GameObject go) //领取
    {
        if (GlobalMessageHandler.GetTimes+1 == ClickBtn)
        {
            if (LoginPrizeManager.Instance.GetItemType(ClickBtn) == "1")
            {
                if (Choose == -1)
                {
                    TipsProxy.Instance.SetData("请选择一个物品");
                }
                else
                {
                    NetMessageSendManager.Instance.SendLoginRewardGet(ClickBtn, Choose);
                }
            }
            else
            {
                NetMessageSendManager.Instance.SendLoginRewardGet(ClickBtn, -1);
            }
        }
        else if (ClickBtn > GlobalMessageHandler.GetTimes + 1)
        {
            TipsProxy.Instance.SetData("请领取之前奖励");
        }
        else
        {
            TipsProxy.Instance.SetData("已领取");
        }
    }

    /// <summary>
    /// UISnake is cleared before the panel closes so no preview is left loaded.
    /// </summary>
    void OnClickExit(GameObject go)
    {
        UISnake.Instance.Clear();
        UIManager.Instance.CloseUI(UI_SkinID.UI_LoginMordDay);
    }

    /// <summary>
    /// Day numbers passed to SetBtn start at 1, one above the button's array index.
    /// </summary>
    void OnClickItem0(GameObject go)
    {
        SetBtn(1);
    }
    void OnClickItem1(GameObject go)
    {
        SetBtn(2);
    }
    void OnClickItem2(GameObject go)
    {
        SetBtn(3);
    }
    void OnClickItem3(GameObject go)
    {
        SetBtn(4);
    }
    void OnClickItem4(GameObject go)
    {
        SetBtn(5);
    }
    void OnClickItem5(GameObject go)
    {
        SetBtn(6);
    }
    void OnClickItem6(GameObject go)
    {
        SetBtn(7);
    }
    void OnClickItem7(GameObject go)
    {
        SetBtn(8);
    }

    /// <summary>
    /// Each day button needs a UISprite, a UILabel beneath it and a child named "Sprite" used as
    /// its red dot.
    /// </summary>
    void InitItem(GameObject go, int index)
    {
        BtnSpr[index] = go.GetComponent<UISprite>();
        BtnLab[index] = go.GetComponentInChildren<UILabel>();
        BtnRed[index] = go.transform.Find("Sprite").gameObject;
    }

    /// <summary>
    /// Restyles every day button and sets the claim area for ClickBtn. Red dots mark days that have
    /// been reached but not claimed, meaning indices from GetTimes to LoginTimes - 1; with
    /// LoginTimes = 4 and GetTimes = 1, days 2 to 4 get dots.
    /// </summary>
    void SetCommon(int Btn)
    {
        var l = BtnSpr.Length;
        for (int i = 0; i < l; i++)
        {
            BtnRed[i].SetActive(false);
            if (GlobalMessageHandler.GetTimes < GlobalMessageHandler.LoginTimes ) //本次领取
            {
                if (i < GlobalMessageHandler.LoginTimes && i >= GlobalMessageHandler.GetTimes ) //小于时间，大于时间
                {
                    BtnRed[i].SetActive(true);
                }
            }
             
            // Btn is one-based, so the selected day's button is index Btn - 1.
            if (Btn - 1 == i) //该选择
            {
                BtnSpr[i].spriteName = TextData.LoginDatClickDown;
                BtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                BtnLab[i].effectColor = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickDownEffectColor);
            }
            else
            {
                BtnSpr[i].spriteName = TextData.LoginDatClickUp;
                BtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickDownColor);
                BtnLab[i].effectColor = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickUpEffectColor);
            }
        }
        // Three claim states: day reached but unclaimed shows an active button, day already
        // claimed shows a used button, and a day not yet reached hides the button and shows
        // _NoGetObj. These checks read ClickBtn, which SetBtn sets to Btn before calling here.
        if (GlobalMessageHandler.LoginTimes >= ClickBtn && GlobalMessageHandler.GetTimes < ClickBtn)
        {
            mLoginMoreDayView._GetBtn.gameObject.SetActive(true);
            mLoginMoreDayView._NoGetObj.SetActive(false);
            mLoginMoreDayView._GetBtn.spriteName = TextData.LoginDatGetBtnCan;
            mLoginMoreDayView._GetBtnLab.text = "领取奖励";
            mLoginMoreDayView._GetBtnLab.color =
                ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnCanColor);
        }
        else if(GlobalMessageHandler.GetTimes >= ClickBtn)
        {
            mLoginMoreDayView._GetBtn.gameObject.SetActive(true);
            mLoginMoreDayView._NoGetObj.SetActive(false);
            mLoginMoreDayView._GetBtn.spriteName = TextData.LoginDatGetBtnNoCan;
            mLoginMoreDayView._GetBtnLab.text = "已领取";
            mLoginMoreDayView._GetBtnLab.color =
                ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnNoCanColor);
        }
        else //未领取
        {
            mLoginMoreDayView._GetBtn.gameObject.SetActive(false);
            mLoginMoreDayView._NoGetObj.SetActive(true);
        }
        //底下
        var des = LoginPrizeManager.Instance.GetDes(ClickBtn);
        // The description is a sprite name for the day; an empty result hides the widget.
        if (!string.IsNullOrEmpty(des))
        {
            mLoginMoreDayView._Des.gameObject.SetActive(true);
            mLoginMoreDayView._Des.spriteName = des;
            mLoginMoreDayView._Des.MakePixelPerfect();
        }
        else
        {
            mLoginMoreDayView._Des.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// GoodID feeds LoadPopGoodShowOver and DressInfo feeds OnClickGetGoodsSureBtn; both are set in
    /// SuccessGetAward before any popup can call back.
    /// </summary>
    string GoodID;
    Protocol.PsDressInfo DressInfo;
    /// <summary>
    /// Both lists are cleared and refilled before each popup, so they only ever hold the entry of
    /// the latest reward.
    /// </summary>
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();
    private List<Protocol.PsDressInfo> mdress = new List<Protocol.PsDressInfo>();
    /// <summary>
    /// Sends a request to use the dress found for the last reward.
    /// </summary>
    void OnClickGetGoodsSureBtn ()//使用
    {
        NetMessageSendManager.Instance.GetDressUse(DressInfo.id, true);
    }
    /// <summary>
    /// Popup load callbacks fill the popup once it exists, with the same data the direct path uses
    /// when the popup is already loaded.
    /// </summary>
    void LoadPopShowOver(UIInfo go)
    {
        PopShopProxy.Instance.SetTwoData(dres, 0, dres.name, OnClickGetGoodsSureBtn, null);
    }
    void LoadPopGoodShowOver(UIInfo go)
    {
        PopGoodsShowProxy.Instance.SetFinalBoxShow(GoodID, Vector3.zero);
    }
    /// <summary>
    /// Shows the reward popup for the day numbered GetTimes. Type "1" takes the picked entry from
    /// the choose list, type "2" the item list. A goods type of 1 shows a dress popup, 5 shows a
    /// goods show, and anything else shows a description popup.
    /// </summary>
    public void SuccessGetAward() //成功拿到奖励指示
    {
        Debug.Log("收到");
        if (LoginPrizeManager.Instance.GetItemType(GlobalMessageHandler.GetTimes) == "1")//多选
        {
            // Choose must be a valid index into this list; SetSelec supplies it before the claim
            // is sent.
            var str = LoginPrizeManager.Instance.GetChooseItems(GlobalMessageHandler.GetTimes).Split(';')[Choose];
            var id = str.Split('|')[0];
            GoodID = id;
            var numb = str.Split('|')[1];
            if (GoodsDataManager.Instance.GetGoodsType(id) == 1)//装备
            {
                dres = DressDataManager.Instance.GetDressID(GoodsDataManager.Instance.GetGoodParam1(id));

                // The loop does not stop early, so the last DressList entry with a matching dress
                // id is the one kept.
                for (int i = 0, length = GlobalBagManager.DressList.Count; i < length; i++)
                {
                    if (GlobalBagManager.DressList[i].dressId == dres.id)
                    {
                        DressInfo = GlobalBagManager.DressList[i];
                        Debug.Log("1213");
                    }
                }
                if (DressInfo == null)
                {
                    Debug.LogError("没找到"+ GlobalMessageHandler.GetTimes + id + "===");
                }
                // Dresses of type 1, or of type 2 above level 1, go to the shop style popup;
                // others go to the pay popup with Type 4 and the dress list.
                if (dres.type == 1 || ( dres.type == 2 && dres.level > 1)) //图集
                {
                    // When the popup does not exist yet it is shown first and filled in
                    // LoadPopShowOver; otherwise it is filled at once.
                    if (PopShopProxy.Instance == null)
                    {
                        UIManager.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop, LoadPopShowOver);
                    }
                    else
                    {
                        PopShopProxy.Instance.SetTwoData(dres, 0, dres.name, OnClickGetGoodsSureBtn, null);
                    }
                }
                else//皮肤用通知
                {
                    mdress.Clear();
                    mdress.Add(DressInfo);
                    PopDes.Clear();
                    PayPopPanelProxy.Instance.GetPopGoods0.Type = 4;
                    PayPopPanelProxy.Instance.GetPopGoods0.mdress = mdress;
                    PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                    PayPopPanelProxy.Instance.SetShopData(PopDes, TextData.ShopPreCD,
                        TextData.Confirm, OnClickGetGoodsSureBtn, null);
                }
            }
            else if(GoodsDataManager.Instance.GetGoodsType(id) == 5)
            {
                if (PopGoodsShowProxy.Instance == null)
                {
                    UIManager.Instance.ShowPopUI<PopGoodsShowProxy>(UI_SkinID.UI_PopGoodsShow, LoadPopGoodShowOver);
                }
                else
                {
                    PopGoodsShowProxy.Instance.SetFinalBoxShow(id, Vector3.zero);
                }
            }
            else
            {
                PopDes.Clear();
                PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                PayPopPanelProxy.Instance.GetPopGoods0.des = str;
                PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                PayPopPanelProxy.Instance.SetSure(PopDes,null);
            }
        }
        else if (LoginPrizeManager.Instance.GetItemType(GlobalMessageHandler.GetTimes) == "2")
        {//单选
            var str1 = LoginPrizeManager.Instance.GetItems(GlobalMessageHandler.GetTimes).Split(';');
            // With more than one item in the list, a single description popup shows the whole item
            // string rather than a per-item popup.
            if (str1.Length > 1)
            {
                PopDes.Clear();
                PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                PayPopPanelProxy.Instance.GetPopGoods0.des = LoginPrizeManager.Instance.GetItems(GlobalMessageHandler.GetTimes);
                PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                PayPopPanelProxy.Instance.SetSure(PopDes,null);
            }
            else
            {
                var str = str1[0];
                var id = str.Split('|')[0];
                GoodID = id;
                var numb = str.Split('|')[1];
                if (GoodsDataManager.Instance.GetGoodsType(id) == 1)//装备
                {
                    dres = DressDataManager.Instance.GetDressID(GoodsDataManager.Instance.GetGoodParam1(id));

                    for (int i = 0, length = GlobalBagManager.DressList.Count; i < length; i++)
                    {
                        if (GlobalBagManager.DressList[i].dressId == dres.id)
                        {
                            DressInfo = GlobalBagManager.DressList[i];
                            Debug.Log("1213");
                        }
                    }
                    if (DressInfo == null)
                    {
                        Debug.LogError("没找到"+ GlobalMessageHandler.GetTimes + id + "---");
                    }
                    if (dres.type == 1 || (dres.type == 2 && dres.level > 1)) //图集
                    {
                        if (PopShopProxy.Instance == null)
                        {
                            UIManager.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop, LoadPopShowOver);
                        }
                        else
                        {
                            PopShopProxy.Instance.SetTwoData(dres, 0, dres.name, OnClickGetGoodsSureBtn, null);
                        }
                    }
                    else//皮肤用通知
                    {
                        mdress.Clear();
                        mdress.Add(DressInfo);
                        PopDes.Clear();
                        PayPopPanelProxy.Instance.GetPopGoods0.Type = 4;
                        PayPopPanelProxy.Instance.GetPopGoods0.mdress = mdress;
                        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                        PayPopPanelProxy.Instance.SetShopData(PopDes, TextData.ShopPreCD,
                            TextData.Confirm, OnClickGetGoodsSureBtn, null);
                    }
                }
                else if (GoodsDataManager.Instance.GetGoodsType(id) == 5)
                {
                    if (PopGoodsShowProxy.Instance == null)
                    {
                        UIManager.Instance.ShowPopUI<PopGoodsShowProxy>(UI_SkinID.UI_PopGoodsShow, LoadPopGoodShowOver);
                    }
                    else
                    {
                        PopGoodsShowProxy.Instance.SetFinalBoxShow(id, Vector3.zero);
                    }
                }
                else
                {
                    PopDes.Clear();
                    PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                    PayPopPanelProxy.Instance.GetPopGoods0.des = LoginPrizeManager.Instance.GetItems(GlobalMessageHandler.GetTimes);
                    PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                    PayPopPanelProxy.Instance.SetSure(PopDes,null);
                }
            }
        }
        // Clears the pick and reselects day GetTimes through SetBtn.
        Choose = -1;
        SetBtn( GlobalMessageHandler.GetTimes);
    }
    /// <summary>
    /// Blocks the press preview while true; SetBtn sets it and only days 5 and 6 clear it.
    /// </summary>
    bool FirPress = false;
    /// <summary>
    /// Set to false on day 5 and true on day 6; OnPressSingle branches on it.
    /// </summary>
    bool IsPlane = true; //平面
    /// <summary>
    /// Dress most recently looked up by the preview code or SuccessGetAward; LoadPopShowOver reads
    /// it.
    /// </summary>
    Dress dres;
    /// <summary>
    /// Selects a day from 1 to 8 and lays out its reward. Day 2 shows the dress display, days 1, 3
    /// and 4 fill the grid with SetFaxData, days 5 and 6 show one large sprite with a label, and
    /// days 7 and 8 fill the grid with choose options through SetData. Other values only update the
    /// buttons and claim area.
    /// </summary>
    public void SetBtn(int Btn)
    {
        Choose = -1;
        ClickBtn = Btn;
        SetCommon(Btn);
        FirPress = true;
        switch (Btn)
        {
            case 2:
                var items = LoginPrizeManager.Instance.GetItems(ClickBtn).Split(';');
                if (items.Length > 1)
                {
                    Debug.LogError("未处理");
                }
                else
                {
                    // Day 2 is shown only when its item list has one entry; a longer list logs an
                    // error and leaves the layout unchanged.
                    mLoginMoreDayView._DressShow.gameObject.SetActive(true);
                    mLoginMoreDayView._Grid.gameObject.SetActive(false);
                    mLoginMoreDayView._SingleSpr.gameObject.SetActive(false);
                    var good = DressDataManager.Instance.GetDress(GoodsDataManager.Instance.GetGoodParam1(items[0].Split('|')[0]));
                }
                break;
            case 1:
            case 3:
            case 4:
                var items1 = LoginPrizeManager.Instance.GetItems(ClickBtn).Split(';');
                mLoginMoreDayView._DressShow.gameObject.SetActive(false);
                mLoginMoreDayView._Grid.gameObject.SetActive(true);
                mLoginMoreDayView._SingleSpr.gameObject.SetActive(false);
                // Shows at most GoodItems.Length entries: with two entries slots 0 and 1 open and
                // slot 2 closes, and with five entries only the first three show.
                if (items1.Length > GoodItems.Length)
                {
                    for (int i = 0, length = GoodItems.Length; i < length; i++)
                    {
                        GoodItems[i].OnOpen();
                        GoodItems[i].SetFaxData(items1[i]);

                    }
                }
                else
                {
                    var length = items1.Length;
                    for (int i = 0; i < length; i++)
                    {
                        GoodItems[i].OnOpen();
                        GoodItems[i].SetFaxData(items1[i]);

                    }
                    for (int i = length; i < GoodItems.Length; i++)
                    {
                        GoodItems[i].OnClose();
                    }
                }
                // Asks the grid to lay out its children again after slots were opened or closed.
                mLoginMoreDayView._Grid.repositionNow = true;
                break;
            case 5:
                FirPress = false;
                IsPlane = false;
                var items2 = LoginPrizeManager.Instance.GetItems(ClickBtn).Split(';');
                mLoginMoreDayView._DressShow.gameObject.SetActive(false);
                mLoginMoreDayView._Grid.gameObject.SetActive(false);
                mLoginMoreDayView._SingleSpr.gameObject.SetActive(true);
                string good5 = items2[0].Split('|')[0];
                var NumBer = items2[0].Split('|')[1];
                var texture = ResourceManager.Instance.LoadResources("dl_tiyanjuan", LoadType.Type_UITex, TextData.Asset_Png) as Texture;
                mLoginMoreDayView._SingleSpr.mainTexture = texture;
                mLoginMoreDayView._SingleSpr.MakePixelPerfect();
                // The count after '|' is parsed as an int, so a non-numeric count throws; a count
                // of 3 gives the goods name followed by "X3".
                if (int.Parse(NumBer) > 1)
                {
                    mLoginMoreDayView._SingLab.text = GoodsDataManager.Instance.GetGoodsName(good5) +
                                                    "X" + NumBer;
                }
                else
                {
                    mLoginMoreDayView._SingLab.text = GoodsDataManager.Instance.GetGoodsName(good5);
                }
                break;
            case 6:
                FirPress = false;
                IsPlane = true;
                var items3 = LoginPrizeManager.Instance.GetItems(ClickBtn).Split(';');
                mLoginMoreDayView._DressShow.gameObject.SetActive(false);
                mLoginMoreDayView._Grid.gameObject.SetActive(false);
                mLoginMoreDayView._SingleSpr.gameObject.SetActive(true);
                string good6 = items3[0].Split('|')[0];
                var NumBer1 = items3[0].Split('|')[1];
                var texture1 = ResourceManager.Instance.LoadResources("Q_Effect060_2", LoadType.Type_UITex, TextData.Asset_Png) as Texture;
                mLoginMoreDayView._SingleSpr.mainTexture = texture1;
                // Day 6 sets a fixed widget size instead of calling MakePixelPerfect as day 5
                // does.
                mLoginMoreDayView._SingleSpr.width = 458;
                mLoginMoreDayView._SingleSpr.height = 346;
                if (int.Parse(NumBer1) > 1)
                {
                    mLoginMoreDayView._SingLab.text = GoodsDataManager.Instance.GetGoodsName(good6) +
                                                    "X" + NumBer1;
                }
                else
                {
                    mLoginMoreDayView._SingLab.text = GoodsDataManager.Instance.GetGoodsName(good6);

                }
                break;
            case 7: //多选
                var skins = LoginPrizeManager.Instance.GetChooseItems(ClickBtn).Split(';');
                // A choose day needs more than one option; with one the error is logged and the
                // previous layout stays.
                if (skins.Length > 1)//全部
                {
                    mLoginMoreDayView._DressShow.gameObject.SetActive(false);
                    mLoginMoreDayView._Grid.gameObject.SetActive(true);
                    mLoginMoreDayView._SingleSpr.gameObject.SetActive(false);
                    if (skins.Length > GoodItems.Length)
                    {
                        for (int i = 0, length = GoodItems.Length; i < length; i++)
                        {
                            GoodItems[i].OnOpen();
                            GoodItems[i].SetData(skins[i], true, i, 7);
                        }
                    }
                    else
                    {
                        var length = skins.Length;
                        for (int i = 0; i < length; i++)
                        {
                            GoodItems[i].OnOpen();
                            GoodItems[i].SetData(skins[i], true, i, 7);
                        }
                        for (int i = length; i < GoodItems.Length; i++)
                        {
                            GoodItems[i].OnClose();
                        }
                    }
                    mLoginMoreDayView._Grid.repositionNow = true;
                }
                else
                {
                    Debug.LogError("多选 只有一个?");
                }
                break;
            case 8:
                // Same as day 7 but reads day 8's list and passes 8 to SetData.
                var skins1 = LoginPrizeManager.Instance.GetChooseItems(ClickBtn).Split(';');
                if (skins1.Length > 1)//全部
                {
                    mLoginMoreDayView._DressShow.gameObject.SetActive(false);
                    mLoginMoreDayView._Grid.gameObject.SetActive(true);
                    mLoginMoreDayView._SingleSpr.gameObject.SetActive(false);
                    if (skins1.Length > GoodItems.Length)
                    {
                        for (int i = 0, length = GoodItems.Length; i < length; i++)
                        {
                            GoodItems[i].OnOpen();
                            GoodItems[i].SetData(skins1[i], true, i, 8);
                        }
                    }
                    else
                    {
                        var length = skins1.Length;
                        for (int i = 0; i < length; i++)
                        {
                            GoodItems[i].OnOpen();
                            GoodItems[i].SetData(skins1[i], true, i, 8);
                        }
                        for (int i = length; i < GoodItems.Length; i++)
                        {
                            GoodItems[i].OnClose();
                        }
                    }
                    mLoginMoreDayView._Grid.repositionNow = true;
                }
                else
                {
                    Debug.LogError("多选 只有一个?");
                }
                break;
        }
    }
    /// <summary>
    /// Public entry that clears the pick and reselects day GetTimes.
    /// </summary>
    public void InitSetBtn()
    {
        Choose = -1;
        SetBtn(GlobalMessageHandler.GetTimes);
    }
    bool isFirst = false;

    /// <summary>
    /// Sets PlayerInfoManager.Instance.SnakeSkin from the first worn entry (dressing == 1) that is
    /// a skin; multi-level skins pick entry level - 1, so level 2 of "a;b;c" gives "b". If no entry
    /// matches, the skin is set to the empty string.
    /// </summary>
    private void GetPlayerSnake()
    {
        for (int i = 0, length = GlobalBagManager.DressList.Count; i < length; i++)
        {
            if (GlobalBagManager.DressList[i].dressing == 1)
            {
                string id = GlobalBagManager.DressList[i].dressId;
                if (DressDataManager.Instance.IsSkin(id))
                {
                    Dress dress = DressDataManager.Instance.GetDress(id);
                    if (dress.level > 1)
                    {
                        PlayerInfoManager.Instance.SnakeSkin = dress.assert.Split(';')[GlobalBagManager.DressList[i].level - 1];
                    }
                    else
                    {
                        PlayerInfoManager.Instance.SnakeSkin = dress.assert;
                    }
                    return;
                }
            }
        }
        PlayerInfoManager.Instance.SnakeSkin = string.Empty;
    }
    /// <summary>
    /// Selected day from 1 to 8; -1 until OnOpen selects one.
    /// </summary>
    int ClickBtn = -1;
    /// <summary>
    /// Later opens return early if the view is already open, so the tweens and selection are not
    /// restarted. Otherwise both tweens restart and day GetTimes + 1 is selected while that is at
    /// most 8; with GetTimes = 3 day 4 opens, and with GetTimes = 8 day 1 opens.
    /// </summary>
    public override void OnOpen()
    {
        if (isFirst)
        {
            isFirst = false;

        }
        else
        {
            if (mLoginMoreDayView.IsOpen())
            {
                return;
            }
        }
        mLoginMoreDayView._BGTween.ResetToBeginning();//动画
        mLoginMoreDayView._BGTween.PlayForward();
        mLoginMoreDayView._TweenPos.ResetToBeginning();
        mLoginMoreDayView._TweenPos.PlayForward();
        ClickBtn = -1;
        Choose = -1;
        if (GlobalMessageHandler.GetTimes < BtnRed.Length)
        {
            SetBtn(GlobalMessageHandler.GetTimes+1);
        }
        else
        {
            SetBtn(1);
        }
        // The base open runs after the selection so the view's contents are set before it.
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// Destroys and drops each slot proxy, unregisters the message handlers, closes, then clears
    /// Instance and the view references so nothing in this panel stays reachable through them.
    /// </summary>
    public override void OnDestroy()
    {
        var l = GoodItems.Length;
        for (int i = 0; i < l; i++)
        {
            GoodItems[i].OnDestroy();
            GoodItems[i] = null;
        }
        mLoginMoreDayViewData.UnRegistMessageHandler();
        GoodItems = null;

        OnClose();
        base.OnDestroy();
        Instance = null;
        mLoginMoreDayView = null;
        mLoginMoreDayViewData = null;
    }
}
