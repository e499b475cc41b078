/*
 * Pairs a view that holds one exit button with a proxy that builds the view in OnInit, hooks the
 * button's click to play the ButtonMusic UI sound, and opens at once. OnDestroy drops the view
 * reference after the base cleanup.
 */
using UnityEngine;
using FrameBase;

public class PopularityRangInfoView : BaseScriptView
{
    public GameObject ExitPopularityBtn;
    public PopularityRangInfoView(GameObject viewObj)
        : base(viewObj)
    { 
        ExitPopularityBtn = _viewSkin.GetSingleProperty("ExitPopularityBtn") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class PopularityRangInfoProxy : BaseViewProxy
{
    private PopularityRangInfoView mPopularityRangInfoView;

    public PopularityRangInfoProxy()
    { 
    
    }
    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new PopularityRangInfoView(obj);
        mPopularityRangInfoView = mView as PopularityRangInfoView;
        // += adds this handler alongside any the listener already has, unlike a plain assignment.
        UIEventListener.Get(mPopularityRangInfoView.ExitPopularityBtn).onClick += OnclickExitPopularityBtn;
        OnOpen();
    }

    private void OnclickExitPopularityBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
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
        mPopularityRangInfoView = null;
    }
}
