/*
 * Drives an activity panel: opening plays entry tweens, subscribes to two events and starts a
 * coroutine that drops expired entries from GlobalMessageHandler.ActivityList, builds one button
 * per remaining activity and selects the first. Selecting an activity through SetBtn fills the
 * time and description labels and loads a ';'-separated mission id string, which SortIDs orders by
 * status and hands to the CreatMiss coroutine to fill the mission grid. Both coroutines run on the
 * ResourceManager singleton and reuse pooled rows before instantiating new ones. OnClose removes
 * the listeners OnOpen adds, so the two must stay paired.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivityPanelProxy : BaseViewProxy
{

    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so other panels can reach the open instance.
    /// </summary>
    public static ActivityPanelProxy Instance;
    public ActivityPanelView mActivityPanelView;
    private ActivityPanelViewData mActivityPanelViewData;
    /// <summary>
    /// BtnProxs and BtnsPres are parallel: index i of each refers to the same button, and InitBtn
    /// adds to both together.
    /// </summary>
    List<ActivityBtnProxy> BtnProxs = new List<ActivityBtnProxy>();
    List<ActivityMissonPreProxy> MissonProxs = new List<ActivityMissonPreProxy>();
    List<GameObject> BtnsPres = new List<GameObject>();


    /// <summary>
    /// Reused by GetGoods for each reward popup; it is cleared and refilled rather than
    /// reallocated.
    /// </summary>
    List<GetPayGoods> PopDes = new List<GetPayGoods>();
    System.Text.StringBuilder mStringBuilder = new System.Text.StringBuilder();
    long NowTime;
    string MissIDs = string.Empty;
    /// <summary>
    /// Mission ids in display order, rebuilt by SortIDs and read by CreatMiss while it runs.
    /// </summary>
    List<string> sortIDs = new List<string>();
    /// <summary>
    /// Handle of the running CreatMiss coroutine, so SortIDs can stop it before rebuilding sortIDs.
    /// </summary>
    Coroutine mCreatMissCo;
    public override void OnInit(GameObject obj)
    {
        this.mView = new ActivityPanelView(obj);
        mActivityPanelView = this.mView as ActivityPanelView;
        mActivityPanelViewData = new ActivityPanelViewData();
        mActivityPanelViewData.RegistMessageHandler();
        var scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        // Sizes the background to cover the screen in UI units, e.g. a 1080-pixel-high screen with
        // scale 1.2 gives a height of 1296.
        mActivityPanelView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mActivityPanelView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mActivityPanelView._bg.transform.localScale = Vector3.one;
        UIEventListener.Get(mActivityPanelView._Exit).onClick += OnClickExit;
        Instance = this;
        // OnInit finishes by opening the panel, so the first show also subscribes events and
        // builds buttons.
        OnOpen();
    }
    void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Activity);
    }
    //得到时间戳  
    long GetTimeStamp(System.DateTime dt)
    {
        // Returns the milliseconds between dt and 1970-01-01 08:00 on the same clock; InitBtn
        // compares this against each activity's endTime.
        System.DateTime eleven_clock = new System.DateTime(1970, 1, 1, 8, 0, 0);
        long downtime = Convert.ToInt64((dt - eleven_clock).TotalMilliseconds);
        return downtime;
    }

    public override void OnOpen()
    {
        mActivityPanelView._tweenpos.ResetToBeginning();
        mActivityPanelView._tweenpos.PlayForward();
        mActivityPanelView._bgtween.ResetToBeginning();
        mActivityPanelView._bgtween.PlayForward();
        // Added on every open; OnClose removes both, so an open without a matching close would
        // register the handlers twice.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpDataActivityBG, UpDataActivityData);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetGoods, GetGoods);
        if (GlobalMessageHandler.ActivityList.Count < 1)
        {
            Debug.LogError("没有活动不显示");
        }
        // Runs on the ResourceManager singleton rather than on this panel, and spreads button
        // creation over frames.
        SingletonExtendMono<ResourceManager>.Instance.StartCoroutine(InitBtn());
        base.OnOpen();
    }


    /// <summary>
    /// Shows the mission reward in the pay popup, then re-sorts missions because claiming a reward
    /// can change a mission's status.
    /// </summary>
    void GetGoods(object obj)
    {
        GcMissionReward res = obj as GcMissionReward;
        if (PopDes != null)
        {
            PopDes.Clear();
        }
        // GetPopGoods0 is a shared object on PayPopPanelProxy; type 3 and the reward list are
        // written into it before it is queued.
        PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = res.rewards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(PopDes, null);
        SortIDs();
    }

    void UpDataActivityData(object obj)
    {
        SortIDs();
    }

    /// <summary>
    /// Each button proxy receives the selected id. The loop keeps going after a match, so a later
    /// entry with the same id wins.
    /// </summary>
    public void SetBtn(string id)
    {
        int count = BtnProxs.Count;
        for (int i = 0; i < count; i++)
        {
            BtnProxs[i].SetBtn(id);
        }
        int Listcount = GlobalMessageHandler.ActivityList.Count;
        string sdt = string.Empty;
        string edt = string.Empty;
        for (int i = 0; i < Listcount; i++)
        {
            if (GlobalMessageHandler.ActivityList[i].activityId == id)
            {
                sdt = GlobalMessageHandler.ActivityList[i].startTime + string.Empty;
                edt = GlobalMessageHandler.ActivityList[i].endTime + string.Empty;
            }
        }
        // If no activity matches, sdt and edt stay empty and GetTime parses "0000", so both ends
        // show the local 1970-01-01 date.
        mActivityPanelView._time.text = GetTime(sdt) + "  -  " + GetTime(edt);
        mActivityPanelView._des.text = Singleton<ActivityManager>.Instance.ByIDGetDes(id);
        MissIDs = Singleton<ActivityManager>.Instance.ByIDGetMissonPre(id);
        SortIDs();
    }

    /// <summary>
    /// Takes a millisecond count as text. Appending "0000" multiplies it by 10000, turning
    /// milliseconds into 100-ns ticks, e.g. "1500" becomes 15000000 ticks, or 1.5 s after the
    /// local-time 1970-01-01. The result is formatted as year/month/day hour:minute.
    /// </summary>
    string GetTime(string dt)
    {
        string astr = dt;
        System.DateTime dt0 = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));//当地时区
        long lTime = long.Parse(astr + "0000");
        System.TimeSpan toNow = new System.TimeSpan(lTime);
        System.DateTime targetDt = dt0.Add(toNow);
        string aa = targetDt.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "";
        // The long time string follows the current culture, so its hour field and any AM/PM marker
        // depend on device settings.
        string kk = targetDt.ToLongTimeString() + "";
        // The date is written month/day/year in every culture, then split on '/'.
        string[] dd = aa.Split('/');
        string[] tt = kk.Split(':');
        // The shared builder is emptied before each call, so the returned string must be taken
        // before GetTime is called again.
        mStringBuilder.Remove(0, mStringBuilder.Length);
        // When the default string shows PM, 12 is added to the hour from the long time string to
        // give a 24-hour value.
        if (targetDt.ToString().Contains("PM"))
        {
            mStringBuilder.Append(dd[2] + "/");
            mStringBuilder.Append(dd[0] + "/");
            mStringBuilder.Append(dd[1] + " ");
            mStringBuilder.Append(int.Parse(tt[0]) + 12 + ":");
            mStringBuilder.Append(tt[1]);
        }
        else
        {
            mStringBuilder.Append(dd[2] + "/");
            mStringBuilder.Append(dd[0] + "/");
            mStringBuilder.Append(dd[1] + " ");
            mStringBuilder.Append(tt[0] + ":");
            mStringBuilder.Append(tt[1]);
        }

        return mStringBuilder.ToString();
    }

    /// <summary>
    /// Orders missions by status in three passes over the same ids. Status 1 comes first, then
    /// status 0 or ids missing from DicActivity, then status 2; any other status is dropped. For
    /// example, "a;b;c" with a=2, b=1 and c unknown gives b, c, a. Duplicate ids appear once per
    /// occurrence.
    /// </summary>
    void SortIDs()
    {
        string[] IDss = MissIDs.Split(';');
        int len = IDss.Length;
        // Stopping the previous CreatMiss first keeps it from reading sortIDs while the list is
        // cleared and refilled.
        if (mCreatMissCo != null)
        {
            SingletonExtendMono<ResourceManager>.Instance.StopCoroutine(mCreatMissCo);
        }
        sortIDs.Clear();
        //根据进度进行分类
        for (int i = 0; i < len; i++)
        {
            if (GlobalMessageHandler.DicActivity.ContainsKey(IDss[i]) && GlobalMessageHandler.DicActivity[IDss[i]].status == 1)
            {
                sortIDs.Add(IDss[i]);
                continue;
            }
        }
        for (int i = 0; i < len; i++)
        {
            if (GlobalMessageHandler.DicActivity.ContainsKey(IDss[i]) )
            {
                if (GlobalMessageHandler.DicActivity[IDss[i]].status == 0)
                {
                    sortIDs.Add(IDss[i]);
                }
            }
            else
            {
                sortIDs.Add(IDss[i]);
            }
        }
        for (int i = 0; i < len; i++)
        {
            if (GlobalMessageHandler.DicActivity.ContainsKey(IDss[i]) && GlobalMessageHandler.DicActivity[IDss[i]].status == 2)
            {
                sortIDs.Add(IDss[i]);
                continue;
            }
        }
        mCreatMissCo = SingletonExtendMono<ResourceManager>.Instance.StartCoroutine(CreatMiss());
    }
    /// <summary>
    /// Fills mission rows one per frame, reusing MissonProxs in order and instantiating _MissonPre
    /// only for rows beyond the pool. After each row it resets the scroll view and flags the grid
    /// to lay out again.
    /// </summary>
    IEnumerator CreatMiss()
    {
        int count = sortIDs.Count;
        int prelen = MissonProxs.Count;
        if (prelen > 0)
        {
            if (prelen >= count)
            {
                for (int i = 0; i < count; i++)
                {
                    MissonProxs[i].SetData(sortIDs[i]);
                    // Reused rows get OnOpen, which reopens rows closed by an earlier, shorter
                    // list.
                    MissonProxs[i].OnOpen(); ;
                    mActivityPanelView._missonSv.ResetPosition();
                    mActivityPanelView._missongrid.repositionNow = true;
                    yield return null;
                }
                // Surplus pooled rows are closed, not destroyed, so a later longer list can reuse
                // them.
                for (int i = count; i < prelen; i++)
                {
                    MissonProxs[i].OnClose();
                }
            }
            else
            {
                for (int i = 0; i < prelen; i++)
                {
                    MissonProxs[i].SetData(sortIDs[i]);
                    MissonProxs[i].OnOpen();
                    mActivityPanelView._missonSv.ResetPosition();
                    mActivityPanelView._missongrid.repositionNow = true;
                    yield return null;
                }
                // The pool is too small: the existing rows are refreshed first, then new rows are
                // created for the remaining ids and added to MissonProxs.
                for (int i = prelen; i < count; i++)
                {
                    GameObject obj = UnityEngine.Object.Instantiate(mActivityPanelView._MissonPre);
                    obj.transform.parent = mActivityPanelView._missongrid.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    ActivityMissonPreProxy go = new ActivityMissonPreProxy();
                    go.OnInit(obj);
                    go.SetData(sortIDs[i]);
                    MissonProxs.Add(go);
                    mActivityPanelView._missonSv.ResetPosition();
                    mActivityPanelView._missongrid.repositionNow = true;
                    yield return null;
                }
            }
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                GameObject obj = UnityEngine.Object.Instantiate(mActivityPanelView._MissonPre);
                obj.transform.parent = mActivityPanelView._missongrid.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                ActivityMissonPreProxy go = new ActivityMissonPreProxy();
                go.OnInit(obj);
                go.SetData(sortIDs[i]);
                MissonProxs.Add(go);
                mActivityPanelView._missonSv.ResetPosition();
                mActivityPanelView._missongrid.repositionNow = true;
                yield return null;
            }
        }
    }

    /// <summary>
    /// Opens another panel for an activity's jump type; values outside 1–8 do nothing.
    /// </summary>
    public void SetOtherUI(int uitype)
    {
        // Type 5 closes the sign-in panel before the menu handles the jump.
        if (uitype == 5)
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SignIn);
        }
        switch (uitype)
        {
            case 1://我的卡包
                SingletonExtendMono<UIManager>.Instance.ShowUI<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox, UIAnchorType.Center);
                break;
            case 2://符文幸运抽奖
                // The rune popup is only shown when it has no live instance, so repeated jumps do
                // not open a second one.
                if (PopGetRuneProxy.Instance == null)
                {
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGetRuneProxy>(UI_SkinID.UI_PopGetRune);
                }
                SingletonExtendMono<UIManager>.Instance.ShowUI<RuneCjProxy>(UI_SkinID.UI_LuckyCJ, UIAnchorType.Center);
                break;
            case 3://附甲符文拼图
                SingletonExtendMono<UIManager>.Instance.ShowUI<RunePanelProxy>(UI_SkinID.UI_Rune, UIAnchorType.Center);
                break;
            case 4://商店
                SingletonExtendMono<UIManager>.Instance.ShowUI<ShopProxy>(UI_SkinID.UI_Shop, UIAnchorType.Center);
                break;
            case 5://签到
                 MenuViewProxy.Instance.OpenDuiZhan();
                break;
            case 6://充值
                // InitPayPanel runs as the show callback, once PayPanelProxy.Instance exists.
                SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel,UIAnchorType.Center,false,true, InitPayPanel);
                break;
            case 7:
                SingletonExtendMono<UIManager>.Instance.ShowUI<EveryWeekBoxProxy>(UI_SkinID.UI_EveryWeekBox,UIAnchorType.Center);
                break;
            case 8:
                SingletonExtendMono<UIManager>.Instance.ShowUI<SocialProxy>(UI_SkinID.UI_SocialPanel, UIAnchorType.Center);
                break;
        }
    }
    void InitPayPanel(UIInfo info)
    {
        PayPanelProxy.Instance.SetBtn(2);
    }
    /// <summary>
    /// First removes expired activities from the shared global list in place, which affects every
    /// other reader. It then binds one button per remaining activity, one per frame, and finally
    /// selects the first activity.
    /// </summary>
    IEnumerator InitBtn()
    {
        for (int i = 0; i < GlobalMessageHandler.ActivityList.Count; i++)
        {
            if (GetTimeStamp(System.DateTime.Now) > GlobalMessageHandler.ActivityList[i].endTime)
            {
                GlobalMessageHandler.ActivityList.RemoveAt(i);
                // Stepping i back after RemoveAt keeps the entry that shifted into slot i from
                // being skipped.
                i--;
            }
            if (i < 0)
            {
                continue;
            }
        }
        int activitylen = GlobalMessageHandler.ActivityList.Count;
        int prelen = BtnsPres.Count;
        if (prelen > 0)
        {
            if (prelen >= activitylen)
            {
                for (int i = 0; i < activitylen; i++)
                {
                    GameObject obj = BtnsPres[i];
                    // Pooled buttons are moved to _btnparent by OnClose, so each reused button is
                    // put back under the grid.
                    obj.transform.parent = mActivityPanelView._btngrid.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;

                    ActivityBtnProxy go = BtnProxs[i];
                    go.SetData(GlobalMessageHandler.ActivityList[i]);
                    yield return null;
                }
                for (int i = activitylen; i < prelen; i++)
                {
                    // Buttons beyond the current activity count get null data instead of being
                    // destroyed.
                    BtnProxs[i].SetData(null);
                }
            }
            else
            {
                for (int i = 0; i < prelen; i++)
                {
                    GameObject obj = BtnsPres[i];
                    obj.transform.parent = mActivityPanelView._btngrid.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;

                    ActivityBtnProxy go = BtnProxs[i];
                    go.SetData(GlobalMessageHandler.ActivityList[i]);
                    yield return null;
                }
                for (int i = prelen; i < activitylen; i++)
                {
                    GameObject obj = UnityEngine.Object.Instantiate(mActivityPanelView._ClickBtnPre);
                    obj.transform.parent = mActivityPanelView._btngrid.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    ActivityBtnProxy go = new ActivityBtnProxy();
                    go.OnInit(obj);
                    go.SetData(GlobalMessageHandler.ActivityList[i]);
                    BtnsPres.Add(obj);
                    BtnProxs.Add(go);
                    yield return null;
                }
            }
        }
        else
        {
            for (int i = 0; i < activitylen; i++)
            {
                GameObject obj = UnityEngine.Object.Instantiate(mActivityPanelView._ClickBtnPre);
                obj.transform.parent = mActivityPanelView._btngrid.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                ActivityBtnProxy go = new ActivityBtnProxy();
                go.OnInit(obj);
                go.SetData(GlobalMessageHandler.ActivityList[i]);
                BtnsPres.Add(obj);
                BtnProxs.Add(go);
                yield return null;
            }
        }
        // Layout is reset once after every button is bound, not per button as in CreatMiss.
        mActivityPanelView._btnSv.ResetPosition();
        mActivityPanelView._btngrid.repositionNow = true;
        if (GlobalMessageHandler.ActivityList.Count > 0)
        {
            SetBtn(GlobalMessageHandler.ActivityList[0].activityId);
        }
    }

    public override void OnClose()
    {
        // The child count is read before the loop because each reparent removes a child from the
        // grid; for that reason the loop always takes child 0.
        int cc = mActivityPanelView._btngrid.transform.childCount;
        for (int i = 0; i < cc; i++)
        {
            var tran = mActivityPanelView._btngrid.transform.GetChild(0).transform;
            tran.parent = mActivityPanelView._btnparent;
            tran.transform.localScale = Vector3.one;
            tran.transform.localPosition = Vector3.zero;
        }
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpDataActivityBG, UpDataActivityData);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetGoods, GetGoods);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Runs the close steps first so event listeners are removed before the proxies are torn
        // down.
        OnClose();
        mActivityPanelViewData.UnRegistMessageHandler();
        int count1= BtnProxs.Count;

        for (int i = 0; i < count1; i++)
        {
            BtnProxs[i].OnDestroy();
            BtnProxs[i] = null;
        }
        BtnProxs = null;
        int count2 = MissonProxs.Count;
        for (int i = 0; i < count2; i++)
        {
            MissonProxs[i].OnDestroy();
            MissonProxs[i] = null;
        }
        MissonProxs = null;
       
        BtnsPres = null;
        base.OnDestroy();
        // Instance is cleared only after the base destroy.
        Instance = null;
        mActivityPanelView = null;
        mActivityPanelViewData = null;
    }
}
