using FrameBase;
using UnityEngine;

/// <summary>
/// Plays the opening animation for a new role; when it ends or is skipped, the role is named.
/// </summary>
public class OpenAnimPanelProxy : BaseViewProxy
{
    private OpenAnimPanelView mOpenAnimView;

    public override void OnInit(GameObject obj)
    {
        mView = new OpenAnimPanelView(obj);
        mOpenAnimView = mView as OpenAnimPanelView;
        UIEventListener.Get(mOpenAnimView._skip).onClick += OnClickSkip;
        mOpenAnimView._anim.AddOnFinished(Finish);
        mOpenAnimView._anim.ResetToBeginning();
        mOpenAnimView._anim.PlayForward();
    }

    private void OnClickSkip(GameObject go)
    {
        Finish();
    }

    private void Finish()
    {
        if (mOpenAnimView == null)
        {
            return;
        }
        mOpenAnimView = null;
        OnDestroy();
        SingletonExtendMono<UIManager>.Instance.ShowUI<ChangeNameProxy>(UI_SkinID.UI_ChangeName, UIAnchorType.Center, false, false);
    }
}
