/*
 * Fetches each pay panel widget from the view's skin by the field's own name, once in the
 * constructor, and keeps it in a public field.
 */
using UnityEngine;

/// <summary>
/// Pay panel: the diamonds owned, two tabs (charges, monthly cards) and six product slots.
/// </summary>
public class PayPanelView : BaseScriptView
{
    public UISprite _bg;
    public GameObject _exit;
    public UILabel _diamondLab;
    public UISprite _tab1;
    public UISprite _tab2;
    public UIGrid _grid;

    /// <summary>
    /// A skin entry of another type leaves its field null through the as cast, and no error is
    /// raised here.
    /// </summary>
    public PayPanelView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _diamondLab = _viewSkin.GetSingleProperty("_diamondLab") as UILabel;
        _tab1 = _viewSkin.GetSingleProperty("_tab1") as UISprite;
        _tab2 = _viewSkin.GetSingleProperty("_tab2") as UISprite;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
