/*
 * Binds the widgets of the game settings screen, looking each one up by name in the base view's
 * skin and casting it to its widget type; an entry of a different type becomes null. Music, sound,
 * tuisong, volume and shake each have a slider and a button, and all but volume have a label.
 * Voice, invite, friend, chat, joystick and fight-button each have a label, an XL object, a
 * background object and two or three option sprites. The remaining fields are the exit,
 * background, root, icon and label widgets.
 */
using FrameBase;
using UnityEngine;

public class SetGameView : BaseScriptView
{
    public GameObject _exit;
    /// <summary>
    /// Position tween fetched from the skin; nothing in this class plays it.
    /// </summary>
    public TweenPosition _tweenpos;
    /// <summary>
    /// Music, sound and tuisong each bind a slider, a button object and a label, in that order.
    /// </summary>
    public UISlider _musicbgSlider;
    public GameObject _musicbgbtn;
    public UILabel _musiclab;
    public UISlider _musicsoundSlider;
    public GameObject _musicsoundbtn;
    public UILabel _musicsoundlab;
    public UISlider _tuisongSlider;
    public GameObject _tuisongbtn;
    public UILabel _tuisonglab;
    /// <summary>
    /// Volume binds a button and a slider but no label.
    /// </summary>
    public GameObject _volumebtn;
    public UISlider _volumeSlider;

    /// <summary>
    /// Voice group: a label, XL and BG objects, and three sprites where the other option groups
    /// have two.
    /// </summary>
    public UILabel _VoiceLab;
    public GameObject _VoiceXl;
    public GameObject _VoiceBG;
    public UISprite _Voicekq;
    public UISprite _Voicegb;
    public UISprite _Voicewifi;

    /// <summary>
    /// Invite's option sprites are numbered 2 and 3, not 1 and 2 as in the friend, chat, joystick
    /// and fight-button groups.
    /// </summary>
    public UILabel _InviteLab;
    public GameObject _InviteXL;
    public GameObject _InviteBG;
    public UISprite _Invite2;
    public UISprite _Invite3;

    public UILabel _FriendLab;
    public GameObject _FriendXL;
    public GameObject _FriendBG;
    public UISprite _Friend1;
    public UISprite _Friend2;


    public UILabel _ChatLab;
    public GameObject _ChatXL;
    public GameObject _ChatBG;
    public UISprite _Chat1;
    public UISprite _Chat2;

    /// <summary>
    /// Background texture with its alpha tween, the back-to-login object and two labels.
    /// </summary>
    public UITexture _bg;
    public TweenAlpha _bgtween;
    public GameObject _backLogin;
    public UILabel _QQLab;
    public UILabel _Vers;

    /// <summary>
    /// Shake has a slider, button and label, matching the music and sound trios rather than the
    /// option groups.
    /// </summary>
    public UILabel _ShakeLab;
    public UISlider _ShakeSlider;
    public GameObject _ShakeBtn;

    public GameObject _Box;
    public GameObject _Box1;
    /// <summary>
    /// Joystick follows the same label, XL, BG and two-sprite pattern as friend and chat.
    /// </summary>
    public UILabel _JoystickLab;
    public GameObject _JoystickXL;
    public GameObject _JoystickBG;
    public UISprite _Joystick1;
    public UISprite _Joystick2;


    public UILabel _FightButtonLab;
    public GameObject _FightButtonXL;
    public GameObject _FightButtonBG;
    public UISprite _FightButton1;
    public UISprite _FightButton2;

    /// <summary>
    /// Two root objects, each with a sprite button matched to it by name: _BaseRoot with _BaseBtn
    /// and _ControlRoot with _ControlBtn.
    /// </summary>
    public GameObject _BaseRoot;
    public GameObject _ControlRoot;
    public UISprite _BaseBtn;
    public UISprite _ControlBtn;

    public GameObject _ControlIcon;
    public GameObject _JoystickIcon;

    /// <summary>
    /// Each lookup key is the field's own name spelled exactly, so renaming a field here also means
    /// changing its key string to keep pointing at the same skin entry.
    /// </summary>
    public SetGameView(GameObject viewObj)
        : base(viewObj)
    {
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _tweenpos = _viewSkin.GetSingleProperty("_tweenpos") as TweenPosition;
        _musicbgSlider = _viewSkin.GetSingleProperty("_musicbgSlider") as UISlider;
        _musicbgbtn = _viewSkin.GetSingleProperty("_musicbgbtn") as GameObject;
        _musiclab = _viewSkin.GetSingleProperty("_musiclab") as UILabel;
        _musicsoundSlider = _viewSkin.GetSingleProperty("_musicsoundSlider") as UISlider;
        _musicsoundbtn = _viewSkin.GetSingleProperty("_musicsoundbtn") as GameObject;
        _musicsoundlab = _viewSkin.GetSingleProperty("_musicsoundlab") as UILabel;
        _tuisongSlider = _viewSkin.GetSingleProperty("_tuisongSlider") as UISlider;
        _tuisongbtn = _viewSkin.GetSingleProperty("_tuisongbtn") as GameObject;
        _tuisonglab = _viewSkin.GetSingleProperty("_tuisonglab") as UILabel;
        _volumebtn = _viewSkin.GetSingleProperty("_volumebtn") as GameObject;
        _volumeSlider = _viewSkin.GetSingleProperty("_volumeSlider") as UISlider;

        _VoiceLab = _viewSkin.GetSingleProperty("_VoiceLab") as UILabel;
        _VoiceXl = _viewSkin.GetSingleProperty("_VoiceXl") as GameObject;
        _VoiceBG = _viewSkin.GetSingleProperty("_VoiceBG") as GameObject;
        _Voicekq = _viewSkin.GetSingleProperty("_Voicekq") as UISprite;
        _Voicegb = _viewSkin.GetSingleProperty("_Voicegb") as UISprite;
        _Voicewifi = _viewSkin.GetSingleProperty("_Voicewifi") as UISprite;

        _InviteLab = _viewSkin.GetSingleProperty("_InviteLab") as UILabel;
        _InviteXL = _viewSkin.GetSingleProperty("_InviteXL") as GameObject;
        _InviteBG = _viewSkin.GetSingleProperty("_InviteBG") as GameObject;
        _Invite2 = _viewSkin.GetSingleProperty("_Invite2") as UISprite;
        _Invite3 = _viewSkin.GetSingleProperty("_Invite3") as UISprite;

        _FriendLab = _viewSkin.GetSingleProperty("_FriendLab") as UILabel;
        _FriendXL = _viewSkin.GetSingleProperty("_FriendXL") as GameObject;
        _FriendBG = _viewSkin.GetSingleProperty("_FriendBG") as GameObject;
        _Friend1 = _viewSkin.GetSingleProperty("_Friend1") as UISprite;
        _Friend2 = _viewSkin.GetSingleProperty("_Friend2") as UISprite;

        _ChatLab = _viewSkin.GetSingleProperty("_ChatLab") as UILabel;
        _ChatXL = _viewSkin.GetSingleProperty("_ChatXL") as GameObject;
        _ChatBG = _viewSkin.GetSingleProperty("_ChatBG") as GameObject;
        _Chat1 = _viewSkin.GetSingleProperty("_Chat1") as UISprite;
        _Chat2 = _viewSkin.GetSingleProperty("_Chat2") as UISprite;

        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
        _backLogin = _viewSkin.GetSingleProperty("_backLogin") as GameObject;
        _QQLab = _viewSkin.GetSingleProperty("_QQLab") as UILabel;
        _Vers = _viewSkin.GetSingleProperty("_Vers") as UILabel;

        _ShakeLab = _viewSkin.GetSingleProperty("_ShakeLab") as UILabel;
        _ShakeSlider = _viewSkin.GetSingleProperty("_ShakeSlider") as UISlider;
        _ShakeBtn = _viewSkin.GetSingleProperty("_ShakeBtn") as GameObject;

        _Box = _viewSkin.GetSingleProperty("_Box") as GameObject;
        _Box1 = _viewSkin.GetSingleProperty("_Box1") as GameObject;
        _JoystickLab = _viewSkin.GetSingleProperty("_JoystickLab") as UILabel;
        _JoystickXL = _viewSkin.GetSingleProperty("_JoystickXL") as GameObject;
        _JoystickBG = _viewSkin.GetSingleProperty("_JoystickBG") as GameObject;
        _Joystick1 = _viewSkin.GetSingleProperty("_Joystick1") as UISprite;
        _Joystick2 = _viewSkin.GetSingleProperty("_Joystick2") as UISprite;

        _FightButtonLab = _viewSkin.GetSingleProperty("_FightButtonLab") as UILabel;
        _FightButtonXL = _viewSkin.GetSingleProperty("_FightButtonXL") as GameObject;
        _FightButtonBG = _viewSkin.GetSingleProperty("_FightButtonBG") as GameObject;
        _FightButton1 = _viewSkin.GetSingleProperty("_FightButton1") as UISprite;
        _FightButton2 = _viewSkin.GetSingleProperty("_FightButton2") as UISprite;

        _BaseRoot = _viewSkin.GetSingleProperty("_BaseRoot") as GameObject;
        _ControlRoot = _viewSkin.GetSingleProperty("_ControlRoot") as GameObject;
        _BaseBtn = _viewSkin.GetSingleProperty("_BaseBtn") as UISprite;
        _ControlBtn = _viewSkin.GetSingleProperty("_ControlBtn") as UISprite;
        _ControlIcon = _viewSkin.GetSingleProperty("_ControlIcon") as GameObject;
        _JoystickIcon = _viewSkin.GetSingleProperty("_JoystickIcon") as GameObject;
    }

    /// <summary>
    /// Only calls the base disposal.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
