/*
 * Binds one rank row's name, kill and death labels from the skin by exact key. A missing entry
 * leaves its field null.
 */
using UnityEngine;
public class TeamRankItemView : BaseScriptView
{
    public UILabel _name;
    public UILabel _kill;
    public UILabel _death;

    public TeamRankItemView(GameObject viewObj) : base(viewObj)
    {
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _kill = _viewSkin.GetSingleProperty("_kill") as UILabel;
        _death = _viewSkin.GetSingleProperty("_death") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
