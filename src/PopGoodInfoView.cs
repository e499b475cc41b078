/*
 * Looks up the dress detail pop-up's labels, icon sprite and two buttons by name in the view skin
 * and keeps them as public fields for PopGoodInfoProxy to fill. Each lookup uses `as`, so a
 * missing or mistyped entry leaves its field null.
 */
using UnityEngine;
using FrameBase;

/// <summary>The shop's dress detail pop-up: the dress, its fragments, and the exchange or upgrade button.</summary>
public class PopGoodInfoView : BaseScriptView
{
    public UILabel _name;
    public UISprite _icon;
    public UILabel _spNum;
    public UILabel _tip;
    public GameObject _btn;
    public UILabel _btnLab;
    public GameObject _close;

    public PopGoodInfoView(GameObject viewObj)
        : base(viewObj)
    {
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _spNum = _viewSkin.GetSingleProperty("_spNum") as UILabel;
        _tip = _viewSkin.GetSingleProperty("_tip") as UILabel;
        _btn = _viewSkin.GetSingleProperty("_btn") as GameObject;
        _btnLab = _viewSkin.GetSingleProperty("_btnLab") as UILabel;
        _close = _viewSkin.GetSingleProperty("_close") as GameObject;
    }
}
