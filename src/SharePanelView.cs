/*
 * Holds the share panel's widgets, each fetched once in the constructor from the prefab's ViewSkin
 * by the same name as its field; a name missing from the skin, or a part of another type, leaves
 * that field null, since the "as" cast yields null.
 */
using UnityEngine;

/// <summary>
/// Share panel: love gained by sharing today and in all, the share button, and the gift code.
/// </summary>
public class SharePanelView : BaseScriptView
{
    public UISprite _bg;
    public GameObject _exit;
    public GameObject _shareBtn;
    public UILabel _todayLab;
    public UILabel _totalLab;
    public UIInput _codeInput;
    public GameObject _codeBtn;

    public SharePanelView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _shareBtn = _viewSkin.GetSingleProperty("_shareBtn") as GameObject;
        _todayLab = _viewSkin.GetSingleProperty("_todayLab") as UILabel;
        _totalLab = _viewSkin.GetSingleProperty("_totalLab") as UILabel;
        _codeInput = _viewSkin.GetSingleProperty("_codeInput") as UIInput;
        _codeBtn = _viewSkin.GetSingleProperty("_codeBtn") as GameObject;
    }

    /// <summary>
    /// Overrides only to call the base; nothing of this panel is released here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
