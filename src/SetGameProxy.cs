/*
 * Runs the settings screen. OnInit builds six parallel arrays for the drop-downs and hooks up
 * every control. OnOpen then loads the sliders from AudioManager, the push and shake flags, and
 * each drop-down's current choice. GetChoice and SetChoice map each drop-down index to where its
 * value lives: PlayerPrefs, GameConfig, or a PlayerInfoManager flag that is also sent to the
 * server. ShowChoice reads the value back to draw the label and highlight. OnClose saves
 * PlayerPrefs, and OnDestroy goes through OnClose too, so the choices are written before the view
 * goes away.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Settings. Music and sound volume (sliders; their buttons switch them on or off), shaking and
/// pushes apply at once and are kept in PlayerPrefs, as are voice, joystick and fight-button
/// choices; invites, friends and chat permissions are the role's switches on the server
/// (CgRoleSettingChange, answered by GcRoleSettingInfo 1011).
/// </summary>
public class SetGameProxy : BaseViewProxy
{
    private SetGameView mSetGameView;
    // The drop-downs, by index: voice, joystick, fight button, invites, friends, chat. Each has a
    // label, a button that opens its option panel, the panel, its options and their texts.
    private UILabel[] mLabs;
    /// <summary>
    /// mLabs, mXls, mBgs, mOptions and mTexts must keep the same order. Each mTexts row must have
    /// as many entries as its mOptions row, because ShowChoice indexes the text with the option's
    /// position.
    /// </summary>
    private GameObject[] mXls;
    private GameObject[] mBgs;
    private UISprite[][] mOptions;
    private string[][] mTexts;

    public override void OnInit(GameObject obj)
    {
        mView = new SetGameView(obj);
        mSetGameView = mView as SetGameView;
        SetGameView v = mSetGameView;
        mLabs = new UILabel[] { v._VoiceLab, v._JoystickLab, v._FightButtonLab, v._InviteLab, v._FriendLab, v._ChatLab };
        mXls = new GameObject[] { v._VoiceXl, v._JoystickXL, v._FightButtonXL, v._InviteXL, v._FriendXL, v._ChatXL };
        mBgs = new GameObject[] { v._VoiceBG, v._JoystickBG, v._FightButtonBG, v._InviteBG, v._FriendBG, v._ChatBG };
        mOptions = new UISprite[][]
        {
            new UISprite[] { v._Voicekq, v._Voicegb, v._Voicewifi },
            new UISprite[] { v._Joystick1, v._Joystick2 },
            new UISprite[] { v._FightButton1, v._FightButton2 },
            new UISprite[] { v._Invite2, v._Invite3 },
            new UISprite[] { v._Friend1, v._Friend2 },
            new UISprite[] { v._Chat1, v._Chat2 }
        };
        mTexts = new string[][]
        {
            new string[] { TextData.SetGameMin, TextData.SetGameMax, TextData.SetGameVoiceWifi },
            new string[] { TextData.Joystick1, TextData.Joystick2 },
            new string[] { TextData.Left, TextData.Right },
            new string[] { TextData.Invite2, TextData.Invite3 },
            new string[] { TextData.Friend1, TextData.Friend2 },
            new string[] { TextData.Chat1, TextData.Chat2 }
        };
        // One click handler serves all toggles and one serves all options; the handlers find the
        // index by searching the arrays.
        for (int i = 0; i < mXls.Length; i++)
        {
            UIEventListener.Get(mXls[i]).onClick += OnClickXl;
            for (int j = 0; j < mOptions[i].Length; j++)
            {
                UIEventListener.Get(mOptions[i][j].gameObject).onClick += OnClickOption;
            }
        }
        EventDelegate.Add(v._musicbgSlider.onChange, OnMusicChange);
        EventDelegate.Add(v._musicsoundSlider.onChange, OnSoundChange);
        UIEventListener.Get(v._musicbgbtn).onClick += OnClickMusic;
        UIEventListener.Get(v._musicsoundbtn).onClick += OnClickSound;
        UIEventListener.Get(v._tuisongbtn).onClick += OnClickPush;
        UIEventListener.Get(v._ShakeBtn).onClick += OnClickShake;
        UIEventListener.Get(v._BaseBtn.gameObject).onClick += OnClickBase;
        UIEventListener.Get(v._ControlBtn.gameObject).onClick += OnClickControl;
        UIEventListener.Get(v._exit).onClick += OnClickExit;
        UIEventListener.Get(v._backLogin).onClick += OnClickBackLogin;
        // The screen fills itself as soon as it is made.
        OnOpen();
    }

    /// <summary>The option a drop-down shows as chosen.</summary>
    private int GetChoice(int index)
    {
        PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
        switch (index)
        {
            case 0:
                // Voice has three options, so values 0 to 2 are valid here.
                return PlayerPrefs.GetInt("SetVoice", 0);
            case 1:
                if (GameConfig.GameJoystickType == GameConfig.JoystickType.Fixed)
                {
                    return 0;
                }
                return 1;
            case 2:
                // Relies on the enum values matching option positions 0 and 1.
                return (int)GameConfig.GameFightButtonType;
            case 3:
                // Invites and friends map true to 0, but chat maps true to 1. SetChoice uses the
                // same mapping, so a pick reads back as the same option.
                if (player.SetTeam)
                {
                    return 0;
                }
                return 1;
            case 4:
                if (player.SetGameFriends)
                {
                    return 0;
                }
                return 1;
            // Also covers index 5, the chat drop-down.
            default:
                if (player.SetChat)
                {
                    return 1;
                }
                return 0;
        }
    }

    /// <summary>Applies option value of drop-down index and keeps it.</summary>
    private void SetChoice(int index, int value)
    {
        PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
        switch (index)
        {
            case 0:
                PlayerPrefs.SetInt("SetVoice", value);
                break;
            case 1:
                if (value == 0)
                {
                    GameConfig.GameJoystickType = GameConfig.JoystickType.Fixed;
                }
                else
                {
                    GameConfig.GameJoystickType = GameConfig.JoystickType.Free;
                }
                // Joystick and fight button are applied to GameConfig at once and also stored.
                // Voice is only stored.
                PlayerPrefs.SetInt("SetJoystick", value);
                break;
            case 2:
                GameConfig.GameFightButtonType = (GameConfig.FightButtonType)value;
                PlayerPrefs.SetInt("SetFightButton", value);
                break;
            case 3:
                player.SetTeam = value == 0;
                // The server switch is sent on every pick, even when the value is unchanged.
                SendSwitch(PsSwitchType.TEAM, player.SetTeam);
                break;
            case 4:
                player.SetGameFriends = value == 0;
                SendSwitch(PsSwitchType.FRIEND, player.SetGameFriends);
                break;
            default:
                player.SetChat = value == 1;
                SendSwitch(PsSwitchType.CHAT, player.SetChat);
                break;
        }
    }

    private void ShowChoice(int index)
    {
        int value = GetChoice(index);
        // For example, a stored voice value of 2 shows the third text and highlights the third
        // option.
        mLabs[index].text = mTexts[index][value];
        for (int i = 0; i < mOptions[index].Length; i++)
        {
            if (i == value)
            {
                mOptions[index][i].spriteName = TextData.SetGamePitchSpr;
            }
            else
            {
                mOptions[index][i].spriteName = TextData.SetGameNoPitchSpr;
            }
        }
    }

    private void OnClickXl(GameObject go)
    {
        // Finds which drop-down's button was clicked, then shows or hides its option panel.
        int index = System.Array.IndexOf(mXls, go);
        mBgs[index].SetActive(!mBgs[index].activeSelf);
    }

    private void OnClickOption(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        for (int i = 0; i < mOptions.Length; i++)
        {
            for (int j = 0; j < mOptions[i].Length; j++)
            {
                if (mOptions[i][j].gameObject == go)
                {
                    // The choice is written before ShowChoice reads it back, so the label shows
                    // the new value. The panel closes after the pick.
                    SetChoice(i, j);
                    mBgs[i].SetActive(false);
                    ShowChoice(i);
                    return;
                }
            }
        }
    }

    private void OnClickMusic(GameObject go)
    {
        Toggle(mSetGameView._musicbgSlider);
    }

    private void OnClickSound(GameObject go)
    {
        Toggle(mSetGameView._musicsoundSlider);
    }

    private void OnClickPush(GameObject go)
    {
        // Passes the opposite of the stored flag, so each click flips it. For example, a stored 1
        // becomes false, and SetFlag writes 0.
        SetFlag("SetPush", mSetGameView._tuisongSlider, mSetGameView._tuisonglab, PlayerPrefs.GetInt("SetPush", 1) == 0);
    }

    private void OnClickShake(GameObject go)
    {
        PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
        // The player's flag is flipped first, then stored and drawn from its new value.
        player.CanShake = !player.CanShake;
        SetFlag("SetShake", mSetGameView._ShakeSlider, mSetGameView._ShakeLab, player.CanShake);
    }

    private void OnClickBase(GameObject go)
    {
        ShowRoot(true);
    }

    private void OnClickControl(GameObject go)
    {
        ShowRoot(false);
    }

    public override void OnOpen()
    {
        SetGameView v = mSetGameView;
        // The sliders are loaded from AudioManager, and the change handlers are called directly so
        // the labels match before the screen shows.
        v._musicbgSlider.value = Singleton<AudioManager>.Instance.MusicVolume;
        v._musicsoundSlider.value = Singleton<AudioManager>.Instance.SoundVolume;
        OnMusicChange();
        OnSoundChange();
        // Push counts as on when nothing has been stored yet.
        SetFlag("SetPush", v._tuisongSlider, v._tuisonglab, PlayerPrefs.GetInt("SetPush", 1) == 1);
        SetFlag("SetShake", v._ShakeSlider, v._ShakeLab, Singleton<PlayerInfoManager>.Instance.CanShake);
        ShowChoices();
        v._Vers.text = "版本: " + GameConfig.CurGameVersion;
        // Every open starts on the base tab.
        ShowRoot(true);
        base.OnOpen();
    }

    private void ShowChoices()
    {
        for (int i = 0; i < mBgs.Length; i++)
        {
            mBgs[i].SetActive(false);
            ShowChoice(i);
        }
    }

    private void ShowRoot(bool baseRoot)
    {
        mSetGameView._BaseRoot.SetActive(baseRoot);
        mSetGameView._ControlRoot.SetActive(!baseRoot);
        if (baseRoot)
        {
            mSetGameView._BaseBtn.spriteName = TextData.SetGamePitchSpr;
            mSetGameView._ControlBtn.spriteName = TextData.SetGameNoPitchSpr;
        }
        else
        {
            mSetGameView._BaseBtn.spriteName = TextData.SetGameNoPitchSpr;
            mSetGameView._ControlBtn.spriteName = TextData.SetGamePitchSpr;
        }
    }

    private void OnMusicChange()
    {
        float value = mSetGameView._musicbgSlider.value;
        Singleton<AudioManager>.Instance.MusicVolume = value;
        if (value > 0)
        {
            mSetGameView._musiclab.text = TextData.SetGameMin;
        }
        else
        {
            mSetGameView._musiclab.text = TextData.SetGameMax;
        }
    }

    private void OnSoundChange()
    {
        float value = mSetGameView._musicsoundSlider.value;
        Singleton<AudioManager>.Instance.SoundVolume = value;
        if (value > 0)
        {
            mSetGameView._musicsoundlab.text = TextData.SetGameMin;
        }
        else
        {
            mSetGameView._musicsoundlab.text = TextData.SetGameMax;
        }
    }

    private static void Toggle(UISlider slider)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Any volume above 0 drops to 0, and 0 jumps to full.
        if (slider.value > 0)
        {
            slider.value = 0f;
        }
        else
        {
            slider.value = 1f;
        }
    }

    /// <summary>
    /// Writes the flag to PlayerPrefs as 1 or 0 and moves the slider to the same end; the label
    /// text follows the flag.
    /// </summary>
    private static void SetFlag(string key, UISlider slider, UILabel lab, bool on)
    {
        if (on)
        {
            PlayerPrefs.SetInt(key, 1);
            slider.value = 1f;
            lab.text = TextData.SetGameMin;
        }
        else
        {
            PlayerPrefs.SetInt(key, 0);
            slider.value = 0f;
            lab.text = TextData.SetGameMax;
        }
    }

    private static void SendSwitch(PsSwitchType type, bool status)
    {
        Singleton<NetMessageSendManager>.Instance.SendRoleSetting(type, status);
    }

    private void OnClickBackLogin(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // All connections are closed before the login scene loads.
        CommunicationCenter.Instance.CloseAllConnection();
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<LoginScene>("PreloadScene");
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SetGame);
    }

    public override void OnClose()
    {
        // Writes the PlayerPrefs changes made while the screen was open.
        PlayerPrefs.Save();
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mSetGameView = null;
    }
}
