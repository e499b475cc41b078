/*
 * Holds the waiting overlay's text label and background sprite, looked up by name from the view
 * skin.
 */
using UnityEngine;

public class LoadReceiveView : BaseScriptView
{
    public UILabel _str;
    public UISprite _bg;

    public LoadReceiveView(GameObject viewObj)
        : base(viewObj)
    {
        _str = _viewSkin.GetSingleProperty("_str") as UILabel;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
