/*
 * Holds the UI object references of the rune page screen, each pulled by name from the view skin
 * in the constructor. NewFabricationProxy.OnInit consumes the fifteen colour-named slot objects in
 * rows of five (blue type 1, green type 2, yellow type 3) and passes the remaining references to
 * its child proxies, button handlers, tween, panel depth and background.
 */
using FrameBase;
using UnityEngine;

public class NewFabricationView : BaseScriptView
{
    public GameObject _blue0;

    public GameObject _blue1;

    public GameObject _blue2;

    public GameObject _blue3;

    public GameObject _blue4;

    public GameObject _Green0;

    public GameObject _Green1;

    public GameObject _Green2;

    public GameObject _Green3;

    public GameObject _Green4;

    public GameObject _Yellow0;

    public GameObject _Yellow1;

    public GameObject _Yellow2;

    public GameObject _Yellow3;

    public GameObject _Yellow4;

    public GameObject _RunePageBtn;

    public GameObject _RunePageBtn1;

    public UILabel _RunePageName;

    public GameObject _RuneDe;

    public GameObject _RuneInfo;

    public GameObject _RuneValue;

    public GameObject _RuneChnage;

    public GameObject _RuneSelect;

    public GameObject _RuneDeploy;

    /// <summary>
    /// Reset and played forward by the proxy when the change panel opens.
    /// </summary>
    public TweenPosition _InfoTween;

    /// <summary>
    /// Its depth is set to one above the value given to NewFabricationProxy.SetPanelDepth.
    /// </summary>
    public UIPanel _Panel;

    /// <summary>
    /// Shown while the change panel is open; clicking it closes the panel and clears the slot
    /// highlight.
    /// </summary>
    public GameObject _BlackBG;



    public NewFabricationView(GameObject viewObj)
        : base(viewObj)
    {
        // Each lookup uses "as", so a property of the wrong type yields null here instead of
        // throwing, and the fault shows up later when the proxy uses the field.
        _blue0 = _viewSkin.GetSingleProperty("_blue0") as GameObject;
        _blue1 = _viewSkin.GetSingleProperty("_blue1") as GameObject;
        _blue2 = _viewSkin.GetSingleProperty("_blue2") as GameObject;
        _blue3 = _viewSkin.GetSingleProperty("_blue3") as GameObject;
        _blue4 = _viewSkin.GetSingleProperty("_blue4") as GameObject;

        _Green0 = _viewSkin.GetSingleProperty("_Green0") as GameObject;
        _Green1 = _viewSkin.GetSingleProperty("_Green1") as GameObject;
        _Green2 = _viewSkin.GetSingleProperty("_Green2") as GameObject;
        _Green3 = _viewSkin.GetSingleProperty("_Green3") as GameObject;
        _Green4 = _viewSkin.GetSingleProperty("_Green4") as GameObject;

        _Yellow0 = _viewSkin.GetSingleProperty("_Yellow0") as GameObject;
        _Yellow1 = _viewSkin.GetSingleProperty("_Yellow1") as GameObject;
        _Yellow2 = _viewSkin.GetSingleProperty("_Yellow2") as GameObject;

        _Yellow3 = _viewSkin.GetSingleProperty("_Yellow3") as GameObject;
        _Yellow4 = _viewSkin.GetSingleProperty("_Yellow4") as GameObject;

        _RunePageBtn = _viewSkin.GetSingleProperty("_RunePageBtn") as GameObject;
        _RunePageBtn1 = _viewSkin.GetSingleProperty("_RunePageBtn1") as GameObject;
        _RunePageName = _viewSkin.GetSingleProperty("_RunePageName") as UILabel;
        _RuneDe = _viewSkin.GetSingleProperty("_RuneDe") as GameObject;
        _RuneInfo = _viewSkin.GetSingleProperty("_RuneInfo") as GameObject;
        _RuneValue = _viewSkin.GetSingleProperty("_RuneValue") as GameObject;
        _RuneChnage = _viewSkin.GetSingleProperty("_RuneChnage") as GameObject;
        _RuneSelect = _viewSkin.GetSingleProperty("_RuneSelect") as GameObject;
        _RuneDeploy = _viewSkin.GetSingleProperty("_RuneDeploy") as GameObject;
        _InfoTween = _viewSkin.GetSingleProperty("_InfoTween") as TweenPosition;
        _Panel = _viewSkin.GetSingleProperty("_Panel") as UIPanel;
        _BlackBG = _viewSkin.GetSingleProperty("_BlackBG") as GameObject;

    }



    public override void Dispose()
    {
        base.Dispose();
    }
}
/// <summary>
/// Implements the message-handler and UI-data interfaces with constructor and handler methods whose
/// bodies are all empty.
/// </summary>
public class NewFabricationViewData : IMessageHandler, IUIData
{

    #region 基础方法


    public NewFabricationViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message, int id)
    {
    }

    #endregion

}
