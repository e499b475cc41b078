/*
 * Runs the name dialog for both first-time character creation and later renames. It sizes the
 * backgrounds, picks the gender and price widgets from the player's state, and sends name requests
 * to the server. Replies come back through ChangeNameViewData, which turns message ids into events
 * that RandomNameLabel and IsStandardName listen for while the dialog is open. OnInit must run
 * first: it builds the view and caches the panel that OnOpen reads, and OnOpen registers the
 * handlers and listeners that OnClose and OnDestroy later remove. On a successful reply a new
 * player either enters the main scene or starts a guide, while a rename closes the dialog.
 */
using UnityEngine;
using System;
using Protocol;
using FrameBase;

public class ChangeNameProxy : BaseViewProxy
{
    ChangeNameView mChangeNameView;
    ChangeNameViewData mChangeNameViewData;
    /// <summary>
    /// Panel of this dialog; OnOpen sets its depth above the pop-ups already shown.
    /// </summary>
    UIPanel thisPanel;
    /// <summary>
    /// Keeps the full random name from the last reply, even when the input shows a shortened one.
    /// </summary>
    string RanDomName = string.Empty;
    Vector3 NoIsNew = new Vector3(-4, 2, 0);
    public ChangeNameProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new ChangeNameView(obj);
        mChangeNameView = mView as ChangeNameView;
        mChangeNameViewData = new ChangeNameViewData();
        // Screen pixels times this scale give the size in UI units, and CeilToInt rounds up: 1080
        // × 1.5 gives 1620, and 1001 × 1.5 = 1501.5 becomes 1502, so the background leaves no
        // uncovered strip.
        float scalePre = FrameBase.UIManager.Instance.GetScalePre();
        mChangeNameView._bg.height = Mathf.CeilToInt(Screen.height * scalePre);
        mChangeNameView._bg.width = Mathf.CeilToInt(Screen.width * scalePre);
        mChangeNameView._bg.transform.localScale = Vector3.one;

        mChangeNameView._bgTex.height = Mathf.CeilToInt(Screen.height * scalePre);
        mChangeNameView._bgTex.width = Mathf.CeilToInt(Screen.width * scalePre);
        mChangeNameView._bgTex.transform.localScale = Vector3.one;

        UIEventListener.Get(mChangeNameView.RandomNameBtn).onClick += OnClickRandomNameBtn;
        UIEventListener.Get(mChangeNameView.SureChangeNameBtn.gameObject).onClick += OnClickSureChangeNameBtn;
        UIEventListener.Get(mChangeNameView.exitchangenamebtn).onClick += OnClickexitchangenamebtn;
        UIEventListener.Get(mChangeNameView.BoyBtn).onClick += OnClickBoyBtn;
        UIEventListener.Get(mChangeNameView.GirlBtn).onClick += OnClickGirlBtn;
        // Cached before OnOpen runs, since OnOpen sets this panel's depth and would throw on a
        // null panel.
        thisPanel = mChangeNameView.gameObject.GetComponent<UIPanel>();
        OnOpen();
    }
    /// <summary>
    /// Only moves the highlight; the sex is read from BoySpr later, when a name is confirmed or a
    /// random name is requested.
    /// </summary>
    void OnClickBoyBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        mChangeNameView.BoySpr.SetActive(true);
        mChangeNameView.GirlSpr.SetActive(false);
    }
    void OnClickGirlBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        mChangeNameView.BoySpr.SetActive(false);
        mChangeNameView.GirlSpr.SetActive(true);
    }
    /// <summary>
    /// Exit button; OnOpen shows it only in the rename layout, never for a new player.
    /// </summary>
    void OnClickexitchangenamebtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.UIManager.Instance.CloseUI(UI_SkinID.UI_ChangeName);
    }
    /// <summary>
    /// Confirm callback of the paid-rename prompt: it closes the prompt, then sends the typed name
    /// with the stored face and sex, so a paid rename keeps both.
    /// </summary>
    void SendSureName()
    {
        PopNotProxy.Instance.OnClose();
        NetMessageSendManager.Instance.SendPlayerChangeName(GameConfig.roleId, mChangeNameView.NameLab.value, PlayerInfoManager.Instance.Face, PlayerInfoManager.Instance.Sex);
    }
    /// <summary>
    /// Accepts a name whose checked length is 1 to 6; a result of -1 or 0 shows the empty-name tip
    /// and more than 6 the too-long tip, each hidden later by HideTips.
    /// </summary>
    void OnClickSureChangeNameBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        int strlenth = ChectUpString.Intance.ChectBlankStrToByteLength(mChangeNameView.NameLab.value);
        if (strlenth <= 6 && strlenth > 0)
        {
            // Picked before the branch, but only the new-player request sends it; renames send the
            // stored face.
            string face = FaceManager.Instance.RandomFace();
            // A new player sets the sex from the highlight and sends at once; a rename is free
            // unless the price widget is showing.
            if (PlayerInfoManager.Instance.IsNew)
            {
                if (mChangeNameView.BoySpr.activeInHierarchy)
                {
                    PlayerInfoManager.Instance.Sex = 1;
                }
                else
                {
                    PlayerInfoManager.Instance.Sex = 0;
                }
                NetMessageSendManager.Instance.SendPlayerChangeName(GameConfig.roleId, mChangeNameView.NameLab.value, face, PlayerInfoManager.Instance.Sex);
            }
            else
            {
                if (mChangeNameView.RMBSpr.activeInHierarchy)
                {
                    // The shown price text is parsed as the cost: with 50 diamonds and a price of
                    // 30 the prompt opens, while a price of 60 shows only the shortage tip.
                    if (PlayerInfoManager.Instance.Diamond >= int.Parse(mChangeNameView.RMBValue.text))
                    {

                        // Nothing is sent here; the request goes out only when the prompt's
                        // confirm button calls SendSureName.
                        PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, "是否以" + mChangeNameView.RMBValue.text + "点券更改名字", new PopNotProxy.Action(SendSureName), null);
                    }
                    else
                    {
                        TipsProxy.Instance.SetData("点券不足");
                    }
                }
                else
                {
                    // The gender buttons are hidden on a rename, so the highlight's own state, set
                    // from the stored sex in OnOpen, is read.
                    if (mChangeNameView.BoySpr.activeSelf)
                    {
                        PlayerInfoManager.Instance.Sex = 1;
                    }
                    else
                    {
                        PlayerInfoManager.Instance.Sex = 0;
                    }
                    NetMessageSendManager.Instance.SendPlayerChangeName(GameConfig.roleId, mChangeNameView.NameLab.value, PlayerInfoManager.Instance.Face, PlayerInfoManager.Instance.Sex);
                }

            }
        }
        else if (strlenth == -1 || strlenth == 0)
        {
            mChangeNameView.Tips.SetActive(true);
            mChangeNameView.TipsLab.text = TextData.Name_To_NO;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, new TimeAction(HideTips));
        }
        else if (strlenth > 6)
        {
            mChangeNameView.Tips.SetActive(true);
            mChangeNameView.TipsLab.text = TextData.Name_To_Long;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, new TimeAction(HideTips));
        }
    }
    /// <summary>
    /// Timer callback scheduled by each tip path; it hides the tip and removes its own timer entry
    /// by building a matching TimeAction.
    /// </summary>
    void HideTips()
    {
        mChangeNameView.Tips.SetActive(false);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(HideTips));
    }
    /// <summary>
    /// Before any rename (Changename 0) the sex comes from the highlight, so a new player's choice
    /// shapes the name; after that the stored sex is used.
    /// </summary>
    void OnClickRandomNameBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        string id = GameConfig.roleId;
        if (PlayerInfoManager.Instance.Changename == 0)
        {
            int sex = 0;
            if (mChangeNameView.BoySpr.activeInHierarchy)
            {
                sex = 1;
            }
            NetMessageSendManager.Instance.SendPlayerRandomName(id, sex);
        }
        else
        {
            NetMessageSendManager.Instance.SendPlayerRandomName(id, PlayerInfoManager.Instance.Sex);
        }       
    }
    /// <summary>
    /// Reply handler for a random name: names up to 6 characters fill the input as they are, and
    /// longer ones show only their first 5, so a 7-character name shows characters 0 to 4 while
    /// RanDomName keeps all 7.
    /// </summary>
    void RandomNameLabel(object obj)
    {
        GcRoleNameRandom nameRandom = obj as GcRoleNameRandom;
        if (nameRandom.name.Length <= 6)
        {
            mChangeNameView.NameLab.value = nameRandom.name;
            RanDomName = nameRandom.name;
        }
        else
        {
            mChangeNameView.NameLab.value = nameRandom.name.Substring(0, 5);
            RanDomName = nameRandom.name;
        }
    }
    /// <summary>
    /// Callback passed to SendCreateRole; its reply is not acted on.
    /// </summary>
    void OnSendCreateHttpOver(string data)
    {

    }
    /// <summary>
    /// Reply handler for a name change. Error code 1 copies the server's name, face and sex into
    /// the player record and reports the role over HTTP; 2 and 3 show the Name_Repeate and
    /// Name_Forbidden_Character tips. Any other code changes nothing.
    /// </summary>
    void IsStandardName(object obj)
    {
        GcRoleNameChange nameChange = obj as GcRoleNameChange;
        if (nameChange.errorCode == 1)
        {
            // The success toast appears only while the gender buttons are inactive, which is the
            // rename layout.
            if (!mChangeNameView.BoyBtn.activeInHierarchy)
            {
                TipsProxy.Instance.SetData("恭喜改名成功");
            }
            PlayerInfoManager.Instance.Name = nameChange.name;
            PlayerInfoManager.Instance.Face = nameChange.face;
            PlayerInfoManager.Instance.Sex = nameChange.sex;
            mChangeNameView.NameLab.value = PlayerInfoManager.Instance.Name;
            HttpManager.Instance.SendCreateRole(OnSendCreateHttpOver);
            // The player is flagged as no longer new before moving on, so later opens of this
            // dialog take the rename layout.
            if (PlayerInfoManager.Instance.IsNew)
            {
                AndroidPlatform._intance.SetExtraData(2, PlayerInfoManager.Instance.RoleId, PlayerInfoManager.Instance.Name, "1", GameConfig.serverID, "官方服务器", TimeUtil.GetCurrentTimeUnix().ToString(), (int)PlayerInfoManager.Instance.Money);
                PlayerInfoManager.Instance.IsNew = false;
                // With the TimeLimitGuide done the player goes straight to the main scene;
                // otherwise resources are reloaded if GameConfig.isUpdate is set, and that guide
                // is opened.
                if (GuideDefine.CheckGuideIsDone(GuideType.TimeLimitGuide))
                {
                    FrameBase.GameSceneManager.Instance.EnterScene<MainScene>(ScenceID.MainScene.ToString());
                }
                else
                {
                    // The flag is cleared after the reload, so each setting of it triggers one
                    // reload.
                    if (GameConfig.isUpdate)
                    {
                        ResourceManager.Instance.ForceClearAllAssetBundle();
                        ResourceManager.Instance.InitManifest();
                        ResourceManager.Instance.LoadGameNeedResources();
                        ResourceManager.Instance.InitShader();      //初始化着色器
                        GameConfig.isUpdate = false;
                    }
                    GuideDefine.OpenGuide(GuideType.TimeLimitGuide);        //人物创建完成之后，开始第一个动质的引导
                }
            }
            else {
                FrameBase.UIManager.Instance.CloseUI(UI_SkinID.UI_ChangeName);
            }
        }   
        else if (nameChange.errorCode == 2)
        {
            mChangeNameView.Tips.SetActive(true);
            mChangeNameView.TipsLab.text = TextData.Name_Repeate;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, new TimeAction(HideTips));
        }
        else if (nameChange.errorCode == 3)
        {
            mChangeNameView.Tips.SetActive(true);
            mChangeNameView.TipsLab.text = TextData.Name_Forbidden_Character;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, new TimeAction(HideTips));
        }
    }
  
    /// <summary>
    /// Sets the layout from the player's state on every open, registers the reply handlers and
    /// listeners, and asks for a first random name with the stored sex.
    /// </summary>
    public override void OnOpen()
    {
        // Three above the current pop-up depth, so the dialog draws over pop-ups already open.
        thisPanel.depth = FrameBase.UIManager.Instance.GetShowPopUIDepth() + 3;
        // A new player starts with the boy highlight; otherwise the stored sex decides, with 1
        // meaning boy.
        bool isBoy = PlayerInfoManager.Instance.IsNew || PlayerInfoManager.Instance.Sex == 1;
        mChangeNameView.BoySpr.SetActive(isBoy);
        mChangeNameView.GirlSpr.SetActive(!isBoy);
        mChangeNameViewData.RegistMessageHandler();
        FrameBase.EventManager.Instance.AddEventListener(GameEventDefine.Action_RandomName, RandomNameLabel);
        FrameBase.EventManager.Instance.AddEventListener(GameEventDefine.Action_ChangeName, IsStandardName);
        mChangeNameView.Tips.SetActive(false);

        if (PlayerInfoManager.Instance.IsNew)
        {
            mChangeNameView._bgTex.gameObject.SetActive(true);
            mChangeNameView.exitchangenamebtn.SetActive(false);
            mChangeNameView.BoyBtn.SetActive(true);
            mChangeNameView.GirlBtn.SetActive(true);
            mChangeNameView.SureChangeNameLab.gameObject.SetActive(true);
            mChangeNameView.SureChangeNameLab.text = "确定信息";
            mChangeNameView.RMBSpr.SetActive(false);
            mChangeNameView.RMBValue.gameObject.SetActive(false);
            /***创建角色播放音乐***/
            AudioManager.Instance.PlayAudio("FirstInGame");

        }
        else
        {
            mChangeNameView.exitchangenamebtn.SetActive(true);
            mChangeNameView._bgTex.gameObject.SetActive(false);
            // Split on ';', each entry is the price text for one rename count; the count indexes
            // this list, and counts past its end use the last entry.
            string[] str = SettingManager.Instance.GetValueByKey("freeNameNum").Split(';');
            // Changename picks the price: 1 shows the free label; with 4 entries, 2 or 3 show
            // str[2] or str[3], and 4 or 5 show str[3]. A count of 0 or less matches no branch, so
            // these widgets keep their earlier state.
            if (PlayerInfoManager.Instance.Changename == 1)
            {
                mChangeNameView.SureChangeNameLab.gameObject.SetActive(true);
                mChangeNameView.RMBSpr.SetActive(false);
                mChangeNameView.RMBValue.gameObject.SetActive(false);
                mChangeNameView.SureChangeNameLab.text = TextData.Free;
            }
            else if (PlayerInfoManager.Instance.Changename >= str.Length)
            {
                mChangeNameView.SureChangeNameLab.gameObject.SetActive(false);
                mChangeNameView.RMBSpr.SetActive(true);
                mChangeNameView.RMBValue.gameObject.SetActive(true);
                mChangeNameView.RMBValue.text = str[str.Length - 1];
            }
            else if (PlayerInfoManager.Instance.Changename > 1)
            {
                mChangeNameView.SureChangeNameLab.gameObject.SetActive(false);
                mChangeNameView.RMBSpr.SetActive(true);
                mChangeNameView.RMBValue.gameObject.SetActive(true);
                if (PlayerInfoManager.Instance.Changename == 1)
                {
                    mChangeNameView.RMBValue.text = TextData.Free;
                }
                else
                {
                    mChangeNameView.RMBValue.text = str[PlayerInfoManager.Instance.Changename];
                }
            }

        }
        NetMessageSendManager.Instance.SendPlayerRandomName(GameConfig.roleId, PlayerInfoManager.Instance.Sex);
        base.OnOpen();
    }

    /// <summary>
    /// Notifies listeners through Action_ChnageMenuInfo, then stops listening for replies; the
    /// message handlers stay registered until OnDestroy.
    /// </summary>
    public override void OnClose()
    {
        EventManager.Instance.DispachEvent(GameEventDefine.Action_ChnageMenuInfo, null);
        FrameBase.EventManager.Instance.RemoveEventListener(GameEventDefine.Action_RandomName, RandomNameLabel);
        FrameBase.EventManager.Instance.RemoveEventListener(GameEventDefine.Action_ChangeName, IsStandardName);
        base.OnClose();

    }
    /// <summary>
    /// Runs OnClose first so the event listeners are removed, then drops the message handlers and
    /// the view references.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mChangeNameViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mChangeNameView = null;
        mChangeNameViewData = null;
    }
}
