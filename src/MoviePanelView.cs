/*
 * Holds the movie panel's widgets, each fetched from the view skin by name in the constructor.
 * MoviePanelProxy reads these fields to drive playback, sizing and the intro tween.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;

public class MoviePanelView : BaseScriptView
{
    public MMT.MobileMovieTexture _mobileMovieTexture;
    public GameObject _pause;
    public GameObject _play;
    public GameObject _close;
    public TweenScale _tweenScale;
    public UITexture _bg;
    public UIAnchor _topLeft;
    public GameObject _animPanel;
    /// <summary>
    /// The lookups use as casts, so a name absent from the skin, or bound to a component of another
    /// type, yields null instead of an exception.
    /// </summary>
    public MoviePanelView(GameObject viewObj)
        : base(viewObj)
    {
        _mobileMovieTexture = _viewSkin.GetSingleProperty("_mobileMovieTexture") as MMT.MobileMovieTexture;
        _pause = _viewSkin.GetSingleProperty("_pause") as GameObject;
        _play = _viewSkin.GetSingleProperty("_play") as GameObject;
        _close = _viewSkin.GetSingleProperty("_close") as GameObject;
        _tweenScale = _viewSkin.GetSingleProperty("_tweenScale") as TweenScale;
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _topLeft = _viewSkin.GetSingleProperty("_topLeft") as UIAnchor;
        _animPanel = _viewSkin.GetSingleProperty("_animPanel") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
