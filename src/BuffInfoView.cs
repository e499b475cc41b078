/*
 * Looks up the icon, its background copy and a backing sprite from the view skin by name, for
 * BuffInfoProxy to drive.
 */
using UnityEngine;
using FrameBase;
public class BuffInfoView : BaseScriptView
{
    public UISprite _icon;
    public UISprite _iconbg;
    public UISprite _bg;
    public BuffInfoView(GameObject viewObj) : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _iconbg = _viewSkin.GetSingleProperty("_iconbg") as UISprite;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
