/*
 * Holds references to the first-charge panel's widgets. The constructor looks each one up by name
 * in the view skin and stores it in a public field for a proxy to drive.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;

public class FirstChargeView : BaseScriptView
{
    public GameObject _grid;
    public GameObject _Item0;
    public GameObject _Item1;
    public GameObject _Item2;
    public GameObject _Item3;
    public GameObject _exitBtn;
    public GameObject _ChagreBtn;
    public UILabel _chargelab;
    public TweenPosition _this;
    public GameObject _effectparent;
    public UITexture _bg;
    public TweenAlpha _bgtween;
    /// <summary>
    /// Each lookup uses an as cast, so a missing name or a component of another type leaves that
    /// field null instead of throwing. The string keys must match the skin's property names
    /// exactly, including the spelling _ChagreBtn.
    /// </summary>
    public FirstChargeView(GameObject viewObj)
        : base(viewObj)
    {
        _grid = _viewSkin.GetSingleProperty("_grid") as GameObject;
        _Item0 = _viewSkin.GetSingleProperty("_Item0") as GameObject;
        _Item1 = _viewSkin.GetSingleProperty("_Item1") as GameObject;
        _Item2 = _viewSkin.GetSingleProperty("_Item2") as GameObject;
        _Item3 = _viewSkin.GetSingleProperty("_Item3") as GameObject;
        _exitBtn = _viewSkin.GetSingleProperty("_exitBtn") as GameObject;
        _ChagreBtn = _viewSkin.GetSingleProperty("_ChagreBtn") as GameObject;
        _chargelab = _viewSkin.GetSingleProperty("_chargelab") as UILabel;
        _this = _viewSkin.GetSingleProperty("_this") as TweenPosition;
        _effectparent = _viewSkin.GetSingleProperty("_effectparent") as GameObject;
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
