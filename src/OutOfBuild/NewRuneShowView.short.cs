// The shorter copy of NewRuneShowView that stood at the end of NewMakeRuneProxy.cs; NewRuneShowView.cs holds the fuller one,
// which is built. This file stays out of the build (see the README).
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
///   1.12版本的符文显示界面
/// </summary>
public class NewRuneShowView : BaseScriptView
{
    public UISprite _No;
    public UISprite _icon;
    public UISprite _iconbg;
    public UISprite _rank;
    public UISprite _lock;
    public UILabel _locklab;
    public GameObject _Click;

    public NewRuneShowView(GameObject viewObj) : base(viewObj)
    {
        _No = _viewSkin.GetSingleProperty("_No") as UISprite;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _iconbg = _viewSkin.GetSingleProperty("_iconbg") as UISprite;
        _rank = _viewSkin.GetSingleProperty("_rank") as UISprite;
        _lock = _viewSkin.GetSingleProperty("_lock") as UISprite;
        _locklab = _viewSkin.GetSingleProperty("_locklab") as UILabel;
        _Click = _viewSkin.GetSingleProperty("_Click") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
