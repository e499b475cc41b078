/*
 * Holds the rune screen's widgets: the background and its fade and slide tweens, the exit button,
 * two tab buttons each with a label, a sprite and a background, and the panels behind them. The
 * constructor fills every field from the view skin by a key equal to the field's name, and Dispose
 * only passes on to the base class. The class holds no state of its own.
 */
using UnityEngine;

public class RuneView : BaseScriptView
{
    public UISprite _bg;
    public TweenAlpha _bgtween;
    public TweenPosition _bgtween1;
    public UIPanel _thisPanel;
    public GameObject _exit;
    public GameObject _gradricationbtn;
    public UILabel _gradricationlab;
    public GameObject _gradricationspr;
    public GameObject _gradricationbg;
    public GameObject _makebtn;
    public UILabel _makelab;
    public GameObject _makespr;
    public GameObject _makebg;
    public UIPanel _fabPanel1;
    public UIPanel _fabPanel2;
    public UIPanel _makePanel1;
    public UIPanel _makePanel2;
    public UIPanel _buyorsellPanel;

    /// <summary>
    /// Each lookup uses "as", so a skin entry of another type leaves its field null instead of
    /// throwing. Renaming a field therefore also means renaming its skin key, or the field stays
    /// null.
    /// </summary>
    public RuneView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
        _bgtween1 = _viewSkin.GetSingleProperty("_bgtween1") as TweenPosition;
        _thisPanel = _viewSkin.GetSingleProperty("_thisPanel") as UIPanel;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _gradricationbtn = _viewSkin.GetSingleProperty("_gradricationbtn") as GameObject;
        _gradricationlab = _viewSkin.GetSingleProperty("_gradricationlab") as UILabel;
        _gradricationspr = _viewSkin.GetSingleProperty("_gradricationspr") as GameObject;
        _gradricationbg = _viewSkin.GetSingleProperty("_gradricationbg") as GameObject;
        _makebtn = _viewSkin.GetSingleProperty("_makebtn") as GameObject;
        _makelab = _viewSkin.GetSingleProperty("_makelab") as UILabel;
        _makespr = _viewSkin.GetSingleProperty("_makespr") as GameObject;
        _makebg = _viewSkin.GetSingleProperty("_makebg") as GameObject;
        _fabPanel1 = _viewSkin.GetSingleProperty("_fabPanel1") as UIPanel;
        _fabPanel2 = _viewSkin.GetSingleProperty("_fabPanel2") as UIPanel;
        _makePanel1 = _viewSkin.GetSingleProperty("_makePanel1") as UIPanel;
        _makePanel2 = _viewSkin.GetSingleProperty("_makePanel2") as UIPanel;
        _buyorsellPanel = _viewSkin.GetSingleProperty("_buyorsellPanel") as UIPanel;
    }

    /// <summary>
    /// Adds nothing to the base clean-up.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
