using UnityEngine;
using FrameBase;

/// <summary>The shop's goods list: the scroll view, its grid and the row copied for each dress.</summary>
public class ShopSVView : BaseScriptView
{
    public UIScrollView _sv;
    public UIGrid _grid;
    public GameObject _item;

    public ShopSVView(GameObject viewObj)
        : base(viewObj)
    {
        _sv = _viewSkin.GetSingleProperty("_sv") as UIScrollView;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _item = _viewSkin.GetSingleProperty("_item") as GameObject;
    }
}
