/*
 * Binds an activity reward slot's five widgets from its skin by key; ActivityGoodPreProxy drives
 * them. An `as` cast leaves a field null if the stored object has another type.
 */
using UnityEngine;
using FrameBase;

public class ActivityGoodPreView : BaseScriptView
{
    public UISprite _qua;
    public UISprite _icon;
    public UILabel _lab;
    public UISprite _iconbg;
    public UISprite _rank;
    public ActivityGoodPreView(GameObject viewObj) : base(viewObj)
	{
       _qua = _viewSkin.GetSingleProperty ("_qua") as UISprite;
       _icon = _viewSkin.GetSingleProperty ("_icon") as UISprite;
       _lab = _viewSkin.GetSingleProperty ("_lab") as UILabel;
       _iconbg = _viewSkin.GetSingleProperty ("_iconbg") as UISprite;
       _rank = _viewSkin.GetSingleProperty ("_rank") as UISprite;
	}
    

    public override void Dispose()
    {
        base.Dispose();
    }
}
