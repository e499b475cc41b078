/*
 * Fetches each widget of the reward pop-up, its panel and grid included, from the view's skin by
 * the field's own name when the view is built, and keeps it in a public field.
 */
using UnityEngine;

/// <summary>
/// Reward pop-up: a title, up to six goods slots in a grid, a sure and a cancel button.
/// </summary>
public class PayPopPanelView : BaseScriptView
{
    public UIPanel _panel;
    public UISprite _bg;
    public UILabel _title;
    public UIGrid _grid;
    public GameObject _sureBtn;
    public UILabel _sureLab;
    public GameObject _cancelBtn;
    public UILabel _cancelLab;

    /// <summary>
    /// Each lookup sets only its own field; an entry of another type leaves that field null through
    /// the as cast.
    /// </summary>
    public PayPopPanelView(GameObject viewObj)
        : base(viewObj)
    {
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _title = _viewSkin.GetSingleProperty("_title") as UILabel;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _sureBtn = _viewSkin.GetSingleProperty("_sureBtn") as GameObject;
        _sureLab = _viewSkin.GetSingleProperty("_sureLab") as UILabel;
        _cancelBtn = _viewSkin.GetSingleProperty("_cancelBtn") as GameObject;
        _cancelLab = _viewSkin.GetSingleProperty("_cancelLab") as UILabel;
    }

    /// <summary>
    /// Holds nothing of its own to release, so it only hands over to the base.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
