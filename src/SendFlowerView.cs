/*
 * Holds the flower pop-up's widgets. Each field is found in the view skin by a key equal to its
 * name, and the lookup uses "as", so an entry of another type leaves the field null. The class has
 * no logic or state of its own; SendFlowerProxy fills in the labels and hooks up the buttons.
 */
using UnityEngine;

/// <summary>
/// Flower pop-up: whom to, how many (add, sub), the player's love, send and close.
/// </summary>
public class SendFlowerView : BaseScriptView
{
    /// <summary>
    /// Its depth is set by SendFlowerProxy.OnOpen.
    /// </summary>
    public UIPanel _panel;
    public UILabel _name;
    public UILabel _num;
    public UILabel _love;
    public GameObject _add;
    public GameObject _sub;
    public GameObject _send;
    public GameObject _exit;

    public SendFlowerView(GameObject viewObj)
        : base(viewObj)
    {
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _num = _viewSkin.GetSingleProperty("_num") as UILabel;
        _love = _viewSkin.GetSingleProperty("_love") as UILabel;
        _add = _viewSkin.GetSingleProperty("_add") as GameObject;
        _sub = _viewSkin.GetSingleProperty("_sub") as GameObject;
        _send = _viewSkin.GetSingleProperty("_send") as GameObject;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
