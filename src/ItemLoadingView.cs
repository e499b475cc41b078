/*
 * Holds the loading overlay's background sprite and text label, looked up by name from the view
 * skin.
 */
using UnityEngine;

public class ItemLoadingView : BaseScriptView
{
    public UISprite _bg;
    public UILabel _label;

    public ItemLoadingView(GameObject viewObj) : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _label = _viewSkin.GetSingleProperty("_label") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
