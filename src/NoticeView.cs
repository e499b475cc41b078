using UnityEngine;

/// <summary>
/// The notice pop-up: a title, a text, an OK button, a cancel button and a close button.
/// </summary>
public class NoticeView : BaseScriptView
{
    public UILabel _title;
    public UILabel _content;
    public GameObject _okBtn;
    public UILabel _okLab;
    public GameObject _cancelBtn;
    public UILabel _cancelLab;
    public GameObject _closeBtn;

    public NoticeView(GameObject viewObj) : base(viewObj)
    {
        _title = _viewSkin.GetSingleProperty("_title") as UILabel;
        _content = _viewSkin.GetSingleProperty("_content") as UILabel;
        _okBtn = _viewSkin.GetSingleProperty("_okBtn") as GameObject;
        _okLab = _viewSkin.GetSingleProperty("_okLab") as UILabel;
        _cancelBtn = _viewSkin.GetSingleProperty("_cancelBtn") as GameObject;
        _cancelLab = _viewSkin.GetSingleProperty("_cancelLab") as UILabel;
        _closeBtn = _viewSkin.GetSingleProperty("_closeBtn") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
