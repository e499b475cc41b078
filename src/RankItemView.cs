/*
 * Looks up the rank, name and length labels of one ranking row from the view skin; a missing or
 * differently typed entry leaves that field null.
 */
using UnityEngine;

/// <summary>
/// One row of the in-fight length ranking.
/// </summary>
public class RankItemView : BaseScriptView
{
    public UILabel _rank;
    public UILabel _name;
    public UILabel _length;

    public RankItemView(GameObject viewObj)
        : base(viewObj)
    {
        _rank = _viewSkin.GetSingleProperty("_rank") as UILabel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _length = _viewSkin.GetSingleProperty("_length") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
