/*
 * Looks up the selection popup's widgets by name when it is constructed: background, five item
 * slots, three panels, the description background and the grid of description labels.
 */
using UnityEngine;
public class SelectRuneView:BaseScriptView{
    public UISprite _bg;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;

    public UIPanel _ScrollView;
    public UIPanel _thisPanel;
    public UIPanel _desPanel;
    public UISprite _desbg;
    public Transform _grid;



    /// <summary>
    /// Each lookup uses an as cast, so a missing name or a wrong component type leaves that field
    /// null.
    /// </summary>
    public SelectRuneView(GameObject viewObj) : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _ScrollView = _viewSkin.GetSingleProperty("_ScrollView") as UIPanel;
        _thisPanel = _viewSkin.GetSingleProperty("_thisPanel") as UIPanel;
        _desPanel = _viewSkin.GetSingleProperty("_desPanel") as UIPanel;
        _desbg = _viewSkin.GetSingleProperty("_desbg") as UISprite;
        _grid = _viewSkin.GetSingleProperty("_grid") as Transform;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
