/*
 * Holds the open-box panel's widgets, each fetched by name from the view skin: five reward slots,
 * a click tip, a label object, a full-screen effect background and a close target. OpenBoxProxy
 * wraps the slots in display proxies, sizes _effectbg to the screen and listens for clicks on
 * _close.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;

public class OpenBoxView : BaseScriptView
{
    public GameObject _item0;

    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public GameObject _clickTip;
    public GameObject _goodgxlab;
    public UISprite _effectbg;
    public GameObject _close;
    public OpenBoxView(GameObject viewObj)
        : base(viewObj)
    {
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _clickTip = _viewSkin.GetSingleProperty("_clickTip") as GameObject;
        _goodgxlab = _viewSkin.GetSingleProperty("_goodgxlab") as GameObject;
        _effectbg = _viewSkin.GetSingleProperty("_effectbg") as UISprite;
        _close = _viewSkin.GetSingleProperty("_close") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
