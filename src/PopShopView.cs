/*
 * Looks up the shop pop-up's panel, title, icon, name and level labels, and two buttons by name in
 * the view skin, and keeps them as public fields for PopShopProxy to fill. Each lookup uses `as`,
 * so a missing or mistyped entry leaves its field null.
 */
using UnityEngine;

/// <summary>
/// Pop-up for a dress gained or upgraded: title, icon, name, level and one or two buttons.
/// </summary>
public class PopShopView : BaseScriptView
{
    public UIPanel _panel;
    public UILabel _title;
    public UISprite _icon;
    public UILabel _name;
    public UILabel _level;
    public GameObject _sureBtn;
    public UILabel _sureLab;
    public GameObject _cancelBtn;

    public PopShopView(GameObject viewObj)
        : base(viewObj)
    {
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _title = _viewSkin.GetSingleProperty("_title") as UILabel;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _level = _viewSkin.GetSingleProperty("_level") as UILabel;
        _sureBtn = _viewSkin.GetSingleProperty("_sureBtn") as GameObject;
        _sureLab = _viewSkin.GetSingleProperty("_sureLab") as UILabel;
        _cancelBtn = _viewSkin.GetSingleProperty("_cancelBtn") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
