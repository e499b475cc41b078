using UnityEngine;

/// <summary>
/// Rune draw: one draw and ten draws, each with its price or free time, and the currency owned.
/// </summary>
public class RuneCjView : BaseScriptView
{
    public UISprite _bg;
    public GameObject _exit;
    public GameObject _oneBtn;
    public UILabel _oneCost;
    public GameObject _tenBtn;
    public UILabel _tenCost;
    public UILabel _moneyLab;

    public RuneCjView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _oneBtn = _viewSkin.GetSingleProperty("_oneBtn") as GameObject;
        _oneCost = _viewSkin.GetSingleProperty("_oneCost") as UILabel;
        _tenBtn = _viewSkin.GetSingleProperty("_tenBtn") as GameObject;
        _tenCost = _viewSkin.GetSingleProperty("_tenCost") as UILabel;
        _moneyLab = _viewSkin.GetSingleProperty("_moneyLab") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
