/*
 * MatchingRunningViewView looks up its parts from the view skin by name: a panel, ten item
 * objects, an effect texture and two position tweens. Each lookup uses as, so a missing or wrongly
 * typed entry leaves its field null rather than throwing.
 */
using DG.Tweening;
using UnityEngine;


public class MatchingRunningViewView : BaseScriptView
{
    public UIPanel        _mypanel;
    /// <summary>
    /// The ten slots _item0 to _item9 are found by exactly these skin names, so renaming one in the
    /// skin breaks only that lookup.
    /// </summary>
    public GameObject     _item0;
    public GameObject     _item1;
    public GameObject     _item2;
    public GameObject     _item3;
    public GameObject     _item4;
    public GameObject     _item5;
    public GameObject         _item6;
    public GameObject         _item7;
    public GameObject         _item8;
    public GameObject         _item9;
    public UITexture      _effect;
    public TweenPosition  _TweenPosV;
    public TweenPosition  _TweenPosS;
    public MatchingRunningViewView(GameObject viewObj)
        : base(viewObj)
    {
        _mypanel      = _viewSkin.GetSingleProperty("_mypanel") as UIPanel;
        _item0        = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1        = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2        = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3        = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4        = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5        = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6        = _viewSkin.GetSingleProperty("_item6") as GameObject;
        _item7        = _viewSkin.GetSingleProperty("_item7") as GameObject;
        _item8        = _viewSkin.GetSingleProperty("_item8") as GameObject;
        _item9        = _viewSkin.GetSingleProperty("_item9") as GameObject;
        _effect       = _viewSkin.GetSingleProperty("_effect") as UITexture;
        _TweenPosV   = _viewSkin.GetSingleProperty("_TweenPosV") as TweenPosition;
        _TweenPosS   = _viewSkin.GetSingleProperty("_TweenPosS") as TweenPosition;


    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

/// <summary>
/// Implements the message and UI data interfaces, but registering, unregistering and handling
/// messages all do nothing.
/// </summary>
public class MatchingRunningViewViewData : IMessageHandler, IUIData
{
    public MatchingRunningViewViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }
}
