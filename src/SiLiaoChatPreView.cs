/*
 * Looks up, by name from the view skin, every widget that a chat bubble row needs. The R_ fields
 * and the L_ fields form two mirrored sets: bubble sprite, name and content labels, head and
 * frame, sex, voice, VIP badge, playing icon and emotion face. The Right and Left roots let the
 * proxy show exactly one half. Each lookup uses "as", so a missing or wrongly typed entry leaves
 * its field null instead of throwing.
 */
using UnityEngine;
using Communication;
public class SiLiaoChatPreView : BaseScriptView
{
    public UISprite R_sprite;
    public UILabel R_name;
    public UILabel R_content;
    public UISprite R_headspr;
    public UISprite R_headframspr;
    public UISprite R_sex;
    public UISprite R_Voice;
    public UISprite R_vip;
    public UISprite R_playing;
    public UISprite R_face;
    public GameObject Right;
    public GameObject Left;
    public UISprite L_sprite;
    public UILabel L_name;
    public UILabel L_content;
    public UISprite L_headspr;
    public UISprite L_headframspr;
    public UISprite L_sex;
    public UISprite L_Voice;
    public UISprite L_vip;
    public UISprite L_playing;
    public UISprite L_face;
    public SiLiaoChatPreView(GameObject viewObj)
        : base(viewObj)
    {
        R_sprite = _viewSkin.GetSingleProperty("R_sprite") as UISprite;
        R_name = _viewSkin.GetSingleProperty("R_name") as UILabel;
        R_content = _viewSkin.GetSingleProperty("R_content") as UILabel;
        R_headspr = _viewSkin.GetSingleProperty("R_headspr") as UISprite;
        R_headframspr = _viewSkin.GetSingleProperty("R_headframspr") as UISprite;
        R_sex = _viewSkin.GetSingleProperty("R_sex") as UISprite;
        R_Voice = _viewSkin.GetSingleProperty("R_Voice") as UISprite;
        R_vip = _viewSkin.GetSingleProperty("R_vip") as UISprite;
        R_playing = _viewSkin.GetSingleProperty("R_playing") as UISprite;
        R_face = _viewSkin.GetSingleProperty("R_face") as UISprite;

        // The two roots are plain GameObjects, and the proxy toggles them to choose the side.
        Right = _viewSkin.GetSingleProperty("Right") as GameObject;
        Left = _viewSkin.GetSingleProperty("Left") as GameObject;

        L_sprite = _viewSkin.GetSingleProperty("L_sprite") as UISprite;
        L_name = _viewSkin.GetSingleProperty("L_name") as UILabel;
        L_content = _viewSkin.GetSingleProperty("L_content") as UILabel;
        L_headspr = _viewSkin.GetSingleProperty("L_headspr") as UISprite;
        L_headframspr = _viewSkin.GetSingleProperty("L_headframspr") as UISprite;
        L_sex = _viewSkin.GetSingleProperty("L_sex") as UISprite;
        L_Voice = _viewSkin.GetSingleProperty("L_Voice") as UISprite;
        L_vip = _viewSkin.GetSingleProperty("L_vip") as UISprite;
        L_playing = _viewSkin.GetSingleProperty("L_playing") as UISprite;
        L_face = _viewSkin.GetSingleProperty("L_face") as UISprite;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
