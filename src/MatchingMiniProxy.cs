/*
 * Minimized matchmaking panel that shows a status text and a time text, both pushed in through
 * events. Its back button restores the full matching UI. OnInit wires the button and three event
 * listeners, hides the flash tween, and opens the view. OnDestroy removes the same three
 * listeners, so the handlers stop before the view reference is dropped. Each event payload is
 * expected to be a string, or nothing in the case of the flash event.
 */
using FrameBase;
using System;
using UnityEngine;

public class MatchingMiniProxy : BaseViewProxy
{
    private MatchingMiniView mMatchingMiniView;

    public MatchingMiniProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new MatchingMiniView(obj);
        this.mMatchingMiniView = (this.mView as MatchingMiniView);
        // Uses = rather than +=, so any earlier click handler on the back object is replaced.
        UIEventListener.Get(this.mMatchingMiniView._back).onClick = new UIEventListener.VoidDelegate(this.OnClickBack);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMatchMiniType, new EventManager.Action(this.UpdateText));
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMatchMiniTime, new EventManager.Action(this.UpdateText2));
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_MiniShowLight, new EventManager.Action(this.ShowLight));
        // The flash stays hidden until the first Action_MiniShowLight event.
        this.mMatchingMiniView._gb.gameObject.SetActive(false);
        this.OnOpen();
    }

    private void ShowLight(object obj)
    {
        this.mMatchingMiniView._gb.gameObject.SetActive(true);
        // Resetting before playing restarts the fade from its first frame on every event.
        this.mMatchingMiniView._gb.ResetToBeginning();
        this.mMatchingMiniView._gb.PlayForward();
    }

    private void OnClickBack(GameObject obj)
    {
        // Opens the full matching panel before closing this mini panel, so the switch happens in
        // one step.
        SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingProxy>(UI_SkinID.UI_Matching, UIAnchorType.Center, false, true, null);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_MatchingMini);
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    private void UpdateText(object obj)
    {
        // A payload that is not a string is converted to null by the cast, which clears the label.
        this.mMatchingMiniView._text.text = (obj as string);
    }

    private void UpdateText2(object obj)
    {
        this.mMatchingMiniView._time.text = (obj as string);
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_MiniShowLight, new EventManager.Action(this.ShowLight));
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMatchMiniType, new EventManager.Action(this.UpdateText));
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMatchMiniTime, new EventManager.Action(this.UpdateText2));
        base.OnDestroy();
        this.mMatchingMiniView = null;
    }
}
