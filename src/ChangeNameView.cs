/*
 * Holds the name dialog's widgets and the data class that carries its server replies. The view
 * looks up each widget by name in the skin when it is built. Once registered, ChangeNameViewData
 * turns messages 1010 and 1008 into the events that the dialog's proxy listens to.
 */
using UnityEngine;

public class ChangeNameView : BaseScriptView
{
    public GameObject SureChangeNameBtn;
    public GameObject RandomNameBtn;
    public UIInput NameLab;
    public GameObject exitchangenamebtn;
    public UILabel SureChangeNameLab;
    public GameObject RMBSpr;
    public UILabel RMBValue;
    public GameObject Tips;
    public UILabel TipsLab;
    public GameObject BoyBtn;
    public GameObject GirlBtn;
    public GameObject BoySpr;
    public GameObject GirlSpr;
    public UISprite _bg;
    public UITexture _bgTex;
    public UISprite _selectPic;

    /// <summary>
    /// Each field is fetched by its own name from _viewSkin and cast with as, so an absent entry or
    /// one of another type leaves that field null.
    /// </summary>
    public ChangeNameView(GameObject viewObj)
        : base(viewObj)
    {
        SureChangeNameBtn = _viewSkin.GetSingleProperty("SureChangeNameBtn") as GameObject;
        RandomNameBtn = _viewSkin.GetSingleProperty("RandomNameBtn") as GameObject;
        NameLab = _viewSkin.GetSingleProperty("NameLab") as UIInput;
        exitchangenamebtn = _viewSkin.GetSingleProperty("exitchangenamebtn") as GameObject;
        SureChangeNameLab = _viewSkin.GetSingleProperty("SureChangeNameLab") as UILabel;
        RMBSpr = _viewSkin.GetSingleProperty("RMBSpr") as GameObject;
        RMBValue = _viewSkin.GetSingleProperty("RMBValue") as UILabel;

        Tips = _viewSkin.GetSingleProperty("Tips") as GameObject;
        TipsLab = _viewSkin.GetSingleProperty("TipsLab") as UILabel;

        BoyBtn = _viewSkin.GetSingleProperty("BoyBtn") as GameObject;
        GirlBtn = _viewSkin.GetSingleProperty("GirlBtn") as GameObject;
        BoySpr = _viewSkin.GetSingleProperty("BoySpr") as GameObject;
        GirlSpr = _viewSkin.GetSingleProperty("GirlSpr") as GameObject;        
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _bgTex = _viewSkin.GetSingleProperty("_bgTex") as UITexture;
        _selectPic = _viewSkin.GetSingleProperty("_selectPic") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class ChangeNameViewData : IMessageHandler,IUIData
{
    public ChangeNameViewData()
    {
    }
    /// <summary>
    /// Pairs with UnRegistMessageHandler; the proxy registers on each open and unregisters on
    /// destroy.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1010, this);
        CommunicationCenter.Instance.RegistMessageHandler(1008, this);
    }
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1010, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1008, this);
    }
    /// <summary>
    /// Message 1010 is forwarded as the random-name event and 1008 as the name-change event, with
    /// the message itself as the payload; any other id is ignored.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        if (id == 1010)
        { 
            FrameBase.EventManager.Instance.DispachEvent(GameEventDefine.Action_RandomName, message);
        }
        else if (id == 1008)
        {
            FrameBase.EventManager.Instance.DispachEvent(GameEventDefine.Action_ChangeName, message);
        }
    }
}
