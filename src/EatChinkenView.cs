using UnityEngine;

/// <summary>
/// The last-snake-standing room: start and cancel matching, the matching time, and the notice
/// shown while the mode is closed.
/// </summary>
public class EatChinkenView : BaseScriptView
{
    public UISprite _bg;
    public GameObject _exit;
    public GameObject _startBtn;
    public GameObject _cancelBtn;
    public GameObject _matchingPanel;
    public UILabel _timeLab;
    public GameObject _closeTip;

    public EatChinkenView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _startBtn = _viewSkin.GetSingleProperty("_startBtn") as GameObject;
        _cancelBtn = _viewSkin.GetSingleProperty("_cancelBtn") as GameObject;
        _matchingPanel = _viewSkin.GetSingleProperty("_matchingPanel") as GameObject;
        _timeLab = _viewSkin.GetSingleProperty("_timeLab") as UILabel;
        _closeTip = _viewSkin.GetSingleProperty("_closeTip") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
