/*
 * Fetches five GameObjects named _icon0 to _icon4 from the view skin by property name, with the
 * `as` casts leaving a field null when no object of that type matches. Dispose only defers to the
 * base view.
 */
using UnityEngine;
using FrameBase;
public class BuffPanelView : BaseScriptView
{
    public GameObject _icon0;
    public GameObject _icon1;
    public GameObject _icon2;
    public GameObject _icon3;
    public GameObject _icon4;
    public BuffPanelView(GameObject viewObj) : base(viewObj)
    {
        _icon0 = _viewSkin.GetSingleProperty("_icon0") as GameObject;
        _icon1 = _viewSkin.GetSingleProperty("_icon1") as GameObject;
        _icon2 = _viewSkin.GetSingleProperty("_icon2") as GameObject;
        _icon3 = _viewSkin.GetSingleProperty("_icon3") as GameObject;
        _icon4 = _viewSkin.GetSingleProperty("_icon4") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
