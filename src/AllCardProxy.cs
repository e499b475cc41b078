/*
 * Drives the month-card and year-card panel. OnInit builds the view, starts async loads of
 * particle effects, wires the buttons and then calls OnOpen, which replays the entry tweens and
 * works out the remaining days from GlobalMessageHandler.ChargeInfoInit. SetInitBtn turns that
 * charge info into the buttons, labels, red dots and effects that are shown. It runs when the last
 * shared effect finishes loading, on each later open, and after each claim reply. Buy clicks fill
 * one shared PayData and pass it to AndroidPlatform.Pay. Claim clicks send a request, lock CanBtn
 * and wait for ReceiveRechargeGet, which unlocks the buttons and shows a reward popup; OnInitData
 * arms a three-day bonus animation that plays when the position tween finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using FrameBase;

public class AllCardProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so it is null before the panel is first built and
    /// after it is destroyed.
    /// </summary>
    public static AllCardProxy Instance;
    AllCardView mAllCardView;
    AllCardViewData mAllCardViewData;
    Protocol.GcRechargeInfo mChargeInfoInit;

    /// <summary>
    /// Milliseconds in one day: 24 × 1000 × 3600 = 86,400,000. SetInitMonthDay divides millisecond
    /// differences by it to get whole days.
    /// </summary>
    int DayTime = 24 * 1000 * 3600;
    /// <summary>
    /// Cleared when a claim request is sent and set back to true in OnOpen and in
    /// ReceiveRechargeGet, so at most one claim per panel waits for a reply.
    /// </summary>
    public bool CanBtn = true;//按钮点击间隔

    /// <summary>
    /// True only between OnInit and its own first OnOpen. That first open then skips SetInitBtn,
    /// because the LoadEffect callback does the first button layout.
    /// </summary>
    bool isFirst;
    /// <summary>
    /// Horizontal offset added to the measured text position when the strike-through line is placed
    /// over the full month price.
    /// </summary>
    float MovePos = -60;

    /// <summary>
    /// Collider on the full-screen background. OnOpen disables it while the entry tween plays, and
    /// OpenBox enables it again when the tween ends.
    /// </summary>
    BoxCollider2D bgBox;


    //动画接口只出一次
    GameObject MonthAdd;
    GameObject YearAdd;

    //按钮一些动画的特效
    GameObject MonthSmallEffect;
    GameObject YearSmallEffect;
    GameObject MonthBigEffect;
    GameObject YearBigEffect;

    //领取储存结构
    List<GetPayGoods> PopDes = new List<GetPayGoods>();


    /// <summary>
    /// Reused by GetTime and emptied at the start of each call, so each returned string must be
    /// taken before the next call.
    /// </summary>
    StringBuilder mStringBuilder = new StringBuilder();

    bool GetThreeDat = false;//送三天弹送礼效果
    /// <summary>
    /// Set to -1 when there is no charge info. Otherwise SetInitMonthDay updates it only while
    /// monthEndTime is positive, so it keeps its last value when that time is zero; the year count
    /// follows the same rule with longBeginTime.
    /// </summary>
    long MonthDayRenew = -1;//月卡天数
    long YearDatRenew = -1;//年卡天数
    /// <summary>
    /// 11 stands for the month card and 12 for the year card, the same ids passed to SendChagreCard
    /// and to the MonthlyCardManager lookups.
    /// </summary>
    int GetDatCardID;// 0 就是关闭界面  不为0是就要显示

    /// <summary>
    /// Card config fetched by the latest buy click; each buy handler overwrites it.
    /// </summary>
    MonthlyCard mData;
    /// <summary>
    /// Created on the first buy click and reused by every later order, so each handler must set
    /// every field it needs before calling Pay.
    /// </summary>
    PayData _PayData;

    /// <summary>
    /// One string per description line from MonthlyCardManager.GetDes. The label at the same index
    /// in monthobjs or yearobjs displays it.
    /// </summary>
    string[] monthdes;
    string[] yeardes;
    UILabel[] monthobjs;
    UILabel[] yearobjs;

    /// <summary>
    /// Gap added after the measured end of a line's first text segment when its icon sprite is
    /// placed.
    /// </summary>
    float movex = 20;


    /// <summary>
    /// 加载多btn特效
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    void InitLoadBtnEffect(UnityEngine.Object obj, params object[] data)
    {
        // data holds [parent transform, render offset, scale kind, slot]. Each child of the new
        // instance gets a UIEffectQueue tied to the parent widget with that offset. Scale kind 0
        // or 1 sets each child's scale to (7,10,10) or (9,10,10); any other kind keeps the
        // prefab's scale.
        Transform mtran = data[0] as Transform;
        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform mGotran = go.transform;
        mGotran.SetParent(mtran.transform);
        mGotran.localPosition = CommonUtil.V3Zero;
        mGotran.localScale = CommonUtil.V3One;

        int count = mGotran.childCount;
        Transform mGoChirdtran;
        UIEffectQueue effect;

        int j = (int)data[1];
        int k = (int)data[2];

        int z = (int)data[3];
        for (int i = 0; i < count; i++)
        {
            mGoChirdtran = mGotran.GetChild(i);
            effect = mGoChirdtran.gameObject.AddComponent<UIEffectQueue>();
            effect.basewidget = mtran.gameObject;
            effect.rendererOffset = j;

            if (k == 0)
            {
                effect.transform.localScale = new Vector3(7, 10, 10);
            }
            else if (k == 1)
            {
                effect.transform.localScale = new Vector3(9, 10, 10);
            }
        }

        // Slot 0 leaves the effect visible and keeps no reference to it; OnInit uses slot 0 for
        // both pay buttons. Slots 1 to 4 store the effect in the matching field and hide it, so
        // SetInitBtn can show it only when that button is in a state that needs it.
        if (z == 0)
        { }
        else if (z == 1)
        {
            MonthSmallEffect = go;
            MonthSmallEffect.SetActive(false);
        }
        else if (z == 2)
        {
            YearSmallEffect = go;
            YearSmallEffect.SetActive(false);
        }
        else if (z == 3)
        {
            MonthBigEffect = go;
            MonthBigEffect.SetActive(false);

        }
        else if (z == 4)
        {
            YearBigEffect = go;
            YearBigEffect.SetActive(false);
        }
    }

    /// <summary>
    /// 加载背景特效
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    void LoadEffectBG(UnityEngine.Object obj, params object[] data)
    {
        // data holds [parent transform, offset for every child but the last, offset for the last
        // child]. OnInit passes 1 and -1, so the final child gets a different queue offset from
        // the rest.
        Transform mtran = data[0] as Transform;
        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform mGotran = go.transform;
        mGotran.SetParent(mtran.transform);
        mGotran.localPosition = CommonUtil.V3Zero;
        mGotran.localScale = CommonUtil.V3One;

        int count = mGotran.childCount;
        Transform mGoChirdtran;
        UIEffectQueue effect;

        int j = (int)data[1];
        int k = (int)data[2];

        for (int i = 0; i < count; i++)
        {
            // With a single child, count - 1 is 0, so that child takes the else branch and gets
            // the last-child offset.
            if (i < count - 1)
            {
                mGoChirdtran = mGotran.GetChild(i);
                effect = mGoChirdtran.gameObject.AddComponent<UIEffectQueue>();
                effect.basewidget = mtran.gameObject;
                effect.rendererOffset = j;
            }
            else
            {
                mGoChirdtran = mGotran.GetChild(i);
                effect = mGoChirdtran.gameObject.AddComponent<UIEffectQueue>();
                effect.basewidget = mtran.gameObject;
                effect.rendererOffset = k;  
            }
        }
    }

    /// <summary>
    /// 加载背景2相关的特效，只能出现一次
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    void InitLoadEffect(UnityEngine.Object obj, params object[] data)
    {
        // data holds [parent transform, render offset, slot]. Slot 0 stores the instance in
        // MonthAdd and slot 1 in YearAdd, and both start hidden; ChectMonthTime and UpDataTime
        // show MonthAdd during the three-day bonus.
        Transform mtran = data[0] as Transform;
        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform mGotran = go.transform;
        mGotran.SetParent(mtran.transform);
        mGotran.localPosition = CommonUtil.V3Zero;
        mGotran.localScale = CommonUtil.V3One;

        int count = mGotran.childCount;
        Transform mGoChirdtran;
        UIEffectQueue effect;

        int j = (int)data[1];
        int k = (int)data[2];

        for (int i = 0; i < count; i++)
        {

            mGoChirdtran = mGotran.GetChild(i);
            effect = mGoChirdtran.gameObject.AddComponent<UIEffectQueue>();
            effect.basewidget = mtran.gameObject;
            effect.rendererOffset = j;
        }

        if (k == 0)
        {
            MonthAdd = go;
            MonthAdd.SetActive(false);
        }
        else if (k == 1)
        {
            YearAdd = go;
            YearAdd.SetActive(false);
        }
    }

    /// <summary>
    /// 加载多个UI2d特效
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        // data holds [parent transform, widget that owns the render queue, render offset]. Unlike
        // the other loaders, this effect's children follow a widget other than their parent.
        Transform mtran = data[0] as Transform;
        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform mGotran = go.transform;
        mGotran.SetParent(mtran.transform);
        mGotran.localPosition = CommonUtil.V3Zero;
        mGotran.localScale = CommonUtil.V3One;

        int count = mGotran.childCount;
        Transform mGoChirdtran;
        UIEffectQueue effect;

        GameObject daugter = data[1] as GameObject;
        int j = (int)data[2];//层

        for (int i = 0; i < count; i++)
        {

            mGoChirdtran = mGotran.GetChild(i);
            effect = mGoChirdtran.gameObject.AddComponent<UIEffectQueue>();
            effect.basewidget = daugter;
            effect.rendererOffset = j;
        }

        // OnOpen skips SetInitBtn on the first open, so the button states after OnInit come from
        // this call. Passing false leaves the month day label to ChectMonthTime.
        SetInitBtn(false);//加载完特效就会出现按钮
    }

    public override void OnInit(GameObject obj)
    {
        mView = new AllCardView(obj);
        mAllCardView = mView as AllCardView;
        mAllCardViewData = new AllCardViewData();
        mAllCardViewData.RegistMessageHandler();

        // Sizing the background to screen size times the UI scale lets it cover the screen at any
        // resolution, and CeilToInt rounds up so no gap is left.
        float pre = SingletonExtendMono<UIManager>.Instance.GetScalePre();//根据屏幕大小缩放
        mAllCardView._bg.height = Mathf.CeilToInt(Screen.height * pre);
        mAllCardView._bg.width = Mathf.CeilToInt(Screen.width * pre);
        mAllCardView._bg.transform.localScale = Vector3.one;
        bgBox = mAllCardView._bg.gameObject.GetComponent<BoxCollider2D>();

        #region 特效相关

        // These loads finish asynchronously. SetInitBtn and the bonus methods null-check every
        // stored effect, because they can run before the matching load completes.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect082", LoadType.Type_UnFightEffect, InitLoadEffect, TextData.Asset_Prefab, new object[] { mAllCardView._monthday.transform, 1, 0 });
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect082", LoadType.Type_UnFightEffect, InitLoadEffect, TextData.Asset_Prefab, new object[] { mAllCardView._yearday.transform, 1, 1 });

        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, InitLoadBtnEffect, TextData.Asset_Prefab, new object[] { mAllCardView._MonthPayBtn.transform, 1, 0, 0 });
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, InitLoadBtnEffect, TextData.Asset_Prefab, new object[] { mAllCardView._YearPay.transform, 1, 0, 0 });

        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, InitLoadBtnEffect, TextData.Asset_Prefab, new object[] { mAllCardView._MonthRenewGet.transform, 1, 0, 1 });
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, InitLoadBtnEffect, TextData.Asset_Prefab, new object[] { mAllCardView._YearRenewGet.transform, 1, 0, 2 });
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, InitLoadBtnEffect, TextData.Asset_Prefab, new object[] { mAllCardView._MonthMidBtn.transform, 1, 1, 3 });
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect080", LoadType.Type_UnFightEffect, InitLoadBtnEffect, TextData.Asset_Prefab, new object[] { mAllCardView._YearMidBtn.transform, 1, 1, 4 });


        // Its LoadEffect callback also calls SetInitBtn, so this load decides when the first
        // button layout appears.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect086", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, new object[] { mAllCardView._TweenPos.transform, mAllCardView._YearBG, 1 });//通用效果的  光效这些

        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect088", LoadType.Type_UnFightEffect, LoadEffectBG, TextData.Asset_Prefab, new object[] { mAllCardView._monthAni.transform, 1, -1 });
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect087", LoadType.Type_UnFightEffect, LoadEffectBG, TextData.Asset_Prefab, new object[] { mAllCardView._yearAni.transform, 1, -1 });

        #endregion
        // Builds the privilege description labels once. Later opens reuse them without rebuilding.
        SetInitGoods();

        UIEventListener.Get(mAllCardView._Exit).onClick = OnClcikExitBtn;
        UIEventListener.Get(mAllCardView._monthVipbtn).onClick = OnClickVipBtn;
        UIEventListener.Get(mAllCardView._yearVipbtn).onClick = OnClickVipBtn;
        UIEventListener.Get(mAllCardView._MonthPayBtn).onClick = OnClickPayMonth;
        UIEventListener.Get(mAllCardView._MonthRenewGet.gameObject).onClick = OnClickGetMonth;
        UIEventListener.Get(mAllCardView._MonthMidBtn.gameObject).onClick = onClickMidMonth;
        UIEventListener.Get(mAllCardView._YearPay).onClick = OnClickPayLong;
        UIEventListener.Get(mAllCardView._YearRenewGet.gameObject).onClick = OnClickGetLong;
        UIEventListener.Get(mAllCardView._YearMidBtn.gameObject).onClick = onClickMidLong;
        mAllCardView._monthAni.SetActive(true);
        mAllCardView._yearAni.SetActive(true);
        mAllCardView._yearVip.SetActive(false);
        mAllCardView._monthVip.SetActive(false);

        // Snapshot taken at init. The other methods read GlobalMessageHandler.ChargeInfoInit
        // directly each time.
        mChargeInfoInit = GlobalMessageHandler.ChargeInfoInit;

        // Instance and isFirst are set before OnOpen runs, so the first open sees isFirst as true.
        Instance = this;
        isFirst = true;

        //卡
        mAllCardView._TweenPos.AddOnFinished(ChectMonthTime);
        // ChectMonthTime was registered on the position tween just above. OnOpen replays that
        // tween, so each time it finishes the exit button and the day count are shown.
        OnOpen();
    }

    //判断是否已充值过该卡
    bool JudgeMonth(int id)
    {
        // Returns true when the server's recharge id list contains id. With no charge info it
        // returns false, which the month buy paths treat as a first purchase at half price.
        if (GlobalMessageHandler.ChargeInfoInit == null)
        {
            return false;
        }
        // Logs every recharge id on each call, before the lookup.
        for (int i = 0; i < GlobalMessageHandler.ChargeInfoInit.rechargeId.Count; i++)
        {
            UnityEngine.Debug.Log("充值信息" + GlobalMessageHandler.ChargeInfoInit.rechargeId[i]);
        }
        if (GlobalMessageHandler.ChargeInfoInit.rechargeId.Contains(id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 刚打开界面的时候  因为有动画才会涉及这个
    /// </summary>
    void ChectMonthTime()
    {
        // Runs when the entry position tween finishes and shows the exit button, which OnOpen hid.
        // If OnInitData armed the bonus, the label first shows the count minus 3, and the timed
        // UpDataTime later shows the full count: with MonthDayRenew of 10 the label reads 7, then
        // 10.
        mAllCardView._Exit.SetActive(true);
        if (GetThreeDat == true)
        {
            // Cleared at once so the bonus plays only once per arming, even if the tween finishes
            // again.
            GetThreeDat = false;
            mAllCardView._monthday.text = (MonthDayRenew - 3) + "";
            if (MonthAdd != null)
            { MonthAdd.SetActive(true); }
            // UpDataTime removes itself on its first run. OnClose also removes it, in case the
            // panel closes before the timer fires.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpDataTime, 0);
        }
        else
        {
            Debug.Log("??");
            mAllCardView._monthday.text = MonthDayRenew + "";
        }
    }
    //月卡三天倒计时
    void UpDataTime()
    { mAllCardView._monthday.text = MonthDayRenew + ""; if (MonthAdd != null)
        { MonthAdd.SetActive(true); }   SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime); }

    public override void OnInitData(object obj)
    {
        // OnOpen clears GetThreeDat, so this must be called after OnOpen and before the position
        // tween ends for ChectMonthTime to see the flag. Below 3 days the label is left as it is
        // and an error is logged, but the flag is still set.
        if (MonthDayRenew >= 3)
        {
            mAllCardView._monthday.text = (MonthDayRenew - 3) + "";
        }
        else
        {
            Debug.LogError(MonthDayRenew + "月卡天数");
        }

        GetThreeDat = true;
    }

    /// <summary>
    /// 点击充值月卡
    /// </summary>
    /// <param name="go"></param>
    private void OnClickPayMonth(GameObject go)
    {

        // Builds a month-card order from config id "11" and passes it to AndroidPlatform.Pay with
        // the player's diamond count, server, role, name, level and VIP. The product name uses the
        // second '|'-separated field of immediateReward, so that field must have at least two
        // parts.
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (_PayData == null)
        {
            _PayData = new PayData();
        }
        mData = FrameBase.Singleton<MonthlyCardManager>.Instance.GetMonthlyCard("11");
        _PayData.productid = mData.id;
        _PayData.productDes = _PayData.productname = "充值" + mData.immediateReward.Split('|')[1] + "点券  月卡特权";
        // Full price if id 11 was recharged before, otherwise half. The int cast binds before the
        // division, so an rmb of 3001 gives 1500.
        if (JudgeMonth(11))
        {
            _PayData.price = (int)mData.rmb;
        }
        else
        {
            _PayData.price = (int)mData.rmb / 2;
        }
        AndroidPlatform._intance.Pay(_PayData, (int)Singleton<PlayerInfoManager>.Instance.Diamond, GameConfig.serverID, "官方服务器", Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.Name, Singleton<PlayerInfoManager>.Instance.Level, Singleton<PlayerInfoManager>.Instance.Vip);
    }


    /// <summary>
    /// 点击领取月卡
    /// </summary>
    /// <param name="go"></param>
    private void OnClickGetMonth(GameObject go)
    {
        // A claim is sent only when no claim is pending and monthGetFlg is 0. SetInitBtn shows the
        // claim label for 0 and the already-claimed label for 1, so any other flag value counts as
        // already claimed here.
        if (CanBtn == true)
        {
            if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 0)
            {
                // Buttons stay locked until ReceiveRechargeGet. GetDatCardID tells that handler
                // which card's reward popup to show.
                CanBtn = false;
                Singleton<NetMessageSendManager>.Instance.SendChagreCard(11);
                GetDatCardID = 11;
            }
            else
            {
                TipsProxy.Instance.SetData("请明日再来领取");
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }
    /// <summary>
    /// 点击中间按钮
    /// </summary>
    /// <param name="go"></param>
    private void onClickMidMonth(GameObject go)
    {
        // The middle button both buys and claims. With no charge info or a zero monthEndTime it
        // runs the same purchase steps as OnClickPayMonth; otherwise it runs the same claim steps
        // as OnClickGetMonth, in line with SetInitBtn showing a price label in the first case and
        // a claim label in the second.
        if (CanBtn == true)
        {
            if (GlobalMessageHandler.ChargeInfoInit == null || GlobalMessageHandler.ChargeInfoInit.monthEndTime == 0)
            {
                Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
                if (_PayData == null)
                {
                    _PayData = new PayData();
                }
                mData = FrameBase.Singleton<MonthlyCardManager>.Instance.GetMonthlyCard("11");
                _PayData.productid = mData.id;
                _PayData.productDes = _PayData.productname = "充值" + mData.immediateReward.Split('|')[1] + "点券  月卡特权";
                if (JudgeMonth(11))
                {
                    _PayData.price = (int)mData.rmb;
                }
                else
                {
                    _PayData.price = (int)mData.rmb / 2;
                }
                AndroidPlatform._intance.Pay(_PayData, (int)Singleton<PlayerInfoManager>.Instance.Diamond, GameConfig.serverID, "官方服务器", Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.Name, Singleton<PlayerInfoManager>.Instance.Level, Singleton<PlayerInfoManager>.Instance.Vip);
            }
            else
            {
                if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 0)
                {
                    CanBtn = false;
                    Singleton<NetMessageSendManager>.Instance.SendChagreCard(11);
                    GetDatCardID = 11;
                }
                else
                {
                    TipsProxy.Instance.SetData("请明日再来领取");
                }
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }



    /// <summary>
    /// 充值年卡
    /// </summary>
    /// <param name="go"></param>
    private void OnClickPayLong(GameObject go)
    {

        // Builds a year-card order from config id "12". The year card always takes the full rmb
        // price, with no first-purchase discount.
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (_PayData == null)
        {
            _PayData = new PayData();
        }
        mData = FrameBase.Singleton<MonthlyCardManager>.Instance.GetMonthlyCard("12");
        _PayData.productid = mData.id;
        _PayData.productDes = _PayData.productname = "充值" + mData.immediateReward.Split('|')[1] + "点券  尊享至尊特权";
        _PayData.price = (int)mData.rmb;
        AndroidPlatform._intance.Pay(_PayData, (int)Singleton<PlayerInfoManager>.Instance.Diamond, GameConfig.serverID, "官方服务器", Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.Name, Singleton<PlayerInfoManager>.Instance.Level, Singleton<PlayerInfoManager>.Instance.Vip);
    }

    /// <summary>
    /// 领取年卡
    /// </summary>
    /// <param name="go"></param>
    private void OnClickGetLong(GameObject go)
    {
        // Same claim flow as the month card, but with longGetFlg and id 12. The click sound plays
        // before the lock check, so it also plays when the tip says the panel is busy.
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (CanBtn == true)
        {
            if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 0)
            {
                CanBtn = false;
                Singleton<NetMessageSendManager>.Instance.SendChagreCard(12);
                GetDatCardID = 12;
            }
            else
            {
                TipsProxy.Instance.SetData("请明日再来领取");
            }

        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }

    /// <summary>
    /// 点击中间年卡
    /// </summary>
    /// <param name="go"></param>
    private void onClickMidLong(GameObject go)
    {
        // Buy or claim for the year card. Owning it is judged by a nonzero longBeginTime, the same
        // field SetInitBtn and SetInitMonthDay use.
        if (CanBtn == true)
        {
            if (GlobalMessageHandler.ChargeInfoInit == null || GlobalMessageHandler.ChargeInfoInit.longBeginTime == 0)
            {
                Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
                if (_PayData == null)
                {
                    _PayData = new PayData();
                }
                mData = FrameBase.Singleton<MonthlyCardManager>.Instance.GetMonthlyCard("12");
                _PayData.productid = mData.id;
                _PayData.productDes = _PayData.productname = "充值" + mData.immediateReward.Split('|')[1] + "点券  尊享至尊特权";
                _PayData.price = (int)mData.rmb;
                AndroidPlatform._intance.Pay(_PayData, (int)Singleton<PlayerInfoManager>.Instance.Diamond, GameConfig.serverID, "官方服务器", Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.Name, Singleton<PlayerInfoManager>.Instance.Level, Singleton<PlayerInfoManager>.Instance.Vip);
            }
            else
            {
                if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 0)
                {
                    CanBtn = false;
                    Singleton<NetMessageSendManager>.Instance.SendChagreCard(12);
                    GetDatCardID = 12;
                }
                else
                {
                    TipsProxy.Instance.SetData("请明日再来领取");
                }
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }


    private void OnClcikExitBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_AllCard);
    }

    private void OnClickVipBtn(GameObject go)
    {
        // Both VIP buttons share this toggle. If the year animation is showing, both animations
        // hide and both privilege lists appear, and the next click reverses this, so month and
        // year always switch together.
        bool mmm = mAllCardView._yearAni.activeInHierarchy;
        mAllCardView._monthAni.SetActive(!mmm);
        mAllCardView._yearAni.SetActive(!mmm);
        mAllCardView._yearVip.SetActive(mmm);
        mAllCardView._monthVip.SetActive(mmm);
    }

    /// <summary>
    /// Registered on the position tween, so the background collider takes clicks only after the
    /// entry animation ends.
    /// </summary>
    void OpenBox() { bgBox.enabled = true; }

    public override void OnOpen()
    {
        //碰撞盒关闭
        bgBox.enabled = false;
        // Registered on each open, on the same tween whose finish also runs ChectMonthTime.
        mAllCardView._TweenPos.AddOnFinished(OpenBox);


        // Clears any bonus or pending card left from a previous session. A later OnInitData can
        // arm the bonus again.
        GetThreeDat = false;
        GetDatCardID = 0;
        // Both tweens restart from the beginning, so the entry animation replays on every open and
        // its finish triggers ChectMonthTime and OpenBox again.
        mAllCardView._bgTween.ResetToBeginning();
        mAllCardView._bgTween.PlayForward();
        mAllCardView._TweenPos.ResetToBeginning();
        mAllCardView._TweenPos.PlayForward();
        mAllCardView._Exit.SetActive(false);

        // Paired with the removal in OnClose, so the handler is registered only while the panel is
        // open.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveRechargeGet, ReceiveRechargeGet);
        CanBtn = true;
        // The first open skips SetInitBtn, because LoadEffect performs the first layout once its
        // effect has loaded.
        if (isFirst == true)
        {
            isFirst = false;
        }
        else
        {
            SetInitBtn();
        }
        // Recomputes the day counts on every open, including the first, so they are ready when
        // ChectMonthTime writes them at the end of the tween.
        SetInitMonthDay();
        base.OnOpen();
    }

    /// <summary>
    /// 点击领取月卡年卡子条目之后的回调  跟主界面以下内容一样
    /// </summary>
    /// <param name="obj"></param>
    private void ReceiveRechargeGet(object obj)
    {
        // Buttons unlock on both success and failure. On success the buttons are rebuilt from the
        // current charge info and a popup shows one entry, the day string for the claimed card.
        // When GetDatCardID is 0, meaning no claim was sent this session, a tip appears instead.
        Protocol.GcRechargeGet mRechargeGet = obj as Protocol.GcRechargeGet;
        CanBtn = true;
        if (mRechargeGet.errorCode != 0)
        {
            TipsProxy.Instance.SetData(TextData.ReceiveRechargeError);
        }
        else
        {
            SetInitBtn();
            if (GetDatCardID == 11)
            {
                if (PopDes != null)
                {
                    // PopDes is emptied and reused so the popup gets exactly one entry. That entry
                    // is PayPopPanelProxy's own GetPopGoods0 object, changed in place.
                    PopDes.Clear();
                }
                PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<MonthlyCardManager>.Instance.GetDaystring("11");
                PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                PayPopPanelProxy.Instance.SetSure(PopDes);
            }
            else if (GetDatCardID == 12)
            {
                if (PopDes != null)
                {
                    PopDes.Clear();
                }
                PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
                PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<MonthlyCardManager>.Instance.GetDaystring("12");
                PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                PayPopPanelProxy.Instance.SetSure(PopDes);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.NoHandle);
            }
        }
    }

    /// <summary>
    /// 设置月卡年卡按钮状态
    /// </summary>
    public void SetInitBtn(bool SetDay = false)
    {
        // Starts by resetting to the animation view and hiding the strike-through, then sets each
        // card by its state. A zero end or begin time means the card is not owned and shows a
        // purchase button. More than 7 days left makes the middle button a claim or
        // already-claimed button; 7 or fewer shows separate renew-pay and claim buttons. A GetFlg
        // of 0 is claimable and 1 is claimed; any other value leaves that button's previous look.
        mAllCardView._monthAni.SetActive(true);
        mAllCardView._yearAni.SetActive(true);
        mAllCardView._monthVip.SetActive(false);
        mAllCardView._yearVip.SetActive(false);

        mAllCardView._firstspr.SetActive(false);
        mAllCardView._firstline.gameObject.SetActive(false);

        // With no charge info both cards show the purchase state, the month card at its discounted
        // price, and the method returns before any day count is used.
        if (GlobalMessageHandler.ChargeInfoInit == null)
        {
            mAllCardView._nomonth.SetActive(true);
            mAllCardView._havemonth.SetActive(false);
            mAllCardView._noyear.SetActive(true);
            mAllCardView._haveyear.SetActive(false);

            mAllCardView._MonthMidBtn.gameObject.SetActive(true);
            mAllCardView._MonthMidBtn.spriteName = "sc_anniu1";
            mAllCardView._MonthMidLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
            mAllCardView._MonthRed.SetActive(false);
            mAllCardView._MonthPayBtn.SetActive(false);//充值按钮消失
            mAllCardView._MonthRenewGet.gameObject.SetActive(false);

            mAllCardView._YearMidBtn.gameObject.SetActive(true);
            // The rmb value reads as hundredths: 3000 gives "￥ 15  30购买", the half price and then
            // the full price. The strike line is placed where the measure at index Length - 2
            // lands, where the two-character purchase suffix starts, and shifted by MovePos.
            string mmm = "￥ " + Singleton<MonthlyCardManager>.Instance.GetRmb("11") / 200f + "  " + Singleton<MonthlyCardManager>.Instance.GetRmb("11") / 100f + "购买";
            mAllCardView._MonthMidLab.text = mmm;
            //添加划线
            mAllCardView._firstspr.SetActive(true);
            mAllCardView._firstline.gameObject.SetActive(true);
            Vector2 vet = LabelPostionManager.Instance.CalculateSinglePosition(mAllCardView._MonthMidLab, mmm, mmm.Length - 2);
            mAllCardView._firstline.transform.localPosition = new Vector3(vet.x + MovePos, 0, 0);

            mAllCardView._YearMidRed.SetActive(false);
            mAllCardView._YearPay.SetActive(false);
            mAllCardView._YearRenewGet.gameObject.SetActive(false);
            mAllCardView._YearMidLab.text = "￥ " + Singleton<MonthlyCardManager>.Instance.GetRmb("12") / 100f + "购买";


            // The big effects may still be loading, so each is shown only if it already exists.
            if (MonthBigEffect != null)
            {
                MonthBigEffect.SetActive(true);
            }
            if (YearBigEffect != null)
            {
                YearBigEffect.SetActive(true);
            }
            return;
        }
        // Refreshes MonthDayRenew and YearDatRenew before the comparisons with 7 below.
        SetInitMonthDay();


        if (GlobalMessageHandler.ChargeInfoInit.monthEndTime == 0)
        {
            mAllCardView._nomonth.SetActive(true);
            mAllCardView._havemonth.SetActive(false);
            mAllCardView._MonthMidBtn.gameObject.SetActive(true);
            mAllCardView._MonthMidBtn.spriteName = "sc_anniu1";
            mAllCardView._MonthMidLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
            mAllCardView._MonthRed.SetActive(false);
            mAllCardView._MonthPayBtn.SetActive(false);//充值按钮消失
            mAllCardView._MonthRenewGet.gameObject.SetActive(false);
            //删除线问题

            if (JudgeMonth(11) == false)
            {
                string mmm = "￥ " + Singleton<MonthlyCardManager>.Instance.GetRmb("11") / 200f + "  " + Singleton<MonthlyCardManager>.Instance.GetRmb("11") / 100f + "购买";
                mAllCardView._MonthMidLab.text = mmm;
                mAllCardView._firstspr.SetActive(true);
                mAllCardView._firstline.gameObject.SetActive(true);
                Vector2 vet = LabelPostionManager.Instance.CalculateSinglePosition(mAllCardView._MonthMidLab, mmm, mmm.Length - 2);
                mAllCardView._firstline.transform.localPosition = new Vector3(vet.x + MovePos, 0, 0);
            }
            else
            {   
                mAllCardView._firstspr.SetActive(false);
                mAllCardView._firstline.gameObject.SetActive(false);
                mAllCardView._MonthMidLab.text = "￥ " + Singleton<MonthlyCardManager>.Instance.GetRmb("11") / 100f + "购买";
            }
            
            if (MonthBigEffect != null)
            {
                MonthBigEffect.SetActive(true);
            }
        }
        else
        {

            mAllCardView._nomonth.SetActive(false);
            mAllCardView._havemonth.SetActive(true);
            // Every call shown passes false or uses the default, so the month day label is left to
            // ChectMonthTime, UpDataTime and OnInitData.
            if (SetDay)
            { mAllCardView._monthday.text = MonthDayRenew + ""; }

            // With 10 days left the middle button handles claiming. With 7 or fewer, both the
            // renew-pay and claim buttons appear, which also lets the player buy again.
            if (MonthDayRenew > 7)
            {
                mAllCardView._MonthRenewGet.gameObject.SetActive(false);
                mAllCardView._MonthPayBtn.SetActive(false);//充值按钮消失
                mAllCardView._MonthMidBtn.gameObject.SetActive(true);
                if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 0)
                {
                    mAllCardView._MonthMidBtn.spriteName = "sc_anniu1";
                    mAllCardView._MonthMidLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
                    mAllCardView._MonthMidLab.text = "领  取";
                    mAllCardView._MonthRed.SetActive(true);

                    if (MonthBigEffect != null)
                    {
                        MonthBigEffect.SetActive(true);
                    }
                }
                else if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 1)
                {
                    mAllCardView._MonthRed.SetActive(false);
                    mAllCardView._MonthMidBtn.spriteName = "sc_anniu3";
                    mAllCardView._MonthMidLab.text = "今日已领";
                    mAllCardView._MonthMidLab.color = ColorConvertTool.Intance.HexToColor("905612FF");

                    if (MonthBigEffect != null)
                    {
                        MonthBigEffect.SetActive(false);
                    }
                }
            }
            else
            {
                mAllCardView._MonthRenewGet.gameObject.SetActive(true);

                mAllCardView._MonthPayBtn.SetActive(true);
                mAllCardView._MonthMidBtn.gameObject.SetActive(false);
                if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 0)
                {

                    if (MonthSmallEffect != null)
                    {
                        MonthSmallEffect.SetActive(true);
                    }
                    mAllCardView._MonthRenewGet.spriteName = "sc_anniu1";
                    mAllCardView._RedewMonthRed.SetActive(true);

                    mAllCardView._MonthRenewGetLab.text = "领 取";
                    mAllCardView._MonthRenewGetLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
                }
                else if (GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 1)
                {
                    mAllCardView._RedewMonthRed.SetActive(false);
                    mAllCardView._MonthRenewGet.spriteName = "sc_anniu3";
                    mAllCardView._MonthRenewGetLab.text = "今日已领";
                    mAllCardView._MonthRenewGetLab.color = ColorConvertTool.Intance.HexToColor("905612FF");

                    if (MonthSmallEffect != null)
                    {
                        MonthSmallEffect.SetActive(false);
                    }
                }
            }
        }
        //年卡
        if (GlobalMessageHandler.ChargeInfoInit.longBeginTime == 0)
        {
            mAllCardView._noyear.SetActive(true);
            mAllCardView._haveyear.SetActive(false);

            mAllCardView._YearMidBtn.gameObject.SetActive(true);

            mAllCardView._YearMidBtn.spriteName = "sc_anniu1";
            mAllCardView._YearMidLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
            mAllCardView._YearMidRed.SetActive(false);
            mAllCardView._YearPay.SetActive(false);//充值按钮消失
            mAllCardView._YearRenewGet.gameObject.SetActive(false);
            mAllCardView._YearMidLab.text = "￥ " + Singleton<MonthlyCardManager>.Instance.GetRmb("12") / 100f + "购买";

            if (YearBigEffect != null)
            {
                YearBigEffect.SetActive(true);
            }
        }
        else
        {
            // Unlike the month label, the year day label is written on every rebuild while the
            // card is owned.
            mAllCardView._yearday.text = YearDatRenew + "";
            mAllCardView._noyear.SetActive(false);
            mAllCardView._haveyear.SetActive(true);
            if (YearDatRenew > 7)
            {
                mAllCardView._YearRenewGet.gameObject.SetActive(false);
                mAllCardView._YearPay.SetActive(false);//充值按钮消失
                mAllCardView._YearMidBtn.gameObject.SetActive(true);
                if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 0)
                {
                    mAllCardView._YearMidBtn.spriteName = "sc_anniu1";
                    mAllCardView._YearMidLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");
                    mAllCardView._YearMidLab.text = "领  取";
                    mAllCardView._YearMidRed.SetActive(true);

                    if (YearBigEffect != null)
                    {
                        YearBigEffect.SetActive(true);
                    }
                }
                else if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 1)
                {
                    mAllCardView._YearMidRed.SetActive(false);
                    mAllCardView._YearMidBtn.spriteName = "sc_anniu3";
                    mAllCardView._YearMidLab.text = "今日已领";
                    mAllCardView._YearMidLab.color = ColorConvertTool.Intance.HexToColor("905612FF");

                    if (YearBigEffect != null)
                    {
                        YearBigEffect.SetActive(false);
                    }
                }
            }
            else
            {
                mAllCardView._YearRenewGet.gameObject.SetActive(true);

                mAllCardView._YearPay.SetActive(true);
                mAllCardView._YearMidBtn.gameObject.SetActive(false);
                if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 0)
                {
                    mAllCardView._YearRenewGet.spriteName = "sc_anniu1";
                    mAllCardView._YearRenewred.SetActive(true);
                    mAllCardView._YearRenewLab.text = "领 取";
                    mAllCardView._YearRenewLab.color = ColorConvertTool.Intance.HexToColor("AD5B08FF");

                    if (YearSmallEffect != null)
                    {
                        YearSmallEffect.SetActive(true);
                    }
                }
                else if (GlobalMessageHandler.ChargeInfoInit.longGetFlg == 1)
                {
                    mAllCardView._YearRenewred.SetActive(false);
                    mAllCardView._YearRenewGet.spriteName = "sc_anniu3";
                    mAllCardView._YearRenewLab.text = "今日已领";
                    mAllCardView._YearRenewLab.color = ColorConvertTool.Intance.HexToColor("905612FF");

                    if (YearSmallEffect != null)
                    {
                        YearSmallEffect.SetActive(false);
                    }
                }
            }
        }
    }


    private string GetTime(string dt)
    {
        string time = dt;
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending "0000" multiplies the millisecond string by 10,000, turning it into
        // 100-nanosecond ticks: "1000" becomes 10,000,000 ticks, one second. The span is then
        // added to the 1970 epoch after it has been converted to local time.
        long lTime = long.Parse(time + "0000");
        TimeSpan toNow = new TimeSpan(lTime);
        DateTime targetDt = dtStart.Add(toNow);
        string YMD = targetDt.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "".ToString();//得到  5/28/2013

        string HMS = targetDt.ToLongTimeString() + "".ToString();//得到 18:29:01

        string[] YMDTime = YMD.Split('/');
        string[] HMSTime = HMS.Split(':');

        // Emptied first because the builder is shared between calls.
        mStringBuilder.Remove(0, mStringBuilder.Length);

        // Turns a 12-hour hour into a 24-hour one: when the default ToString contains "PM" and the
        // hour is not "12", 12 is added, so "6" becomes 18. This depends on the current culture's
        // default format using "PM".
        if (targetDt.ToString().Contains("PM") && HMSTime[0] != "12")
        {
            mStringBuilder.Append(YMDTime[0]);
            mStringBuilder.Append(TextData.Month);
            mStringBuilder.Append(YMDTime[1]);
            mStringBuilder.Append(TextData.Day);
            mStringBuilder.Append((int.Parse(HMSTime[0]) + 12));
            mStringBuilder.Append(TextData.Hour);
            mStringBuilder.Append(HMSTime[1]);
            mStringBuilder.Append(TextData.Minute);
        }
        else
        {
            mStringBuilder.Append(YMDTime[0]);
            mStringBuilder.Append(TextData.Month);
            mStringBuilder.Append(YMDTime[1]);
            mStringBuilder.Append(TextData.Day);
            mStringBuilder.Append(HMSTime[0]);
            mStringBuilder.Append(TextData.Hour);
            mStringBuilder.Append(HMSTime[1]);
            mStringBuilder.Append(TextData.Minute);
        }
        return mStringBuilder.ToString();
    }



    private void SetInitMonthDay()
    {
        // Days left = difference / 86,400,000 + 1, so both values must be in milliseconds. An end
        // 1.5 days away gives 129,600,000 / 86,400,000 = 1, plus 1 = 2. Because long division
        // truncates toward zero, anything under one full day, including a time passed by less than
        // a day, gives 1.
        if (GlobalMessageHandler.ChargeInfoInit == null)
        {
            MonthDayRenew = -1;
            YearDatRenew = -1;
        }
        else
        {
            if (GlobalMessageHandler.ChargeInfoInit.monthEndTime > 0)
            {
                MonthDayRenew = (GlobalMessageHandler.ChargeInfoInit.monthEndTime - GameManager.mNowTime) / DayTime+1;
            }
            if (GlobalMessageHandler.ChargeInfoInit.longBeginTime > 0)
            {
                // The year count runs the same formula on longBeginTime, so it counts days from
                // now to that value.
                YearDatRenew = (GlobalMessageHandler.ChargeInfoInit.longBeginTime - GameManager.mNowTime) / DayTime+1;
            }
        }
    }
    //设置信息
    void SetInitGoods()
    {
        //加载文字

        monthdes = Singleton<MonthlyCardManager>.Instance.GetDes("11");
        // GetDes for ids 11 and 12 returns one string per description line. Each line may hold up
        // to three '/'-separated parts: text, sprite name and trailing text.
        yeardes = Singleton<MonthlyCardManager>.Instance.GetDes("12");
        int count = monthdes.Length;
        int coun1 = yeardes.Length;

        monthobjs = new UILabel[count]; yearobjs = new UILabel[coun1];

        // All labels are created before any is laid out, because each later line is placed using
        // the previous label's position and height.
        for (int i = 0; i < count; i++)
        {
            InitMonItemVip(mAllCardView._MonthVipitem,  i);
        }
        for (int i = 0; i < coun1; i++)
        {
            InitYearItemVip(mAllCardView._YearVipitem,  i);
        }

        for (int i = 0; i < count; i++)
        {
            SetMonthVipData(i);
        }

        for (int i = 0; i < coun1; i++)
        {
            SetYearVipData(i);
        }
    }

    /// <summary>
    /// Local position of the first description line in both the month and year lists.
    /// </summary>
    Vector3 Labs = new Vector3(-150, 350, 0);

    void SetYearVipData(int i)
    {
        // Splits the line on '/'. One part gives plain text with the sprite hidden. Three parts,
        // such as "A/icon/B", give "A      B" with the icon placed just after "A", and the spaces
        // leave room for it. Two parts log an error and keep only the first text, with the sprite
        // shown.
        if (i == 0)
        {
            string mm = yeardes[i];
            UILabel mLab = yearobjs[i];
            UISprite mSpr = yearobjs[i].gameObject.GetComponentInChildren<UISprite>();

            mLab.transform.localPosition = Labs;

            string[] ms = mm.Split('/');
            if (ms.Length > 1)
            {
                mLab.text = ms[0];
                mSpr.gameObject.SetActive(true);
                Vector2 things = LabelPostionManager.Instance.CalculateSinglePosition(mLab, ms[0], ms[0].Length - 1);
                mSpr.transform.localPosition = new Vector3(things.x + movex, things.y, 0);
                if (ms.Length == 3)
                {
                    mLab.text = ms[0] + "      " + ms[2];
                }
                else
                {
                    Debug.LogError("未处理");
                }
            }
            else
            {
                mLab.text = ms[0];
                mSpr.gameObject.SetActive(false);
            }
        }
        else
        {
            string mm = yeardes[i];
            UILabel mLab = yearobjs[i];
            UISprite mSpr = yearobjs[i].gameObject.GetComponentInChildren<UISprite>();

            // Each later line sits below the one before it by that label's height plus 10 units,
            // so the list grows downward from Labs.
            mLab.transform.localPosition = yearobjs[i - 1].transform.localPosition - new Vector3(0, yearobjs[i-1].height+10, 0);

            string[] ms = mm.Split('/');
            if (ms.Length > 1)
            {
                mLab.text = ms[0];
                mSpr.gameObject.SetActive(true);
                // Only later lines take their sprite name from the second part; the first line
                // keeps the template label's sprite.
                mSpr.spriteName = ms[1];
                Vector2 things = LabelPostionManager.Instance.CalculateSinglePosition(mLab, ms[0], ms[0].Length - 1);
                mSpr.transform.localPosition = new Vector3(things.x + movex, things.y, 0);
                if (ms.Length == 3)
                {
                    mLab.text = ms[0] + "      " + ms[2];
                }
                else
                {
                    Debug.LogError("未处理");
                }
            }
            else
            {
                mLab.text = ms[0];
                mSpr.gameObject.SetActive(false);
            }
        }
    }

    void SetMonthVipData(int i)
    {
        // Same layout rules as SetYearVipData, applied to the month description strings and
        // labels.
        if (i == 0)
        {
            string mm = monthdes[i];
            UILabel mLab = monthobjs[i];
            UISprite mSpr = monthobjs[i].gameObject.GetComponentInChildren<UISprite>();

            mLab.transform.localPosition = Labs;

            string[] ms = mm.Split('/');
            if (ms.Length > 1)
            {
                mLab.text = ms[0];
                mSpr.gameObject.SetActive(true);
                Vector2 things = LabelPostionManager.Instance.CalculateSinglePosition(mLab, ms[0], ms[0].Length - 1);
                mSpr.transform.localPosition = new Vector3(things.x + movex, things.y, 0);
                if (ms.Length == 3)
                {
                    mLab.text = ms[0] + "      " + ms[2];
                }
                else
                {
                    Debug.LogError("未处理");
                }
            }
            else
            {
                mLab.text = ms[0];
                mSpr.gameObject.SetActive(false);
            }
        }
        else
        {
            string mm = monthdes[i];
            UILabel mLab = monthobjs[i];
            UISprite mSpr = monthobjs[i].gameObject.GetComponentInChildren<UISprite>();

            // Stacks under the previous month label by its height plus 10 units. This needs
            // monthobjs filled up to index i, which SetInitGoods ensures by creating all labels
            // first.
            mLab.transform.localPosition = monthobjs[i - 1].transform.localPosition - new Vector3(0, monthobjs[i - 1].height + 10, 0);
            string[] ms = mm.Split('/');
            if (ms.Length > 1)
            {
                mLab.text = ms[0];
                mSpr.gameObject.SetActive(true);
                mSpr.spriteName = ms[1];
                Vector2 things = LabelPostionManager.Instance.CalculateSinglePosition(mLab, ms[0], ms[0].Length - 1);
                mSpr.transform.localPosition = new Vector3(things.x + movex, things.y, 0);
                if (ms.Length == 3)
                {
                    mLab.text = ms[0] + "      " + ms[2];
                }
                else
                {
                    Debug.LogError("未处理");
                }
            }
            else
            {
                mLab.text = ms[0];
                mSpr.gameObject.SetActive(false);
            }
        }
    }
    void InitMonItemVip(GameObject go, int index)
    {
        // Index 0 reuses the template label itself. Each other index clones the template under the
        // month VIP panel and stores the clone's label at that index.
        if (index == 0)
        {
            UILabel mMLab = go.GetComponent<UILabel>();
            monthobjs[index] = mMLab;
            return;
        }
        GameObject mGo = GameObject.Instantiate(go) as GameObject;
        NGUITools.SetParent(mAllCardView._monthVip, mGo);
        UILabel mLab = mGo.GetComponent<UILabel>();
        monthobjs[index] = mLab;
    }

    void InitYearItemVip(GameObject go, int index)
    {
        // Same as InitMonItemVip, but the clones are parented under the year VIP panel and stored
        // in yearobjs.
        if (index == 0)
        {
            UILabel mMLab = go.GetComponent<UILabel>();
            yearobjs[index] = mMLab;
            return;
        }
        GameObject mGo = GameObject.Instantiate(go) as GameObject;
        NGUITools.SetParent(mAllCardView._yearVip, mGo);
        UILabel mLab = mGo.GetComponent<UILabel>();
        yearobjs[index] = mLab;
    }
    
    public override void OnClose()
    {
        // Removes the bonus timer and the claim listener and forgets any pending card, so a reply
        // arriving after close is not handled here.
        GetDatCardID = 0;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveRechargeGet, ReceiveRechargeGet);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Calls OnClose first so the timer and listener are gone before the data handler
        // unregisters. Instance is then cleared so code reading it sees null.
        OnClose();
        mAllCardViewData.UnRegistMessageHandler();
        base.OnDestroy();
        Instance = null;
        mAllCardView = null;
        mAllCardViewData = null;
    }
}
