/*
 * Binds the login screen's widgets from the view skin by name into public fields: the version and
 * update progress, the login inputs and buttons, the server chooser root, the register form and
 * the message panel. Each field is looked up by its own name and cast with as, so a skin entry of
 * another type leaves the field null.
 */
using UnityEngine;

/// <summary>
/// Login screen widgets: the update bar, the login and register panels, the agreement and the
/// internal server list (editorServer, one UILabel child per server, named by its index).
/// </summary>
public class LoginView : BaseScriptView
{
    public UISprite bg;
    public UISprite _TG;
    public UISprite _logo;
    public UILabel _Ver;
    public GameObject updateRoot;
    public UILabel updateLabel;
    public UISprite bar;
    public GameObject loginRoot;
    /// <summary>
    /// userIdInput and passInput are NGUI UIInput widgets, and the typed text is read through their
    /// value.
    /// </summary>
    public UIInput userIdInput;
    public UIInput passInput;
    public GameObject start;
    public GameObject rigisterButton;
    public GameObject editorServer;
    public GameObject rigisterRoot;
    /// <summary>
    /// The register panel has its own background sprite and close button, separate from the login
    /// panel's.
    /// </summary>
    public UISprite rigisterBg;
    public UIInput rigisterIdInput;
    public UIInput rigisterPassWord;
    public UIInput rigisterPassWord2;
    public UILabel rigisterPassWordError;
    public GameObject rigisterCommitButton;
    public GameObject rigisterClose;
    public GameObject msgChoose;
    public UISprite msgIcon;
    public GameObject openMsgBtn;
    public GameObject msgRoot;
    public UILabel msgInfo;
    public GameObject msgClose;

    /// <summary>
    /// Fields are filled once, here in the constructor; the skin is not read again afterwards.
    /// </summary>
    public LoginView(GameObject viewObj)
        : base(viewObj)
    {
        bg = _viewSkin.GetSingleProperty("bg") as UISprite;
        _TG = _viewSkin.GetSingleProperty("_TG") as UISprite;
        _logo = _viewSkin.GetSingleProperty("_logo") as UISprite;
        _Ver = _viewSkin.GetSingleProperty("_Ver") as UILabel;
        updateRoot = _viewSkin.GetSingleProperty("updateRoot") as GameObject;
        updateLabel = _viewSkin.GetSingleProperty("updateLabel") as UILabel;
        bar = _viewSkin.GetSingleProperty("bar") as UISprite;
        loginRoot = _viewSkin.GetSingleProperty("loginRoot") as GameObject;
        userIdInput = _viewSkin.GetSingleProperty("userIdInput") as UIInput;
        passInput = _viewSkin.GetSingleProperty("passInput") as UIInput;
        start = _viewSkin.GetSingleProperty("start") as GameObject;
        rigisterButton = _viewSkin.GetSingleProperty("rigisterButton") as GameObject;
        editorServer = _viewSkin.GetSingleProperty("editorServer") as GameObject;
        rigisterRoot = _viewSkin.GetSingleProperty("rigisterRoot") as GameObject;
        rigisterBg = _viewSkin.GetSingleProperty("rigisterBg") as UISprite;
        rigisterIdInput = _viewSkin.GetSingleProperty("rigisterIdInput") as UIInput;
        rigisterPassWord = _viewSkin.GetSingleProperty("rigisterPassWord") as UIInput;
        rigisterPassWord2 = _viewSkin.GetSingleProperty("rigisterPassWord2") as UIInput;
        rigisterPassWordError = _viewSkin.GetSingleProperty("rigisterPassWordError") as UILabel;
        rigisterCommitButton = _viewSkin.GetSingleProperty("rigisterCommitButton") as GameObject;
        rigisterClose = _viewSkin.GetSingleProperty("rigisterClose") as GameObject;
        // The message controls are fetched as a button, an icon, a panel root, a text label and a
        // close button, each independently of the login and register roots.
        msgChoose = _viewSkin.GetSingleProperty("msgChoose") as GameObject;
        msgIcon = _viewSkin.GetSingleProperty("msgIcon") as UISprite;
        openMsgBtn = _viewSkin.GetSingleProperty("openMsgBtn") as GameObject;
        msgRoot = _viewSkin.GetSingleProperty("msgRoot") as GameObject;
        msgInfo = _viewSkin.GetSingleProperty("msgInfo") as UILabel;
        msgClose = _viewSkin.GetSingleProperty("msgClose") as GameObject;
    }

    /// <summary>
    /// Dispose only calls the base. The fields here are not cleared, so they still hold their
    /// references after disposal.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
