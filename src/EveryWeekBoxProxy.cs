/*
 * Runs a box-opening panel with a gold box and a crystal box. Each click sends an open request
 * when input is allowed, opens remain and the player can pay. Server results arrive as events:
 * ReceiveBox refreshes the IDs and open counts, and ReceiveAward plays the opening animation and,
 * after a delay, SendMag shows the rewards and requests the box list again. A recycled scrolling
 * list of text rows from GlobalMessageHandler.WeekLotteryData is laid out through WeekWrap. Input
 * is gated by three flags: CanBtn until the first light tick, MasBackCanBtn while an open is
 * pending and CanExit during the reward animation.
 */
using UnityEngine;
using System.Collections;
using FrameBase;
using System.Collections.Generic;
using System;
using Protocol;

public class EveryWeekBoxProxy : BaseViewProxy 
{
    private EveryWeekBoxView mEveryWeekBoxView;
    private EveryWeekBoxViewData mEveryWeekBoxViewData;
    /// <summary>
    /// Replaced in OnOpen by the global list itself, so later changes to that list show up when
    /// UpDataWordData runs.
    /// </summary>
    private List<string> mData = new List<string>();
    private string GoldBoxID = string.Empty;
    private string CryBoxID = string.Empty;
    private int GlodBoxNum = 0;
    private int CryBoxNum = 0;
    /// <summary>
    /// One proxy per child of the grid, created in OnInit and handed to WeekWrap for reuse.
    /// </summary>
    private EveryWeekItemProxy[] Items;
    private bool IsNoGold = false;
    private bool IsNoCry = false;
    /// <summary>
    /// True only from OnInit until its first OnOpen finishes; OnClose also clears it, so later
    /// opens take the animation-reset path.
    /// </summary>
    private bool IsFirst;
    /// <summary>
    /// Assigned only when LoadEffect finishes, which BeginAni and repeat OnOpen calls rely on.
    /// </summary>
    private UnityEngine.Animation BallAni;
    /// <summary>
    /// False until the first UpDataLight tick after OnOpen; while false, every button click returns
    /// silently.
    /// </summary>
    private bool CanBtn;
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();
    private int MoveCount = 0;
    /// <summary>
    /// False from sending an open request until SendMag runs, so a second request can't be sent
    /// while one is pending.
    /// </summary>
    private bool MasBackCanBtn = true;
    /// <summary>
    /// False from ReceiveAward until SendMag, which blocks both exiting and opening during the
    /// reward animation.
    /// </summary>
    private bool CanExit;


    /// <summary>
    /// Label offset used while a box still has opens left; gold2Pos is used once the limit is
    /// reached, and the crystal box shares both.
    /// </summary>
    private Vector3 gold1Pos = new Vector3(110,0,0);
    private Vector3 gold2Pos = new Vector3(0, 0, 0);
    public EveryWeekBoxProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new EveryWeekBoxView(obj);
        mEveryWeekBoxView = mView as EveryWeekBoxView;
        // The background is sized to the screen times the UI scale factor, rounded up; for
        // example, a height of 1080 with a factor of 0.5 gives 540. Its scale is then reset to one
        // so that size is not scaled again.
        float Pre = UIManager.Instance.GetScalePre();
        int a = Mathf.CeilToInt(Screen.height*Pre);
        mEveryWeekBoxView._BG.height = a;
        int b = Mathf.CeilToInt(Screen.width*Pre);
        mEveryWeekBoxView._BG.width = b;
        mEveryWeekBoxView._BG.transform.localScale = Vector3.one;

        mEveryWeekBoxViewData = new EveryWeekBoxViewData();
        // Paired with UnRegistMessageHandler in OnDestroy.
        mEveryWeekBoxViewData.RegistMessageHandler();
        UIEventListener.Get(mEveryWeekBoxView._goldBtn.gameObject).onClick += OnClickGoldBtn;
        UIEventListener.Get(mEveryWeekBoxView._CryBtn.gameObject).onClick += OnClickCryBtn;
        UIEventListener.Get(mEveryWeekBoxView._exit).onClick += OnClickExitBtn;

        mEveryWeekBoxView._addcry.SetActive(false);
        mEveryWeekBoxView._addmoney.SetActive(false);

        // The transform arrives in the callback as data[0] and the trailing number as data[1],
        // which becomes each child's rendererOffset. Only this first load goes to LoadEffect,
        // which captures BallAni.
        ResourceManager.Instance.NewLoadResourcesAsync("100000029", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mEveryWeekBoxView._Effecbg.transform, -1);
        ResourceManager.Instance.NewLoadResourcesAsync("100000030", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mEveryWeekBoxView._Ball.transform, 1);
        ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect14", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mEveryWeekBoxView._bg.transform, 1);



        IsFirst = true;
        CanBtn = false;

        int count = mEveryWeekBoxView._grid.transform.childCount;
        Items = new EveryWeekItemProxy[count];
        for(int k=0;k< count;k++)
        {
            EveryWeekItemProxy pEveryWeekItemProxy = new EveryWeekItemProxy();
            // OnInit opens each item, so it is closed at once; WeekWrap opens only as many items
            // as there are rows.
            pEveryWeekItemProxy.OnInit(mEveryWeekBoxView._grid.transform.GetChild(k).gameObject);
            pEveryWeekItemProxy.OnClose();
            Items[k] = pEveryWeekItemProxy;
        }

        OnOpen();
    }

    /// <summary>
    /// Instantiates the ball effect, keeps its Animation disabled until BeginAni, places it at a
    /// fixed offset and scale, and gives each direct child a UIEffectQueue tied to the base widget.
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform basetrans = data[0] as Transform;
        GameObject effect = (GameObject)GameObject.Instantiate(obj);
        Transform effecttrans = effect.transform;
        BallAni =  effecttrans.gameObject.GetComponent<Animation>();
        BallAni.enabled = false;
        effecttrans.SetParent(basetrans.transform);
        effecttrans.localPosition = new Vector3(-1731, -54, 0);
        effecttrans.localScale = new Vector3(52, 52, 52);
        int lenght = effecttrans.childCount;
        for (int i = 0; i < lenght; i++)
        {
            Transform trans = effecttrans.GetChild(i);
            UIEffectQueue effectque = trans.gameObject.AddComponent<UIEffectQueue>();
			effectque.basewidget = basetrans.gameObject;
			int param = (int)data[1];
			effectque.rendererOffset = param;
		}
	}

    /// <summary>
    /// Same setup as LoadEffect, but at zero position and unit scale, with no animation captured.
    /// </summary>
    private void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {
        Transform basetrans = data[0] as Transform;
        GameObject effect = (GameObject)GameObject.Instantiate(obj);
        Transform effecttrans = effect.transform;
        effecttrans.SetParent(basetrans.transform);
        effecttrans.localPosition = CommonUtil.V3Zero;
        effecttrans.localScale = CommonUtil.V3One;
        int lenght = effecttrans.childCount;
        for (int i = 0; i < lenght; i++)
        {
            Transform trans = effecttrans.GetChild(i);
            UIEffectQueue effectque = trans.gameObject.AddComponent<UIEffectQueue>();
            effectque.basewidget = basetrans.gameObject;
            int param = (int)data[1];
            effectque.rendererOffset = param;
        }
    }


    private void OnClickGoldBtn(GameObject go)
    {
        if (!CanBtn)//未载入
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (CanExit && MasBackCanBtn)
        {
            if (!IsNoGold)
            {
                // The price comes from BoxManager as text and is parsed with int.Parse. For
                // example, with Money 500 and a price of "300", the request is sent and input is
                // blocked until SendMag.
                if (Singleton<PlayerInfoManager>.Instance.Money >= int.Parse(Singleton<BoxManager>.Instance.GetValue(GoldBoxID)))
                {
                    Singleton<NetMessageSendManager>.Instance.OpenBox(GoldBoxID);
                    MasBackCanBtn = false;
                }else
                {
                    TipsProxy.Instance.SetData(TextData.NoMoney);
                }
            }else
            {
                TipsProxy.Instance.SetData(TextData.EveryDayTips);
            }
        }else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }
    /// <summary>
    /// Closes only when CanExit is true; during the reward animation the click is ignored without a
    /// tip.
    /// </summary>
    private void OnClickExitBtn(GameObject go)
    {
        if (!CanBtn)//未载入
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (CanExit)
        {
            UIManager.Instance.CloseUI(UI_SkinID.UI_EveryWeekBox);
        }
        
    }
    private void OnClickCryBtn(GameObject go)
    {
        // CryBoxID is emptied in OnOpen and filled by ReceiveBox, so clicks before the box list
        // arrives do nothing.
        if (!CanBtn || CryBoxID == string.Empty)//未载入或没数据
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (CanExit && MasBackCanBtn)
        {
            if (!IsNoCry)
            {
                if (Singleton<PlayerInfoManager>.Instance.Crystal >= int.Parse(Singleton<BoxManager>.Instance.GetValue(CryBoxID)))
                {
                    Singleton<NetMessageSendManager>.Instance.OpenBox(CryBoxID);
                    MasBackCanBtn = false;
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.NoResoures);
                }
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.EveryWeekTips);
            }
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.Busy);
        }
    }


    /// <summary>
    /// Scheduled by ReceiveAward. It removes its own time event so that it does not run again, then
    /// shows the collected rewards, asks for the box list again and releases input.
    /// </summary>
    private void SendMag()
    {
        mEveryWeekBoxView._Light1.spriteName = TextData.EveryWeekDownLight;
        mEveryWeekBoxView._Light2.spriteName = TextData.EveryWeekDownLight;
        mEveryWeekBoxView._Light3.spriteName = TextData.EveryWeekDownLight;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendMag, false);
        PayPopPanelProxy.Instance.SetSure(PopDes, null);
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgLotteryBoxList>(1703, false);
        MasBackCanBtn = true;
        CanExit = true;
    }

    /// <summary>
    /// Turning the ball object off and on again with its Animation enabled restarts the animation.
    /// Setting all three lights to the lit sprite restarts the UpDataLight cycle.
    /// </summary>
    private void BeginAni()
    {
        mEveryWeekBoxView._OpenBoxTweenPos.ResetToBeginning();
        mEveryWeekBoxView._OpenBoxTweenPos.PlayForward();
        BallAni.gameObject.SetActive(false);
        BallAni.enabled = true;
        BallAni.gameObject.SetActive(true);
        mEveryWeekBoxView._Light1.spriteName = TextData.EveryWeekDownLight;
        mEveryWeekBoxView._Light2.spriteName = TextData.EveryWeekDownLight;
        mEveryWeekBoxView._Light3.spriteName = TextData.EveryWeekDownLight;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, ResetToBeginOpenBox, 0, false, false);
    }

    /// <summary>
    /// Moves a single lit light along. Starting with all three lit, the ticks give off-lit-lit,
    /// then off-off-lit, then lit-off-off, then off-lit-off, and so on. When none is lit, nothing
    /// changes. The first tick also enables the buttons.
    /// </summary>
    private void UpDataLight()
    {
        if(!CanBtn)
        {
            CanBtn = true;
        }
        if (mEveryWeekBoxView._Light1.spriteName == TextData.EveryWeekDownLight)
        {
            mEveryWeekBoxView._Light1.spriteName = TextData.EveryWeekDown;
            mEveryWeekBoxView._Light2.spriteName = TextData.EveryWeekDownLight;
        }else if(mEveryWeekBoxView._Light2.spriteName == TextData.EveryWeekDownLight)
        {
            mEveryWeekBoxView._Light2.spriteName = TextData.EveryWeekDown;
            mEveryWeekBoxView._Light3.spriteName = TextData.EveryWeekDownLight;
        }else if(mEveryWeekBoxView._Light3.spriteName == TextData.EveryWeekDownLight)
        {
            mEveryWeekBoxView._Light3.spriteName = TextData.EveryWeekDown;
            mEveryWeekBoxView._Light1.spriteName = TextData.EveryWeekDownLight;
        }
    }

    /// <summary>
    /// Removes its own time event so that it runs once, 0.25 s after BeginAni schedules it.
    /// </summary>
    private void ResetToBeginOpenBox()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ResetToBeginOpenBox, false);
        mEveryWeekBoxView._OpenBoxTweenPos.ResetToBeginning();
    }

    /// <summary>
    /// Called when the _bg tween finishes, as registered in OnOpen.
    /// </summary>
    private void OpenValue()
    {
        mEveryWeekBoxView._TopRight.SetActive(true);
    }

    /// <summary>
    /// Waits one frame so the grid's re-enable, which runs WeekWrap.OnEnable and
    /// InitItemGameObject, has taken effect before the data is rewrapped.
    /// </summary>
    private IEnumerator FreshenChatUI()
    {
        yield return null;

        mEveryWeekBoxView._grid.UpdateData(mData);
    }

    /// <summary>
    /// Chooses a layout by row count. Up to 8 rows are laid out and the scroll is reset. With 9
    /// rows, the list is laid out and scrolled. Above 9, the data is bound only once while the grid
    /// is not yet initialised, then refreshed a frame later, and OnMove is driven for ten ticks.
    /// </summary>
    private void CreatInit()
    {
        if (mData.Count > 8)    //界面最多显示8个，小于等于8个按默认，大于时做滑动处理
        {
            if (mData.Count > 9)//小于等于9时，直接根据排序显示，直接刷新位置，大于时需要复用
            {
                if (!mEveryWeekBoxView._grid.mInit)
                {
                    mEveryWeekBoxView._grid.SetData(mData, Items);
                    // Disabling and re-enabling the grid triggers its OnEnable, which lays out the
                    // items for the new data.
                    mEveryWeekBoxView._grid.enabled = false;
                    mEveryWeekBoxView._grid.enabled = true;
                    SingletonExtendMono<GameManager>.Instance.StartCoroutine(FreshenChatUI());
                }
                else
                {
                    SingletonExtendMono<GameManager>.Instance.StartCoroutine(FreshenChatUI());
                }
                MoveCount = 0;
                SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.01f, UpdataScrollView, 0, false, false);
            }
            else
            {
                mEveryWeekBoxView._grid.SetData(mData, Items);
                mEveryWeekBoxView._grid.enabled = false;
                mEveryWeekBoxView._grid.enabled = true;
            }
            Vector2 v2 = CommonUtil.V2Zero;
            // The list is shifted by one 80-unit item height per row past 8, matching WeekWrap's
            // itemSize. For example, 12 rows give a clipOffset.y of -320 and a localPosition.y of
            // 320.
            v2.y = -(mData.Count - 8) * 80;
            mEveryWeekBoxView._sv.clipOffset = v2;
            Vector3 v3 = mEveryWeekBoxView._sv.cachedTransform.localPosition;
            v3.y = v2.y * -1;
            mEveryWeekBoxView._sv.cachedTransform.localPosition = v3;
        }
        else
        {
            mEveryWeekBoxView._grid.SetData(mData, Items);
            mEveryWeekBoxView._grid.enabled = false;
            mEveryWeekBoxView._grid.enabled = true;
            mEveryWeekBoxView._svscroll.ResetPosition();
        }
    }

    private void UpdataScrollView()
    {
        MoveCount++;
        // The removal happens on the tenth call, and OnMove still runs on that call, so OnMove
        // runs exactly ten times after CreatInit resets MoveCount.
        if(MoveCount >=10)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataScrollView,false);
        }
        mEveryWeekBoxView._grid.OnMove(mEveryWeekBoxView._sv);
    }

    /// <summary>
    /// Event handler that ignores its argument and relayouts mData. Unlike CreatInit, it rewraps
    /// more than 9 rows immediately, with no frame delay and no OnMove ticks.
    /// </summary>
    private void UpDataWordData(object obj)
    {
        if (mData.Count > 8)    //界面最多显示8个，小于等于8个按默认，大于时做滑动处理
        {
            if (mData.Count > 9)//小于等于9时，直接根据排序显示，直接刷新位置，大于时需要复用
            {
                mEveryWeekBoxView._grid.UpdateData(mData);
            }
            else
            {
                mEveryWeekBoxView._grid.SetData(mData, Items);
                mEveryWeekBoxView._grid.enabled = false;
                mEveryWeekBoxView._grid.enabled = true;
            }
            Vector2 v2 = CommonUtil.V2Zero;
            v2.y = -(mData.Count - 8) * 80;
            mEveryWeekBoxView._sv.clipOffset = v2;
            Vector3 v3 = mEveryWeekBoxView._sv.cachedTransform.localPosition;
            v3.y = v2.y * -1;
            mEveryWeekBoxView._sv.cachedTransform.localPosition = v3;
        }
        else
        {
            mEveryWeekBoxView._grid.SetData(mData, Items);
            mEveryWeekBoxView._grid.enabled = false;
            mEveryWeekBoxView._grid.enabled = true;
            mEveryWeekBoxView._svscroll.ResetPosition();
        }
    }

    public override void OnOpen()
    {
        // Resets the box state, so clicks wait for a fresh ReceiveBox.
        MasBackCanBtn = true;
        GoldBoxID = string.Empty;
        CryBoxID = string.Empty;
        GlodBoxNum = 0;
        CryBoxNum = 0;
        CanExit = true;
        mEveryWeekBoxView._TopRight.SetActive(false);

        mEveryWeekBoxView._OpenBoxTweenPos.ResetToBeginning();
        mEveryWeekBoxView._bg.ResetToBeginning();
        mEveryWeekBoxView._bg.PlayForward();
        // OpenValue shows the top-right block once this tween ends.
        mEveryWeekBoxView._bg.AddOnFinished(OpenValue);

        mEveryWeekBoxView._BGTween.ResetToBeginning();
        mEveryWeekBoxView._BGTween.PlayForward();
        mEveryWeekBoxView._LeftTween.ResetToBeginning();
        mEveryWeekBoxView._LeftTween.PlayForward();

        // On a repeat open, the ball is reset to a disabled Animation so it shows its resting
        // state.
        if(!IsFirst)
        {
            BallAni.gameObject.SetActive(false);
            BallAni.enabled = false;
            BallAni.gameObject.SetActive(true);
        }
        
        // Must come before CreatInit, which lays out whatever this list holds.
        mData = GlobalMessageHandler.WeekLotteryData;

        CreatInit();

        if (IsFirst)
        {
            IsFirst = false;
        }else
        {
            BallAni.gameObject.SetActive(false);
            BallAni.enabled = false;
            BallAni.gameObject.SetActive(true);

            // When the view is already open, this returns early, so the listeners, the box-list
            // request, the light timer and base.OnOpen are not added again.
            if (mEveryWeekBoxView.IsOpen())
            {
                return;
            }
        }
        CanBtn = false;

        // Each listener here is removed in OnClose.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond1);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveBox, ReceiveBox);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpDataEveryWeekItem, UpDataWordData);

        // Requests the box list, while the currency labels show the current balances at once.
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgLotteryBoxList>(1703, false);
        mEveryWeekBoxView._moneylab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Money);
        mEveryWeekBoxView._crylab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Crystal);

        // Drives UpDataLight until OnClose removes it; its first call enables the buttons.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1.0f, UpDataLight, 0, false, false);



        base.OnOpen();
    }

    void UpdateMoneyDiamond1(System.Object obj)
    {
        mEveryWeekBoxView._moneylab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Money);
        mEveryWeekBoxView._crylab.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Crystal);
    }

    /// <summary>
    /// Collects the reward into the shared popup entry with type 3 and starts the opening
    /// animation. Exiting stays blocked until SendMag runs 3 s later.
    /// </summary>
    private void ReceiveAward(System.Object obj)//打开盒子、奖励
    {
        GcBoxOpenReward _GcBoxOpenReward = obj as GcBoxOpenReward;
        CanExit = false;
        if(PopDes != null)
        {
            PopDes.Clear();
        }
        PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = _GcBoxOpenReward.rewards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        BeginAni();
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(3.0f, SendMag, 0, false, false);
    }

    private void ReceiveBox(System.Object obj)//更新盒子数据
    {
        GcLotteryBoxList _GcLotteryBoxList = obj as GcLotteryBoxList;
        GoldBoxID = _GcLotteryBoxList.goldBox.boxId;
        CryBoxID = _GcLotteryBoxList.crystalBox.boxId;
        GlodBoxNum = _GcLotteryBoxList.goldBox.openNum;
        CryBoxNum = _GcLotteryBoxList.crystalBox.openNum;
        // The gold box allows 3 opens: counts 0 to 2 show "n/3" with the price, and 3 or more
        // switch to the finished state that IsNoGold reports.
        if (GlodBoxNum <= 2)
        {
            IsNoGold = false;
            mEveryWeekBoxView._glodNum.text = TextData.DayProgress + "  " + GlodBoxNum + "/" + 3;
            mEveryWeekBoxView._glodLab.text = Singleton<BoxManager>.Instance.GetValue(GoldBoxID);
            mEveryWeekBoxView._goldSpr.SetActive(true);
            mEveryWeekBoxView._glodLab.gameObject.SetActive(true);
            mEveryWeekBoxView._goldLocal.transform.localPosition = gold1Pos;
            mEveryWeekBoxView._goldBtn.spriteName = TextData.EveryBoxHaveNum;

        }
        else
        {
            IsNoGold = true;
            mEveryWeekBoxView._goldSpr.SetActive(false);
            mEveryWeekBoxView._glodLab.gameObject.SetActive(false);
            mEveryWeekBoxView._goldLocal.transform.localPosition = gold2Pos;
            mEveryWeekBoxView._goldBtn.spriteName = TextData.EveryBoxNoNum;
            mEveryWeekBoxView._glodNum.text = TextData.DayFinish;
        }


        // The crystal box allows 5 opens: counts 0 to 4 are still openable, and 5 or more mark it
        // finished.
        if (CryBoxNum <= 4)
        {
            IsNoCry = false;
            mEveryWeekBoxView._cryNum.text = TextData.WeekProgress + "  " + CryBoxNum + "/" + 5;
            mEveryWeekBoxView._CryLab.text = Singleton<BoxManager>.Instance.GetValue(CryBoxID);
            mEveryWeekBoxView._CrySpr.SetActive(true);
            mEveryWeekBoxView._CryLab.gameObject.SetActive(true);
            mEveryWeekBoxView._CryBtn.spriteName = TextData.EveryBoxHaveNum;
            mEveryWeekBoxView._CryLocal.transform.localPosition = gold1Pos;
        }
        else
        {
            IsNoCry = true;
            mEveryWeekBoxView._cryNum.text = TextData.WeekFinish;
            mEveryWeekBoxView._CrySpr.SetActive(false);
            mEveryWeekBoxView._CryLab.gameObject.SetActive(false);
            mEveryWeekBoxView._CryBtn.spriteName = TextData.EveryBoxNoNum;
            mEveryWeekBoxView._CryLocal.transform.localPosition = gold2Pos;
        }
    }
    public override void OnClose()
    {
        // Clearing IsFirst here makes the next OnOpen reset the ball animation.
        IsFirst = false;
        CanBtn = false;
        // Removes every time event and listener added by OnOpen, ReceiveAward, BeginAni and
        // CreatInit.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdataScrollView,false);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpDataEveryWeekItem, UpDataWordData);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendMag, false);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataLight, false);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveBox, ReceiveBox);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveAward, ReceiveAward);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ResetToBeginOpenBox, false);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond1);

        base.OnClose();
    }
    public override void OnDestroy()
    {
        // OnClose runs first so no callbacks are left pointing at this proxy.
        OnClose();
        mEveryWeekBoxViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mEveryWeekBoxView = null;
        mEveryWeekBoxViewData = null;
    }
}
