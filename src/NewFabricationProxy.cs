/*
 * Drives a rune-page editing screen: it builds fifteen slot proxies over the view's blue, green
 * and yellow slot objects, loads a page's saved rune assignments from GlobalBagManager, and
 * recomputes the total level and stat sums whenever a slot changes. Clicking a slot (SetChangeBG)
 * records that slot's rune id, type, position, name and level in the Click* fields, which
 * GetRunePre and RePlaceRune read later to equip or swap a rune, so SetChangeBG must run first.
 * Before switching pages, opening the page selector or unlocking a slot, ChectSentDressRune
 * compares the slots with the stored page data, and SendAllRunePos uploads them when they differ.
 * A deferred unlock is sent from the RunePos reply through the SendDeblockPos flag. Listeners for
 * both server replies are added in OnOpen and removed in OnClose.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

public class NewFabricationProxy : BaseViewProxy
{
    /// <summary>
    /// Typed view, cast from mView in OnInit; every slot object, button and child panel is read
    /// from it.
    /// </summary>
    NewFabricationView mNewFabricationView;

    NewFabricationViewData mNewFabricationViewData;

    /// <summary>
    /// Set at the end of OnInit and cleared in OnDestroy, so it is null until the screen is built
    /// and after it is destroyed.
    /// </summary>
    public static NewFabricationProxy Instance;


    /// <summary>
    /// Child panel proxies, each created and initialised in OnInit over one child object of the
    /// view, and destroyed in OnDestroy.
    /// </summary>
    ClickRuneInfoProxy mClickRuneInfo;

    NewShowDataProxy mShowData;

    NewRuneChangeProxy mNewChangeRune;

    SelectRuneProxy mSlectRune;

    DeployRuneProxy mDeployRune;

    /// <summary>
    /// Slot proxies: index i holds slot position i + 1; indices 0-4 are type 1, 5-9 type 2 and
    /// 10-14 type 3, as wired in OnInit.
    /// </summary>
    NewRuneShowProxy[] RunePres= new NewRuneShowProxy[15];

    /// <summary>
    /// Current page number; OnOpen sets it to -1 so that InitRunePage(0) is not skipped by its
    /// same-index check.
    /// </summary>
    int RunePageIndex = 0;

    /// <summary>
    /// String form of RunePageIndex, used as the key into GlobalBagManager.AllJsonRuneDic;
    /// InitRunePage updates both together.
    /// </summary>
    string RunePageIndexStr = "0";

    /// <summary>
    /// 1-based slot position being unlocked, kept as a string; it is parsed with int.Parse when the
    /// unlock is sent, and RunePosDeblock subtracts 1 from it to index RunePres.
    /// </summary>
    string DeblockPos;

    /// <summary>
    /// Slot position string to rune id, copied from the page last loaded by InitBeginData.
    /// </summary>
    Dictionary<string, string> runedata = new Dictionary<string, string>();

    /// <summary>
    /// Set when an unlock has to wait until a slot upload is answered; RunePos sends the unlock and
    /// clears the flag.
    /// </summary>
    bool SendDeblockPos;

    /// <summary>
    /// State of the last clicked slot, set by SetChangeBG: an empty ClickRunepres means the slot
    /// holds no rune, ClickRunepreLocal is the 1-based position, and ClickLV is compared with the
    /// incoming rune's level in GetRunePre.
    /// </summary>
    int ClickRunepreType = 0;
    int ClickRunepreLocal = 0;
    string ClickRunepres = string.Empty;
    string ClickName = string.Empty;
    string ClickDressID = string.Empty;
    int ClickLV = -1 ;
    /// <summary>
    /// Rune id chosen to go into the clicked slot; set by GetRunePre and read by RePlaceRune,
    /// including when RePlaceRune runs later as a popup callback.
    /// </summary>
    string ReplaceId = string.Empty;

    /// <summary>
    /// Parameter strings of the counted runes, gathered before RuneDataContrast.GetRuneNowData
    /// turns them into stat sums.
    /// </summary>
    List<string> MyRuneData = new List<string>();
    /// <summary>
    /// Stat name to summed value; replaced on every recompute by GetRuneLvAndData or
    /// GetRuneLvAndDataShow.
    /// </summary>
    public Dictionary<string, float> NowData = new Dictionary<string, float>();

    public NewFabricationProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new NewFabricationView(obj);

        mNewFabricationView = mView as NewFabricationView;

        // Arguments are array index, 1-based slot position (always index + 1) and slot type (1 for
        // the blue row, 2 green, 3 yellow).
        OnitItemToRunePre(0, 1, 1, mNewFabricationView._blue0);
        OnitItemToRunePre(1, 2, 1, mNewFabricationView._blue1);
        OnitItemToRunePre(2, 3, 1, mNewFabricationView._blue2);
        OnitItemToRunePre(3, 4, 1, mNewFabricationView._blue3);
        OnitItemToRunePre(4, 5, 1, mNewFabricationView._blue4);
        OnitItemToRunePre(5, 6, 2, mNewFabricationView._Green0);
        OnitItemToRunePre(6, 7, 2, mNewFabricationView._Green1);
        OnitItemToRunePre(7, 8, 2, mNewFabricationView._Green2);
        OnitItemToRunePre(8, 9, 2, mNewFabricationView._Green3);
        OnitItemToRunePre(9, 10, 2, mNewFabricationView._Green4);
        OnitItemToRunePre(10, 11, 3, mNewFabricationView._Yellow0);
        OnitItemToRunePre(11, 12, 3, mNewFabricationView._Yellow1);
        OnitItemToRunePre(12, 13, 3, mNewFabricationView._Yellow2);
        OnitItemToRunePre(13, 14, 3, mNewFabricationView._Yellow3);
        OnitItemToRunePre(14, 15, 3, mNewFabricationView._Yellow4);

        // The extra data array is read by LoadEffect by position: the parent transform, then the
        // renderer offset for the effect's first child (1) and for each other child (-1).
        SingletonExtendMono<ResourceManager>.Instance
            .NewLoadResourcesAsync("Q_Effect084", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab,
                new object[] { mView.gameObject.transform, 1, -1 });

        // Each child proxy is initialised over its own view object before the click handlers below
        // can open any of them.
        mClickRuneInfo = new ClickRuneInfoProxy();
        mClickRuneInfo.OnInit(mNewFabricationView._RuneInfo);
        mShowData = new NewShowDataProxy();
        mShowData.OnInit(mNewFabricationView._RuneValue);
        mNewChangeRune = new NewRuneChangeProxy();
        mNewChangeRune.OnInit(mNewFabricationView._RuneChnage);
        mSlectRune = new SelectRuneProxy();
        mSlectRune.OnInit(mNewFabricationView._RuneSelect);
        mDeployRune = new DeployRuneProxy();
        mDeployRune.OnInit(mNewFabricationView._RuneDeploy);

        // Both page buttons open the same page selector.
        UIEventListener.Get(mNewFabricationView._RunePageBtn).onClick = OnClickSelectRune;
        UIEventListener.Get(mNewFabricationView._RunePageBtn1).onClick = OnClickSelectRune;
        UIEventListener.Get(mNewFabricationView._RuneDe).onClick = OnClickDeployRune;
        UIEventListener.Get(mNewFabricationView._BlackBG).onClick = OnClickBlackBG;

        Instance = this;
    }

    /// <summary>
    /// Passing false makes PlayeTweenChnage recompute the stats, which also closes the change panel
    /// and hides this background; SetClick(0) passes a value that matches no slot position, since
    /// positions run from 1 to 15.
    /// </summary>
    private void OnClickBlackBG(GameObject go)
    {
        PlayeTweenChnage(false);
        SetClick(0);
    }

    /// <summary>
    /// 加载技能特效
    /// </summary>
    void LoadEffect(Object obj, params object[] data)
    {
        // data[0] is the parent; the instance is placed at the parent's local origin with unit
        // scale so that it lines up with the widget.
        Transform temp = data[0] as Transform;
        GameObject go = Object.Instantiate(obj) as GameObject;
        Transform root = go.transform;
        root.SetParent(temp.transform);
        root.localPosition = CommonUtil.V3Zero;
        root.localScale = CommonUtil.V3One;
        int count = root.childCount;
        for (int i = 0; i < count; ++i)
        {
            Transform child = root.GetChild(i);
            UIEffectQueue queue = child.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = temp.gameObject;
            // The first child takes data[1] and every later child takes data[2]; with the OnInit
            // call that is 1 for child 0 and -1 for the rest. The (int) casts unbox, so those
            // entries must be boxed ints.
            if (i==0)
            {
                queue.rendererOffset = (int)data[1];
            }
            else
            {
                queue.rendererOffset = (int)data[2];
            }
        }
    }

    public void SetPanelDepth(int depth)
    {
        // This panel sits one above the given depth, while the three child panels receive the
        // unadjusted value.
        mNewFabricationView._Panel.depth = depth + 1;
        mNewChangeRune.SetPanelDepth(depth);
        mSlectRune.SetPanelDepth(depth);
        mDeployRune.SetPanelDepth(depth);
    }

    private void OnClickDeployRune(GameObject go)
    {
        mDeployRune.OnOpen();
    }

    private void OnClickSelectRune(GameObject go)
    {
        // Any slot edits on the current page that differ from the stored page data are uploaded
        // before the selector opens.
        if (!ChectSentDressRune())
        {
            SendAllRunePos();
        }
        mSlectRune.OnOpen();
    }

    private void OnitItemToRunePre(int index, int Location, int type, GameObject go)
    {
        NewRuneShowProxy runepre = new NewRuneShowProxy();
        runepre.OnInit(go);
        RunePres[index] = runepre;
        // SetInit gives the slot its fixed position and type; its rune contents are set later
        // through SetData.
        runepre.SetInit(Location, type);
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // -1 is never a valid page, so InitRunePage(0, true) below always loads page 0; isFirst
        // skips uploading a previous page.
        RunePageIndex = -1;
        RunePageIndexStr = "-1";
        InitRunePage(0, true);

        // These listeners stay registered until OnClose removes them.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RunePosDeblock, RunePosDeblock);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RunePos, RunePos);
    }

    /// <summary>
    /// 获取等级和属性数据
    /// </summary>
    public int GetRuneLvAndData(int RunePageIndex)
    {
        // Reads the saved page data rather than the slot proxies, so slot edits that have not been
        // uploaded are not counted. For each non-empty rune id, the first bag entry with that id
        // adds its parameter string and its level; ids missing from the bag are skipped. Example:
        // a page holding runes of level 3 and 5 returns 8. An unknown page logs an error and
        // returns 0.
        MyRuneData.Clear();
        int AllLV = 0;
        if (GlobalBagManager.AllJsonRuneDic.ContainsKey(RunePageIndex.ToString()))
        {
            foreach (string key in GlobalBagManager.AllJsonRuneDic[RunePageIndex.ToString()].data.Keys)
            {
                string id = GlobalBagManager.AllJsonRuneDic[RunePageIndex.ToString()].data[key];
                if (!string.IsNullOrEmpty(id))
                {
                    for (int i = 0; i < GlobalBagManager.BagRune.Count; i++)
                    {
                        if (GlobalBagManager.BagRune[i].id == id)
                        {
                            string itemInfo = Singleton<GoodsDataManager>.Instance.GetParam2Rune(GlobalBagManager.BagRune[i].goodsId);
                            MyRuneData.Add(itemInfo);
                            AllLV += Singleton<GoodsDataManager>.Instance.GetGoodItemLv(GlobalBagManager.BagRune[i].goodsId);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            Debug.LogError("Dic 不包含Key:" + RunePageIndex);
        }

        NowData = RuneDataContrast.GetRuneNowData(MyRuneData);

        return AllLV;
    }

    private void RunePos(object obj)
    {
        // Reply to a full slot upload. On ret 0 the position string is stored and the menu's red
        // status is refreshed; on ret 0 or 5 a deferred unlock goes out. Any other ret does
        // nothing.
        GcRuneDress dress = obj as GcRuneDress;
        if (dress.ret == 0)
        {
            GlobalBagManager.MyRuneIDPos = dress.idpos;
            if (MenuViewProxy.Instance != null)
            {
                MenuViewProxy.Instance.ChangeRuneRedStatus();
            }
            if (SendDeblockPos)
            {
                Singleton<NetMessageSendManager>.Instance.SendRuneDeblocking(int.Parse(DeblockPos), RunePageIndex);//发送解锁
                Debug.Log("发送解锁位置" + DeblockPos);
                SendDeblockPos = false;
            }

        }
        else if (dress.ret == 5)
        {
            Debug.Log(dress.ret + "错误吗");
            if (SendDeblockPos)
            {
                Singleton<NetMessageSendManager>.Instance.SendRuneDeblocking(int.Parse(DeblockPos), RunePageIndex);//发送解锁
                Debug.Log("发送解锁位置" + DeblockPos);
                SendDeblockPos = false;
            }
            else
            {
                Debug.Log(dress.ret + "错误吗");
            }
        }
    }

    private void RunePosDeblock(object obj)
    {
        // Reply to an unlock. On success, DeblockPos "7" unlocks RunePres[6], the confirm popup
        // closes, the new position string is stored and the current page's slots are reloaded.
        GcRunePos dress = obj as GcRunePos;
        if (dress.ret == 0)
        {
            RunePres[int.Parse(DeblockPos) - 1].SetLock();

            PopNotProxy.Instance.OnClose();
            GlobalBagManager.MyRuneIDPos = dress.idpos;
            InitBeginData(RunePageIndexStr);
        }
        else
        {
            Debug.LogError(dress.ret);
        }
    }

    public void GetRunePre(string obj, int lv = 0)
    {
        // obj is the chosen rune id and lv its level. An empty clicked slot gets the rune
        // directly; an occupied slot is replaced, after a confirmation popup when the old rune's
        // level is higher. Example: ClickLV 5 with lv 3 asks first, while lv 5 replaces at once
        // because the test is strictly greater.
        ReplaceId = obj.ToString();
        if (ClickRunepres == string.Empty)
        {
            for (int i = 0, count = GlobalBagManager.BagRune.Count; i < count; i++)
            {
                if (GlobalBagManager.BagRune[i].id == ReplaceId)
                {
                    // The rune is marked as dressed only when its id is found in the bag.
                    if (!GlobalBagManager.DressingRuneList.Contains(ReplaceId))
                    {
                        GlobalBagManager.DressingRuneList.Add(ReplaceId);
                    }
                    break;
                }
            }
            // ClickRunepreLocal is 1-based. Storing ReplaceId in ClickRunepres makes a second pick
            // on the same slot take the replace path.
            RunePres[ClickRunepreLocal - 1].SetData(true, ReplaceId);
            ClickRunepres = ReplaceId;
            GetRuneLvAndDataShow(RunePageIndexStr);
        }
        else
        {
            if (ClickRunepres == ReplaceId)
            {
                Debug.LogError("点击和更换一样?" + ClickRunepres + "==" + ReplaceId);
                return;
            }
            if (ClickLV > lv)
            {
                // Name of the incoming rune's dress record for the prompt; it stays empty if the
                // id is not in the bag.
                string name = string.Empty;
                for (int i = 0, count = GlobalBagManager.BagRune.Count; i < count; i++)
                {
                    if (GlobalBagManager.BagRune[i].id == ReplaceId)
                    {

                        name = Singleton<DressDataManager>.Instance.GetDressByAsset(GlobalBagManager.BagRune[i].goodsId).name;
                        break;
                    }
                }
                PopNotProxy.Instance.SetData(TextData.Cancel,
                    TextData.Confirm, "是否要以" + name + "替换" + ClickName + "?", RePlaceRune);
            }
            else
            {
                RePlaceRune();
            }

        }
    }

    private void RePlaceRune()
    {
        // A single pass over the bag marks the new rune as dressed and unmarks the old one, so the
        // old rune can show up again as a candidate for other slots.
        for (int i = 0, count = GlobalBagManager.BagRune.Count; i < count; i++)
        {
            if (GlobalBagManager.BagRune[i].id == ReplaceId)
            {
                if (!GlobalBagManager.DressingRuneList.Contains(ReplaceId))
                {
                    GlobalBagManager.DressingRuneList.Add(ReplaceId);
                }
            }

            if (GlobalBagManager.BagRune[i].id == ClickRunepres)
            {
                if (GlobalBagManager.DressingRuneList.Contains(ClickRunepres))
                {
                    GlobalBagManager.DressingRuneList.Remove(ClickRunepres);
                }

            }
        }

        RunePres[ClickRunepreLocal - 1].SetData(true, ReplaceId);
        ClickRunepres = ReplaceId;
        GetRuneLvAndDataShow(RunePageIndexStr);//替换符文，重新设定属性

        // Closes the popup both when this runs as the confirm callback and when it is called
        // directly.
        PopNotProxy.Instance.OnClose();
    }

    /// <summary>
    /// Distinct dress ids for the change list, reused between calls.
    /// </summary>
    List<string> tee = new List<string>();
    //换符文
    private void GetReplaceRune()
    {
        // Maps each candidate in info to its dress id and drops repeats while keeping info's level
        // order, so several copies of one rune appear once. GetRunePresByID must have filled info
        // first.
        if (tee.Count > 0)
        {
            tee.Clear();
        }

        for (int i = 0; i < info.Count; i++)
        {
            string id = Singleton<DressDataManager>.Instance.GetIDByAsset(info[i].goodsId);
            if (!tee.Contains(id))
            {
                tee.Add(id);
            }
        }

        mNewChangeRune.SetRuneList(tee);
    }
    /// <summary>
    /// Candidates sorted by level from 6 down to 1; temp holds the filtered candidates in bag
    /// order.
    /// </summary>
    List<Protocol.PsGoodsInfo> info = new List<Protocol.PsGoodsInfo>();
    List<Protocol.PsGoodsInfo> temp = new List<Protocol.PsGoodsInfo>();

    private void GetRunePresByID()
    {
        // Keeps bag runes that have a dress record with type 0, whose goods sub type equals the
        // clicked slot's type, and that are not already dressed. Six passes then copy levels 6 to
        // 1 into info. Example: temp levels [2, 6, 2, 4] give info [6, 4, 2, 2], with equal levels
        // kept in bag order. Levels outside 1-6 never reach info.
        if (info.Count > 0)
        {
            info.Clear();
        }
        if (temp.Count>0)
        {
            temp.Clear();
        }
        for (int i = 0, count = GlobalBagManager.BagRune.Count; i < count; i++)
        {
            Dress dress = Singleton<DressDataManager>.Instance.GetDressByAsset(GlobalBagManager.BagRune[i].goodsId);
            if (dress == null)
            {
                continue;
            }
            if (dress.type == 0f && 
                Singleton<GoodsDataManager>.Instance.GetGoodSubType(dress.assert) == ClickRunepreType
                && !GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id))
            {
                temp.Add(GlobalBagManager.BagRune[i]);
            }
        }
        int tempcount= temp.Count;
        for (int i = 0; i < tempcount; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 6)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < tempcount; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 5)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < tempcount; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 4)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < tempcount; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 3)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < tempcount; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 2)
            {
                info.Add(temp[i]);
            }
        }
        for (int i = 0; i < tempcount; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressByAsset(temp[i].goodsId).level == 1)
            {
                info.Add(temp[i]);
            }
        }
    }

    /// <summary>
    /// 点击属性框
    /// </summary>
    public void SetChangeBG(RunePre obj)
    {
        // Every panel is reset first, so a click always starts from a closed state before the
        // clicked slot's data is recorded.
        mNewFabricationView._InfoTween.ResetToBeginning();

        mNewChangeRune.OnClose();

        mNewFabricationView._BlackBG.SetActive(false);
        mClickRuneInfo.OnClose();
        mShowData.OnClose();
        RunePre pre = obj;
        ClickRunepres = pre.id;
        ClickRunepreType = pre.type;
        ClickRunepreLocal = pre.loacl;
        ClickName = pre.name;
        ClickDressID = pre.dressid;
        ClickLV = pre.Lv;
        // Must follow the Click* assignments above, because the filter reads ClickRunepreType.
        GetRunePresByID();//获取已有类型的符文列表
        SetClick(ClickRunepreLocal);

        // An empty slot opens the change panel and background at once; a filled slot opens the
        // rune info and only prepares the change list. The second SetData argument is true for
        // empty slots and false for filled ones.
        if (ClickRunepres == string.Empty)
        {
            mNewChangeRune.OnOpen();
            mNewFabricationView._BlackBG.SetActive(true);
            if (info.Count > 0)
            {
                GetReplaceRune();
                mNewChangeRune.SetData("装备符文", true);
            }
            else
            {
                mNewChangeRune.SetData("无装备符文", true);
                mNewChangeRune.SetRuneList(null);
            }

        }
        else
        {
            mClickRuneInfo.OnOpen();
            mClickRuneInfo.SetData(ClickDressID, ClickRunepres);
            if (info.Count > 0)
            {
                GetReplaceRune();
                mNewChangeRune.SetData("更换符文", false);
            }
            else
            {
                mNewChangeRune.SetRuneList(null);
                mNewChangeRune.SetData("无更换符文", false);
            }

        }
    }
    //看是否解锁
    public void RunePosBeforeDeblock(string obj)
    {
        // obj is the slot position. RuneManager supplies a currency type and a cost: 1 is checked
        // against Money, 2 against Diamond and 3 against Crystal. Enough funds opens a confirm
        // popup that calls SendDlockRune; too little shows a tip, or for type 2 a popup that opens
        // the pay panel. Any other type does nothing.
        DeblockPos = obj;
        int valueType = FrameBase.Singleton<RuneManager>.Instance.GetValueType(DeblockPos);
        int value = FrameBase.Singleton<RuneManager>.Instance.GetValue(DeblockPos);
        switch (valueType)
        {
            case 1:
                if (Singleton<PlayerInfoManager>.Instance.Money >= value)
                {
                    PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm,
                   "是否要以" + value + GetValueStr(valueType) + "解锁符文", SendDlockRune);
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoMoney);
                }

                break;
            case 2:
                if (Singleton<PlayerInfoManager>.Instance.Diamond >= value)
                {
                    PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm,
                    "是否要以" + value + GetValueStr(valueType) + "解锁符文", SendDlockRune);
                }
                else
                {
                    PopNotProxy.Instance.SetData(
                        TextData.Wating, TextData.Recharge,
                        "\n" + TextData.TipTextData, OpenPay);

                }
                break;
            case 3:
                if (Singleton<PlayerInfoManager>.Instance.Crystal >= value)
                {
                    PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm,
                   "是否要以" + value + GetValueStr(valueType) + "解锁符文", SendDlockRune);
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoResoures);
                }

                break;

        }
    }

    private void SendDlockRune()
    {
        // The unlock is sent at once when there is no position string or the slots already match
        // the stored page; otherwise the slots are uploaded first and RunePos sends the unlock
        // once that reply arrives.
        if (GlobalBagManager.MyRuneIDPos == string.Empty||ChectSentDressRune())
        {
            Singleton<NetMessageSendManager>.Instance.SendRuneDeblocking(int.Parse(DeblockPos), RunePageIndex);
        }
        else
        {
            SendDeblockPos = true;
            SendAllRunePos();
        }
    }

    private void OpenPay()
    {
        // Shows the pay panel centred.
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel
            , UIAnchorType.Center, false, true);
    }

    string GetValueStr(int Vtype)
    {
        // Label for a currency type; type 4 and unknown types give an empty string.
        string value = string.Empty;
        if (Vtype == 1)
        {
            value = TextData.Glod;
        }
        else if (Vtype == 2)
        {
            value = TextData.RMB;
        }
        else if (Vtype == 3)
        {
            value = TextData.Cry;
        }
        else if (Vtype == 4)
        {
            value = string.Empty;
        }
        else if (Vtype == 5)
        {
            value = TextData.Essence;
        }

        return value;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitRunePage(int index, bool isFirst = false)
    {
        // The selector is closed even when the same page is picked again and the method returns
        // early.
        if (mSlectRune.mView.IsOpen())
        {
            mSlectRune.OnClose();
        }
        if (index == RunePageIndex)
        {
            return;
        }
        // The outgoing page is uploaded before RunePageIndex changes, because ChectSentDressRune
        // and SendAllRunePos both use the current index.
        if (!isFirst)
        {
            if (!ChectSentDressRune())
            {
                SendAllRunePos();
            }
        }

        RunePageIndexStr = index.ToString();
        RunePageIndex = index;
        if (!string.IsNullOrEmpty(GlobalBagManager.AllJsonRuneDic[RunePageIndexStr].name))
        {
            mNewFabricationView._RunePageName.text = GlobalBagManager.AllJsonRuneDic[RunePageIndexStr].name;
        }
        else
        {
            // Unnamed pages show a default name plus a 1-based number: page index 2 shows 3.
            mNewFabricationView._RunePageName.text = "符文页" + (RunePageIndex + 1).ToString();
        }

        // Slots must be loaded before the recompute, which reads each slot's current rune.
        InitBeginData(RunePageIndexStr);
        GetRuneLvAndDataShow(RunePageIndexStr);
        SetClick(0);
    }

    public void PlayeTweenChnage(bool MoveGo=true)
    {
        // true plays the info tween forward and opens the change panel with its background; false
        // runs the stat recompute, which closes them again.
        mNewFabricationView._InfoTween.ResetToBeginning();
        if (MoveGo)
        {
            mNewFabricationView._InfoTween.PlayForward();
            mNewChangeRune.OnOpen();
            mNewFabricationView._BlackBG.SetActive(true);
        }
        else
        {
            GetRuneLvAndDataShow(RunePageIndexStr);
        }
    }

    public void UpDataRuneInfo(bool caixie=false)
    {
        // When caixie is true, every slot receives SetNullRune with the clicked position before
        // the totals are recomputed.
        if (caixie)
        {
            for (int i = 0; i < RunePres.Length; i++)
            {
                RunePres[i].SetNullRune(ClickRunepreLocal);
            }
        }
        GetRuneLvAndDataShow(RunePageIndexStr);
     }

    /// <summary>
    /// 设置等级和属性数据
    /// </summary>
    public void GetRuneLvAndDataShow(string RunePageIndex)
    {
        // Unlike GetRuneLvAndData, this counts each unlocked slot's current rune, so edits that
        // have not been uploaded are included. The page key is only checked for existence.
        mNewFabricationView._InfoTween.ResetToBeginning();

        mNewChangeRune.OnClose();

        mNewFabricationView._BlackBG.SetActive(false);
        mClickRuneInfo.OnClose();
        mShowData.OnOpen();
        MyRuneData.Clear();
        int AllLV = 0;
        if (GlobalBagManager.AllJsonRuneDic.ContainsKey(RunePageIndex))
        {
            for (int i = 0; i < RunePres.Length; i++)
            {
                if (RunePres[i].IsDeblocking && !string.IsNullOrEmpty(RunePres[i].HaveRune))
                {
                    for (int g = 0; g < GlobalBagManager.BagRune.Count; g++)
                    {
                        if (GlobalBagManager.BagRune[g].id == RunePres[i].HaveRune)
                        {
                            string itemInfo = Singleton<GoodsDataManager>.Instance.GetParam2Rune(GlobalBagManager.BagRune[g].goodsId);
                            MyRuneData.Add(itemInfo);
                            AllLV += Singleton<GoodsDataManager>.Instance.GetGoodItemLv(GlobalBagManager.BagRune[g].goodsId);

                            break;
                        }
                    }
                }
            }
        }
        else
        {
            Debug.LogError("Dic 不包含Key:" + RunePageIndex);
        }

        NowData = RuneDataContrast.GetRuneNowData(MyRuneData);
        if (NowData == null || NowData.Count == 0)
        {
            for (int i = 0; i < mShowData.AllDatas.Length; i++)
            {
                mShowData.AllDatas[i].OnClose();
            }
            mShowData.SetData(0);
            return;
        }
        int point = 0;
        // One row is shown per stat in NowData order and the rest are hidden, so NowData must not
        // hold more stats than AllDatas has rows. Example: with 3 stats, rows 0-2 open and rows
        // from 3 on close.
        foreach (string key in NowData.Keys)
        {
            mShowData.AllDatas[point].OnOpen();
            mShowData.AllDatas[point].SetData(key, NowData[key]);
            point++;
        }
        for (int i = point; i < mShowData.AllDatas.Length; i++)
        {
            mShowData.AllDatas[i].OnClose();
        }

        mShowData.SetData(AllLV);

    }

    public void SetClick(int Pos=0)
    {
        // Forwards one position to every slot; 0 is used elsewhere to clear the highlight.
        for (int i = 0; i < RunePres.Length; i++)
        {
            RunePres[i].SetClick(Pos);
        }
    }

    public void InitBeginData(string index)
    {
        // With no stored position string, every slot is set to false with no rune.
        if (GlobalBagManager.MyRuneIDPos == string.Empty)
        {
            for (int i = 0; i < RunePres.Length; i++)
            {
                RunePres[i].SetData(false, string.Empty);
            }
        }
        else
        {
            if (GlobalBagManager.AllJsonRuneDic.ContainsKey(index))
            {
                runedata = GlobalBagManager.AllJsonRuneDic[index].data;
            }
            else
            {
                Debug.LogError("字典不包含" + index);
                return;
            };

            // Slot index i reads key i + 1, so index 0 reads "1". A present key sets the slot to
            // true with its rune id, even when that id is empty; a missing key sets it to false.
            // Ids found in the bag are added to DressingRuneList but never removed here.
            for (int i = 0; i < RunePres.Length; i++)
            {
                string Ipos = (i + 1).ToString() + string.Empty;
                if (runedata.ContainsKey(Ipos))
                {
                    string str = runedata[Ipos];
                    RunePres[i].SetData(true, str);
                    if (str != string.Empty)
                    {
                        for (int g = GlobalBagManager.BagRune.Count, h = 0; h < g; h++)
                        {
                            if (str == GlobalBagManager.BagRune[h].id)
                            {
                                if (!GlobalBagManager.DressingRuneList.Contains(str))
                                {
                                    GlobalBagManager.DressingRuneList.Add(str);
                                }
                            }
                        }
                    }
                }
                else
                {
                    RunePres[i].SetData(false, string.Empty);
                }

            }
        }


    }

    public bool ChectSentDressRune()
    {
        // Returns true when each unlocked slot's rune equals the stored entry under its position;
        // the first mismatch or missing key returns false. Locked slots are ignored.
        Dictionary<string, string> AllJsonRune = GlobalBagManager.AllJsonRuneDic[RunePageIndexStr].data;
        for (int i = 0; i < RunePres.Length; i++)
        {
            if (RunePres[i].IsDeblocking)
            {
                if (AllJsonRune.ContainsKey(RunePres[i].Local.ToString()))
                {
                    if (AllJsonRune[RunePres[i].Local.ToString()] != RunePres[i].HaveRune)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Reused upload buffer, cleared on each call.
    /// </summary>
    List<PsRuneDress> psrunes = new List<PsRuneDress>();
    public void SendAllRunePos()
    {
        if (psrunes.Count>0)
        {
            psrunes.Clear();
        }

        // Sends one entry per unlocked slot (position and rune id, which may be empty) for the
        // current page. RunePos is where a deferred unlock continues.
        for (int i = 0; i < RunePres.Length; i++)
        {
            if (RunePres[i].IsDeblocking)
            {
                PsRuneDress pos = new PsRuneDress();
                pos.position = RunePres[i].Local;
                pos.id = RunePres[i].HaveRune;
                psrunes.Add(pos);
            }
        }
        Singleton<NetMessageSendManager>.Instance.SendAllRunePos(psrunes, RunePageIndex);
    }



    public override void OnClose()
    {
        // Listeners are removed before the base close so that no reply reaches a closed screen.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RunePosDeblock, RunePosDeblock);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RunePos, RunePos);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // OnClose runs first so the event listeners are removed before the children and slots are
        // destroyed and the static Instance is cleared.
        OnClose();
        mClickRuneInfo.OnDestroy();

        mShowData.OnDestroy();

        mNewChangeRune.OnDestroy();

        mSlectRune.OnDestroy();

        mDeployRune.OnDestroy();

        for (int i = 0, count = RunePres.Length; i < count; i++)
        {
            RunePres[i].OnDestroy();
            RunePres[i] = null;
        }
        RunePres = null;
        base.OnDestroy();
        mNewFabricationView = null;
        mNewFabricationViewData = null;
        Instance = null;

    }
}
