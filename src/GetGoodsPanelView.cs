/*
 * Holds references to the fragment panel's widgets and tweens, fetched by name from the skin in
 * the constructor and driven by GetGoodsPanelProxy.
 */
using UnityEngine;

public class GetGoodsPanelView : BaseScriptView {

    public UILabel _GoodsName;

    public UILabel _Count;

    public UITexture _GoodsTexture;
    public UITexture _ShowTexture;

    public TweenPosition _GoodTexPos;

    public TweenScale _NameSca;

    public TweenColor _NameAla;

    /// <summary>
    /// Fill sprite used as the progress bar; the proxy sets its fillAmount.
    /// </summary>
    public UISprite _Scroll;

    public UISprite _NameLeft;

    public TweenAlpha _GoodNameAlp;
    public UISprite _Icon;

    /// <summary>
    /// Root of the Next button, hidden during each item's animation and shown by OpenBegin.
    /// </summary>
    public GameObject _Next;

    public UISprite _bgSpr;
    public UITexture _BGTexture;
    public UIWidget _BG;

    public GetGoodsPanelView(GameObject viewObj)
        : base(viewObj) {

        _GoodsName = _viewSkin.GetSingleProperty("_GoodsName") as UILabel;

        _Count = _viewSkin.GetSingleProperty("_Count") as UILabel;

        _GoodsTexture = _viewSkin.GetSingleProperty("_GoodsTexture") as UITexture;
        _ShowTexture = _viewSkin.GetSingleProperty("_ShowTexture") as UITexture;

        _GoodTexPos = _viewSkin.GetSingleProperty("_GoodTexPos") as TweenPosition;

        _NameSca = _viewSkin.GetSingleProperty("_NameSca") as TweenScale;
        _NameAla = _viewSkin.GetSingleProperty("_NameAla") as TweenColor;

        _Scroll = _viewSkin.GetSingleProperty("_Scroll") as UISprite;
        _NameLeft = _viewSkin.GetSingleProperty("_NameLeft") as UISprite;
        _GoodNameAlp = _viewSkin.GetSingleProperty("_GoodNameAlp") as TweenAlpha;
        _Icon = _viewSkin.GetSingleProperty("_Icon") as UISprite;

        _Next = _viewSkin.GetSingleProperty("_Next") as GameObject;

        // Three fields are looked up under keys that differ from their names: _bgSpr from "_bg",
        // _BGTexture from "_BG" and _BG from "_UIBGwidget".
        _bgSpr = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _BGTexture = _viewSkin.GetSingleProperty("_BG") as UITexture;
        _BG = _viewSkin.GetSingleProperty("_UIBGwidget") as UIWidget;
    }
}
