/*
 * Finds the mini matchmaking panel's back button, two labels and flash tween on the skin by key.
 * Each is null if the key is missing or has a different type.
 */
using UnityEngine;

public class MatchingMiniView : BaseScriptView
{
    public GameObject _back;

    public UILabel _text;

    public UILabel _time;

    public TweenAlpha _gb;

    public MatchingMiniView(GameObject viewObj) : base(viewObj)
    {
        this._back = (this._viewSkin.GetSingleProperty("_back") as GameObject);
        this._text = (this._viewSkin.GetSingleProperty("_text") as UILabel);
        this._time = (this._viewSkin.GetSingleProperty("_time") as UILabel);
        this._gb = (this._viewSkin.GetSingleProperty("_gb") as TweenAlpha);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
