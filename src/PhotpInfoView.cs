/*
 * Holds the photo viewer's widgets, each looked up by name from the view skin when the view is
 * constructed. Because each lookup uses `as`, an entry that is missing or of another type leaves
 * its field null. The four item objects are the thumbnail slots. Dispose only defers to the base
 * class.
 */
using UnityEngine;

/// <summary>
/// The photo viewer of the player information screen. _this is its own panel (the root object is the
/// base class's _this).
/// </summary>
public class PhotpInfoView : BaseScriptView
{
    /// <summary>
    /// Because this uses `new`, the field hides the base field rather than overriding it. Code that
    /// reaches this view through a BaseScriptView reference sees the base _this, not this panel.
    /// </summary>
    public new UIPanel _this;
    public UISprite _bg;
    public UIPanel _svpanel;
    public UIPanel _phonepanel;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public UIScrollView _tesSv;
    public UITexture _Texture;
    public GameObject _notex;
    public GameObject _del;
    public GameObject _D;
    public UISprite _state;
    public GameObject _tips;

    public PhotpInfoView(GameObject viewObj)
        : base(viewObj)
    {
        _this = _viewSkin.GetSingleProperty("_this") as UIPanel;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _svpanel = _viewSkin.GetSingleProperty("_svpanel") as UIPanel;
        _phonepanel = _viewSkin.GetSingleProperty("_phonepanel") as UIPanel;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _tesSv = _viewSkin.GetSingleProperty("_tesSv") as UIScrollView;
        _Texture = _viewSkin.GetSingleProperty("_Texture") as UITexture;
        _notex = _viewSkin.GetSingleProperty("_notex") as GameObject;
        _del = _viewSkin.GetSingleProperty("_del") as GameObject;
        _D = _viewSkin.GetSingleProperty("_D") as GameObject;
        _state = _viewSkin.GetSingleProperty("_state") as UISprite;
        _tips = _viewSkin.GetSingleProperty("_tips") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
