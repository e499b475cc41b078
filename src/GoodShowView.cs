/*
 * Looks up the detail popup's widgets by name from the skin; GoodShowProxy fills them, moves _this
 * to the mouse position and adjusts _panel's depth.
 */
using UnityEngine;

public class GoodShowView : BaseScriptView {

    public UISprite _icon;
    /// <summary>
    /// Grade sprite, shown only for rune goods.
    /// </summary>
    public UISprite _runeRank;
    public UISprite _runebg;
    public UILabel _name;
    public UILabel _des;
    public Transform _this;
    public UIPanel _panel;
    /// <summary>
    /// Count label, hidden when the count is negative.
    /// </summary>
    public UILabel _Num;
    public GoodShowView(GameObject viewObj)
        : base(viewObj) {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _runeRank = _viewSkin.GetSingleProperty("_runeRank") as UISprite;
        _runebg = _viewSkin.GetSingleProperty("_runebg") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
        _this = _viewSkin.GetSingleProperty("_this") as Transform;
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _Num = _viewSkin.GetSingleProperty("_Num") as UILabel;
    }

    public override void Dispose() {
        base.Dispose();
    }
}
