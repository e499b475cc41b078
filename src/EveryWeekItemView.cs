/*
 * Holds the single label that EveryWeekItemProxy fills with one formatted text line.
 */
using UnityEngine;
using FrameBase;
public class EveryWeekItemView : BaseScriptView
{
    public UILabel _des;
    public EveryWeekItemView(GameObject viewObj) : base(viewObj)
    {
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
