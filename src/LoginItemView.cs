using UnityEngine;
using FrameBase;

/// <summary>One reward slot of the login-day screen; _select marks the chosen one on choice days.</summary>
public class LoginItemView : BaseScriptView
{
    public UISprite _icon;
    public UITexture _texture;
    public UILabel _name;
    public GameObject _select;

    public LoginItemView(GameObject viewObj)
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _texture = _viewSkin.GetSingleProperty("_texture") as UITexture;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _select = _viewSkin.GetSingleProperty("_select") as GameObject;
    }
}
