/*
 * Binds the box screen's widgets by looking up each named part of the view skin and casting it to
 * its widget type. The parts are the background tweens, the gold and crystal counters with their
 * add buttons, the two box buttons with their labels and markers, three light sprites, and the
 * winners list. Each lookup uses the field's own name, so a field renamed without its skin part is
 * left null by the as cast.
 */
using UnityEngine;
using FrameBase;

/// <summary>The daily gold box and weekly crystal box screen with its list of recent winners.</summary>
public class EveryWeekBoxView : BaseScriptView
{
    /// <summary>
    /// _BG and _bg differ only by case: they are separate parts, a sprite and a scale tween.
    /// </summary>
    public UISprite _BG;
    public TweenScale _bg;
    public TweenAlpha _BGTween;
    public TweenPosition _LeftTween;
    public TweenPosition _OpenBoxTweenPos;
    public GameObject _exit;
    public GameObject _TopRight;
    public GameObject _addmoney;
    public GameObject _addcry;
    public UILabel _moneylab;
    public UILabel _crylab;
    public GameObject _Effecbg;
    public GameObject _Ball;
    public UISprite _Light1;
    public UISprite _Light2;
    public UISprite _Light3;
    public UISprite _goldBtn;
    /// <summary>
    /// The gold box's count and label use the glod spelling, and the skin's part names must match
    /// it.
    /// </summary>
    public UILabel _glodNum;
    public UILabel _glodLab;
    public GameObject _goldSpr;
    public GameObject _goldLocal;
    public UISprite _CryBtn;
    public UILabel _cryNum;
    public UILabel _CryLab;
    public GameObject _CrySpr;
    public GameObject _CryLocal;
    /// <summary>
    /// _sv, _svscroll and _grid are the winners list's panel, scroll view and WeekWrap row grid,
    /// each looked up as its own part.
    /// </summary>
    public UIPanel _sv;
    public UIScrollView _svscroll;
    public WeekWrap _grid;

    public EveryWeekBoxView(GameObject viewObj)
        : base(viewObj)
    {
        _BG = _viewSkin.GetSingleProperty("_BG") as UISprite;
        _bg = _viewSkin.GetSingleProperty("_bg") as TweenScale;
        _BGTween = _viewSkin.GetSingleProperty("_BGTween") as TweenAlpha;
        _LeftTween = _viewSkin.GetSingleProperty("_LeftTween") as TweenPosition;
        _OpenBoxTweenPos = _viewSkin.GetSingleProperty("_OpenBoxTweenPos") as TweenPosition;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _TopRight = _viewSkin.GetSingleProperty("_TopRight") as GameObject;
        _addmoney = _viewSkin.GetSingleProperty("_addmoney") as GameObject;
        _addcry = _viewSkin.GetSingleProperty("_addcry") as GameObject;
        _moneylab = _viewSkin.GetSingleProperty("_moneylab") as UILabel;
        _crylab = _viewSkin.GetSingleProperty("_crylab") as UILabel;
        _Effecbg = _viewSkin.GetSingleProperty("_Effecbg") as GameObject;
        _Ball = _viewSkin.GetSingleProperty("_Ball") as GameObject;
        _Light1 = _viewSkin.GetSingleProperty("_Light1") as UISprite;
        _Light2 = _viewSkin.GetSingleProperty("_Light2") as UISprite;
        _Light3 = _viewSkin.GetSingleProperty("_Light3") as UISprite;
        _goldBtn = _viewSkin.GetSingleProperty("_goldBtn") as UISprite;
        _glodNum = _viewSkin.GetSingleProperty("_glodNum") as UILabel;
        _glodLab = _viewSkin.GetSingleProperty("_glodLab") as UILabel;
        _goldSpr = _viewSkin.GetSingleProperty("_goldSpr") as GameObject;
        _goldLocal = _viewSkin.GetSingleProperty("_goldLocal") as GameObject;
        _CryBtn = _viewSkin.GetSingleProperty("_CryBtn") as UISprite;
        _cryNum = _viewSkin.GetSingleProperty("_cryNum") as UILabel;
        _CryLab = _viewSkin.GetSingleProperty("_CryLab") as UILabel;
        _CrySpr = _viewSkin.GetSingleProperty("_CrySpr") as GameObject;
        _CryLocal = _viewSkin.GetSingleProperty("_CryLocal") as GameObject;
        _sv = _viewSkin.GetSingleProperty("_sv") as UIPanel;
        _svscroll = _viewSkin.GetSingleProperty("_svscroll") as UIScrollView;
        _grid = _viewSkin.GetSingleProperty("_grid") as WeekWrap;
    }
}
