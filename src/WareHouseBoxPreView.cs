/*
 * Gathers the widgets of a warehouse box preview from the view skin. The constructor looks up nine
 * entries by name and casts each to the field's type, so missing or mismatched entries stay null.
 * The fields are public, so other code sets them directly.
 */
using UnityEngine;

public class WareHouseBoxPreView : BaseScriptView
{

    public UILabel _name;
    public UISprite _box;
    public UISprite _key;
    public UISprite _lock;
    public UISprite _bg;
    public UILabel _time;
    public GameObject _namebg;
    public TweenRotation _Tween;
    public GameObject _timespr;

    public WareHouseBoxPreView(GameObject viewObj) : base(viewObj)
    {
        this._name = base._viewSkin.GetSingleProperty("_name") as UILabel;
        this._box = base._viewSkin.GetSingleProperty("_box") as UISprite;
        this._key = base._viewSkin.GetSingleProperty("_key") as UISprite;
        this._lock = base._viewSkin.GetSingleProperty("_lock") as UISprite;
        this._bg = base._viewSkin.GetSingleProperty("_bg") as UISprite;
        this._time = base._viewSkin.GetSingleProperty("_time") as UILabel;
        this._namebg = base._viewSkin.GetSingleProperty("_namebg") as GameObject;
        this._Tween = base._viewSkin.GetSingleProperty("_Tween") as TweenRotation;
        this._timespr = base._viewSkin.GetSingleProperty("_timespr") as GameObject;
    }

    /// <summary>
    /// No cleanup of its own; only the base Dispose runs.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
