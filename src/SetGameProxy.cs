using System;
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
    private Choice[] mChoices;

    /// <summary>A label, a drop-down button, its option panel and options, and what it sets.</summary>
    private class Choice
    {
        public UILabel lab;
        public GameObject bg;
        public UISprite[] options;
        public string[] texts;
        public Func<int> get;
        public Action<int> set;

        public void Show()
        {
            int value = get();
            lab.text = texts[value];
            for (int i = 0; i < options.Length; i++)
            {
                options[i].spriteName = i == value ? TextData.SetGamePitchSpr : TextData.SetGameNoPitchSpr;
            }
        }
    }

    public override void OnInit(GameObject obj)
    {
        mView = new SetGameView(obj);
        SetGameView v = mSetGameView = mView as SetGameView;
        PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
        mChoices = new Choice[]
        {
            Add(v._VoiceLab, v._VoiceXl, v._VoiceBG, new[] { v._Voicekq, v._Voicegb, v._Voicewifi },
                new[] { TextData.SetGameMin, TextData.SetGameMax, TextData.SetGameVoiceWifi },
                () => PlayerPrefs.GetInt("SetVoice", 0), i => PlayerPrefs.SetInt("SetVoice", i)),
            Add(v._JoystickLab, v._JoystickXL, v._JoystickBG, new[] { v._Joystick1, v._Joystick2 },
                new[] { TextData.Joystick1, TextData.Joystick2 },
                () => GameConfig.GameJoystickType == GameConfig.JoystickType.Fixed ? 0 : 1,
                i => { GameConfig.GameJoystickType = i == 0 ? GameConfig.JoystickType.Fixed : GameConfig.JoystickType.Free; PlayerPrefs.SetInt("SetJoystick", i); }),
            Add(v._FightButtonLab, v._FightButtonXL, v._FightButtonBG, new[] { v._FightButton1, v._FightButton2 },
                new[] { TextData.Left, TextData.Right },
                () => (int)GameConfig.GameFightButtonType,
                i => { GameConfig.GameFightButtonType = (GameConfig.FightButtonType)i; PlayerPrefs.SetInt("SetFightButton", i); }),
            Add(v._InviteLab, v._InviteXL, v._InviteBG, new[] { v._Invite2, v._Invite3 },
                new[] { TextData.Invite2, TextData.Invite3 },
                () => player.SetTeam ? 0 : 1, i => SendSwitch(PsSwitchType.TEAM, player.SetTeam = i == 0)),
            Add(v._FriendLab, v._FriendXL, v._FriendBG, new[] { v._Friend1, v._Friend2 },
                new[] { TextData.Friend1, TextData.Friend2 },
                () => player.SetGameFriends ? 0 : 1, i => SendSwitch(PsSwitchType.FRIEND, player.SetGameFriends = i == 0)),
            Add(v._ChatLab, v._ChatXL, v._ChatBG, new[] { v._Chat1, v._Chat2 },
                new[] { TextData.Chat1, TextData.Chat2 },
                () => player.SetChat ? 1 : 0, i => SendSwitch(PsSwitchType.CHAT, player.SetChat = i == 1)),
        };
        EventDelegate.Add(v._musicbgSlider.onChange, OnMusicChange);
        EventDelegate.Add(v._musicsoundSlider.onChange, OnSoundChange);
        UIEventListener.Get(v._musicbgbtn).onClick += delegate { Toggle(v._musicbgSlider); };
        UIEventListener.Get(v._musicsoundbtn).onClick += delegate { Toggle(v._musicsoundSlider); };
        UIEventListener.Get(v._tuisongbtn).onClick += delegate { SetFlag("SetPush", v._tuisongSlider, v._tuisonglab, PlayerPrefs.GetInt("SetPush", 1) == 0); };
        UIEventListener.Get(v._ShakeBtn).onClick += delegate { player.CanShake = !player.CanShake; SetFlag("SetShake", v._ShakeSlider, v._ShakeLab, player.CanShake); };
        UIEventListener.Get(v._BaseBtn.gameObject).onClick += delegate { ShowRoot(true); };
        UIEventListener.Get(v._ControlBtn.gameObject).onClick += delegate { ShowRoot(false); };
        UIEventListener.Get(v._exit).onClick += OnClickExit;
        UIEventListener.Get(v._backLogin).onClick += OnClickBackLogin;
        OnOpen();
    }

    private Choice Add(UILabel lab, GameObject xl, GameObject bg, UISprite[] options, string[] texts, Func<int> get, Action<int> set)
    {
        Choice choice = new Choice { lab = lab, bg = bg, options = options, texts = texts, get = get, set = set };
        UIEventListener.Get(xl).onClick += delegate { bg.SetActive(!bg.activeSelf); };
        for (int i = 0; i < options.Length; i++)
        {
            int index = i;
            UIEventListener.Get(options[i].gameObject).onClick += delegate
            {
                Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
                choice.set(index);
                bg.SetActive(false);
                choice.Show();
            };
        }
        return choice;
    }

    public override void OnOpen()
    {
        SetGameView v = mSetGameView;
        v._musicbgSlider.value = Singleton<AudioManager>.Instance.MusicVolume;
        v._musicsoundSlider.value = Singleton<AudioManager>.Instance.SoundVolume;
        OnMusicChange();
        OnSoundChange();
        SetFlag("SetPush", v._tuisongSlider, v._tuisonglab, PlayerPrefs.GetInt("SetPush", 1) == 1);
        SetFlag("SetShake", v._ShakeSlider, v._ShakeLab, Singleton<PlayerInfoManager>.Instance.CanShake);
        ShowChoices();
        v._Vers.text = "版本: " + GameConfig.CurGameVersion;
        ShowRoot(true);
        base.OnOpen();
    }

    private void ShowChoices()
    {
        foreach (Choice choice in mChoices)
        {
            choice.bg.SetActive(false);
            choice.Show();
        }
    }

    private void ShowRoot(bool baseRoot)
    {
        mSetGameView._BaseRoot.SetActive(baseRoot);
        mSetGameView._ControlRoot.SetActive(!baseRoot);
        mSetGameView._BaseBtn.spriteName = baseRoot ? TextData.SetGamePitchSpr : TextData.SetGameNoPitchSpr;
        mSetGameView._ControlBtn.spriteName = baseRoot ? TextData.SetGameNoPitchSpr : TextData.SetGamePitchSpr;
    }

    private void OnMusicChange()
    {
        float value = mSetGameView._musicbgSlider.value;
        Singleton<AudioManager>.Instance.MusicVolume = value;
        mSetGameView._musiclab.text = value > 0 ? TextData.SetGameMin : TextData.SetGameMax;
    }

    private void OnSoundChange()
    {
        float value = mSetGameView._musicsoundSlider.value;
        Singleton<AudioManager>.Instance.SoundVolume = value;
        mSetGameView._musicsoundlab.text = value > 0 ? TextData.SetGameMin : TextData.SetGameMax;
    }

    private static void Toggle(UISlider slider)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        slider.value = slider.value > 0 ? 0f : 1f;
    }

    private static void SetFlag(string key, UISlider slider, UILabel lab, bool on)
    {
        PlayerPrefs.SetInt(key, on ? 1 : 0);
        slider.value = on ? 1f : 0f;
        lab.text = on ? TextData.SetGameMin : TextData.SetGameMax;
    }

    private static void SendSwitch(PsSwitchType type, bool status)
    {
        Singleton<NetMessageSendManager>.Instance.SendRoleSetting(type, status);
    }

    private void OnClickBackLogin(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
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
