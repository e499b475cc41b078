/*
 * Binds the rune loadout screen's widgets by looking up each named part of the view skin and
 * casting it to its widget type. The four items and their boxes are separate fields, so code that
 * loops over slots must list them itself. A name missing from the skin, or a part of another type,
 * leaves the field null through the as cast.
 */
using UnityEngine;

public class DeployRuneView : BaseScriptView
{
    public UISprite _bg;
    public UIPanel _panel;
    public GameObject _leftbtn;
    public GameObject _rightbtn;
    public GameObject _box;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item0box;
    public GameObject _item1box;
    public GameObject _item2box;
    public GameObject _item3box;

    public DeployRuneView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _leftbtn = _viewSkin.GetSingleProperty("_leftbtn") as GameObject;
        _rightbtn = _viewSkin.GetSingleProperty("_rightbtn") as GameObject;
        _box = _viewSkin.GetSingleProperty("_box") as GameObject;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item0box = _viewSkin.GetSingleProperty("_item0box") as GameObject;
        _item1box = _viewSkin.GetSingleProperty("_item1box") as GameObject;
        _item2box = _viewSkin.GetSingleProperty("_item2box") as GameObject;
        _item3box = _viewSkin.GetSingleProperty("_item3box") as GameObject;
    }

    /// <summary>
    /// Overrides only to call the base; the widget fields are not cleared here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
