/*
 * Drives the detail popup for one box in the bag. It shows the box's name, icon and contents grid,
 * and offers whichever open actions the box's config allows: opening for free, opening with keys,
 * starting a timed unlock, paying diamonds to skip the wait, or deleting the box. OnInit builds
 * the view, wires the click handlers and creates a pool of GoodsProxy slots, then calls OnOpen.
 * OnInitData receives a PsGoodsInfo and calls SetData, which picks the buttons from openTime and
 * from whether the param0 and param5 lookups return arrays. Click handlers send OpenBagBox
 * requests, and the MasBackCanBtn flag blocks further clicks until ReceiveAward or another SetData
 * re-enables them.
 */
using System;
using UnityEngine;
using FrameBase;
using Protocol;
public class BoxInfoProxy : BaseViewProxy
{
	private BoxInfoView mBoxInfoView;
    private BoxInfoViewData mBoxInfoViewData;
    /// <summary>
    /// Pool of item slots, filled row by row, so slot i belongs to row i / HeGoodCount and column i
    /// % HeGoodCount.
    /// </summary>
    private GoodsProxy[] mgood;
    /// <summary>
    /// Row containers taken from the children of _Parent. SetAddSun moves the rows it needs under
    /// the scroll view, and SetSonToDistance moves them back.
    /// </summary>
    private Transform[] mgoodParent;

    /// <summary>
    /// Right-button position when it is the only action button; RightPos and LeftPos are used when
    /// the left button sits beside it.
    /// </summary>
    private Vector3 MidPos = new Vector3(160, -256, 0);
    private Vector3 LeftPos = new Vector3(13, -256,0);
    private Vector3 RightPos = new Vector3(316, -256, 0);
    /// <summary>
    /// The price label is centred when it shows a duration with no diamond sprite, and shifted left
    /// (RightLabLeft) when the diamond sprite is shown next to a cost.
    /// </summary>
    private Vector3 RightLabCenter = new Vector3(0,19,0);//右下价格居中
    private Vector3 RightLabLeft = new Vector3(-20,19,0);//右下价格靠左
    private PsGoodsInfo BoxInfo;
    /// <summary>
    /// NowTime and ArrivaTime are in milliseconds, since UpDataTime divides their difference by
    /// 1000 to get seconds.
    /// </summary>
    private long NowTime;
    private long ArrivaTime;//奖励可开启的时间
    /// <summary>
    /// Unlock duration in minutes, as read from the config; it is formatted into minute and hour
    /// text and multiplied by TimeFloat to get a cost.
    /// </summary>
    private int TimeData;
    /// <summary>
    /// Rate that, multiplied by a number of minutes and divided by 100, gives the diamond cost
    /// stored in CostMoney.
    /// </summary>
    private float TimeFloat;
    /// <summary>
    /// True while UpDataTime is registered with TimeEventManger, so a repeated SetData during a
    /// countdown does not register it twice.
    /// </summary>
    private bool BeginUpData = false;
    private string[] parm0;
    private string[] parm5;
    private int CostMoney;
    private string boxcosttime;
    /// <summary>
    /// Click gate: set false right after an open request is sent, and set true again by SetData,
    /// OnOpen and ReceiveAward. While it is false, each action button shows the busy tip instead.
    /// </summary>
    private bool MasBackCanBtn;
    /// <summary>
    /// Limit read from the boxCancelTime setting; OnClickDeleBtn compares it with
    /// GlobalMessageHandler.OpenBoxTime.
    /// </summary>
    private int BoxOpenMax;

    /// <summary>
    /// Vertical layout offsets used by SetAddSun: Goodheigh is the row spacing, FontHeight the
    /// label offset, and FontGoodHeight the gap between a label and its first row.
    /// </summary>
    private int Goodheigh = -130;
    private int FontHeight = -10;
    private int FontGoodHeight = -40;

    /// <summary>
    /// One reused instance that carries the box id and the server reward to the OpenBox view
    /// through LoadOpenBox.
    /// </summary>
    OpenBoxInfo openboxInfo = new OpenBoxInfo();

    /// <summary>
    /// Slots per row. This must not exceed the children of each row parent, because OnInit calls
    /// GetChild(i % HeGoodCount).
    /// </summary>
    int HeGoodCount = 5;
	/// <summary>
	/// Scales the full-screen background by the UI scale factor so it covers the screen at any
	/// resolution, then registers the data handlers that OnDestroy later unregisters.
	/// </summary>
	public override void OnInit(GameObject obj)
	{
        mView = new BoxInfoView(obj);
        mBoxInfoView = mView as BoxInfoView;
        float scapre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mBoxInfoView._bg.height = Mathf.CeilToInt(Screen.height * scapre);
        mBoxInfoView._bg.width = Mathf.CeilToInt(Screen.width * scapre);
        mBoxInfoView._bg.transform.localScale = Vector3.one;

        mBoxInfoViewData = new BoxInfoViewData();
        // Paired with UnRegistMessageHandler in OnDestroy, not in OnClose, so the handlers live
        // for the whole lifetime of the view.
        mBoxInfoViewData.RegistMessageHandler();

        UIEventListener.Get(mBoxInfoView._buybtn).onClick = OnClickBuy;
        UIEventListener.Get(mBoxInfoView._RightBtn).onClick = OnClickRightBtn;
        UIEventListener.Get(mBoxInfoView._LeftBtn).onClick = OnClickLeftBtn;
        UIEventListener.Get(mBoxInfoView._bg.gameObject).onClick = OnClickBG;
        UIEventListener.Get(mBoxInfoView._DeleBtn).onClick = OnClickDeleBtn;

        mBoxInfoView._tweenSca.AddOnFinished(OpenOver);

        int count = mBoxInfoView._Parent.childCount;
        mgoodParent = new Transform[count];
        for (int i = 0; i < count; i++ )
        {
            mgoodParent[i] = mBoxInfoView._Parent.GetChild(i);
        }

        // With 4 row parents the pool holds 20 slots; for example, slot 11 maps to row 2 (11 / 5)
        // and child 1 (11 % 5).
        int HeGoodAllCount = mgoodParent.Length * HeGoodCount;
        mgood = new GoodsProxy[HeGoodAllCount];
        for (int i = 0; i < HeGoodAllCount; i++)
        {
            int fitstIndex = i / HeGoodCount;
            int secIndex = i % HeGoodCount;
            GoodsProxy goodone = new GoodsProxy();
            goodone.OnInit(mgoodParent[fitstIndex].GetChild(secIndex).gameObject);
            mgood[i] = goodone;
        }

        // The first OnOpen runs here, which registers the event listeners and plays the open
        // tween.
        OnOpen();
	}

    /// <summary>
    /// Handles the single centre button. It sends mode 2 when the unlock timer has elapsed, mode 0
    /// for a box with neither requirement, and mode 1 for a key-only box when enough keys are held.
    /// The logging branches are states in which SetData hides this button.
    /// </summary>
    void OnClickBuy(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        if (MasBackCanBtn)
        {
            if (BoxInfo.openTime > 0)
            {
                NowTime = GameManager.mNowTime;
                if (NowTime >= ArrivaTime)
                {
                    Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 2);
                    MasBackCanBtn = false;
                }
                else
                {
                    Debug.LogError("不会触发");
                }
            }
            else
            {
                // parm0 and parm5 were cached by SetData, so this branch follows the layout that
                // is currently on screen.
                if (parm0 == null && parm5 == null)
                {
                    Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 0);
                    MasBackCanBtn = false;
                }
                else if (parm0 == null && parm5 != null)
                {
                    Debug.LogError("不会触发");
                }
                else if (parm0 != null && parm5 == null)
				{
                    // Short-circuit evaluation keeps [1] from being read when there is no key
                    // requirement. Without enough keys the popup closes and the no-key popup opens
                    // instead.
                    if (Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID) == null ||
                            GetBagBoxKeyNum(BoxID) >= int.Parse(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[1]) )
				    {
                        Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 1);
                        MasBackCanBtn = false;
				    }
                    else
                    {
                        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
                        SingletonExtendMono<UIManager>.Instance.ShowUI<PopKeyProxy>(UI_SkinID.UI_PopNoKey, UIAnchorType.Center,
                            false, true, null);
                    }
                    
				}
                else
                {
                    Debug.LogError("不会触发");
                }
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
		}
    }


    /// <summary>
    /// Handles the key button shown during a countdown or on a box that needs both keys and time.
    /// With enough keys, or no key requirement, it sends mode 1; otherwise it swaps to the no-key
    /// popup.
    /// </summary>
    void OnClickLeftBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        if (MasBackCanBtn)
        {
            // During a countdown the left button is visible only before ArrivaTime; once the time
            // has passed, SetData shows the buy button instead.
            if (BoxInfo.openTime > 0)
            {
                NowTime = GameManager.mNowTime;

                if (NowTime >= ArrivaTime)
                {
                    Debug.LogError("不会触发");
                }
                else
				{
                    if (Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID) == null || GetBagBoxKeyNum(BoxID) >= int.Parse(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[1]))
                    {
                        Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 1);
                        MasBackCanBtn = false;
                    }
                    else
                    {
                        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
                        SingletonExtendMono<UIManager>.Instance.ShowUI<PopKeyProxy>(UI_SkinID.UI_PopNoKey, UIAnchorType.Center,
                            false, true, null);
                    }
				}  
            }
            else
            {
                if (parm0 == null && parm5 == null)//不需要钥匙和效率加速
                {
                    Debug.LogError("不会触发");
                }
                else if (parm0 == null && parm5 != null)//只需要效率加速  没有间距
                {
                    Debug.LogError("不会触发");
                }
                else if (parm0 != null && parm5 == null)//只需要钥匙 只有左侧有按钮
                {
                    Debug.LogError("不会触发");
                }
                else
                {
                    if (Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID) == null || GetBagBoxKeyNum(BoxID) >= int.Parse(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[1]))
                    {
                        Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 1);
                        MasBackCanBtn = false;
                    }
                    else
                    {
                        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
                        SingletonExtendMono<UIManager>.Instance.ShowUI<PopKeyProxy>(UI_SkinID.UI_PopNoKey, UIAnchorType.Center,
                            false, true, null);
                    } 
                }
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
		}
    }

    /// <summary>
    /// Confirm callback for paying to skip an active countdown; it uses the same mode 2 that
    /// OnClickBuy sends after the timer ends.
    /// </summary>
    void SendMas()
    {
        Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 2);
        MasBackCanBtn = false;
    }

    /// <summary>
    /// Confirm callback for paying to open a box whose timer has not started, used when
    /// WareHouseBoxProxy reports that another box is already opening.
    /// </summary>
    void SendMasThree()
    {
        Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 3);
        MasBackCanBtn = false;
    }


    /// <summary>
    /// Opens the recharge panel when the player lacks diamonds, then releases this proxy's timer
    /// and event listeners.
    /// </summary>
    void OpenPay()
    {
        SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center,
               false, true, null);
        OnClose();
    }

    /// <summary>
    /// 直接开启宝箱或者花费点券开启宝箱Btn     花费点券多少的Lab
    /// </summary>
    void OnClickRightBtn(GameObject go)
    {
        // Right button. During a countdown it asks for confirmation to pay CostMoney (mode 2).
        // Before a countdown it either pays (mode 3) when HaveOpenBox is set, or starts the unlock
        // directly with mode 2. CostMoney is the value SetData or UpDataTime last showed on the
        // button.
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (MasBackCanBtn)
        {
            if (BoxInfo.openTime > 0)
            {
                NowTime = GameManager.mNowTime;
                if (NowTime >= ArrivaTime)
                {
                    Debug.LogError("不会触发");
                }
                else
                {
                    // When Diamond is below CostMoney, the player is offered OpenPay instead of a
                    // request.
                    if (Singleton<PlayerInfoManager>.Instance.Diamond >= CostMoney)
                    {
                        PopNotProxy.Instance.SetData("取消", "确定",
                        "\n" + "是否花费" + CostMoney + "点券开启宝箱",
                        SendMas, null);
                    }
                    else
                    {
                        PopNotProxy.Instance.SetData("稍后", "确定",
                        "\n" + TextData.TipTextData,
                        OpenPay, null);
                    }
                }
            }
            else
            {
                if (parm0 == null && parm5 == null)//不需要钥匙和效率加速
                {
                    Debug.LogError("不会触发");
                }
                else if (parm0 == null && parm5 != null)//只需要效率加速  没有间距
                {
                    // HaveOpenBox also decides what SetData drew on this button: a price with the
                    // open-now caption when it is set, and the duration with the start-unlock
                    // caption when it is not.
                    if (WareHouseBoxProxy.Instance.HaveOpenBox)
                    {
                        if (Singleton<PlayerInfoManager>.Instance.Diamond >= CostMoney)
                        {
                            PopNotProxy.Instance.SetData("取消", "确定",
                            "\n" + "是否花费" + CostMoney + "点券开启宝箱",
                            SendMasThree, null);
                        }
                        else
                        {
                            PopNotProxy.Instance.SetData("稍后", "确定",
                            "\n" + TextData.TipTextData,
                            OpenPay, null);
                        }
                    }
                    else
                        Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 2);
                }
                else if (parm0 != null && parm5 == null)//只需要钥匙 只有左侧有按钮
                {
                    Debug.LogError("不会触发");
                }
                else
                {
                    if (WareHouseBoxProxy.Instance.HaveOpenBox)
                    {
                        if (Singleton<PlayerInfoManager>.Instance.Diamond >= CostMoney)
                        {
                            PopNotProxy.Instance.SetData("取消", "确定",
                            "\n" + "是否花费" + CostMoney + "点券开启宝箱",
                            SendMasThree, null);
                        }
                        else
                        {
                            PopNotProxy.Instance.SetData("稍后", "确定",
                            "\n" + TextData.TipTextData,
                            OpenPay, null);
                        }
                    }
                    else
                        Singleton<NetMessageSendManager>.Instance.OpenBagBox(BoxGoodID, 2);
                }
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
		}
    }

	/// <summary>
	/// Finished callback of the scale tween; it moves the guide on only when the guide is at step 8
	/// of the OpenBox sequence.
	/// </summary>
	void OpenOver()
	{
		if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 8))
		{
			GuideProxy.Instance.NextStep();
		}
	}

	/// <summary>
	/// BoxID is the goods type id, used for config lookups, ReceiveAward and deletion. BoxGoodID is
	/// the bag instance id, used for open requests and for matching bag entries in UpDataBox.
	/// </summary>
	string BoxID = string.Empty;
    string BoxGoodID = string.Empty;

    /// <summary>
    /// Entry point for data: it expects a PsGoodsInfo and lays out the whole panel through SetData.
    /// </summary>
    public override void OnInitData(object obj)
    {
        BoxInfo = obj as PsGoodsInfo;
        BoxGoodID = BoxInfo.id;
        BoxID = BoxInfo.goodsId;
        SetData();
    }

    /// <summary>
    /// Returns the count of the first BagOther entry whose goodsId equals the key id in the box's
    /// param0[0], or 0 when there is no key requirement or no such entry.
    /// </summary>
    private int GetBagBoxKeyNum(string BoxID)
	{
		int BagSize = GlobalBagManager.BagOther.Count;
        if (Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID) == null)
        {
            return 0;
        }
        // param0 is used as a pair: [0] is the key's goods id and [1] is the required key count as
        // a number string.
        string keyID = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0];

		for (int i = 0; i < BagSize; i++)
		{
			if (GlobalBagManager.BagOther[i].goodsId == keyID)
			{
				return GlobalBagManager.BagOther[i].goodsCount;
			}
		}
        return 0;
	}

    /// <summary>
    /// Undoes the previous layout so SetData can be run repeatedly. It moves every row back from
    /// the scroll view to _Parent, hides it, and closes every slot.
    /// </summary>
    void SetSonToDistance()
    {
        int childCount = mBoxInfoView._SV.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            // Child 0 is taken each time because reparenting removes it from the scroll view,
            // shifting the remaining children down.
            Transform trans = mBoxInfoView._SV.transform.GetChild(0);
            trans.parent = mBoxInfoView._Parent;
            trans.gameObject.SetActive(false);
        }
        int leng = mgood.Length;
        for (int i = 0; i < leng; i++)
        {
            mgood[i].OnClose();
        }
    }

    /// <summary>
    /// Fills the scroll view with a rare section (GoodsShowRare) followed by a normal section
    /// (GoodsShowNormal), each made of a label and rows of HeGoodCount slots.
    /// </summary>
    void SetAddSun(string[] GoodsShowRare,string[] GoodsShowNormal)
    {
        int jinJiCount = GoodsShowRare.Length;
        int putongCount = GoodsShowNormal.Length;

        // The scroll position is reset before content is added, so a repeated layout starts at the
        // top.
        mBoxInfoView._SV.ResetPosition();
        NGUITools.SetParent(mBoxInfoView._SV.gameObject, mBoxInfoView._RareLab.gameObject);
        mBoxInfoView._RareLab.localPosition = new Vector3(0, FontHeight, 0);
        mBoxInfoView._RareLab.gameObject.SetActive(true);

        // Rare items take slots 0 to jinJiCount - 1, filling rows from the first.
        for (int i = 0; i < jinJiCount; i++)
        {
            mgood[i].OnOpen();
            mgood[i].SetData(GoodsShowRare[i]);
        }

        int RareGoodLine;//几排珍惜物品
        // Ceiling division: for example, 7 rare items give 7 / 5 + 1 = 2 rows, and 10 items give
        // exactly 2.
        if (jinJiCount % HeGoodCount == 0)
        {
            RareGoodLine = jinJiCount / HeGoodCount;
        }
        else
            RareGoodLine = jinJiCount / HeGoodCount + 1;

        for (int i = 0; i < RareGoodLine; i++)
        {
            // Each row is parented under the scroll view and placed at -50 - 130 * i, so rows 0
            // and 1 sit at -50 and -180.
            NGUITools.SetParent(mBoxInfoView._SV.gameObject, mgoodParent[i].gameObject);
            if (i == 0)
            {
                mgoodParent[i].localPosition = new Vector3(0, FontHeight + FontGoodHeight, 0);
            }
            else
                mgoodParent[i].localPosition = new Vector3(0, FontHeight + FontGoodHeight + i * Goodheigh, 0);
            mgoodParent[i].gameObject.SetActive(true);
        }


        NGUITools.SetParent(mBoxInfoView._SV.gameObject, mBoxInfoView._NormalLab.gameObject);
        // The normal label goes one FontHeight below the last rare row: with 2 rare rows, -10 - 40
        // - 260 - 10 = -320.
        mBoxInfoView._NormalLab.localPosition = new Vector3(0, FontHeight + FontGoodHeight + RareGoodLine * Goodheigh+FontHeight, 0);
        mBoxInfoView._NormalLab.gameObject.SetActive(true);

        // Normal items begin at the first slot of the next row (slot 10 after 2 rare rows), so the
        // two sections never share a row. The end index is clamped to the pool size.
        int HeGoodAllCount = RareGoodLine * HeGoodCount + putongCount;
        if (HeGoodAllCount >= mgood.Length)
        {
             HeGoodAllCount = mgood.Length;
        }
        // Slot index minus RareGoodLine * HeGoodCount gives the index into GoodsShowNormal, so
        // slot 10 shows normal item 0.
        for (int i = RareGoodLine * HeGoodCount; i < HeGoodAllCount; i++)
        {
            mgood[i].OnOpen();
            mgood[i].SetData(GoodsShowNormal[i - RareGoodLine * HeGoodCount]);
        }

        // Same ceiling division as the rare rows; for example, 6 normal items need 2 rows.
        int OrdinaryCount;//就物品几排
        if (putongCount % HeGoodCount == 0)
        {
            OrdinaryCount = putongCount / HeGoodCount;
        }
        else
            OrdinaryCount = putongCount / HeGoodCount + 1;

        // Normal rows are placed relative to the label's y: with the label at -320, the rows land
        // at -360 and -490.
        int LabOrdiPos = (int)mBoxInfoView._NormalLab.localPosition.y;
        for (int i = RareGoodLine; i < RareGoodLine + OrdinaryCount; i++)
        {
            NGUITools.SetParent(mBoxInfoView._SV.gameObject, mgoodParent[i].gameObject);
            int index = i - RareGoodLine;
            if (index == 0)
            {
                mgoodParent[i].localPosition = new Vector3(0, LabOrdiPos + FontGoodHeight, 0);
            }
            else
                mgoodParent[i].localPosition = new Vector3(0, LabOrdiPos + FontGoodHeight + index * Goodheigh, 0);

            mgoodParent[i].gameObject.SetActive(true);
        }  
    }

    /// <summary>
    /// Returns the milliseconds between dt and 1970-01-01 08:00, a DateTime with unspecified kind
    /// and no time-zone conversion.
    /// </summary>
    long GetTimeStamp(System.DateTime dt)
    {
        DateTime Jan1St1970 = new DateTime(1970, 1, 1, 8, 0, 0);
        long timeStamp = Convert.ToInt64((dt - Jan1St1970).TotalMilliseconds);

        return timeStamp;
    }

    /// <summary>
    /// Formats a count of seconds as HH:MM:SS. For example, 3725 gives 1 hour, 2 minutes and 5
    /// seconds, shown as "01:02:05".
    /// </summary>
    void SetOneDataTime(int timenum)
    {

        int hour1 = timenum / 3600;
        int min1 = (timenum - (hour1 * 3600)) / 60;
        int sec1 = (timenum - (hour1 * 3600)) - min1 * 60;
        mBoxInfoView._RightTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour1, min1, sec1);
    }

    /// <summary>
    /// Timer callback for a running unlock: it refreshes the countdown and the skip price. Once
    /// ArrivaTime has passed, it unregisters itself and rebuilds the panel.
    /// </summary>
    void UpDataTime()
    {
        BeginUpData = true;
        NowTime = GameManager.mNowTime;
        // The int cast is applied to the millisecond difference before the division by 1000.
        if (ArrivaTime >= NowTime)
        {
            SetOneDataTime((int)(ArrivaTime - NowTime) / 1000);
            // Partial minutes are counted as a whole extra minute: 125000 ms remaining gives 125
            // s, then 2 minutes, plus 1 for a total of 3.
            int CostMinNum = (int)(ArrivaTime - NowTime) / 1000 / 60 + 1;//这里+1 跟服务器计时的分钟有误差
            // Adding 99 before dividing by 100 rounds the cost up: a rate of 50 over 3 minutes
            // gives (150 + 99) / 100 = 2.
            CostMoney = (int)(TimeFloat * CostMinNum) + 99;
            CostMoney = CostMoney / 100;
            mBoxInfoView._RightValue.text = CostMoney + "";
            mBoxInfoView._RightValue.transform.localPosition = RightLabLeft;
            mBoxInfoView._RightSpr.gameObject.SetActive(true);
            mBoxInfoView._RightDes.text = "立即开启";
        }
        else
		{
			// SetData runs after the timer is removed; it now sees NowTime past ArrivaTime and
			// shows the buy button. BeginUpData is cleared afterwards so a later countdown can
			// register again.
			SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
			SetData();
			BeginUpData = false;
		}
    }

    /// <summary>
    /// Rebuilds the whole panel from BoxInfo and the box's config. It first takes the countdown or
    /// finished layout when openTime is set; otherwise it picks one of four layouts from whether
    /// param0 and param5 are present. It then sets the key label and refills the contents grid.
    /// </summary>
    void SetData()
    {
        // Re-enables the buttons, because every path that calls SetData reflects a fresh box
        // state.
        MasBackCanBtn = true;
        SetSonToDistance();
        mBoxInfoView._boxname.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(BoxID);
        mBoxInfoView._boxspr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(BoxID);
        parm0 = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID);
        parm5 = Singleton<GoodsDataManager>.Instance.GetGoodParam5(BoxID);
        // A positive openTime means the unlock has started, and openTime holds the moment it
        // completes.
        if (BoxInfo.openTime > 0)//已在开启中
        {
            ArrivaTime = BoxInfo.openTime;//开启时间
            NowTime = GameManager.mNowTime;//当前时间
            TimeData =Singleton<GoodsDataManager>.Instance.GetGoodParam5Time(BoxID);//通过道具ID获取开启时间
            TimeFloat = Singleton<GoodsDataManager>.Instance.GetGoodParam5TimeFloat(BoxID);//获取开启的价钱
            mBoxInfoView._RightNo.SetActive(false);
            mBoxInfoView._RightTime.gameObject.SetActive(true);
            if (NowTime >= ArrivaTime)//时间到了能开启的时间
            {
                mBoxInfoView._RightBtn.SetActive(false);
                mBoxInfoView._LeftBtn.SetActive(false);
                mBoxInfoView._buybtn.SetActive(true);

                mBoxInfoView._LabUse.gameObject.SetActive(false);
                mBoxInfoView._onlyTime.gameObject.SetActive(true);
                // TimeData is in minutes: 45 shows "45分钟", 120 shows "2小时", and 150 shows
                // "2小时30分钟".
                if (TimeData < 60)
                {
                    boxcosttime = TimeData + "分钟";
                    mBoxInfoView._onlyTime.text = boxcosttime;
                }
                else
                {
                    if (TimeData % 60 == 0)
                    {
                        boxcosttime = (TimeData / 60) + "小时";
                        mBoxInfoView._onlyTime.text = boxcosttime;
                    }
                    else
                    {
                        boxcosttime = (TimeData / 60) + "小时" + (TimeData % 60) + "分钟";
                        mBoxInfoView._onlyTime.text = boxcosttime;
                    }
                }
            }
            else
            {
                // A time-only box shows the single skip button centred; any other box also gets
                // the key button on the left with the key's icon.
                if (parm0 == null && parm5 != null)
                {
                    mBoxInfoView._RightBtn.SetActive(true);
                    mBoxInfoView._LeftBtn.SetActive(false);
                    mBoxInfoView._buybtn.SetActive(false);
                    mBoxInfoView._RightBtn.transform.localPosition = MidPos;
                }
                else
                {
                    mBoxInfoView._RightBtn.SetActive(true);
                    mBoxInfoView._LeftBtn.SetActive(true);
                    mBoxInfoView._buybtn.SetActive(false);
                    mBoxInfoView._RightBtn.transform.localPosition = RightPos;
                    mBoxInfoView._LeftBtn.transform.localPosition = LeftPos;
                    mBoxInfoView._LeftKey.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);
                }
                mBoxInfoView._RightValue.text = CostMoney + "";
                mBoxInfoView._RightValue.transform.localPosition = RightLabLeft;
                mBoxInfoView._RightSpr.gameObject.SetActive(true);
                mBoxInfoView._RightDes.text = "立即开启";
                // The countdown is registered once, and UpDataTime is called at once so the time
                // and price are filled in without waiting for the first timer tick.
                if (!BeginUpData)
                {
                    BeginUpData = true;
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpDataTime, 0, false, false);
                    UpDataTime();
                }
            }
            
            // Duration text: a time-only box shows it alone in _onlyTime, while a box that also
            // needs keys shows it after the key icon in _time, as an alternative to the keys.
            if (parm0 == null && parm5 != null)
            {
                mBoxInfoView._onlyTime.gameObject.SetActive(true);
                mBoxInfoView._LabUse.gameObject.SetActive(false);
                if (TimeData < 60)
                {
                    boxcosttime = TimeData + "分钟";
                    mBoxInfoView._onlyTime.text = boxcosttime;
                }
                else
                {
                    if (TimeData % 60 == 0)
                    {
                        boxcosttime = (TimeData / 60) + "小时";
                        mBoxInfoView._onlyTime.text = boxcosttime;
                    }
                    else
                    {
                        boxcosttime = (TimeData / 60) + "小时" + (TimeData % 60) + "分钟";
                        mBoxInfoView._onlyTime.text = boxcosttime;
                    }
                }
            }
            else
            {
                mBoxInfoView._onlyTime.gameObject.SetActive(false);
                mBoxInfoView._LabUse.gameObject.SetActive(true);
                mBoxInfoView._keyspr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);
                mBoxInfoView._time.gameObject.SetActive(true);
                if (TimeData < 60)
                {
                    boxcosttime = TimeData + "分钟";
                    mBoxInfoView._time.text = "[8B0947FF]或[-] " + boxcosttime;
                }
                else
                {
                    if (TimeData % 60 == 0)
                    {
                        boxcosttime = (TimeData / 60) + "小时";
                        mBoxInfoView._time.text = "[8B0947FF]或[-] "+boxcosttime;
                    }
                    else
                    {
                        boxcosttime = (TimeData / 60) + "小时" + (TimeData % 60) + "分钟";
                        mBoxInfoView._time.text = "[8B0947FF]或[-] " + boxcosttime;
                    }
                }
            }
        }
        else
        {
            // No unlock has started, so the countdown text is hidden and the layout depends only
            // on which requirements the box has.
            mBoxInfoView._RightTime.gameObject.SetActive(false);
            if (parm0 == null && parm5 == null)//不需要钥匙和效率加速
            {
                mBoxInfoView._RightBtn.SetActive(false);
                mBoxInfoView._LeftBtn.SetActive(false);
                mBoxInfoView._buybtn.SetActive(true);

                mBoxInfoView._onlyTime.gameObject.SetActive(false);
                mBoxInfoView._LabUse.gameObject.SetActive(false);
            }
            else if (parm0 == null && parm5 != null)//只需要效率加速  没有间距
            {
                mBoxInfoView._RightBtn.SetActive(true);
                mBoxInfoView._LeftBtn.SetActive(false);
                mBoxInfoView._buybtn.SetActive(false);
                mBoxInfoView._onlyTime.gameObject.SetActive(true);
                mBoxInfoView._LabUse.gameObject.SetActive(false);

                mBoxInfoView._RightBtn.transform.localPosition = MidPos;

                TimeData = Singleton<GoodsDataManager>.Instance.GetGoodParam5Time(BoxID);//通过道具ID获取开启时间
                TimeFloat = Singleton<GoodsDataManager>.Instance.GetGoodParam5TimeFloat(BoxID);//获取开启的价钱
                if (TimeData < 60)
                {
                    boxcosttime = TimeData + "分钟";
                    mBoxInfoView._onlyTime.text = boxcosttime;
                }
                else
                {
                    if (TimeData % 60 == 0)
                    {
                        boxcosttime = (TimeData / 60) + "小时";
                        mBoxInfoView._onlyTime.text = boxcosttime;
                    }
                    else
                    {
                        boxcosttime = (TimeData / 60) + "小时" + (TimeData % 60) + "分钟";
                        mBoxInfoView._onlyTime.text = boxcosttime;
                    }
                }

                // Paying to open is offered when HaveOpenBox is set; otherwise the button shows
                // the duration and starts the unlock.
                if (WareHouseBoxProxy.Instance.HaveOpenBox)
                {
                    // No rounding up here: a rate of 50 over 90 minutes gives 4500 / 100 = 45.
                    CostMoney = (int)(TimeFloat * TimeData);
                    CostMoney = CostMoney / 100;
                    mBoxInfoView._RightNo.SetActive(true);
                    mBoxInfoView._RightValue.text = CostMoney + "";
                    mBoxInfoView._RightValue.transform.localPosition = RightLabLeft;
                    mBoxInfoView._RightSpr.gameObject.SetActive(true);
                    mBoxInfoView._RightDes.text = "立即开启";
                }
                else
                {
                    mBoxInfoView._RightNo.SetActive(false);
                    mBoxInfoView._RightValue.text = boxcosttime;
                    mBoxInfoView._RightValue.transform.localPosition = RightLabCenter;
                    mBoxInfoView._RightSpr.gameObject.SetActive(false);
                    mBoxInfoView._RightDes.text = "开始解锁";
                }
            }
            else if (parm0 != null && parm5 == null)//只需要钥匙 只有左侧有按钮
            {
                // A key-only box uses just the centre buy button, with the key's name, icon and
                // count shown in the key label.
                mBoxInfoView._RightBtn.SetActive(false);
                mBoxInfoView._LeftBtn.SetActive(false);
                mBoxInfoView._buybtn.SetActive(true);
                mBoxInfoView._onlyTime.gameObject.SetActive(false);
                mBoxInfoView._LabUse.gameObject.SetActive(true);
                mBoxInfoView._time.gameObject.SetActive(false);

                mBoxInfoView._keyname.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);
                mBoxInfoView._keyspr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);
                // The text is the required count, a slash, then the held count: "3/1" means 3 keys
                // are needed and 1 is held.
                mBoxInfoView._keynum.text = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[1] + "/" + GetBagBoxKeyNum(BoxID);

            }
            else
            {
                mBoxInfoView._RightBtn.SetActive(true);
                mBoxInfoView._LeftBtn.SetActive(true);
                mBoxInfoView._buybtn.SetActive(false);
                mBoxInfoView._onlyTime.gameObject.SetActive(false);
                mBoxInfoView._LabUse.gameObject.SetActive(true);
                mBoxInfoView._time.gameObject.SetActive(true);
                mBoxInfoView._RightBtn.transform.localPosition = RightPos;
                mBoxInfoView._LeftBtn.transform.localPosition = LeftPos;

                mBoxInfoView._keyname.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);
                mBoxInfoView._keyspr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);
                mBoxInfoView._keynum.text = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[1] + "/" + GetBagBoxKeyNum(BoxID);

                TimeData = Singleton<GoodsDataManager>.Instance.GetGoodParam5Time(BoxID);//通过道具ID获取开启时间
                TimeFloat = Singleton<GoodsDataManager>.Instance.GetGoodParam5TimeFloat(BoxID);//获取开启的价钱
                if (TimeData < 60)
                {
                    boxcosttime = TimeData + "分钟";
                    mBoxInfoView._time.text = "[8B0947FF]或[-] " + boxcosttime;
                }
                else
                {
                    if (TimeData % 60 == 0)
                    {
                        boxcosttime = (TimeData / 60) + "小时";
                        mBoxInfoView._time.text = "[8B0947FF]或[-] " + boxcosttime;
                    }
                    else
                    {
                        boxcosttime = (TimeData / 60) + "小时" + (TimeData % 60) + "分钟";
                        mBoxInfoView._time.text = "[8B0947FF]或[-] " + boxcosttime;
                    }
                }

                // Same cost and caption rules as the time-only layout, with the right button
                // beside the key button.
                if (WareHouseBoxProxy.Instance.HaveOpenBox)
                {
                    CostMoney = (int)(TimeFloat * TimeData);
                    CostMoney = CostMoney / 100;
                    mBoxInfoView._RightNo.SetActive(true);
                    mBoxInfoView._RightValue.text = CostMoney + "";
                    mBoxInfoView._RightValue.transform.localPosition = RightLabLeft;
                    mBoxInfoView._RightSpr.gameObject.SetActive(true);
                    mBoxInfoView._RightDes.text = "立即开启";
                }
                else
                {
                    mBoxInfoView._RightNo.SetActive(false);
                    mBoxInfoView._RightValue.text = boxcosttime;
                    mBoxInfoView._RightValue.transform.localPosition = RightLabCenter;
                    mBoxInfoView._RightSpr.gameObject.SetActive(false);
                    mBoxInfoView._RightDes.text = "开始解锁";
                }
                mBoxInfoView._LeftKey.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID)[0]);
            }
        }
        // This final check decides the key label's visibility on every path, overriding what the
        // branches above set.
        if (Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxID) == null)//这个宝箱不要钥匙
        {
            mBoxInfoView._LabUse.gameObject.SetActive(false);
        }
        else
        {
            mBoxInfoView._LabUse.gameObject.SetActive(true);
        }
        // param2 and param3 supply the goods ids listed in the rare and normal sections.
        string[] GoodsShowRare = Singleton<GoodsDataManager>.Instance.GetGoodParam2(BoxID);
        string[] GoodsShowNormal = Singleton<GoodsDataManager>.Instance.GetGoodParam3(BoxID);
        SetAddSun(GoodsShowRare, GoodsShowNormal);
    }

    /// <summary>
    /// Deleting is refused with a tip once GlobalMessageHandler.OpenBoxTime reaches BoxOpenMax;
    /// otherwise a three-line confirmation is shown.
    /// </summary>
    void OnClickDeleBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (GlobalMessageHandler.OpenBoxTime >= BoxOpenMax)
        {
            TipsProxy.Instance.SetData(TextData.DeleBoxNo);
        }
        else
        {
            // Each "_" in the text templates is replaced: in the first line with the box name, and
            // in the second with the remaining count, so a maximum of 3 with 1 used shows 2.
            PopNotProxy.Instance.SetDataThreeLab(TextData.DeleBoxOne.Replace("_", Singleton<GoodsDataManager>.Instance.GetGoodsName(BoxID)), TextData.DeleBoxTwo.Replace("_", (BoxOpenMax - GlobalMessageHandler.OpenBoxTime) + ""), TextData.DeleBoxThree,
                                                    "取消", "确定", SendDeleBox, null);
        }
    }

    void SendDeleBox()
    {
        // The delete request carries the goods type id, BoxID, not the instance id used by open
        // requests, and the popup closes at once without waiting for a reply.
        Singleton<NetMessageSendManager>.Instance.SendDeleBox(BoxID);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
    }

    /// <summary>
    /// Clicking the full-screen background closes the popup.
    /// </summary>
    void OnClickBG(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
    }

    /// <summary>
    /// Resets the countdown and click flags, registers the reward and box-update listeners that
    /// OnClose removes, and replays the scale tween.
    /// </summary>
    public override void OnOpen()
    {
        BeginUpData = false;
        MasBackCanBtn = true;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitBox, UpDataBox);
        mBoxInfoView._tweenSca.ResetToBeginning();
        mBoxInfoView._tweenSca.PlayForward();
        // int.Parse throws when the setting is missing or not an integer.
        BoxOpenMax = int.Parse(Singleton<SettingManager>.Instance.GetValueByKey("boxCancelTime"));
        base.OnOpen();
    }

    /// <summary>
    /// Server reply to an open request: it stores the reward together with the box type id,
    /// re-enables the buttons, and swaps this popup for the OpenBox view.
    /// </summary>
    private void ReceiveAward(object obj)
    {
        GcBoxOpenReward m_cgBoxOpenReward = obj as GcBoxOpenReward;
        openboxInfo.boxid = BoxID;
        openboxInfo.reward = m_cgBoxOpenReward as GcBoxOpenReward;
        MasBackCanBtn = true;
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_BoxInfo);
        SingletonExtendMono<UIManager>.Instance.ShowUI<OpenBoxProxy>(UI_SkinID.UI_OpenBox, UIAnchorType.Center,
               false, true, LoadOpenBox);
    }

    /// <summary>
    /// Load callback of ShowUI; it passes the shared openboxInfo to the new view's OnInitData.
    /// </summary>
    private void LoadOpenBox(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(openboxInfo);
    }

    /// <summary>
    /// When the box list changes, it finds the entry with the same instance id, adopts the new
    /// PsGoodsInfo and rebuilds the panel, so a started or finished unlock is reflected.
    /// </summary>
    void UpDataBox(object obj)
    {
        int BagSize = GlobalBagManager.BagOther.Count;
        for (int i = 0; i < BagSize; i++)
        {
            // The loop does not stop at a match, so every entry with this id triggers its own
            // SetData.
            if (GlobalBagManager.BagOther[i].id == BoxGoodID)
            {
                BoxInfo =GlobalBagManager.BagOther[i];
                SetData();
            }
        }
    }

    /// <summary>
    /// Removes the countdown timer and the listeners added in OnOpen, so a closed popup stops
    /// reacting to timer ticks and box events.
    /// </summary>
    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitBox, UpDataBox);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        base.OnClose();
    }

    /// <summary>
    /// Runs OnClose first to drop the timer and listeners, then unregisters the data handlers added
    /// in OnInit before the view references are cleared.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mBoxInfoViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mBoxInfoView = null;
        mBoxInfoViewData = null;
    }
}
