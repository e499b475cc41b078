/*
 * Holds the notice label, fetched by name from the view skin; NoInviteNoticeProxy writes the
 * message text into it.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;

public class NoInviteNoticeView : BaseScriptView
{
    public UILabel NoticeLab;
    public NoInviteNoticeView(GameObject viewObj)
        : base(viewObj)
    {
        NoticeLab = _viewSkin.GetSingleProperty("NoticeLab") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
