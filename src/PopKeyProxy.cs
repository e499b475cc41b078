/*
 * Runs a pop-up with left and right buttons. On init it wraps the skin object in a PopKeyView,
 * hooks both buttons and opens with a scale tween. Both buttons close UI_PopNoKey. The left one
 * then also shows the pay panel, and InitPayPanel calls SetBtn(2) on it once it is shown.
 */
using System;
using UnityEngine;
using FrameBase;

public class PopKeyProxy : BaseViewProxy
{
    public delegate void Action();
	private    Action Clickleft;
    private Action Clickright;
    private PopKeyView mPopKeyView;
    private PopKeyViewData mPopKeyViewData;

	public PopKeyProxy ()
	{

	}

	public override void OnInit (GameObject obj)
	{
		mView = new PopKeyView (obj);
        mPopKeyView = mView as PopKeyView;
        UIEventListener.Get(mPopKeyView._leftbtn).onClick += OnClickLeft;
        UIEventListener.Get(mPopKeyView._rightbtn).onClick += OnClickRight;
        // Init ends by opening, so the tween also plays the first time the pop-up is created.
        OnOpen();
	}

    private void OnClickLeft(GameObject go)
    { 
        if (Clickleft != null)
        {
            Clickleft();
        }
		// The pop-up closes before the pay panel is shown, and InitPayPanel is handed over as the
		// callback that receives the pay panel's UIInfo.
		UIManager.Instance.CloseUI(UI_SkinID.UI_PopNoKey);
        UIManager.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true, InitPayPanel);
    }

    private void OnClickRight(GameObject go)
    {
        if (Clickright != null)
        {
            Clickright();
        }
		UIManager.Instance.CloseUI(UI_SkinID.UI_PopNoKey);
    }

    private void InitPayPanel(UIInfo info)
    {
        PayPanelProxy.Instance.SetBtn(2);
    }

    public override void OnOpen()
    {
        // Rewinding before PlayForward makes every open start the scale tween from its first
        // frame, not from where an earlier run stopped.
        mPopKeyView._tyweensca.ResetToBeginning();
        mPopKeyView._tyweensca.PlayForward();
        base.OnOpen();
    }


    public override void OnClose()
    {
        // Clearing the callbacks on close means none of them can fire during a later showing.
        Clickleft = null;
        Clickright = null;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mPopKeyView = null;
        mPopKeyViewData = null;
    }
}
