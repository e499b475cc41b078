/*
 * Runs the first-charge gift panel. Opening fills up to four reward slots from the setting, labels
 * the button by charge state and starts listening for the claim reply. The button opens the pay
 * panel before any charge and sends the claim once charged. A successful reply marks the gift
 * taken, shows the reward pop-up, announces Action_CloseFirst and closes the panel. The state
 * comes from GlobalMessageHandler.ChargeInfoInit, read as 0 while that is absent.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// The first-charge gift (the "firstChargeReward" setting, "id|count;..."). Before any charge its
/// button opens the pay panel; once charged (rechargeFirst 1) it takes the gift with
/// CgRechargeGet type 1, answered by 1062; rechargeFirst 2 means taken.
/// </summary>
public class FirstChargeProxy : BaseViewProxy
{
    /// <summary>
    /// The type that CgRechargeGet carries for this gift.
    /// </summary>
    private const int FirstChargeGetType = 1;
    private FirstChargeView mFirstChargeView;
    private FirstChargeViewData mFirstChargeViewData;
    private GoodsProxy[] mItems;
    /// <summary>
    /// Reused for each pop-up and cleared before it is filled.
    /// </summary>
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();

    public override void OnInit(GameObject obj)
    {
        mView = new FirstChargeView(obj);
        mFirstChargeView = mView as FirstChargeView;
        mFirstChargeViewData = new FirstChargeViewData();
        // Four fixed slots; a setting with more entries shows only the first four.
        GameObject[] items = { mFirstChargeView._Item0, mFirstChargeView._Item1, mFirstChargeView._Item2, mFirstChargeView._Item3 };
        mItems = new GoodsProxy[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            mItems[i] = new GoodsProxy();
            mItems[i].OnInit(items[i]);
        }
        UIEventListener.Get(mFirstChargeView._exitBtn).onClick += OnClickExit;
        UIEventListener.Get(mFirstChargeView._ChagreBtn).onClick += OnClickCharge;
        OnOpen();
    }

    private static string Reward()
    {
        return Singleton<SettingManager>.Instance.GetValueByKey("firstChargeReward");
    }

    private static int State()
    {
        if (GlobalMessageHandler.ChargeInfoInit == null)
        {
            return 0;
        }
        else
        {
            return GlobalMessageHandler.ChargeInfoInit.rechargeFirst;
        }
    }

    public override void OnOpen()
    {
        // "a|1;b|2" fills slots 0 and 1 and closes 2 and 3; an empty entry, such as one after a
        // trailing ';', also closes its slot.
        string[] goods = Reward().Split(';');
        for (int i = 0; i < mItems.Length; i++)
        {
            if (i < goods.Length && goods[i].Length > 0)
            {
                mItems[i].OnOpen();
                mItems[i].SetData(goods[i]);
            }
            else
            {
                mItems[i].OnClose();
            }
        }
        // Run after slots open or close so the grid closes the gaps.
        mFirstChargeView._grid.GetComponent<UIGrid>().Reposition();
        // Any state other than 0 (charged or already taken) shows the claim label.
        if (State() == 0)
        {
            mFirstChargeView._chargelab.text = TextData.FirstRecharge;
        }
        else
        {
            mFirstChargeView._chargelab.text = TextData.LingQu;
        }
        mFirstChargeViewData.RegistMessageHandler();
        // Added on every open; EventManager skips a listener it already holds, so reopening does
        // not add it twice.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveRechargeGet, ReceiveRechargeGet);
        base.OnOpen();
    }

    private void OnClickCharge(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // In state 2 neither branch runs, so the button does nothing.
        if (State() == 0)
        {
            SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true, null);
        }
        else if (State() == 1)
        {
            Singleton<NetMessageSendManager>.Instance.SendChagreCard(FirstChargeGetType);
        }
    }

    private void ReceiveRechargeGet(object obj)
    {
        GcRechargeGet get = obj as GcRechargeGet;
        // On error a tip is shown and the charge state is left as it was.
        if (get.errorCode != 0)
        {
            TipsProxy.Instance.SetData(TextData.ReceiveRechargeError);
            return;
        }
        // Marked taken so the button stops sending claims.
        GlobalMessageHandler.ChargeInfoInit.rechargeFirst = 2;
        PopDes.Clear();
        PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
        // The reward setting string is reused as the pop-up's description.
        PayPopPanelProxy.Instance.GetPopGoods0.des = Reward();
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(PopDes, null);
        // Sent before the panel closes, which removes this listener.
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CloseFirst, null);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_FirstChargeInfo);
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_FirstChargeInfo);
    }

    public override void OnClose()
    {
        // Undoes both registrations made in OnOpen.
        mFirstChargeViewData.UnRegistMessageHandler();
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveRechargeGet, ReceiveRechargeGet);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Handlers are removed before the view is disposed.
        OnClose();
        base.OnDestroy();
        mFirstChargeView = null;
        mFirstChargeViewData = null;
    }
}
