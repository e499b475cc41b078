/*
 * Gathers the widgets of a rune buy-or-sell panel from the view skin. Each widget is looked up
 * once in the constructor under a name equal to its field name and cast with "as", so a missing or
 * wrongly typed entry leaves the field null. The class holds no behaviour; other code reads these
 * fields to fill and drive the panel.
 */
using UnityEngine;

public class RuneBuyOrSellView : BaseScriptView
{
    public UISprite _bg;
    public UIPanel _Panel;
    public UISprite _icon;
    public UISprite _iconbg;
    public UISprite _grade;
    public UILabel _name;
    public UILabel _level;
    /// <summary>
    /// _Num and _NumValue are two separate labels, and _NumBG is a plain GameObject, not a sprite.
    /// </summary>
    public UILabel _Num;
    public UILabel _des1;
    public UILabel _des1value;
    public UILabel _des2;
    public UILabel _des2value;
    /// <summary>
    /// _buy and _sell are sprites, each with its own value label; _sell also has the separate
    /// _SellLab label.
    /// </summary>
    public UISprite _buy;
    public UILabel _buyValue;
    public UISprite _sell;
    public UILabel _SellLab;
    public UILabel _sellValue;
    /// <summary>
    /// _add and _sub are sprites, so any click handling for them must be attached by the code that
    /// uses this view.
    /// </summary>
    public UISprite _add;
    public UISprite _sub;
    public UILabel _NumValue;
    public GameObject _NumBG;
    public GameObject _NoVip;

    /// <summary>
    /// The lookups run only here, so the fields keep pointing at the widgets found at construction.
    /// </summary>
    public RuneBuyOrSellView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _Panel = _viewSkin.GetSingleProperty("_Panel") as UIPanel;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _iconbg = _viewSkin.GetSingleProperty("_iconbg") as UISprite;
        _grade = _viewSkin.GetSingleProperty("_grade") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _level = _viewSkin.GetSingleProperty("_level") as UILabel;
        _Num = _viewSkin.GetSingleProperty("_Num") as UILabel;
        _des1 = _viewSkin.GetSingleProperty("_des1") as UILabel;
        _des1value = _viewSkin.GetSingleProperty("_des1value") as UILabel;
        _des2 = _viewSkin.GetSingleProperty("_des2") as UILabel;
        _des2value = _viewSkin.GetSingleProperty("_des2value") as UILabel;
        _buy = _viewSkin.GetSingleProperty("_buy") as UISprite;
        _buyValue = _viewSkin.GetSingleProperty("_buyValue") as UILabel;
        _sell = _viewSkin.GetSingleProperty("_sell") as UISprite;
        _SellLab = _viewSkin.GetSingleProperty("_SellLab") as UILabel;
        _sellValue = _viewSkin.GetSingleProperty("_sellValue") as UILabel;
        _add = _viewSkin.GetSingleProperty("_add") as UISprite;
        _sub = _viewSkin.GetSingleProperty("_sub") as UISprite;
        _NumValue = _viewSkin.GetSingleProperty("_NumValue") as UILabel;
        _NumBG = _viewSkin.GetSingleProperty("_NumBG") as GameObject;
        _NoVip = _viewSkin.GetSingleProperty("_NoVip") as GameObject;
    }

    /// <summary>
    /// Dispose adds nothing beyond the base cleanup.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
