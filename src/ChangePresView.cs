using UnityEngine;

/// <summary>
/// One tile of the head picker; its own panel greys it out when locked.
/// </summary>
public class ChangePresView : BaseScriptView
{
    public UIPanel _panel;
    public UISprite _spr;
    public GameObject _use;
    public GameObject _click;

    public ChangePresView(GameObject viewObj)
        : base(viewObj)
    {
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _spr = _viewSkin.GetSingleProperty("_spr") as UISprite;
        _use = _viewSkin.GetSingleProperty("_use") as GameObject;
        _click = _viewSkin.GetSingleProperty("_click") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
