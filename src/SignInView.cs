/*
 * Binds the sign-in window's widgets, such as tab buttons, labels, red dots, background tweens,
 * the seven-day reward sprites and six item slots. The constructor fetches each one by name from
 * the view skin. Each `as` cast leaves a field null when the named property is missing or of
 * another type, so callers depend on the skin's names matching these strings.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;

public class SignInView : BaseScriptView
{
    /// <summary>
    /// The sign, task and growth tabs each have a button, label or sprite, and a background object.
    /// </summary>
    public GameObject _SignBtn;
    public GameObject _TastBtn;
    public UILabel _SignLab;
    public UILabel _DayHYDLab;
    public GameObject _Signspr;
    public GameObject _DauhydSpr;
    public GameObject _SignBG;
    public GameObject _TastBG;
    public GameObject _ExitBtn;

    // 七日签到奖励
    public UISprite _OneSign7;
    public GameObject _OneSigned7;
    public UISprite _SevenSignspr1;
    public UISprite _SevenSignspr2;
    public UISprite _SevenSignFrame1;
    public UISprite _SevenSignFrame2;
    public UILabel _SevenSignLab1;
    public UILabel _SevenSignLab2;
    /// <summary>
    /// Red-dot markers for the daily sign-in and activity tabs.
    /// </summary>
    public GameObject _DayRed;
    public GameObject _HydRed;
    /// <summary>
    /// Tweens that move and fade the background texture.
    /// </summary>
    public TweenPosition _bgTwwen;
    public UITexture _bg;
    public TweenAlpha _bgtween;
    public GameObject _BoxEffect;
    public GameObject _GrowUpBtn;
    public UILabel _GrowUpLab;
    public GameObject _GrowUpRed;
    public GameObject _GrowUpSpr;
    public GameObject _GrowBG;
    public UILabel _BGName;

    /// <summary>
    /// Six item slots, bound the same way as the other widgets.
    /// </summary>
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;

    /// <summary>
    /// The base constructor runs first and sets up _viewSkin, which every lookup below reads.
    /// </summary>
    public SignInView(GameObject viewObj)
        : base(viewObj)
    {
        _SignBtn = _viewSkin.GetSingleProperty("_SignBtn") as GameObject;
        _TastBtn = _viewSkin.GetSingleProperty("_TastBtn") as GameObject;
        _SignLab = _viewSkin.GetSingleProperty("_SignLab") as UILabel;
        _DayHYDLab = _viewSkin.GetSingleProperty("_DayHYDLab") as UILabel;
        _Signspr = _viewSkin.GetSingleProperty("_Signspr") as GameObject;
        _DauhydSpr = _viewSkin.GetSingleProperty("_DauhydSpr") as GameObject;
        _SignBG = _viewSkin.GetSingleProperty("_SignBG") as GameObject;
        _TastBG = _viewSkin.GetSingleProperty("_TastBG") as GameObject;
        _ExitBtn = _viewSkin.GetSingleProperty("_ExitBtn") as GameObject;

        _OneSign7 = _viewSkin.GetSingleProperty("_OneSign7") as UISprite;
        _OneSigned7 = _viewSkin.GetSingleProperty("_OneSigned7") as GameObject;
        _SevenSignspr1 = _viewSkin.GetSingleProperty("_SevenSignspr1") as UISprite;
        _SevenSignspr2 = _viewSkin.GetSingleProperty("_SevenSignspr2") as UISprite;
        _SevenSignFrame1 = _viewSkin.GetSingleProperty("_SevenSignFrame1") as UISprite;
        _SevenSignFrame2 = _viewSkin.GetSingleProperty("_SevenSignFrame2") as UISprite;
        _SevenSignLab1 = _viewSkin.GetSingleProperty("_SevenSignLab1") as UILabel;
        _SevenSignLab2 = _viewSkin.GetSingleProperty("_SevenSignLab2") as UILabel;
        _DayRed = _viewSkin.GetSingleProperty("_DayRed") as GameObject;
        _HydRed = _viewSkin.GetSingleProperty("_HydRed") as GameObject;
        _bgTwwen = _viewSkin.GetSingleProperty("_bgTwwen") as TweenPosition;
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
        _BoxEffect = _viewSkin.GetSingleProperty("_BoxEffect") as GameObject;
        _GrowUpBtn = _viewSkin.GetSingleProperty("_GrowUpBtn") as GameObject;
        _GrowUpLab = _viewSkin.GetSingleProperty("_GrowUpLab") as UILabel;
        _GrowUpRed = _viewSkin.GetSingleProperty("_GrowUpRed") as GameObject;
        _GrowUpSpr = _viewSkin.GetSingleProperty("_GrowUpSpr") as GameObject;
        _GrowBG = _viewSkin.GetSingleProperty("_GrowBG") as GameObject;
        _BGName = _viewSkin.GetSingleProperty("_BGName") as UILabel;

        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
    }

    /// <summary>
    /// Adds no cleanup of its own; the fields hold only references to skin objects.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
