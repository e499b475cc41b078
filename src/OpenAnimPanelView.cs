using UnityEngine;

/// <summary>
/// The opening animation shown to a new role: the animated picture and a skip button.
/// </summary>
public class OpenAnimPanelView : BaseScriptView
{
    public TweenAlpha _anim;
    public GameObject _skip;

    public OpenAnimPanelView(GameObject viewObj)
        : base(viewObj)
    {
        _anim = _viewSkin.GetSingleProperty("_anim") as TweenAlpha;
        _skip = _viewSkin.GetSingleProperty("_skip") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
