/*
 * Binds the box panel's widgets by looking each one up by string key in the base class's _viewSkin
 * and casting it to the field's type. The casts use `as`, so a lookup result of the wrong type
 * leaves that field null instead of throwing. The fields are public and are filled only in the
 * constructor, so callers must build the view before reading any of them. Dispose adds nothing
 * beyond the base cleanup.
 */
using UnityEngine;

public class BoxInfoView : BaseScriptView
{
    public UILabel _boxname;
    public UISprite _boxspr;
    public GameObject _buybtn;
    public UILabel _buybtnlab;
    public UILabel _keyname;
    public UISprite _keyspr;
    public UILabel _keynum;
    public TweenScale _tweenSca;
    public UISprite _bg;
    public GameObject _DeleBtn;
    public UILabel _LabUse;
    public UILabel _LabDele;
    public Transform _Parent;
    public UIScrollView _SV;
    public Transform _RareLab;
    public Transform _NormalLab;
    public UILabel _onlyTime;
    public UILabel _time;
    public GameObject _RightBtn;
    public GameObject _RightNo;
    public UILabel _RightTime;
    public UILabel _RightValue;
    public UILabel _RightDes;
    public UISprite _RightSpr;
    public GameObject _LeftBtn;
    public UISprite _LeftKey;

    public BoxInfoView(GameObject viewObj)
        : base(viewObj)
    {
        // Each key string matches its field name exactly, so renaming a field also means changing
        // the key in the skin, or the field can end up null.
        _boxname = _viewSkin.GetSingleProperty("_boxname") as UILabel;
        _boxspr = _viewSkin.GetSingleProperty("_boxspr") as UISprite;
        // GameObject fields are cast straight from the lookup, so the skin must hold the
        // GameObject itself and not a component on it.
        _buybtn = _viewSkin.GetSingleProperty("_buybtn") as GameObject;
        _buybtnlab = _viewSkin.GetSingleProperty("_buybtnlab") as UILabel;
        _keyname = _viewSkin.GetSingleProperty("_keyname") as UILabel;
        _keyspr = _viewSkin.GetSingleProperty("_keyspr") as UISprite;
        _keynum = _viewSkin.GetSingleProperty("_keynum") as UILabel;
        _tweenSca = _viewSkin.GetSingleProperty("_tweenSca") as TweenScale;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _DeleBtn = _viewSkin.GetSingleProperty("_DeleBtn") as GameObject;
        _LabUse = _viewSkin.GetSingleProperty("_LabUse") as UILabel;
        _LabDele = _viewSkin.GetSingleProperty("_LabDele") as UILabel;
        // Transform fields such as _Parent, _RareLab and _NormalLab also need the skin to store
        // the Transform itself, not its GameObject.
        _Parent = _viewSkin.GetSingleProperty("_Parent") as Transform;
        _SV = _viewSkin.GetSingleProperty("_SV") as UIScrollView;
        _RareLab = _viewSkin.GetSingleProperty("_RareLab") as Transform;
        _NormalLab = _viewSkin.GetSingleProperty("_NormalLab") as Transform;
        _onlyTime = _viewSkin.GetSingleProperty("_onlyTime") as UILabel;
        _time = _viewSkin.GetSingleProperty("_time") as UILabel;
        _RightBtn = _viewSkin.GetSingleProperty("_RightBtn") as GameObject;
        _RightNo = _viewSkin.GetSingleProperty("_RightNo") as GameObject;
        _RightTime = _viewSkin.GetSingleProperty("_RightTime") as UILabel;
        _RightValue = _viewSkin.GetSingleProperty("_RightValue") as UILabel;
        _RightDes = _viewSkin.GetSingleProperty("_RightDes") as UILabel;
        _RightSpr = _viewSkin.GetSingleProperty("_RightSpr") as UISprite;
        _LeftBtn = _viewSkin.GetSingleProperty("_LeftBtn") as GameObject;
        _LeftKey = _viewSkin.GetSingleProperty("_LeftKey") as UISprite;
    }

    /// <summary>
    /// The widget fields are not cleared here, so they keep their references after Dispose.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

}
