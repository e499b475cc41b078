/*
 * Hosts the rune screen: a fabrication tab, a make tab and a buy-or-sell panel, each driven by a
 * child proxy built once in OnInit. OnOpen requests the dressed-rune list, resets to the
 * fabrication tab, plays the opening tweens, lifts the child panels above this one and subscribes
 * to buy and sell results. RuneGetRune and RuneSellRune close the buy-or-sell panel, update bag
 * state and show a result popup through PayPopPanelProxy. Leaving the fabrication tab and OnClose
 * both push rune positions through FabricationProxy unless ChectSentDressRune reports true.
 * OnClose also drops both subscriptions.
 */
using System.Collections.Generic;
using UnityEngine;

public class RuneProxy:FrameBase.BaseViewProxy{

    RuneView mRuneView;
    RuneViewData mRuneViewData;

    FabricationProxy mFabricationViewProxy;
    MakeRuneProxy mMakeRuneProxy;
    RuneBuyOrSellProxy mRuneBuyOrSellProxy;

    int CurrentBtn = 0;

    /// <summary>
    /// Lets the first OnOpen, the one called from OnInit, skip the IsOpen check.
    /// </summary>
    bool isFirst;

    public override void OnInit(GameObject obj)
    {
        mView = new RuneView(obj);
        mRuneView= mView as RuneView;
        mRuneViewData = new RuneViewData();
        mRuneViewData.RegistMessageHandler();

        //调整Bg到全屏
        float pre = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre();
        // Scales the background by the UI scale factor, rounding up so it is never smaller than
        // the screen.
        mRuneView._bg.height = Mathf.CeilToInt(Screen.height * pre);
        mRuneView._bg.width = Mathf.CeilToInt(Screen.width * pre);
        mRuneView._bg.transform.transform.localScale = Vector3.one;

        //初始化子UI
        mFabricationViewProxy = new FabricationProxy();
        mFabricationViewProxy.OnInit(mRuneView._gradricationbg);
        mMakeRuneProxy = new MakeRuneProxy();
        mMakeRuneProxy.OnInit(mRuneView._makebg);
        mRuneBuyOrSellProxy = new RuneBuyOrSellProxy();
        mRuneBuyOrSellProxy.OnInit(mRuneView._buyorsellPanel.gameObject);

        UIEventListener.Get(mRuneView._exit).onClick += OnClickExit;
        UIEventListener.Get(mRuneView._gradricationbtn).onClick += OnClickGradricationBtn;
        UIEventListener.Get(mRuneView._makebtn).onClick += OnClickMakebtn;
        // CheckGuide runs each time the second background tween finishes.
        mRuneView._bgtween1.AddOnFinished(CheckGuide);
        isFirst = true;
        OnOpen();
    }

    /// <summary>
    /// Advances the tutorial only when the OpenCJRune guide is at step 9; with no guide instance it
    /// does nothing.
    /// </summary>
    void CheckGuide()
    {
        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 9))
        {
            GuideProxy.Instance.NextStep();
        }
    }

    void OnClickExit(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI(UI_SkinID.UI_Rune);
    }

    /// <summary>
    /// Tab 1 shows fabrication and tab 2 shows make. The current tab or any other number is
    /// ignored. The active tab gets the white label and its sprite, and the other tab gets its
    /// inactive color.
    /// </summary>
    void SetOneBtn(int number)
    {
        if (number == CurrentBtn)
            return;

        if(number == 1)
        {
            mFabricationViewProxy.OnOpen();

            CurrentBtn = number;
            mRuneView._gradricationbg.SetActive(true);
            mRuneView._gradricationlab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRuneView._gradricationspr.SetActive(true);

            mRuneView._makebg.SetActive(false);
            mRuneView._makelab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoInfoBtnCor);
            mRuneView._makespr.SetActive(false);
        }
        else if(number == 2)
        {
            //玩家界面返回的时候会自动刷新并且传出符文
            if(!mFabricationViewProxy.ChectSentDressRune())
            {
                // Pushes positions only when ChectSentDressRune returns false, so leaving the
                // fabrication tab doesn't resend them.
                mFabricationViewProxy.SendAllRunePos();
            }
            mMakeRuneProxy.OnOpen();

            CurrentBtn = number;
            mRuneView._gradricationbg.SetActive(false);
            mRuneView._gradricationlab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoBasicBtnCor);
            mRuneView._gradricationspr.SetActive(false);

            mRuneView._makebg.SetActive(true);
            mRuneView._makelab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRuneView._makespr.SetActive(true);
        }
    }

    void OnClickGradricationBtn(GameObject go)
    {
        SetOneBtn(1);
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

    }

    void OnClickMakebtn(GameObject go)
    {
        SetOneBtn(2);
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }


    public override void OnOpen()
    {

        //调用GC方法  继承所有拥有状态符文信息   打开符文界面时调用
        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgBagDressList>(1403, false);



        //现在只有两个子UI界面  如果多个考虑无删除
        CurrentBtn = 0;
        // CurrentBtn was just reset to 0, so the same-tab check cannot skip this call and the
        // fabrication tab always opens.
        SetOneBtn(1);

        if (isFirst)
            isFirst = false;
        else
        {
            // On later opens, an already open view returns here. That skips the tweens, the depths
            // and a second subscription to the same events.
            if (mRuneView.IsOpen())
                return;

        }
        

        mRuneView._bgtween.ResetToBeginning();
        mRuneView._bgtween.PlayForward();
        mRuneView._bgtween1.ResetToBeginning();
        mRuneView._bgtween1.PlayForward();

        // Child panels sit one depth above this panel and the buy-or-sell panel two above; depth
        // 10 gives 11 and 12.
        mRuneView._fabPanel1.depth = mRuneView._thisPanel.depth + 1;
        mRuneView._fabPanel2.depth = mRuneView._thisPanel.depth + 1;
        mRuneView._makePanel1.depth = mRuneView._thisPanel.depth + 1;
        mRuneView._makePanel2.depth = mRuneView._thisPanel.depth + 1;
        mRuneView._buyorsellPanel.depth = mRuneView._thisPanel.depth + 2;

        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_RuneGetRune, RuneGetRune);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_RuneSellRune, RuneSellRune);

        base.OnOpen();
    }


    /// <summary>
    /// Reused for every popup: cleared, then refilled with the single shared GetPopGoods0 entry.
    /// </summary>
    List<GetPayGoods> PopDes=new List<GetPayGoods>();

    /// <summary>
    /// Closes the buy-or-sell panel and re-enables its buttons before checking whether the reply
    /// matches the pending dress ID.
    /// </summary>
    void RuneGetRune(object obj)
    {
        mRuneBuyOrSellProxy.OnClose();
        Protocol.GcDressBuy m_Gcdress = obj as Protocol.GcDressBuy;
        mRuneBuyOrSellProxy.CanBtn = true;

        //是买而且的符文才执行 否则取消购买
        if (RuneBuyOrSellProxy.Instance.SellOrBuy == m_Gcdress.info.dressId)
        {
            //通知请求更新
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmiyDreeIDToPre, m_Gcdress.info.dressId);
            //通知线上买了掉落使用
            if(PopDes.Count>0)
                PopDes.Clear();

            // Type 5, the dress ID and the bought amount describe the purchase to the popup.
            PayPopPanelProxy.Instance.GetPopGoods0.Type = 5;
            PayPopPanelProxy.Instance.GetPopGoods0.des = m_Gcdress.info.dressId;
            PayPopPanelProxy.Instance.GetPopGoods0.Num = RuneBuyOrSellProxy.Instance.ValueNum + "";
            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
            PayPopPanelProxy.Instance.SetSure(PopDes,null);
        }
        else
        {
            Debug.LogError(RuneBuyOrSellProxy.Instance.SellOrBuy + "///" + m_Gcdress.info.dressId);
        }
    }

    /// <summary>
    /// ret 0 means success. Any other value is only logged, though the panel is still closed and
    /// its buttons re-enabled.
    /// </summary>
    void RuneSellRune(object obj)
    {
        mRuneBuyOrSellProxy.OnClose();
        Protocol.GcRuneSell GCsell = obj as Protocol.GcRuneSell;
        mRuneBuyOrSellProxy.CanBtn = true;
        if (GCsell.ret == 0)
        {
            //先删除符文
            for (int i = 0; i < GlobalBagManager.BagRune.Count; i++)
            {
                for (int j = 0; j < GCsell.id.Count; j++)
                {
                    // Matches are removed from both the bag and the message's own id list, so each
                    // id is used once. i-- re-checks the entry that shifted into slot i, and break
                    // restarts the id scan for it. A rune still listed as worn is logged and kept.
                    if (GlobalBagManager.BagRune[i].id == GCsell.id[j])
                    {
                        if(GlobalBagManager.DressingRuneList.Contains(GCsell.id[j]))
                        {
                            Debug.LogError("出售的符文里有穿戴的ID？");
                        }
                        else
                        {
                            GlobalBagManager.BagRune.RemoveAt(i);
                            GCsell.id.RemoveAt(j);
                            i--;
                            break;
                        }
                    }
                }
            }
            //通知请求更新
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmiyDreeIDToPre, RuneBuyOrSellProxy.Instance.SellOrBuy);

            //通知线上卖了掉落使用
            if (PopDes.Count > 0)
                PopDes.Clear();

            // Type 6, the fixed des value and SellValue describe the sale to the popup.
            PayPopPanelProxy.Instance.GetPopGoods0.Type = 6;
            PayPopPanelProxy.Instance.GetPopGoods0.des = ("202006");
            PayPopPanelProxy.Instance.GetPopGoods0.Num = RuneBuyOrSellProxy.Instance.SellValue + "";
            PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
            PayPopPanelProxy.Instance.SetSure(PopDes, null);
        }
        else
        {
            Debug.LogError(GCsell.ret + "出售");
        }
    }


    public override void OnClose()
    {
        // Closing pushes rune positions too, unless they were already sent.
        if (!mFabricationViewProxy.ChectSentDressRune())
        {
            mFabricationViewProxy.SendAllRunePos();
        }
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RuneGetRune, RuneGetRune);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RuneSellRune, RuneSellRune);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first; then the message handler and all three child proxies are torn down
        // before the base.
        OnClose();
        mRuneViewData.UnRegistMessageHandler();
        mRuneBuyOrSellProxy.OnDestroy();
        mFabricationViewProxy.OnDestroy();
        mMakeRuneProxy.OnDestroy();


        base.OnDestroy();
        mRuneView = null;
        mRuneViewData = null;
    }
}
