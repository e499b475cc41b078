/*
 * Resolves the login-day screen's widgets by name from its view skin and exposes them as public
 * fields. The class holds no logic. Each field is null when the property found is not of the type
 * it is cast to with as.
 */
using UnityEngine;
using FrameBase;

/// <summary>The login-day rewards screen: eight day buttons, the chosen day's rewards and the claim button.</summary>
public class LoginMoreDayView : BaseScriptView
{
    public UISprite _bg;
    public UISprite _bgs;
    public TweenAlpha _BGTween;
    public TweenPosition _TweenPos;
    public GameObject _Exit;
    /// <summary>
    /// The eight day buttons and the three goods slots are separate named fields, not arrays, so
    /// code that indexes them must map numbers to fields itself.
    /// </summary>
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _item5;
    public GameObject _item6;
    public GameObject _item7;
    public GameObject _DressShow;
    public UIGrid _Grid;
    public GameObject _GoodItem0;
    public GameObject _GoodItem1;
    public GameObject _GoodItem2;
    public UITexture _SingleSpr;
    public UILabel _SingLab;
    public UISprite _GetBtn;
    public UILabel _GetBtnLab;
    public GameObject _NoGetObj;
    public UISprite _Des;
    public GameObject _effectbg;
    public GameObject _wingbg;
    public GameObject _leftwing;
    public GameObject _rightwing;

    public LoginMoreDayView(GameObject viewObj)
        : base(viewObj)
    {
        // Every lookup uses the field's own name as its property key, so renaming an entry in the
        // skin means changing the string here too.
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bgs = _viewSkin.GetSingleProperty("_bgs") as UISprite;
        // TweenAlpha and TweenPosition are NGUI tween components. A component of another type in
        // the skin gives null here rather than an exception.
        _BGTween = _viewSkin.GetSingleProperty("_BGTween") as TweenAlpha;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;
        _Exit = _viewSkin.GetSingleProperty("_Exit") as GameObject;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5 = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _item6 = _viewSkin.GetSingleProperty("_item6") as GameObject;
        _item7 = _viewSkin.GetSingleProperty("_item7") as GameObject;
        _DressShow = _viewSkin.GetSingleProperty("_DressShow") as GameObject;
        _Grid = _viewSkin.GetSingleProperty("_Grid") as UIGrid;
        _GoodItem0 = _viewSkin.GetSingleProperty("_GoodItem0") as GameObject;
        _GoodItem1 = _viewSkin.GetSingleProperty("_GoodItem1") as GameObject;
        _GoodItem2 = _viewSkin.GetSingleProperty("_GoodItem2") as GameObject;
        // _SingleSpr is looked up as a UITexture, not a UISprite, so the skin entry under that key
        // must be a texture widget.
        _SingleSpr = _viewSkin.GetSingleProperty("_SingleSpr") as UITexture;
        _SingLab = _viewSkin.GetSingleProperty("_SingLab") as UILabel;
        // The claim button is held as a UISprite, unlike the GameObject buttons above. Code that
        // needs its object reaches it through .gameObject.
        _GetBtn = _viewSkin.GetSingleProperty("_GetBtn") as UISprite;
        _GetBtnLab = _viewSkin.GetSingleProperty("_GetBtnLab") as UILabel;
        _NoGetObj = _viewSkin.GetSingleProperty("_NoGetObj") as GameObject;
        _Des = _viewSkin.GetSingleProperty("_Des") as UISprite;
        _effectbg = _viewSkin.GetSingleProperty("_effectbg") as GameObject;
        _wingbg = _viewSkin.GetSingleProperty("_wingbg") as GameObject;
        _leftwing = _viewSkin.GetSingleProperty("_leftwing") as GameObject;
        _rightwing = _viewSkin.GetSingleProperty("_rightwing") as GameObject;
    }
}
