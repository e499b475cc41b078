/*
 * Binds the season screen's widgets. The constructor fetches each named entry from the base view's
 * skin and casts it to its widget type; an entry of a different type becomes null through the as
 * cast. SeasonPanelProxy reads and drives these fields.
 */
using FrameBase;
using UnityEngine;

public class SeasonPanelView : BaseScriptView
{
    public UITexture _bg;
    public UISprite _icon1;
    public UISprite _icon2;
    public UILabel _day;
    public UISprite _bottombg;
    public UILabel _seasonday;
    public GameObject _Exit;
    public UILabel _NowSeasonLab;
    /// <summary>
    /// _SV is the scroll view that SeasonPanelProxy moves, and _SVPanel is the panel whose clip
    /// offset moves opposite to it.
    /// </summary>
    public UIScrollView _SV;
    public UIPanel _SVPanel;
    /// <summary>
    /// Receives the reward grade list and the card proxies from SeasonPanelProxy.
    /// </summary>
    public GradeAwardWrap _Wrap;
    public UILabel _Comdes;
    public UISprite _ComdesSpr;
    /// <summary>
    /// Parents for the three effects loaded by SeasonPanelProxy.
    /// </summary>
    public Transform _DayTran;
    public Transform _icon1Tran;
    public Transform _icon2Tran;
    public SeasonPanelView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _icon1 = _viewSkin.GetSingleProperty("_icon1") as UISprite;
        _icon2 = _viewSkin.GetSingleProperty("_icon2") as UISprite;
        _day = _viewSkin.GetSingleProperty("_day") as UILabel;
        _bottombg = _viewSkin.GetSingleProperty("_bottombg") as UISprite;
        _seasonday = _viewSkin.GetSingleProperty("_seasonday") as UILabel;
        _Exit = _viewSkin.GetSingleProperty("_Exit") as GameObject;
        _NowSeasonLab = _viewSkin.GetSingleProperty("_NowSeasonLab") as UILabel;
        _SV = _viewSkin.GetSingleProperty("_SV") as UIScrollView;
        _SVPanel = _viewSkin.GetSingleProperty("_SVPanel") as UIPanel;
        _Wrap = _viewSkin.GetSingleProperty("_Wrap") as GradeAwardWrap;

        _Comdes = _viewSkin.GetSingleProperty("_Comdes") as UILabel;
        _ComdesSpr = _viewSkin.GetSingleProperty("_ComdesSpr") as UISprite;

        _DayTran = _viewSkin.GetSingleProperty("_DayTran") as Transform;
        _icon1Tran = _viewSkin.GetSingleProperty("_icon1Tran") as Transform;
        _icon2Tran = _viewSkin.GetSingleProperty("_icon2Tran") as Transform;


    }

    /// <summary>
    /// Adds nothing beyond the base disposal.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
