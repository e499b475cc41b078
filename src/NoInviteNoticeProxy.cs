/*
 * Shows a short notice text that closes itself. InitNotice must be called after OnInit has built
 * the view; it sets the label and starts a two-second timer whose callback closes the panel.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;

public class NoInviteNoticeProxy : BaseViewProxy
{

    private NoInviteNoticeView mNoInviteNoticeView;

    public NoInviteNoticeProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new NoInviteNoticeView(obj);
        mNoInviteNoticeView = mView as NoInviteNoticeView;
        OnOpen();
    }
    public void InitNotice(string info)
    {
        mNoInviteNoticeView.NoticeLab.text = info;
        TimeEventManger.Instance.AddTimeEvent(2f, CloseNotice, 0f, false, false);
    }

    void CloseNotice()
    {
        // Removes the timer before closing, so the callback is not left registered with the time
        // manager.
        TimeEventManger.Instance.RemoveTimeEvent(CloseNotice, false);
        UIManager.Instance.CloseUI(UI_SkinID.UI_NoInviteNotice);
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mNoInviteNoticeView = null;
    }
}
