/*
 * Drives the rune draw screen for the single and the ten draw. OnInit sizes the background to the
 * screen, wires the buttons, makes sure the PopGetRune popup exists and calls OnOpen. OnOpen
 * registers for message 1702 and fills in the costs and the diamond count. A click checks the free
 * time or the diamond balance and sends the draw request. The reply stores the new free times,
 * refreshes the screen and hands the rewards to the popup, and OnClose unregisters the handler.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Rune draw. The first Lottery row is one draw, the second ten; each is free once its time
/// (GlobalMessageHandler.OneLotteryDataTime / TenLotteryDataTime) has passed, else it costs its
/// price in diamonds. CgLotteryDraw is answered by GcLotteryDraw (1702), shown on PopGetRune.
/// </summary>
public class RuneCjProxy : BaseViewProxy, IMessageHandler
{
    private RuneCjView mRuneCjView;

    public override void OnInit(GameObject obj)
    {
        mView = new RuneCjView(obj);
        mRuneCjView = mView as RuneCjView;
        float scale = UIManager.Instance.GetScalePre();
        // For example, a 1080-pixel-high screen with a scale of 1.5 gives a height of 1620,
        // rounded up.
        mRuneCjView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mRuneCjView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        UIEventListener.Get(mRuneCjView._exit).onClick += OnClickExit;
        UIEventListener.Get(mRuneCjView._oneBtn).onClick += OnClickOne;
        UIEventListener.Get(mRuneCjView._tenBtn).onClick += OnClickTen;
        // The popup is created only if none exists, so that HandleMessage can later call
        // PopGetRuneProxy.Instance.
        if (PopGetRuneProxy.Instance == null)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGetRuneProxy>(UI_SkinID.UI_PopGetRune);
        }
        OnOpen();
    }

    public override void OnOpen()
    {
        RegistMessageHandler();
        Show();
        base.OnOpen();
    }

    private static bool Free(int index)
    {
        if (index == 0)
        {
            // A draw is free once the current time has reached its stored time; any index other
            // than 0 uses the ten-draw time.
            return GameManager.mNowTime >= GlobalMessageHandler.OneLotteryDataTime;
        }
        else
        {
            return GameManager.mNowTime >= GlobalMessageHandler.TenLotteryDataTime;
        }
    }

    private void Show()
    {
        var lotteries = Singleton<LotteryManager>.Instance.mDatas;
        if (Free(0))
        {
            mRuneCjView._oneCost.text = TextData.Diamond_50;
        }
        else
        {
            mRuneCjView._oneCost.text = lotteries[0].cost;
        }
        // The ten-draw button is hidden when the lottery table has only one row.
        mRuneCjView._tenBtn.SetActive(lotteries.Count > 1);
        if (lotteries.Count > 1)
        {
            if (Free(1))
            {
                mRuneCjView._tenCost.text = TextData.Diamond_50;
            }
            else
            {
                mRuneCjView._tenCost.text = lotteries[1].cost;
            }
        }
        mRuneCjView._moneyLab.text = Singleton<PlayerInfoManager>.Instance.Diamond.ToString();
    }

    private void Draw(int index)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Lottery lottery = Singleton<LotteryManager>.Instance.mDatas[index];
        // A free draw skips the diamond check; otherwise the cost string is parsed, and a balance
        // equal to the cost is enough. For example, 100 diamonds against "280" shows the tip.
        if (!Free(index) && Singleton<PlayerInfoManager>.Instance.Diamond < int.Parse(lottery.cost))
        {
            TipsProxy.Instance.SetData(TextData.NoRMB);
            return;
        }
        // Nothing is deducted here; the screen changes only when the server replies.
        Singleton<NetMessageSendManager>.Instance.SendLotteryDraw(lottery.id);
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1702, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1702, this);
    }

    public void HandleMessage(object message, int id)
    {
        GcLotteryDraw draw = message as GcLotteryDraw;
        // A nonzero error code shows a tip and leaves the stored times unchanged.
        if (draw.errorCode != 0)
        {
            TipsProxy.Instance.SetData(TextData.NoRMB);
            return;
        }
        // The new times are stored before Show, so the refreshed costs already use them.
        GlobalMessageHandler.OneLotteryDataTime = draw.oneLotteryDataTime;
        GlobalMessageHandler.TenLotteryDataTime = draw.tenLotteryDataTime;
        Show();
        PopGetRuneProxy.Instance.SetData(draw.rewards);
    }

    private void OnClickOne(GameObject go)
    {
        Draw(0);
    }

    private void OnClickTen(GameObject go)
    {
        Draw(1);
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_LuckyCJ);
    }

    public override void OnClose()
    {
        // This pairs with the registration in OnOpen, so a closed screen stops receiving 1702.
        UnRegistMessageHandler();
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mRuneCjView = null;
    }
}
