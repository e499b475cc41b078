using UnityEngine;

/// <summary>
/// The menu's notice bar: a panel and the notice text.
/// </summary>
public class BulltinNoticeView : BaseScriptView
{
    public UIPanel _panel;
    public UILabel _text;

    public BulltinNoticeView(GameObject viewObj)
        : base(viewObj)
    {
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _text = _viewSkin.GetSingleProperty("_text") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
