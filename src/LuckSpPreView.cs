/*
 * Binds one box-reward entry's icon, name label, count label and slide tween from its view skin.
 * LuckSpPreProxy fills these and plays the tween from zero to the entry's place.
 */
using UnityEngine;
using FrameBase;

/// <summary>One reward shown when a box opens.</summary>
public class LuckSpPreView : BaseScriptView
{
    public UISprite _icon;
    public UILabel _name;
    public UILabel _num;
    public TweenPosition _tween;

    public LuckSpPreView(GameObject viewObj)
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _num = _viewSkin.GetSingleProperty("_num") as UILabel;
        _tween = _viewSkin.GetSingleProperty("_tween") as TweenPosition;
    }
}
