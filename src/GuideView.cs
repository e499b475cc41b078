using UnityEngine;

/// <summary>
/// The guide overlay: its panel, the step's tip, and buttons to go on and to skip the guide.
/// </summary>
public class GuideView : BaseScriptView
{
    public UIPanel _panel;
    public UILabel _tip;
    public GameObject _next;
    public GameObject _skip;

    public GuideView(GameObject viewObj)
        : base(viewObj)
    {
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _tip = _viewSkin.GetSingleProperty("_tip") as UILabel;
        _next = _viewSkin.GetSingleProperty("_next") as GameObject;
        _skip = _viewSkin.GetSingleProperty("_skip") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
