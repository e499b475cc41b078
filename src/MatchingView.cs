/*
 * Binds the team room's widgets: buttons, the five member slots, the friend and ready panels, and
 * the chat scroll view. The constructor looks each one up in the view skin by its field's own name
 * and casts it with as. A missing entry, or one of another type, therefore leaves that field null
 * instead of throwing. The class holds no state and no logic of its own; other code reads and
 * wires these public fields directly.
 */
using UnityEngine;

/// <summary>
/// Team room: five member slots, friends panel, team chat lines, start, cancel and minimize.
/// </summary>
public class MatchingView : BaseScriptView
{
    public UISprite _bg;
    public TweenAlpha _bgtween;
    public TweenPosition _TweenPos;
    public GameObject _back;
    public GameObject _matchingBtn;
    public GameObject _teambgbtn;
    public GameObject _teamchatbtn;
    public GameObject _Mini;
    public GameObject _Mini2;
    public GameObject _CanelMatch;
    public GameObject _LeaderBtn;
    public GameObject _WorldCall;
    public GameObject _TeamPre0;
    public GameObject _TeamPre1;
    /// <summary>
    /// The five member slots are separate fields rather than an array, so code that walks them has
    /// to name all five.
    /// </summary>
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _matchFriendPanel;
    public GameObject _matchingReadyPanel;
    public UILabel _matchingReadyLabel;
    public UIScrollView _Scrollview;

    /// <summary>
    /// Every key is the field's own name. Renaming a field without renaming its skin entry leaves
    /// it null, and later access to it then fails wherever the field is used.
    /// </summary>
    public MatchingView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
        _back = _viewSkin.GetSingleProperty("_back") as GameObject;
        _matchingBtn = _viewSkin.GetSingleProperty("_matchingBtn") as GameObject;
        _teambgbtn = _viewSkin.GetSingleProperty("_teambgbtn") as GameObject;
        _teamchatbtn = _viewSkin.GetSingleProperty("_teamchatbtn") as GameObject;
        _Mini = _viewSkin.GetSingleProperty("_Mini") as GameObject;
        _Mini2 = _viewSkin.GetSingleProperty("_Mini2") as GameObject;
        _CanelMatch = _viewSkin.GetSingleProperty("_CanelMatch") as GameObject;
        _LeaderBtn = _viewSkin.GetSingleProperty("_LeaderBtn") as GameObject;
        _WorldCall = _viewSkin.GetSingleProperty("_WorldCall") as GameObject;
        _TeamPre0 = _viewSkin.GetSingleProperty("_TeamPre0") as GameObject;
        _TeamPre1 = _viewSkin.GetSingleProperty("_TeamPre1") as GameObject;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _matchFriendPanel = _viewSkin.GetSingleProperty("_matchFriendPanel") as GameObject;
        _matchingReadyPanel = _viewSkin.GetSingleProperty("_matchingReadyPanel") as GameObject;
        _matchingReadyLabel = _viewSkin.GetSingleProperty("_matchingReadyLabel") as UILabel;
        _Scrollview = _viewSkin.GetSingleProperty("_Scrollview") as UIScrollView;
    }

    /// <summary>
    /// Adds nothing to the base disposal, and the fields keep their references afterwards.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
