/*
 * Finds the mini map's two parent transforms, one moving and one fixed, on the skin by key. Each
 * is null if the key is missing or has a different type.
 */
using UnityEngine;

public class MiniMapView : BaseScriptView
{
    public Transform _moveParent;

    public Transform _notMoveParent;

    public MiniMapView(GameObject viewObj) : base(viewObj)
    {
        this._moveParent = (this._viewSkin.GetSingleProperty("_moveParent") as Transform);
        this._notMoveParent = (this._viewSkin.GetSingleProperty("_notMoveParent") as Transform);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
