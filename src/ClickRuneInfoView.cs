/*
 * Collects the rune detail popup's widgets by name when it is constructed: icon and its
 * background, grade sprite, name and rank labels, two property rows, and the exit, change and
 * teardown buttons.
 */
using UnityEngine;

public class ClickRuneInfoView:BaseScriptView
{
    public UISprite _icon;
    public UISprite _iconbg;
    public UISprite _lv;
    public UILabel _name;
    public UILabel _rank;

    public UISprite _valuebg;
    public UILabel _SX1des;
    public UILabel _SX1value;
    public UILabel _SX2des;
    public UILabel _SX2value;
    public GameObject _exit;
    public GameObject _changebtn;
    public GameObject _teardownbtn;

    /// <summary>
    /// Each lookup is cast with as, so a missing name or a wrong component type leaves that field
    /// null instead of throwing.
    /// </summary>
    public ClickRuneInfoView(GameObject viewObj) : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _iconbg = _viewSkin.GetSingleProperty("_iconbg") as UISprite;
        _lv = _viewSkin.GetSingleProperty("_lv") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _rank = _viewSkin.GetSingleProperty("_rank") as UILabel;
        _valuebg = _viewSkin.GetSingleProperty("_valuebg") as UISprite;
        _SX1des = _viewSkin.GetSingleProperty("_SX1des") as UILabel;
        _SX1value = _viewSkin.GetSingleProperty("_SX1value") as UILabel;
        _SX2des = _viewSkin.GetSingleProperty("_SX2des") as UILabel;
        _SX2value = _viewSkin.GetSingleProperty("_SX2value") as UILabel;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _changebtn = _viewSkin.GetSingleProperty("_changebtn") as GameObject;
        _teardownbtn = _viewSkin.GetSingleProperty("_teardownbtn") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
