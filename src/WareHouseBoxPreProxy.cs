/*
 * Drives one slot of the warehouse window, which is in one of five states: an idle box, a box
 * being opened with a live countdown, an empty slot, a month-card lock or a long-term-card lock.
 * SetData chooses the idle or opening layout from the box's openTime and from whether the goods
 * table returns param0 (key list) and param5 (time) arrays for its id. NullBox, MonthLockBox and
 * LongLockBox clear BoxID and BoxInfo, which turns off clicks and the effect. BeginUpData follows
 * whether UpDataTime is registered with TimeEventManger; SetData, UpDataTime and OnClose keep the
 * two in step. The opening effect loads asynchronously and applies the slot state it finds on
 * arrival.
 */
using FrameBase;
using Protocol;
using System;
using UnityEngine;


public class WareHouseBoxPreProxy : BaseViewProxy
{
    private WareHouseBoxPreView mWareHouseBoxPreView;
    /// <summary>
    /// Goods id of the box on show; empty means no box, and both OnClickBox and LoadEffect test for
    /// that.
    /// </summary>
    private string BoxID=string.Empty;
    //开启动画
    private GameObject BoxEffect;
    /// <summary>
    /// LabCenter is used when the timer sprite is hidden and LabLeft when it is shown, so the time
    /// label sits beside the icon.
    /// </summary>
    private Vector3 LabCenter=new Vector3(0,-127,0);
    private Vector3 LabLeft = new Vector3(16, -127, 0);
    /// <summary>
    /// Both values are milliseconds, since UpDataTime divides their difference by 1000; ArrivaTime
    /// is copied from the box's openTime.
    /// </summary>
    private long NowTime;
    private long ArrivaTime;
    /// <summary>
    /// Starts true, but OnInit sets it to false so that the first SetData with a positive openTime
    /// registers the countdown.
    /// </summary>
    private bool BeginUpData=true;
    /// <summary>
    /// The box passed to BoxInfoProxy on click; null in the empty and lock states.
    /// </summary>
    private PsGoodsInfo BoxInfo;

    public WareHouseBoxPreProxy()
        : base()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new WareHouseBoxPreView(obj);
        mWareHouseBoxPreView = mView as WareHouseBoxPreView;
        UIEventListener.Get(mWareHouseBoxPreView._box.gameObject).onClick += OnClickBox;
        // The four trailing arguments reach LoadEffect as data[0..3]: the parent transform, the
        // base widget and the two renderer offsets.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect024", LoadType.Type_UnFightEffect, LoadEffect,TextData.Asset_Prefab,
            mWareHouseBoxPreView._bg.transform,mWareHouseBoxPreView._box.gameObject,-1,1);

        // Must be false before the first SetData, or a timed box would never register UpDataTime.
        BeginUpData = false;
        OnOpen();
    }

    //加载开启动画
    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform ThisParent = data[0] as Transform;
        
        // BoxEffect stays null until this callback runs, which is why every other method checks it
        // before SetActive.
        GameObject ThisEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        BoxEffect = ThisEffect;
        Transform ThisEffectTrans = ThisEffect.transform;
        ThisEffectTrans.SetParent(ThisParent.transform);
        ThisEffectTrans.localPosition = CommonUtil.V3Zero;
        ThisEffectTrans.localScale = CommonUtil.V3One;

        int EffectChildCount = ThisEffectTrans.childCount;
        Transform ThisEffectChild; UIEffectQueue ThisqQueue;
        GameObject ThisBase = data[1] as GameObject;
        int RaynderOff = (int)data[2]; int RaynderOffOther = (int)data[3];
        // Each child of the effect gets a UIEffectQueue tied to the box widget. The child at index
        // 1 gets data[2] (-1 from OnInit) and every other child gets data[3] (1).
        for (int effectindex = 0; effectindex < EffectChildCount; effectindex++)
        {
            ThisEffectChild = ThisEffectTrans.GetChild(effectindex);
            ThisqQueue = ThisEffectChild.gameObject.AddComponent<UIEffectQueue>();
            ThisqQueue.basewidget = ThisBase;
            if (effectindex == 1)
            {
                ThisqQueue.rendererOffset = RaynderOff;
            }
            else
            {
                ThisqQueue.rendererOffset = RaynderOffOther;
            }
        }          
        // Loading is asynchronous, so SetData or a clearing call may already have run; this makes
        // the effect match the state at arrival.
        if (!string.IsNullOrEmpty(BoxID))
        {
            BoxEffect.SetActive(true);
        }
        else
        {
            BoxEffect.SetActive(false);
        }
    }

    //开启
    private void OnClickBox(GameObject go)
    {      
        // Empty and locked slots have BoxID cleared, so a click on them does nothing.
        if (BoxID != string.Empty)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            SingletonExtendMono<UIManager>.Instance.ShowUI<BoxInfoProxy>(UI_SkinID.UI_BoxInfo,
                UIAnchorType.Center, false, true, BoxInfoProxyLoadOver);
        }
    }

    private void BoxInfoProxyLoadOver(UIInfo info)
    {
        // Hands over the BoxInfo held when the panel finishes loading, not the one held at click
        // time.
        info.m_ViewBaseProxy.OnInitData(BoxInfo);
    }

    #region 倒计时方法
    private void SetOneDataTime(int timenum)
    {
        // Splits seconds into h:m:s. For example, 3725 gives 1, (3725-3600)/60 = 2 and 125-120 =
        // 5, which shows "01:02:05". Hours are not wrapped, so 90000 shows "25:00:00".
        int Hour = timenum / 3600;
        int Minute = (timenum - (Hour * 3600)) / 60;
        int Second = timenum - (Hour * 3600) - (Minute * 60);
        mWareHouseBoxPreView._time.text = string.Format("{0:D2}:{1:D2}:{2:D2}",Hour,Minute,Second);
    }

    private void UpDataTime()
    {
        BeginUpData = true;
        NowTime = GameManager.mNowTime;
     
         // If the target equals the current time, the label reads 00:00:00. Only a time strictly
         // past the target switches to the ready layout.
         if (ArrivaTime>=NowTime)
        {
            SetOneDataTime((int)(ArrivaTime-NowTime)/1000);
        }
         else
         {
             mWareHouseBoxPreView._Tween.enabled = true;
             mWareHouseBoxPreView._Tween.PlayForward();
             mWareHouseBoxPreView._time.text = "可开启";
             // The callback unregisters itself once the time is up. Clearing BeginUpData
             // afterwards lets a later SetData register a new countdown.
             SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
             
             mWareHouseBoxPreView._timespr.SetActive(false);
             mWareHouseBoxPreView._time.transform.localPosition = LabCenter;
             BeginUpData = false;
         }
    }
    #endregion

    #region 时间戳转化为事件
    private long GetTimeStamp(System.DateTime dt)
    {
        System.DateTime dt1970 = new System.DateTime(1970, 1, 1,8,0,0);
        long t = Convert.ToInt64((dt - dt1970).TotalMilliseconds);
        return t;
    }
    #endregion

    #region 初始话数据
    /// <summary>
    /// Fills the slot from a bag item. It resets the tween and rotation left by an earlier
    /// countdown, then lays out the time, key and background for either the opening or the idle
    /// state.
    /// </summary>
    public void SetData(PsGoodsInfo ThisGood)
    {
        // May still be null while the effect loads; LoadEffect then shows it itself because BoxID
        // will be set.
        if(BoxEffect != null)
            BoxEffect.SetActive(true);
        BoxInfo = ThisGood;
        BoxID = ThisGood.goodsId;
        mWareHouseBoxPreView._name.gameObject.SetActive(true);
        mWareHouseBoxPreView._namebg.SetActive(true);
        mWareHouseBoxPreView._box.gameObject.SetActive(true);
        mWareHouseBoxPreView._lock.gameObject.SetActive(false);

        mWareHouseBoxPreView._name.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(BoxID);
        mWareHouseBoxPreView._box.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(BoxID);

        string[] KeyListID = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID);
        string [] BoxtTime = Singleton<GoodsDataManager>.Instance.GetGoodParam5(BoxID);

        mWareHouseBoxPreView._Tween.enabled = false;
        mWareHouseBoxPreView._box.transform.localRotation = Quaternion.Euler(Vector3.zero);
        //开启
        if (ThisGood.openTime>0)
        {
            mWareHouseBoxPreView._timespr.SetActive(true);
            mWareHouseBoxPreView._time.transform.localPosition = LabLeft;
            ArrivaTime = ThisGood.openTime;
            // If a countdown is already registered, only ArrivaTime changes, and the running event
            // reads the new target on its next call.
            if (!BeginUpData)
            {
                BeginUpData = true;
                // Registers the tick, then calls it at once so the label shows a value right away.
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpDataTime);
                UpDataTime();
            }
                

            //根据到达时间确定倒计时时间
            
            mWareHouseBoxPreView._bg.spriteName = TextData.WareBoxBeginTime;
            mWareHouseBoxPreView._time.gameObject.SetActive(true);
            
            mWareHouseBoxPreView._time.color = ColorConvertTool.Intance.HexToColor(TextData.OpenBoxTime);

            //免费仓库开启
            if (KeyListID == null && BoxtTime != null)
            {
                mWareHouseBoxPreView._key.gameObject.SetActive(false);
              
            }
            //开启类仓库
            else
            {
                mWareHouseBoxPreView._key.gameObject.SetActive(true);
                mWareHouseBoxPreView._key.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);
              
            }


        }
        //打开完毕  检测时间状况
        else
        {
            // A reused slot may still be counting for an earlier box, so the event is removed
            // before the idle layout is drawn.
            if (BeginUpData)
            {
                UnityEngine.Debug.Log("-关闭-");
                SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
            }
            BeginUpData = false;
            mWareHouseBoxPreView._timespr.SetActive(false);
            mWareHouseBoxPreView._time.transform.localPosition = LabCenter;
            //免费仓库
            if (KeyListID == null && BoxtTime == null)
            {
                mWareHouseBoxPreView._key.gameObject.SetActive(false);
                mWareHouseBoxPreView._time.gameObject.SetActive(false);
                mWareHouseBoxPreView._bg.spriteName = TextData.WareBoxNo;
            }
            //纯开启
            else if (KeyListID != null && BoxtTime == null)
            {
                mWareHouseBoxPreView._key.gameObject.SetActive(true);
                mWareHouseBoxPreView._time.gameObject.SetActive(false);
                mWareHouseBoxPreView._key.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);

                mWareHouseBoxPreView._bg.spriteName = TextData.WareBoxNo;
            }
            //纯时间
            else if (KeyListID == null && BoxtTime != null)
            {
                mWareHouseBoxPreView._key.gameObject.SetActive(false);
                mWareHouseBoxPreView._time.gameObject.SetActive(true);
                mWareHouseBoxPreView._time.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

                mWareHouseBoxPreView._bg.spriteName = TextData.WareBoxNeedTime;

                int ThisTimeNeed = Singleton<GoodsDataManager>.Instance.GetGoodParam5Time(BoxID);
                // ThisTimeNeed is in minutes. For example, 45 gives "45" plus the minute suffix,
                // 120 gives "2" plus the hour suffix, and 135 gives "2" hours and "15" minutes.
                if (ThisTimeNeed < 60)
                {
                    mWareHouseBoxPreView._time.text = ThisTimeNeed + "分钟";
                }
                else
                {

                    if (ThisTimeNeed % 60 == 0)
                    {
                        mWareHouseBoxPreView._time.text = (ThisTimeNeed / 60) + "小时";
                    }
                    else
                    {
                        mWareHouseBoxPreView._time.text = (ThisTimeNeed / 60) + "小时" + ThisTimeNeed % 60 + "分钟";
                    }
                }
            }
            //时间 开启都有
            else
            {
                mWareHouseBoxPreView._key.gameObject.SetActive(true);
                mWareHouseBoxPreView._time.gameObject.SetActive(true);
                mWareHouseBoxPreView._time.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

                mWareHouseBoxPreView._bg.spriteName = TextData.WareBoxNeedTime;
                mWareHouseBoxPreView._key.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);

                int ThisTimeNeed = Singleton<GoodsDataManager>.Instance.GetGoodParam5Time(BoxID);
                if (ThisTimeNeed < 60)
                {
                    mWareHouseBoxPreView._time.text = ThisTimeNeed + "分钟";
                }
                else
                {
                    if (ThisTimeNeed % 60 == 0)
                    {
                        mWareHouseBoxPreView._time.text = (ThisTimeNeed / 60) + "小时";
                    }
                    else
                    {
                        mWareHouseBoxPreView._time.text = (ThisTimeNeed / 60) + "小时" + ThisTimeNeed % 60 + "分钟";
                    }

                }  
            }
            // Runs after all four idle branches and blanks the key sprite whenever the item has no
            // key list.
            if (Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID) == null)
            {
                mWareHouseBoxPreView._key.spriteName = string.Empty;
            }
            
             
        }
    }
    #endregion

    #region 空置启用模式
    /// <summary>
    /// Shows an empty usable slot. It hides every part but the background and drops the box
    /// reference, so clicks are ignored.
    /// </summary>
    public void NullBox()
    {
        if (BoxEffect != null)
            BoxEffect.SetActive(false);
        BoxInfo = null;
        BoxID=string.Empty;        
        mWareHouseBoxPreView._bg.spriteName = TextData.WareBoxNoNeed;
        mWareHouseBoxPreView._name.gameObject.SetActive(false);
        mWareHouseBoxPreView._namebg.SetActive(false);
        
        mWareHouseBoxPreView._time.gameObject.SetActive(false); 
        mWareHouseBoxPreView._box.gameObject.SetActive(false);
        mWareHouseBoxPreView._key.gameObject.SetActive(false);
        mWareHouseBoxPreView._lock.gameObject.SetActive(false);      
    }
    #endregion

    #region 月服上锁模式
    /// <summary>
    /// Shows the slot locked behind the month card, with the lock icon and the month-VIP text in
    /// the name label.
    /// </summary>
    public void MonthLockBox()
    {
        if (BoxEffect != null)
            BoxEffect.SetActive(false);
        BoxInfo = null;
        BoxID=string.Empty;
        mWareHouseBoxPreView._bg.spriteName = TextData.WareBoxNoNeed;
        mWareHouseBoxPreView._namebg.SetActive(false); 
        mWareHouseBoxPreView._time.gameObject.SetActive(false);
        mWareHouseBoxPreView._name.gameObject.SetActive(true);
        mWareHouseBoxPreView._name.text = TextData.WareHouseMonthVip;
        mWareHouseBoxPreView._box.gameObject.SetActive(false);
        mWareHouseBoxPreView._key.gameObject.SetActive(false);
        mWareHouseBoxPreView._lock.gameObject.SetActive(true);
    }
    #endregion
    #region 长期上锁模式
    /// <summary>
    /// Same as MonthLockBox, except the name label shows the long-term-VIP text.
    /// </summary>
    public void LongLockBox()
    {
        if (BoxEffect != null)
            BoxEffect.SetActive(false);
        BoxInfo = null;
        BoxID=string.Empty;
        mWareHouseBoxPreView._bg.spriteName = TextData.WareBoxNoNeed;
        mWareHouseBoxPreView._namebg.SetActive(false);
        mWareHouseBoxPreView._time.gameObject.SetActive(false);
        mWareHouseBoxPreView._name.gameObject.SetActive(true);
        mWareHouseBoxPreView._name.text = TextData.WareHouseLongVip;
        mWareHouseBoxPreView._box.gameObject.SetActive(false);
        mWareHouseBoxPreView._key.gameObject.SetActive(false);
        mWareHouseBoxPreView._lock.gameObject.SetActive(true);
    }
    #endregion

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        // Removed without checking BeginUpData. Resetting the flag afterwards means the next
        // SetData registers again.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
        BeginUpData = false;
        base.OnClose();
        
    }


    public override void OnDestroy()
    {
        // Closes first so the time event is gone before the view reference is dropped.
        OnClose();
        base.OnDestroy();
        mWareHouseBoxPreView = null;
    }
}
