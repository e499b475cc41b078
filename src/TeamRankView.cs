/*
 * Binds the scoreboard skin's ten row objects and two total labels by exact key. TeamRankProxy
 * treats _item0 to _item4 as the blue-fed left column and _item5 to _item9 as the red-fed right
 * column. _hslab receives the red kill total and _ziselab the blue one.
 */
using UnityEngine;
public class TeamRankView : BaseScriptView
{
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;
    public GameObject _item6;
    public GameObject _item7;
    public GameObject _item8;
    public GameObject _item9;
    public UILabel _ziselab;
    public UILabel _hslab;
    /// <summary>
    /// Each lookup is an as cast, so a missing or mistyped entry leaves its field null. The error
    /// only appears when TeamRankProxy first uses that field.
    /// </summary>
    public TeamRankView(GameObject viewObj) : base(viewObj)
    {
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
        _item7 = _viewSkin.GetSingleProperty("_item7") as GameObject;
        _item8 = _viewSkin.GetSingleProperty("_item8") as GameObject;
        _item9 = _viewSkin.GetSingleProperty("_item9") as GameObject;
        _ziselab = _viewSkin.GetSingleProperty("_ziselab") as UILabel;
        _hslab = _viewSkin.GetSingleProperty("_hslab") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
