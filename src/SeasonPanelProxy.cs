/*
 * Runs the season screen. OnInit builds the view, hooks the exit button and the two featured-good
 * icons, creates one SeasonGradeAwardPreProxy per child of the reward wrap, records the season for
 * the current time and loads three effects, then opens. Each OnOpen goes through SetShowData,
 * which reloads season-specific content only when the season ID differs from the one last shown.
 * It then refreshes the remaining-day label, hands the reward list and card proxies to the wrap,
 * and scrolls toward the player's grade. UpdataSVY finishes that scroll on a timed event, which
 * OnClose removes.
 */
using FrameBase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SeasonPanelProxy : FrameBase.BaseViewProxy
{
    private SeasonPanelView mSeasonPanelView;
    private SeasonPanelViewData mSeasonPanelViewData;
    /// <summary>
    /// One proxy per child of _Wrap. They are passed with AwardGrade to the wrap in InitWrap and
    /// destroyed in OnDestroy.
    /// </summary>
    private SeasonGradeAwardPreProxy[] SeasonAwards;
    
    /// <summary>
    /// Scroll view's local position at init; its y and z are reused on every reposition so only x
    /// changes.
    /// </summary>
    private Vector3 SVV3;
    /// <summary>
    /// SeasonID is the season requested at open, and InitSeasonID the season currently on screen;
    /// SetShowData compares them to decide whether to reload.
    /// </summary>
    private string SeasonID = string.Empty;
    private string InitSeasonID = string.Empty;
    private List<string> AwardGrade;
    private string IconID1 = string.Empty;
    private string IconID2 = string.Empty;
    /// <summary>
    /// Target clip offset x for the scroll animation; the scroll view's x moves toward its
    /// negative.
    /// </summary>
    private float Xpos;
    bool isFirst = false;
    private bool FirPress = false;//第一次按住
    public SeasonPanelProxy()
    {

    }

    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new SeasonPanelView(obj);
        mSeasonPanelView = mView as SeasonPanelView;
        float sca = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        UIEventListener.Get(mSeasonPanelView._Exit).onClick = OnClickExit;
        UIEventListener.Get(mSeasonPanelView._icon1.gameObject).onPress = OnPressIcon1;
        UIEventListener.Get(mSeasonPanelView._icon2.gameObject).onPress = OnPressIcon2;

        // Background is sized in UI units: screen pixels times the UI scale factor, rounded up.
        mSeasonPanelView._bg.height = Mathf.CeilToInt(Screen.height * sca);
        mSeasonPanelView._bg.width = Mathf.CeilToInt(Screen.width * sca);
        mSeasonPanelView._bg.transform.localScale = Vector3.one;
        mSeasonPanelView._bottombg.width = Mathf.CeilToInt(Screen.width * sca); 
        int num = mSeasonPanelView._Wrap.transform.childCount;
        SeasonAwards = new SeasonGradeAwardPreProxy[num];
        for (int i = 0; i < num; i++)
        {
            SeasonGradeAwardPreProxy spp = new SeasonGradeAwardPreProxy();
            spp.OnInit(mSeasonPanelView._Wrap.transform.GetChild(i).gameObject);
            SeasonAwards[i] = spp;
        }
        // Captured once here; SetShowData's first pass copies it into SeasonID.
        InitSeasonID = Singleton<SeasonManager>.Instance.GetSeasonID(GameManager.mNowTime);
        SVV3 = mSeasonPanelView._SV.transform.localPosition;
        isFirst = true;

        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect092",
             LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mSeasonPanelView._DayTran, 1);


        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect094",
             LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mSeasonPanelView._icon1Tran, 1);

        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect094",
             LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mSeasonPanelView._icon2Tran, 1);


        OnOpen();
    }

    /// <summary>
    /// Load callback shared by the three effects. data[0] is the parent transform and data[1] the
    /// renderer offset given to every child, and each call passes 1. Unlike the card callback, it
    /// sets no panel and keeps no reference to the loaded object.
    /// </summary>
    private void LoadEffect(GameObject obj, params object[] data)
    {
        Transform effect = data[0] as Transform;
        Transform go = obj.transform;
        go.SetParent(effect.transform);
        go.localPosition = Vector3.zero;
        go.localScale = Vector3.one;
        int count = go.childCount;
        Transform childTran;
        UIEffectQueue uiqueueGroup;
        int liyx = (int)data[1];
        for (int i = 0; i < count; i++)
        {
            childTran = go.GetChild(i);
            uiqueueGroup = childTran.gameObject.AddComponent<UIEffectQueue>();
            uiqueueGroup.basewidget = effect.gameObject;
            uiqueueGroup.rendererOffset = liyx;
        }
    }


    /// <summary>
    /// Shows the first icon's goods popup once per press and hides it on release. FirPress is
    /// shared with OnPressIcon2, so while either icon is held, a press on the other opens nothing
    /// until a release clears the flag.
    /// </summary>
    void OnPressIcon1(GameObject go, bool press)
    {
        if (press && !FirPress)
        {
            this.FirPress = true;
            GoodShowProxy.Instance.SetData(IconID1);
        }
        if (!press)
        {
            this.FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    void OnPressIcon2(GameObject go, bool press)
    {
        if (press && !FirPress)
        {
            this.FirPress = true;
            GoodShowProxy.Instance.SetData(IconID2);
        }
        if (!press)
        {
            this.FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }

    public override void OnOpen()
    {
        // Disabling a leftover SpringPanel stops NGUI's spring motion, which would otherwise keep
        // moving the scroll view away from the position SetCurrentSV sets.
        SpringPanel spr = mSeasonPanelView._SV.gameObject.GetComponent<SpringPanel>();
        if (spr != null)
        {
            Debug.Log("SprPanel不是空");
            spr.enabled = false;
        }
        if (isFirst)//刚进来时显示的是今天的赛季
        {
            SetShowData();
        }
        else//不是第一次进来就得刷新界面
        {
            // Re-reads the season for the current time; SetShowData reloads only if it differs
            // from the season last shown.
            SeasonID = Singleton<SeasonManager>.Instance.GetSeasonID(GameManager.mNowTime);
            SetShowData();
        }
        base.OnOpen();
    }

    private void InitWrap()
    {
        // The wrap is disabled and re-enabled right after SetData so it goes through its disable
        // and enable handling with the new list and proxies.
        mSeasonPanelView._Wrap.SetData(AwardGrade, SeasonAwards);
        mSeasonPanelView._Wrap.enabled = false;
        mSeasonPanelView._Wrap.enabled = true;
    }

    /// <summary>
    /// Picks a scroll target from the player's grade ID and the number of reward grades, at 300
    /// units per card. Example with 20 grades and grade 5: 20 - 5 = 15 and 5 &gt; 3, so the target
    /// is (5 - 3) * 300 = 600. The view jumps to 400 and UpdataSVY covers the last 200.
    /// </summary>
    private void SetCurrentSV()
    {
        if (AwardGrade == null)
        {
            return;
        }
        int currengradeid = Singleton<BeltManager>.Instance.GetGradeID(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore);
        if (AwardGrade.Count - currengradeid >= 3 && currengradeid > 3)
        {
            int currenid = currengradeid - 3;
            Xpos = currenid * 300;
            // Clip offset and local position x move by equal and opposite amounts, which in NGUI
            // keeps the clipped area fixed on screen while the content scrolls.
            CommonUtil.V2TempSeason.x = Xpos - 200f; CommonUtil.V2TempSeason.y = 0;
            mSeasonPanelView._SVPanel.clipOffset = CommonUtil.V2TempSeason;
            CommonUtil.V3TempSeason.x = -(Xpos - 200f); CommonUtil.V3TempSeason.y = SVV3.y; CommonUtil.V3TempSeason.z = SVV3.z;
            mSeasonPanelView._SV.transform.localPosition = CommonUtil.V3TempSeason;
            // Starts UpdataSVY, which removes its own event once it is close to the target.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.02f, UpdataSVY, 0f, false, false);
        }
        else if (AwardGrade.Count - currengradeid < 3)
        {
            // Fewer than three grades after the current one: the target is fixed at 15 * 300 =
            // 4500, with an initial jump to 4300.
            int currenid = 15;
            Xpos = currenid * 300;
            CommonUtil.V2TempSeason.x = Xpos - 200f; CommonUtil.V2TempSeason.y = 0;
            mSeasonPanelView._SVPanel.clipOffset = CommonUtil.V2TempSeason;
            CommonUtil.V3TempSeason.x = -(Xpos - 200f); CommonUtil.V3TempSeason.y = SVV3.y; CommonUtil.V3TempSeason.z = SVV3.z;
            mSeasonPanelView._SV.transform.localPosition = CommonUtil.V3TempSeason;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.02f, UpdataSVY, 0f, false, false);
        }
        else
        {
            // Otherwise, at grade 3 or lower with at least three grades after it, the view rests
            // at the start with no animation.
            mSeasonPanelView._SVPanel.clipOffset = CommonUtil.V2Zero;
            CommonUtil.V3TempSeason.x = 0; CommonUtil.V3TempSeason.y = SVV3.y; CommonUtil.V3TempSeason.z = SVV3.z;
            mSeasonPanelView._SV.transform.localPosition = CommonUtil.V3TempSeason;
        }
    }

    /// <summary>
    /// Each call moves the clip offset and the position 10% of the remaining distance toward Xpos
    /// and -Xpos. Once the offset is within 10 units, it removes its own timed event and snaps to
    /// the exact target. From a 200-unit gap this takes 29 calls: 200 * 0.9^28 is about 10.5, while
    /// 200 * 0.9^29 is about 9.4.
    /// </summary>
    private void UpdataSVY()
    {
        CommonUtil.V2TempSeason.x = Mathf.Lerp(mSeasonPanelView._SVPanel.clipOffset.x, Xpos, 0.1f);
        CommonUtil.V2TempSeason.y = 0;
        mSeasonPanelView._SVPanel.clipOffset = CommonUtil.V2TempSeason;
        CommonUtil.V3TempSeason.x = Mathf.Lerp(mSeasonPanelView._SV.transform.localPosition.x, -Xpos, 0.1f);
        CommonUtil.V3TempSeason.y = SVV3.y; CommonUtil.V3TempSeason.z = SVV3.z;
        mSeasonPanelView._SV.transform.localPosition = CommonUtil.V3TempSeason;
        if (Mathf.Abs(Xpos - mSeasonPanelView._SVPanel.clipOffset.x) < 10f)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataSVY, false);
            CommonUtil.V2TempSeason.x = Xpos; CommonUtil.V2TempSeason.y = 0;
            mSeasonPanelView._SVPanel.clipOffset = CommonUtil.V2TempSeason;
            CommonUtil.V3TempSeason.x = -Xpos; CommonUtil.V3TempSeason.y = SVV3.y; CommonUtil.V3TempSeason.z = SVV3.z;
            mSeasonPanelView._SV.transform.localPosition = CommonUtil.V3TempSeason;
        }
    }

    /// <summary>
    /// When SeasonID matches the season on screen, only the day count, wrap and scroll are
    /// refreshed. On the first pass, isFirst copies InitSeasonID into SeasonID, so both then name
    /// the season captured in OnInit.
    /// </summary>
    private void SetShowData()
    {
        if (SeasonID == InitSeasonID)//如果是同一个赛季，不刷新界面显示
        {
        }
        else//不一样刷新界面显示
        {
            if (isFirst)
            {
                isFirst = false;
                SeasonID = InitSeasonID;
            }
            InitSeasonID = SeasonID;
            // AwardGrade feeds both InitWrap and the count checks in SetCurrentSV.
            AwardGrade = Singleton<SeasonManager>.Instance.ByIDGetReward(InitSeasonID);
            mSeasonPanelView._seasonday.text = Singleton<SeasonManager>.Instance.GetSeasonDay(InitSeasonID);
            // The featured goods string holds one ';' entry per icon; a missing entry leaves that icon empty.
            string[] cgoods = Singleton<SeasonManager>.Instance.ByIDGetCurrenGood(InitSeasonID).Split(';');
            IconID1 = cgoods[0].Split('|')[0];
            IconID2 = string.Empty;
            if (cgoods.Length > 1)
            {
                IconID2 = cgoods[1].Split('|')[0];
            }
            ChectUpAltas.Intance.GetGoodTypeAltas(IconID1, mSeasonPanelView._icon1);
            ChectUpAltas.Intance.GetGoodTypeAltas(IconID2, mSeasonPanelView._icon2);

            int gid = (int)Singleton<SeasonManager>.Instance.ByIDGetCurrenGrade(InitSeasonID);
            string gradename = Singleton<BeltManager>.Instance.GetGradeName(gid);
            string gradesprite = Singleton<BeltManager>.Instance.GetGradeIcon(gid);
            mSeasonPanelView._ComdesSpr.spriteName = gradesprite;
            // The "{0}" placeholder is replaced by the grade name that the required grade ID maps
            // to.
            mSeasonPanelView._Comdes.text = "{0}段位即可获得".Replace("{0}", gradename);
            mSeasonPanelView._NowSeasonLab.text = SeasonID;
        }
        // Days left are padded to two digits below 10: 7 shows "07", 12 shows "12".
        int day = Singleton<SeasonManager>.Instance.GetSeasonSurplusDay(InitSeasonID);
        if (day < 10)
        {
            mSeasonPanelView._day.text = "0" + day;
        }
        else
        {
            mSeasonPanelView._day.text = day + "";
        }

        // These two run on every open, whether or not the season changed.
        InitWrap();
        SetCurrentSV();

    }



    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SeasonPanel);
    }



    public override void OnClose()
    {
        // Removing the timed event keeps UpdataSVY from moving the scroll view after the screen
        // closes.
        mSeasonPanelView._SV.ResetPosition();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataSVY, false);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Calling OnClose first resets the scroll and removes the event before the card proxies
        // are destroyed.
        OnClose();
        int num = SeasonAwards.Length;
        for (int i = 0; i < num; i++)
        {
            SeasonAwards[i].OnDestroy();
            SeasonAwards[i] = null;
        }

        SeasonAwards = null;
        base.OnDestroy();
        mSeasonPanelView = null;
        mSeasonPanelViewData = null;
    }
}
