/*
 * Holds one daily task row's widgets, each looked up by name in the row's ViewSkin when
 * constructed; a lookup gives null when the name is absent or the part is not of the field's type.
 */
using UnityEngine;

/// <summary>
/// One daily task row: what to do, progress, liveness given, and its take button.
/// </summary>
public class TastPreView : BaseScriptView
{
    public UILabel _des;
    public UILabel _progress;
    public UILabel _hyd;
    public GameObject _btn;
    public UILabel _btnLab;
    public GameObject _done;

    public TastPreView(GameObject viewObj)
        : base(viewObj)
    {
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
        _progress = _viewSkin.GetSingleProperty("_progress") as UILabel;
        _hyd = _viewSkin.GetSingleProperty("_hyd") as UILabel;
        _btn = _viewSkin.GetSingleProperty("_btn") as GameObject;
        _btnLab = _viewSkin.GetSingleProperty("_btnLab") as UILabel;
        _done = _viewSkin.GetSingleProperty("_done") as GameObject;
    }

    /// <summary>
    /// Only forwards to the base Dispose.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
