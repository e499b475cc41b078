/*
 * Looks up the icon sprite and the name and count labels in the view skin by their property names,
 * for GoodsProxy to fill. A property that is missing or of another type leaves its field null.
 */
using UnityEngine;

/// <summary>
/// One goods slot: icon, name and count.
/// </summary>
public class GoodsView : BaseScriptView
{
    public UISprite _icon;
    public UILabel _name;
    public UILabel _num;

    public GoodsView(GameObject viewObj)
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _num = _viewSkin.GetSingleProperty("_num") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
