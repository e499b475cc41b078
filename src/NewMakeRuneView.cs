/*
 * Looks up the make-rune tab's widgets by name when it is constructed: a scroll view with its
 * grid, six rank sprite and label pairs, and the buy-or-sell panel object.
 */
using UnityEngine;

public class NewMakeRuneView : BaseScriptView
{
    public UIScrollView _SV;
    public UnityEngine.Transform _Grid;
    public UISprite _Rank1;
    public UILabel _Rank1Lab;
    public UISprite _Rank2;
    public UILabel _Rank2Lab;
    public UISprite _Rank3;
    public UILabel _Rank3Lab;
    public UISprite _Rank4;
    public UILabel _Rank4Lab;
    public UISprite _Rank5;
    public UILabel _Rank5Lab;
    public UISprite _Rank6;
    public UILabel _Rank6Lab;

    public GameObject _RuneBuyOrSell;

    /// <summary>
    /// Every field comes from a name lookup with an as cast, so a missing name or a wrong type
    /// leaves that field null. _Grid is read as Unity's Transform, not as an NGUI widget, and
    /// _RuneBuyOrSell as a plain GameObject.
    /// </summary>
    public NewMakeRuneView(GameObject viewObj) : base(viewObj)
    {
        _SV = _viewSkin.GetSingleProperty("_SV") as UIScrollView;
        _Grid = _viewSkin.GetSingleProperty("_Grid") as Transform;
        _Rank1 = _viewSkin.GetSingleProperty("_Rank1") as UISprite;
        _Rank1Lab = _viewSkin.GetSingleProperty("_Rank1Lab") as UILabel;
        _Rank2 = _viewSkin.GetSingleProperty("_Rank2") as UISprite;
        _Rank2Lab = _viewSkin.GetSingleProperty("_Rank2Lab") as UILabel;
        _Rank3 = _viewSkin.GetSingleProperty("_Rank3") as UISprite;
        _Rank3Lab = _viewSkin.GetSingleProperty("_Rank3Lab") as UILabel;
        _Rank4 = _viewSkin.GetSingleProperty("_Rank4") as UISprite;
        _Rank4Lab = _viewSkin.GetSingleProperty("_Rank4Lab") as UILabel;
        _Rank5 = _viewSkin.GetSingleProperty("_Rank5") as UISprite;
        _Rank5Lab = _viewSkin.GetSingleProperty("_Rank5Lab") as UILabel;
        _Rank6 = _viewSkin.GetSingleProperty("_Rank6") as UISprite;
        _Rank6Lab = _viewSkin.GetSingleProperty("_Rank6Lab") as UILabel;
        _RuneBuyOrSell = _viewSkin.GetSingleProperty("_RuneBuyOrSell") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
