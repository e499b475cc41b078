using UnityEngine;

/// <summary>
/// Runes just drawn: up to ten goods slots in a grid and the sure button.
/// </summary>
public class PopGetRuneView : BaseScriptView
{
    public UIPanel _panel;
    public UIGrid _grid;
    public GameObject _sureBtn;

    public PopGetRuneView(GameObject viewObj)
        : base(viewObj)
    {
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _sureBtn = _viewSkin.GetSingleProperty("_sureBtn") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
