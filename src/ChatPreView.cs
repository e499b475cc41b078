/*
 * Holds the widgets of one chat entry in two mirrored sets, R_ and L_, plus the _Right and _Left
 * objects. Each set has a name label, content text and bubble, and head, frame, voice, sex, vip,
 * playing and face sprites. The constructor fills every field once from the skin.
 */
using UnityEngine;

public class ChatPreView : BaseScriptView
{
    public UILabel R_NameLab;
    public UILabel R_ContentLab;
    public UISprite R_ContentSpr;
    public UISprite R_HeadBtn;
    public UISprite R_Headframe;
    public UISprite R_Voice;
    public UISprite R_sex;
    public UISprite R_vip;
    public UISprite R_playing;
    public UISprite R_face;
    public GameObject _Right;
    public GameObject _Left;

    public UILabel L_NameLab;
    public UILabel L_ContentLab;
    public UISprite L_ContentSpr;
    public UISprite L_HeadBtn;
    public UISprite L_Headframe;
    public UISprite L_Voice;
    public UISprite L_sex;
    public UISprite L_vip;
    public UISprite L_playing;
    public UISprite L_face;

    /// <summary>
    /// Each field is looked up by its own name in _viewSkin and cast with as, so an absent entry or
    /// one of a wrong type leaves that field null instead of throwing.
    /// </summary>
    public ChatPreView(GameObject viewObj)
        : base(viewObj)
    {
        R_NameLab = _viewSkin.GetSingleProperty("R_NameLab") as UILabel;
        R_ContentLab = _viewSkin.GetSingleProperty("R_ContentLab") as UILabel;
        R_ContentSpr = _viewSkin.GetSingleProperty("R_ContentSpr") as UISprite;
        R_HeadBtn = _viewSkin.GetSingleProperty("R_HeadBtn") as UISprite;
        R_Headframe = _viewSkin.GetSingleProperty("R_Headframe") as UISprite;
        R_Voice = _viewSkin.GetSingleProperty("R_Voice") as UISprite;
        R_sex = _viewSkin.GetSingleProperty("R_sex") as UISprite;
        R_vip = _viewSkin.GetSingleProperty("R_vip") as UISprite;
        R_playing = _viewSkin.GetSingleProperty("R_playing") as UISprite;
        R_face = _viewSkin.GetSingleProperty("R_face") as UISprite;
        _Right = _viewSkin.GetSingleProperty("_Right") as GameObject;
        _Left = _viewSkin.GetSingleProperty("_Left") as GameObject;

        L_NameLab = _viewSkin.GetSingleProperty("L_NameLab") as UILabel;
        L_ContentLab = _viewSkin.GetSingleProperty("L_ContentLab") as UILabel;
        L_ContentSpr = _viewSkin.GetSingleProperty("L_ContentSpr") as UISprite;
        L_HeadBtn = _viewSkin.GetSingleProperty("L_HeadBtn") as UISprite;
        L_Headframe = _viewSkin.GetSingleProperty("L_Headframe") as UISprite;
        L_Voice = _viewSkin.GetSingleProperty("L_Voice") as UISprite;
        L_sex = _viewSkin.GetSingleProperty("L_sex") as UISprite;
        L_vip = _viewSkin.GetSingleProperty("L_vip") as UISprite;
        L_playing = _viewSkin.GetSingleProperty("L_playing") as UISprite;
        L_face = _viewSkin.GetSingleProperty("L_face") as UISprite;
    }

    /// <summary>
    /// Adds nothing to the base cleanup; this class's fields still hold their references
    /// afterwards.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
