/*
 * Drives the flower pop-up. OnInit hooks up the buttons, registers for reply 1588, publishes the
 * instance in Instnace and closes the view, so it stays hidden until SetData opens it for a role.
 * The count starts at 1 on every open and can be changed with add and sub. Send checks the
 * player's love against the count before calling NetMessageSendManager. A reply with errorCode 0
 * shows success and closes the pop-up; any other code shows the no-love tip.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Sends flowers to another role; each flower costs one love. The answer (1588) says whether
/// they were given; the server then pushes the new currencies.
/// </summary>
public class SendFlowerProxy : BaseViewProxy, IMessageHandler
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy.
    /// </summary>
    public static SendFlowerProxy Instnace;
    private SendFlowerView mSendFlowerView;
    private PsRoleInfo mData;
    private int mNum;

    public override void OnInit(GameObject obj)
    {
        mView = new SendFlowerView(obj);
        mSendFlowerView = mView as SendFlowerView;
        UIEventListener.Get(mSendFlowerView._add).onClick += OnClickAdd;
        UIEventListener.Get(mSendFlowerView._sub).onClick += OnClickSub;
        UIEventListener.Get(mSendFlowerView._send).onClick += OnClickSend;
        UIEventListener.Get(mSendFlowerView._exit).onClick += OnClickExit;
        RegistMessageHandler();
        Instnace = this;
        OnClose();
    }

    public void SetData(PsRoleInfo info)
    {
        mData = info;
        // Every open starts again from one flower.
        mNum = 1;
        mSendFlowerView._name.text = info.name;
        ShowNum();
        OnOpen();
    }

    private void ShowNum()
    {
        mSendFlowerView._num.text = mNum.ToString();
        mSendFlowerView._love.text = Singleton<PlayerInfoManager>.Instance.Love.ToString();
    }

    private void OnClickAdd(GameObject go)
    {
        mNum++;
        ShowNum();
    }

    private void OnClickSub(GameObject go)
    {
        // The count never goes below 1; add has no upper limit, and the love check happens only at
        // send.
        if (mNum > 1)
        {
            mNum--;
        }
        ShowNum();
    }

    private void OnClickSend(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // For example, with 3 love and 5 flowers chosen, only the tip is shown and nothing is
        // sent.
        if (Singleton<PlayerInfoManager>.Instance.Love < mNum)
        {
            TipsProxy.Instance.SetData(TextData.NoLove);
            return;
        }
        Singleton<NetMessageSendManager>.Instance.SendFlower(mData.roleId, mNum);
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        OnClose();
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1588, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1588, this);
    }

    public void HandleMessage(object message, int id)
    {
        GcFriendSendGift gift = message as GcFriendSendGift;
        if (gift.errorCode == 0)
        {
            TipsProxy.Instance.SetData(TextData.GiveFlowerSuccess);
            OnClose();
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.NoLove);
        }
    }

    public override void OnOpen()
    {
        // Placed two depth steps above the current pop-up depth, so it draws over the screen that
        // opened it.
        mSendFlowerView._panel.depth = UIManager.Instance.GetShowPopUIDepth() + 2;
        base.OnOpen();
    }

    public override void OnDestroy()
    {
        // Unregisters the reply before the base clean-up, then drops the static reference.
        UnRegistMessageHandler();
        base.OnDestroy();
        mSendFlowerView = null;
        Instnace = null;
    }
}
