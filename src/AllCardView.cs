/*
 * Binds every widget of a card panel from its skin by name in the constructor; the month- and
 * year-named fields form matching sets of backgrounds, buttons, labels, red-dot markers and day
 * labels.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class AllCardView : BaseScriptView
{
    /// <summary>
    /// Each public field is filled once by name in the constructor and is not reassigned afterwards
    /// in this class.
    /// </summary>
    public UITexture _bg;
    public TweenAlpha _bgTween;
    public TweenPosition _TweenPos;
    /// <summary>
    /// The month-named fields from here through _monthVip have counterparts among the year-named
    /// fields that follow.
    /// </summary>
    public UISprite _MonthRenewGet;
    public UILabel _MonthRenewGetLab;
    public GameObject _MonthPayBtn;
    public UISprite _MonthMidBtn;
    public UILabel _MonthMidLab;
    public GameObject _this;
    public GameObject _MonthRed;
    public GameObject _RedewMonthRed;
    public GameObject _nomonth;
    public GameObject _havemonth;
    public UILabel _monthday;
    public GameObject _monthAni;
    public GameObject _monthVip;
    public GameObject _noyear;
    public GameObject _haveyear;
    public UILabel _yearday;
    public GameObject _yearAni;
    public GameObject _yearVip;
    public UISprite _YearMidBtn;
    public UILabel _YearMidLab;
    public GameObject _YearMidRed;
    public UISprite _YearRenewGet;
    public UILabel _YearRenewLab;
    public GameObject _YearRenewred;
    public GameObject _YearPay;
    public GameObject _monthVipbtn;
    public GameObject _yearVipbtn;
    public GameObject _YearBG;
    public GameObject _MonthBG;
    public GameObject _Exit;
    public GameObject _MonthVipitem;
    public GameObject _YearVipitem;
    public GameObject _firstspr;
    public UISprite _firstline;


    /// <summary>
    /// Each lookup uses the field's own name as the skin key. The "as" cast leaves a field null
    /// when the skin holds no object of the expected type under that key, so a renamed skin entry
    /// shows up later as a null field rather than failing here.
    /// </summary>
    public AllCardView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgTween = _viewSkin.GetSingleProperty("_bgTween") as TweenAlpha;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
        _MonthRenewGet = _viewSkin.GetSingleProperty("_MonthRenewGet") as UISprite;
        _MonthRenewGetLab = _viewSkin.GetSingleProperty("_MonthRenewGetLab") as UILabel;
        _MonthPayBtn = _viewSkin.GetSingleProperty("_MonthPayBtn") as GameObject;
        _MonthMidBtn = _viewSkin.GetSingleProperty("_MonthMidBtn") as UISprite;
        _MonthMidLab = _viewSkin.GetSingleProperty("_MonthMidLab") as UILabel;
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _MonthRed = _viewSkin.GetSingleProperty("_MonthRed") as GameObject;
        _RedewMonthRed = _viewSkin.GetSingleProperty("_RedewMonthRed") as GameObject;
        _nomonth = _viewSkin.GetSingleProperty("_nomonth") as GameObject;
        _havemonth = _viewSkin.GetSingleProperty("_havemonth") as GameObject;
        _monthday = _viewSkin.GetSingleProperty("_monthday") as UILabel;
        _monthAni = _viewSkin.GetSingleProperty("_monthAni") as GameObject;
        _monthVip = _viewSkin.GetSingleProperty("_monthVip") as GameObject;
        _noyear = _viewSkin.GetSingleProperty("_noyear") as GameObject;
        _haveyear = _viewSkin.GetSingleProperty("_haveyear") as GameObject;
        _yearday = _viewSkin.GetSingleProperty("_yearday") as UILabel;
        _yearAni = _viewSkin.GetSingleProperty("_yearAni") as GameObject;
        _yearVip = _viewSkin.GetSingleProperty("_yearVip") as GameObject;
        _YearMidBtn = _viewSkin.GetSingleProperty("_YearMidBtn") as UISprite;
        _YearMidLab = _viewSkin.GetSingleProperty("_YearMidLab") as UILabel;
        _YearMidRed = _viewSkin.GetSingleProperty("_YearMidRed") as GameObject;
        _YearRenewGet = _viewSkin.GetSingleProperty("_YearRenewGet") as UISprite;
        _YearRenewLab = _viewSkin.GetSingleProperty("_YearRenewLab") as UILabel;
        _YearRenewred = _viewSkin.GetSingleProperty("_YearRenewred") as GameObject;
        _YearPay = _viewSkin.GetSingleProperty("_YearPay") as GameObject;
        _monthVipbtn = _viewSkin.GetSingleProperty("_monthVipbtn") as GameObject;
        _yearVipbtn = _viewSkin.GetSingleProperty("_yearVipbtn") as GameObject;
        _YearBG = _viewSkin.GetSingleProperty("_YearBG") as GameObject;
        _MonthBG = _viewSkin.GetSingleProperty("_MonthBG") as GameObject;
        _Exit = _viewSkin.GetSingleProperty("_Exit") as GameObject;
        _MonthVipitem = _viewSkin.GetSingleProperty("_MonthVipitem") as GameObject;
        _YearVipitem = _viewSkin.GetSingleProperty("_YearVipitem") as GameObject;
        _firstspr = _viewSkin.GetSingleProperty("_firstspr") as GameObject;
        _firstline = _viewSkin.GetSingleProperty("_firstline") as UISprite;
       

    }

    /// <summary>
    /// Only defers to the base class; the fields hold widget references and are not released here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
