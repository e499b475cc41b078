/*
 * Holds the widgets of the player number sub-panel: three tab buttons with labels, their three
 * backgrounds, stat labels, grade sprites, and a season entry template with its grid and scroll
 * view. All are looked up by name from the view skin when the view is built.
 */
using UnityEngine;

public class PlayerInfoNumberView : BaseScriptView
{
    public UISprite _MyNumBtn;
    public UILabel _MyNumBtnLab;
    public UISprite _MySeasonBtn;
    public UILabel _MySeasonBtnLab;
    public UISprite _MyRecordBtn;
    public UILabel _MyRecordBtnLab;

    public GameObject _NumberBG;
    public GameObject _SeasonBG;
    public GameObject _RecordBG;

    public UILabel _TwoLab;
    public UILabel _ThreeLab;
    public UILabel _FourLab;
    public UILabel _FiveLab;
    public UILabel _SexLab;
    public UISprite _GradeSpr;
    public UILabel _GradeLab;

    public UISprite _GradeRankSpr;

    public GameObject _SeasonPre;

    public UIGrid _SeasonGrid;
    public UIScrollView _SeasonSV;

    public PlayerInfoNumberView(GameObject viewObj)
        : base(viewObj)
    {
        // Each field is fetched by its name from _viewSkin and cast with as, so a missing or
        // wrongly typed entry leaves that field null instead of throwing.
        this._MyNumBtn = _viewSkin.GetSingleProperty("_MyNumBtn") as UISprite;
        this._MyNumBtnLab = _viewSkin.GetSingleProperty("_MyNumBtnLab") as UILabel;
        this._MySeasonBtn = _viewSkin.GetSingleProperty("_MySeasonBtn") as UISprite;
        this._MySeasonBtnLab = _viewSkin.GetSingleProperty("_MySeasonBtnLab") as UILabel;
        this._MyRecordBtn = _viewSkin.GetSingleProperty("_MyRecordBtn") as UISprite;
        this._MyRecordBtnLab = _viewSkin.GetSingleProperty("_MyRecordBtnLab") as UILabel;

        this._NumberBG = _viewSkin.GetSingleProperty("_NumberBG") as GameObject;
        this._SeasonBG = _viewSkin.GetSingleProperty("_SeasonBG") as GameObject;
        this._RecordBG = _viewSkin.GetSingleProperty("_RecordBG") as GameObject;

        this._TwoLab = _viewSkin.GetSingleProperty("_TwoLab") as UILabel;
        this._ThreeLab = _viewSkin.GetSingleProperty("_ThreeLab") as UILabel;
        this._FourLab = _viewSkin.GetSingleProperty("_FourLab") as UILabel;
        this._FiveLab = _viewSkin.GetSingleProperty("_FiveLab") as UILabel;
        this._SexLab = _viewSkin.GetSingleProperty("_SexLab") as UILabel;
        this._GradeSpr = _viewSkin.GetSingleProperty("_GradeSpr") as UISprite;
        this._GradeLab = _viewSkin.GetSingleProperty("_GradeLab") as UILabel;

        this._GradeRankSpr = _viewSkin.GetSingleProperty("_GradeRankSpr") as UISprite;

        this._SeasonPre = _viewSkin.GetSingleProperty("_SeasonPre") as GameObject;
        this._SeasonGrid = _viewSkin.GetSingleProperty("_SeasonGrid") as UIGrid;
        this._SeasonSV = _viewSkin.GetSingleProperty("_SeasonSV") as UIScrollView;
    }

    /// <summary>
    /// No extra cleanup beyond the base class.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
