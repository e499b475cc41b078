/*
 * Drives the login screen from start-up through the version check, account login or registration,
 * and the handoff to the game socket, all by reacting to view clicks and global events. OnInit
 * sizes the view and registers event listeners, then fades in the logo. When the fade finishes it
 * runs the version check, and the check's result decides whether the login form shows, a platform
 * login starts, or a restart notice appears. A successful HTTP login stores the role info and
 * opens the room connection. The Connected state then sends the role-create message, whose reply
 * arrives at LoginSucessfunCallBack and saves the credentials. The shared fields mSendUserID and
 * errorInfo link the request senders to the error popups.
 */
using Communication;
using FrameBase;
using Protocol;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///   <para>注册登录界面</para>
/// </summary>
public class LoginViewProxy : BaseViewProxy
{
    private LoginView mLoginView = null;
    private LoginViewData mLoginViewData;
    private CommunicationCenter _cmCenter;
    /// <summary>
    /// Token received through Action_StartCheckVersion and sent as the user id, with an empty
    /// password, to the login URL.
    /// </summary>
    private string _thridToken;

    /// <summary>
    /// Maps each editor-server child name to its label text, which the URL builders use as the host
    /// part; it is filled only in builds other than Outer and ThirdSDK.
    /// </summary>
    private Dictionary<string, string> ServerList = new Dictionary<string, string>();

    /// <summary>
    /// Scale that turns the progress fraction into the effect's local x offset, so 0.5 moves it to
    /// x = 390.
    /// </summary>
    private int maxWidth=780;

    /// <summary>
    /// Set as soon as the progress effect load is requested, so repeated size updates before the
    /// async load finishes do not request it again.
    /// </summary>
    private bool CreatEffect65=false;
    private GameObject Effect65;
    /// <summary>
    /// Async-load callback for the start-up effect; if the view was already released before the
    /// load finished, the instance is hidden instead of parented.
    /// </summary>
    private void LoadEffect(GameObject obj, params object[] data)
    {
        if (obj == null)
            return;
        if (mLoginView == null)
        {
            obj.SetActive(false);
            return;
        }
        Transform _tr = obj.transform;
        _tr.SetParent(mLoginView._this.transform);
        _tr.localPosition = CommonUtil.V3Zero;
        _tr.localScale = CommonUtil.V3One;
    }
    /// <summary>
    /// Async-load callback for the progress-bar effect; data[0] is the parent transform and data[1]
    /// the boxed int renderer offset, as passed by ChangeUpdateSize.
    /// </summary>
    private void LoadEffect1(GameObject obj, params object[] data)
    {
        if (obj == null)
            return;
        if (mLoginView == null)
        {
            obj.SetActive(false);
            return;
        }
        // Effect65 is assigned only after the view check, so ChangeUpdateSize keeps treating the
        // effect as not loaded if the view is gone.
        Transform pTran = data[0] as Transform;
        this.Effect65 = obj;
        Transform _tr = obj.transform;
        _tr.SetParent(pTran.transform);
        _tr.localPosition = CommonUtil.V3Zero;
        _tr.localScale = CommonUtil.V3One;

        int childNum = _tr.childCount;
        Transform target;
        UIEffectQueue item;
        // Every direct child gets its own UIEffectQueue tied to the bar, so each renderer is
        // ordered relative to that widget using the same offset.
        int rendererOffset = (int)data[1];
        for (int i = 0; i < childNum; i++)
        {
            target = _tr.GetChild(i);
            item = target.gameObject.AddComponent<UIEffectQueue>();
            item.basewidget = pTran.gameObject;
            item.rendererOffset = rendererOffset;
        }
    }
    /// <summary>
    /// Runs once from the 0.5 s time event set in OnInit, issues the effect load, then unregisters
    /// itself.
    /// </summary>
    private void StartLoadEffect()
    {
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync("Q_Effect030", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(StartLoadEffect);
    }
    /// <summary>
    /// Builds the view and its data holder, registers the event listeners that OnClose removes, and
    /// shows the update area before any login UI.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        this._cmCenter = CommunicationCenter.Instance;
        this.mView = new LoginView(obj);

        this.mLoginViewData = new LoginViewData();
        this.mLoginView = this.mView as LoginView;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, StartLoadEffect);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_LoginSucessful, LoginSucessfunCallBack);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CheckVersion, CheckVersionOver);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.System_Action_ConnectState, OnConnectStateChange2);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangeUpdateState, ChangeUpdateState);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangeUpdateSize, ChangeUpdateSize);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_StartCheckVersion, ThridLogin);
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.BlackAudio, "bgm1");

        // Outer and ThirdSDK builds hide the server picker and never wire the form buttons, so
        // those modes log in only through the platform path.
        if (GameConfig._GameType == GameConfig.GameType.Outer || GameConfig._GameType == GameConfig.GameType.ThirdSDK)
        {
            mLoginView.editorServer.SetActive(false);
        }
        else
        {
            mLoginView.editorServer.SetActive(true);
            int countChild = mLoginView.editorServer.transform.childCount;
            // The saved key falls back to "0" when empty, so the first child is highlighted and
            // used by default.
            this.mServerKey = PlayerPrefs.GetString("editorServerKey");
            if (this.mServerKey == null || this.mServerKey.Length == 0)
            {
                this.mServerKey = "0";
            }
            for (int i = 0; i < countChild; i++)
            {
                // Child names serve as keys and their label texts as values; OnClickServer also
                // parses these names as child indices, so each name must be its sibling index.
                string key = mLoginView.editorServer.transform.GetChild(i).name;
                if(key.Equals(mServerKey))
                {
                    mLoginView.editorServer.transform.GetChild(i).GetComponent<UILabel>().color = Color.red;
                }
                string value = mLoginView.editorServer.transform.GetChild(i).GetComponent<UILabel>().text;
                UIEventListener.Get(mLoginView.editorServer.transform.GetChild(i).gameObject).onClick += OnClickServer;
                this.ServerList.Add(key, value);
            }
            UIEventListener.Get(mLoginView.rigisterCommitButton).onClick += OnClickRigisterCommitButton;
            UIEventListener.Get(mLoginView.rigisterButton).onClick += OnClickRigisterButton;
            UIEventListener.Get(mLoginView.start).onClick += OnClickStartButton;
            UIEventListener.Get(mLoginView.rigisterClose).onClick += OnClickRigisterButton;
            UIEventListener.Get(mLoginView.msgChoose).onClick += OnClickMsgChoose;
            UIEventListener.Get(mLoginView.msgClose).onClick += OnCloseMsgRoot;
            UIEventListener.Get(mLoginView.openMsgBtn).onClick += OnClickOpenMsgRoot;
        }

        float scal = SingletonExtendMono<UIManager>.Instance.GetScalePre();

        UISprite rigisterBg = mLoginView.rigisterBg;


        // Backgrounds are sized to the screen in UI units; for example a 1920x1080 screen with
        // scale 0.5 gives 960x540, and CeilToInt rounds any fraction up.
        int height = Mathf.CeilToInt((Screen.height * scal));
        mLoginView.bg.height = height;
        rigisterBg.height = height; 

        rigisterBg = mLoginView.rigisterBg;
        height = Mathf.CeilToInt((Screen.width * scal));
        mLoginView.bg.width = height;
        rigisterBg.width = height;

        this.mLoginView.rigisterBg.transform.localScale = Vector3.one;


        UISprite tgSprite = mLoginView._TG;
        height = Mathf.CeilToInt((Screen.width * scal));
        mLoginView.bg.width = height;
        tgSprite.width = height;



        // The login form stays hidden and the bar starts empty until CheckVersionOver decides what
        // to show.
        this.mLoginView.loginRoot.SetActive(false);
        this.mLoginView.bar.fillAmount = 0;
        this.mLoginView.updateRoot.SetActive(true);
        TweenAlpha logoTween = this.mLoginView._logo.gameObject.AddComponent<TweenAlpha>();
        logoTween.from = 0;
        logoTween.to = 1;
        logoTween.duration = 1;
        // The version check runs only after the logo fade ends; if it has already run this
        // session, the "no new version" path is taken immediately.
        if (!GameConfig.ReadlyCheckVersion)
        {
            logoTween.AddOnFinished(CheckVersion);
        }
        else
        {
            CheckVersionOver(false);
        }

        // The location is requested only when none is stored; the listener removes itself in
        // LocationCallBack after the first result.
        if (GameConfig.LocationPath == null || GameConfig.LocationPath.Length == 0)
        {
            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_LocationInfo, LocationCallBack);
            AndroidPlatform._intance.StartLocation();
        }
        this.mLoginView._Ver.gameObject.SetActive(false);
        this.OnOpen();
    }

    /// <summary>
    /// Background click used in ThirdSDK mode to retry the platform login; LogIn ignores it while a
    /// request is pending.
    /// </summary>
    private void OnClickbg( GameObject go)
    {
        this.LogIn();
    }
    /// <summary>
    /// Loads two UI fonts and asks each dynamic font to rasterise every character of the "chinese"
    /// text asset at size 35. It then starts the version check, whose result comes back through
    /// Action_CheckVersion.
    /// </summary>
    private void CheckVersion()
    {
        UnityEngine.Object res= SingletonExtendMono<ResourceManager>.Instance.LoadResources("YuHKTY", LoadType.Type_Font, TextData.Asset_Prefab);
        UIFont uiFont =(res as GameObject).GetComponent<UIFont>();
        Font font = uiFont.dynamicFont;

        TextAsset asset = SingletonExtendMono<ResourceManager>.Instance.LoadRes("chinese") as TextAsset;
        font.RequestCharactersInTexture(asset.ToString(), 35);


        res = SingletonExtendMono<ResourceManager>.Instance.LoadResources("YuSimHei", LoadType.Type_Font, TextData.Asset_Prefab);
        uiFont = (res as GameObject).GetComponent<UIFont>();
        font = uiFont.dynamicFont;
        font.RequestCharactersInTexture(asset.ToString(), 35);
        SingletonExtendMono<VersionCheckManager>.Instance.CheckVersion();
    }

    private void LocationCallBack(object obj)
    {
        GameConfig.LocationPath = obj as string;
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_LocationInfo);
    }
    
    /// <summary>
    /// Handles Action_StartCheckVersion by sending the platform token as the user id, with the
    /// receive panel shown until Handle closes it.
    /// </summary>
    private void ThridLogin(object obj)
    {
        this._thridToken = (string)obj;
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle);
        Singleton<HttpManager>.Instance.SendUserID(this._thridToken, string.Empty, this.GetServerLogin(),Handle);
    }

    private void ChangeUpdateState(object obj)
    {
        mLoginView.updateLabel.text = (string)obj;
    }

    /// <summary>
    /// Receives the download fraction as a boxed float. The bar is revealed on first use, the
    /// moving effect is requested once the fraction passes 0.1, and it follows the fill after it
    /// loads.
    /// </summary>
    private void ChangeUpdateSize(object obj)
    {
        if (!mLoginView.bar.gameObject.activeInHierarchy)
        {
            mLoginView.bar.gameObject.SetActive(true);
        }
        float per = (float)obj;

        if (Effect65 == null)
        {
            if (per > 0.1f && !CreatEffect65)
            {
                CreatEffect65 = true;
                SingletonExtendMono<ResourceManager>.Instance.
                    NewLoadResourcesAndInstanceAsync("Q_Effect065", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, this.mLoginView.bar.transform,1);
            }
        }
        else
        {
            if (per > 0.1f)
            {
                // The effect's x tracks the fill; for example per = 0.25 places it at 0.25 * 780 =
                // 195.
                Effect65.transform.localPosition = new Vector3(per * this.maxWidth, 0, 0);
            }
        }
        mLoginView.bar.fillAmount =per;
    }

    /// <summary>
    /// Highlights the clicked server in red and the previous one in black, using the key as a child
    /// index. The 外网 entry switches the build to Outer mode; any other entry switches it to
    /// InnerLinkMode.
    /// </summary>
    private void OnClickServer(GameObject obj)
    {
        mLoginView.editorServer.transform.GetChild(int.Parse(mServerKey)).GetComponent<UILabel>().color = Color.black;
        mServerKey = obj.name;
        if(mServerKey.Equals("外网"))
        {
            GameConfig._GameType = GameConfig.GameType.Outer;
        }else
        {
            GameConfig._GameType = GameConfig.GameType.InnerLinkMode;
        }
        mLoginView.editorServer.transform.GetChild(int.Parse(mServerKey)).GetComponent<UILabel>().color = Color.red;
    }

    

    /// <summary>
    /// The agreement text is loaded from the "user" resource only when the label is empty, so it is
    /// read once.
    /// </summary>
    private void OnClickOpenMsgRoot(GameObject obj)
    {
        if(mLoginView.msgInfo.text.Length==0)
        {
            mLoginView.msgInfo.text = Resources.Load<TextAsset>("user").ToString();
        }
        mLoginView.msgRoot.SetActive(true);
    }

    private void OnCloseMsgRoot(GameObject obj)
    {
        mLoginView.msgRoot.SetActive(false);
    }

    /// <summary>
    /// Toggles the agreement flag that OnClickRigisterCommitButton requires, and shows the tick
    /// icon to match.
    /// </summary>
    private void OnClickMsgChoose(GameObject obj)
    {
        mRigisterArgee = !mRigisterArgee;
        if (mRigisterArgee)
        {
            mLoginView.msgIcon.gameObject.SetActive(true);
        }else
        {
            mLoginView.msgIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Swaps between the login and register panels. Entering register saves the typed login id, and
    /// leaving restores it. Register always opens with the agreement ticked and the mismatch label
    /// hidden.
    /// </summary>
    private void OnClickRigisterButton(GameObject obj)
    {
        if(mRigisterPanel)
        {
            mLoginView.loginRoot.SetActive(true);
            mLoginView.rigisterRoot.SetActive(false);
            mLoginView.userIdInput.value = this.mLoginUserID;
        }else
        {
            mLoginView.loginRoot.SetActive(false);
            mLoginView.rigisterRoot.SetActive(true);
            mLoginUserID = mLoginView.userIdInput.value;
            mRigisterArgee = true;
            mLoginView.msgIcon.gameObject.SetActive(true);
            mLoginView.rigisterPassWordError.gameObject.SetActive(false);
        }
        mRigisterPanel = !mRigisterPanel;
    }

    /// <summary>
    /// Validates in order: id present, password present, password length 6 to 20, confirmation
    /// present, both passwords equal, agreement ticked. The first failure stops the method. A
    /// mismatch shows an inline label, and every other failure shows a notice.
    /// </summary>
    private void OnClickRigisterCommitButton(GameObject obj)
    {
        if (mLoginView.rigisterIdInput.value == null || mLoginView.rigisterIdInput.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]账号不能为空!请输入账号![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        if (mLoginView.rigisterPassWord.value == null || mLoginView.rigisterPassWord.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]密码不能为空!请输入密码![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        if (mLoginView.rigisterPassWord.value!=null)
        {
            if (mLoginView.rigisterPassWord.value.Length<6||mLoginView.rigisterPassWord.value.Length>20)
            {
                errorInfo = "[5C5C5CFF]密码长度为6-20位![-]";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
                return;
            }
        }
        if (mLoginView.rigisterPassWord2.value == null || mLoginView.rigisterPassWord2.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]请确认密码![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        if(!mLoginView.rigisterPassWord.value.Equals(mLoginView.rigisterPassWord2.value))
        {
            mLoginView.rigisterPassWordError.gameObject.SetActive(true);
            return;
        }
        if (!mRigisterArgee)
        {
            errorInfo = "[5C5C5CFF]请确认协议内容![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        // Registration uses the same HTTP call as login, pointed at the register URL, and its
        // reply goes to HandleRegist.
        Singleton<HttpManager>.Instance.SendUserID(mLoginView.rigisterIdInput.value, mLoginView.rigisterPassWord.value, this.GetServerRegist(), HandleRegist);
    }

    /// <summary>
    /// Removes every listener added in OnInit and unregisters the message handlers of the view
    /// data.
    /// </summary>
    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_LoginSucessful, LoginSucessfunCallBack);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CheckVersion,CheckVersionOver);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.System_Action_ConnectState, OnConnectStateChange2);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangeUpdateState, ChangeUpdateState);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangeUpdateSize,ChangeUpdateSize);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_StartCheckVersion, ThridLogin);
        this.mLoginViewData.UnRegistMessageHandler();
        base.OnClose();
        
    }

    /// <summary>
    /// True while the register panel is showing.
    /// </summary>
    private bool mRigisterPanel = false;
    /// <summary>
    /// Gate that allows only one login request in flight. It is cleared when a request is sent and
    /// set again on each failure or retry.
    /// </summary>
    private bool mSendUserID = true;
    private bool mRigisterArgee = true;

    /// <summary>
    /// Login id kept while the register panel is open, so it can be restored on return.
    /// </summary>
    private string mLoginUserID = string.Empty;
    /// <summary>
    /// Index-named key of the selected editor server, which is also a key into ServerList.
    /// </summary>
    private string mServerKey = "0";
    /// <summary>
    /// Message read by OnLoad2 and OnLoad3 when the notice loads, so it must be set before
    /// ShowPopUI is called.
    /// </summary>
    private string errorInfo = string.Empty;

    /// <summary>
    /// Handles the login HTTP reply. An empty reply counts as no response. A JSON reply with ret
    /// "0" stores the role info and connects. Any other ret clears the gate and shows a message
    /// chosen by code.
    /// </summary>
    private void Handle(string text)
    {
        if (text == null || text.Length == 0)
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            this.errorInfo = "[5C5C5CFF]服务器无响应";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);

            // In ThirdSDK mode there is no form to retry from, so the platform login is restarted
            // at once.
            if (GameConfig._GameType == GameConfig.GameType.ThirdSDK)
            {
                this.mSendUserID = true;
                this.LogIn();
            }
  
            return;
        }
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(text);
        if (data["ret"].ToString().Equals("0"))
        {
            CommonUtil._NetRoleInfo = new NetRoleInfo(data["data"]);
            CommonUtil._NetRoleInfo.DriveID = PlayerPrefs.GetString("Unique_Identification");
            GameConfig.serverID = CommonUtil._NetRoleInfo.ServerID;
            TDGAAccount.SetAccount(this.mLoginView.userIdInput.value);
            this.OnLogin();
        }
        else
        {
            // ret -2 (unregistered) uses OnLoad2, whose confirm button opens the register panel.
            // The codes -3 and -1 have fixed messages.
            this.mSendUserID = true;
            if (data["ret"].ToString().Equals("-2"))
            {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                this.errorInfo = "[5C5C5CFF]账号未注册!请注册后登陆![-]";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad2);
            }
            else if (data["ret"].ToString().Equals("-3"))
            {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                this.errorInfo = "[5C5C5CFF]密码错误![-]";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            }
            else if (data["ret"].ToString().Equals("-1"))
            {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                this.errorInfo = "[5C5C5CFF]服务器正在维护中";
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            }
            else
            {
                // For any other code, Outer and ThirdSDK builds show a generic message, while
                // other builds show the server's msg text.
                string msg = data["msg"].ToString();

                
                if (GameConfig._GameType == GameConfig.GameType.ThirdSDK || GameConfig._GameType == GameConfig.GameType.Outer)
                {
                    SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                    this.errorInfo = "[5C5C5CFF]服务器限制访问,请稍后再试";
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
                }
                else
                {
                    SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                    this.errorInfo = "[5C5C5CFF]" + msg;
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
                }
                
                GameDebug.LogError("LoginError :" + msg);
            }
        }
    }

    /// <summary>
    /// Handles the register reply. On ret "0", the id and password are copied into the login fields
    /// and the panels switch back.
    /// </summary>
    private void HandleRegist(string text)
    {
        if (text == null || text.Length == 0)
        {
            mLoginView.loginRoot.SetActive(true);
            return;
        }
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(text);

        string retVal = data["ret"].ToString();
        if (retVal.Equals("0"))
        {
            TipsProxy.Instance.SetData("注册成功");
            string value=mLoginView.rigisterIdInput.value;
            this.mLoginView.userIdInput.value = value;
            this.mLoginUserID = value;
            mLoginView.passInput.value= mLoginView.rigisterPassWord.value;
            // mLoginUserID was just set to the new id, so the toggle's restore step puts that id
            // in the login field rather than the old one.
            OnClickRigisterButton(null);
        }
        else if (retVal.Equals("-2"))
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            this.errorInfo = "[5C5C5CFF]账号已注册!";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
        }else if(retVal.Equals("-1"))
        {
            this.errorInfo = data["msg"].ToString();
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
        }
    }
    /// <summary>
    /// Receives whether a new version was installed. The version label is shown in every case. With
    /// no new version, the login form opens, or in ThirdSDK mode the platform login starts. With a
    /// new version, a restart notice appears.
    /// </summary>
    private void CheckVersionOver(object obj)
    {
        bool newVersion = (bool)obj;
        mLoginView._Ver.text = "版本: " + GameConfig.CurGameVersion;
        mLoginView._Ver.gameObject.SetActive(true);
        if (!newVersion)
        {
            if (GameConfig._GameType != GameConfig.GameType.ThirdSDK)
            {
                this.mLoginView.loginRoot.SetActive(true);
                this.mLoginView.updateRoot.SetActive(false);
            }
            else
            {
                // The collider and click handler are added only if the background has none, so
                // repeated calls do not stack handlers.
                BoxCollider2D bgCollider = this.mLoginView.bg.GetComponent<BoxCollider2D>();
                if (bgCollider == null)
                {
                    bgCollider= this.mLoginView.bg.gameObject.AddComponent<BoxCollider2D>();
                    bgCollider.size = new Vector2(this.mLoginView.bg.width, this.mLoginView.bg.height);
                    UIEventListener.Get(this.mLoginView.bg.gameObject).onClick += OnClickbg;
                }
                this.mLoginView.loginRoot.SetActive(false);
                this.mLoginView.updateRoot.SetActive(false);
                this.LogIn();
            }
        }
        else
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitRepeate);
        }
    }

    /// <summary>
    /// Shows a single-button notice whose confirm restarts the app through the platform.
    /// </summary>
    private void InitRepeate(UIInfo ui)
    {
        NoticeProxy notice =ui.m_ViewBaseProxy as NoticeProxy;
        notice.InitNoticeOne(TextData.Notice, "[AA7638FF]更新成功!点击确定重启游戏![-]", NoticeRepeateCallBack, "确定");
    }
    
    private void NoticeRepeateCallBack(object obj)
    {
        AndroidPlatform._intance.Restart();
    }

    /// <summary>
    /// Starts the platform login only when no request is pending, then clears the gate.
    /// </summary>
    private void LogIn()
    {
        if (this.mSendUserID)
        {
            this.mSendUserID = false;
            AndroidPlatform._intance.Login();
        }
    }

    /// <summary>
    /// Fills the login fields with the credentials saved by LoginSucessfunCallBack.
    /// </summary>
    public override void OnOpen()
    {
        string userId = PlayerPrefs.GetString("editorUserId");
        string passWord = PlayerPrefs.GetString("editorPassWord");
        this.mLoginView.userIdInput.value = userId;
        this.mLoginView.passInput.value = passWord;
        base.OnOpen();
    }

    /// <summary>
    /// Runs OnClose first so the listeners are removed before the references are dropped.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnClose();
        this.mLoginView = null;
        this.mLoginViewData = null;
        this._cmCenter = null;
        base.OnDestroy();
    }

    

    /// <summary>
    /// Handles the role-create reply raised as Action_LoginSucessful. It fills the player info and
    /// sets the create-role URL. It then saves the id, password and server key used by OnOpen and
    /// OnInit, and starts voice with the role id.
    /// </summary>
    private void LoginSucessfunCallBack(object obj)
    {
        GcRoleCreate info = obj as GcRoleCreate;
        Singleton<PlayerInfoManager>.Instance.IsNew = info.newUser;
        Singleton<PlayerInfoManager>.Instance.Name = info.roleInfo.name;
        Singleton<PlayerInfoManager>.Instance.RoleId = info.roleInfo.roleId;
        Singleton<PlayerInfoManager>.Instance.UserID = info.roleInfo.userId;
        Singleton<HttpManager>.Instance.SetCreateRoleUrl(this.GetCreate());
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);

        PlayerPrefs.SetString("editorUserId", mLoginView.userIdInput.value);
        PlayerPrefs.SetString("editorPassWord", mLoginView.passInput.value);
        PlayerPrefs.SetString("editorServerKey", mServerKey);

        SingletonExtendMono<GCVoiceManager>.Instance.Init(info.roleInfo.roleId);
        this.OnLoginStatusChange(true, false, "登录成功");
    }


    private string GetCreate()
    {
        if (GameConfig._GameType == GameConfig.GameType.ThirdSDK)
        {
            Debug.Log("222");
            return "http://game2.server.example/api/createRole";
        }
        string path = "http://";
        if (ServerList[mServerKey].Contains(".78"))
        {
            path += ServerList[mServerKey] + ":9090";
            path += "/api/createRole";
        }else
        {
            if (ServerList[mServerKey].Equals("外网"))
            {
                GameConfig._GameType = GameConfig.GameType.Outer;
                return "http://game2.server.example/api/createRole";
            }
            if (ServerList[mServerKey].Equals("外网2"))
            {
                GameConfig._GameType = GameConfig.GameType.Outer;
                return "http://game3.server.example/api/createRole";
            }
            if (ServerList[mServerKey].Contains("211."))
            {
                path += ServerList[mServerKey] + ":7070";
                path += "/api/createRole";
            }
            else
            {
                path += ServerList[mServerKey] + ":8080";
                path += "/api/createRole";
            }
        }
        return path;
    }



    /// <summary>
    /// Same host and port choice as GetCreate, for the login path. It also stores the host with its
    /// port, before the path is added, in GameConfig.DownLoadStr.
    /// </summary>
    private string GetServerLogin()
    {
        if (GameConfig._GameType == GameConfig.GameType.ThirdSDK)
        {
            GameConfig.DownLoadStr = "http://game2.server.example";
            return "http://game2.server.example/api/login";
        }
        string path = "http://";
        
        if (ServerList[mServerKey].Contains(".78"))
        {
            path += ServerList[mServerKey] + ":9090";
            path += "/api/login";
        }
        else
        {
            if (ServerList[mServerKey].Equals("外网"))
            {
                GameConfig._GameType = GameConfig.GameType.Outer;
                return "http://game2.server.example/api/login";
            }
            if (ServerList[mServerKey].Equals("外网2"))
            {
                GameConfig._GameType = GameConfig.GameType.Outer;
                return "http://game3.server.example/api/login";
            }
            if (ServerList[mServerKey].Contains("211."))
            {
                path += ServerList[mServerKey] + ":7070";
                GameConfig.DownLoadStr = path;
                path += "/api/login";
            }
            else
            {
                path += ServerList[mServerKey] + ":8080";
                GameConfig.DownLoadStr = path;
                path += "/api/login";
            }
        }
        return path;
    }
    /// <summary>
    /// Register URL. Outer mode and the 外网 entry use a fixed URL, hosts containing ".78" use port
    /// 9090, and all others use 8080, with no 7070 case.
    /// </summary>
    private string GetServerRegist()
    {
        if(GameConfig._GameType==GameConfig.GameType.Outer)
        {
            return "http://game2.server.example/api/regist";
        }
        string path = "http://";

        if (ServerList[mServerKey].Contains(".78"))
        {
            path += ServerList[mServerKey] + ":9090";
            path += "/api/regist";
        }
        else
        {
            if (ServerList[mServerKey].Equals("外网"))
            {
                return "http://game2.server.example/api/regist";
            }
            path += ServerList[mServerKey] + ":8080";
            path += "/api/regist";
        }
        return path;
    }


    /// <summary>
    /// Form login for builds other than Outer and ThirdSDK. It initialises the protobuf message
    /// tables, checks both fields, and sends once per gate opening.
    /// </summary>
    private void OnClickStartButton(GameObject go)
    {
        ClientMessageInit.InitializeClientNetProtoBuf();
        ServerMessageInit.InitializeServerNetProtoBuf();

        if (mLoginView.userIdInput.value == null || mLoginView.userIdInput.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]账号不能为空!请输入账号![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        if (mLoginView.passInput.value == null || mLoginView.passInput.value.Length == 0)
        {
            errorInfo = "[5C5C5CFF]密码不能为空!请输入密码![-]";
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad3);
            return;
        }
        if (this.mSendUserID)
        {
            this.mSendUserID = false;
            Singleton<HttpManager>.Instance.SendUserID(mLoginView.userIdInput.value, mLoginView.passInput.value, this.GetServerLogin(), Handle);
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle);
        }
    }

    /// <summary>
    /// Takes the server IP and port from the login reply. It reports extra data to the platform,
    /// then opens the room socket, whose state changes reach OnConnectStateChange2.
    /// </summary>
    private void OnLogin()
    {
        GameConfig.serverIp = CommonUtil._NetRoleInfo.ServerIP;
        GameConfig.portIp = CommonUtil._NetRoleInfo.ServerPort;
        AndroidPlatform._intance.SetExtraData(1, string.Empty, string.Empty, string.Empty, GameConfig.serverID, "官方服务器", string.Empty, 0);
        this._cmCenter.CreateConnect(GameSocketType.Room, GameConfig.serverIp, GameConfig.portIp);
    }

    /// <summary>
    /// Only the success case is used here, and it marks the game-server login done. The error
    /// branch re-shows the form only when role info exists.
    /// </summary>
    private void OnLoginStatusChange(bool isdone, bool error, string statustext)
    {
        if (!isdone)
        {
            return;
        }
        if (error)
        {
            if (CommonUtil._NetRoleInfo != null)
            {
                this.mLoginView.loginRoot.SetActive(true);
            }
        }
        else
        {
            GameConfig.gameServerLogin = true;
        }
    }

    /// <summary>
    /// Responds to room-socket state changes. Connected registers the handlers, syncs time, and
    /// sends role-create. Disconnected offers retry or cancel.
    /// </summary>
    private void OnConnectStateChange2(object obj)
    {
        ConnectionState state = (ConnectionState)obj;
        switch (state)
        {
            case ConnectionState.Connected:

                // These modes never pass through OnClickStartButton, so the message tables are
                // initialised here instead.
                if(GameConfig._GameType == GameConfig.GameType.Outer|| GameConfig._GameType == GameConfig.GameType.ThirdSDK)
                {
                    ClientMessageInit.InitializeClientNetProtoBuf();
                    ServerMessageInit.InitializeServerNetProtoBuf();
                }
                GameDebug.Log("链接成功");
                this.mLoginViewData.RegistMessageHandler();
                // The global handlers, effects and shaders are set up only on the first connection
                // of the run, then the flag is cleared.
                if (GameConfig.openGameFirstLogin)
                {
                    GlobalMessageHandler messageHandler = new GlobalMessageHandler();
                    messageHandler.RegistMessageHandler();

                    GlobalBagManager bagManager = new GlobalBagManager();
                    bagManager.RegistMessageHandler();

                    GlobalInfoManager infoManager = new GlobalInfoManager();
                    infoManager.RegistMessageHandler();
                  
                    GameConfig.openGameFirstLogin = false;
                    SingletonExtendMono<ResourceManager>.Instance.StartLoadEffect();
                    SingletonExtendMono<ResourceManager>.Instance.InitShader();

                }

                GameConfig.FirtLogin = true;
                Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgSyncTime>(MessFBId.EMSG_C2S_SYNC_TIME);
                // With no HTTP role info, role-create uses GameConfig.userId alone; otherwise it
                // sends the signed user id, timestamp and device id from the login reply.
                if (CommonUtil._NetRoleInfo == null)
                {
                    Singleton<NetMessageSendManager>.Instance.SendRoleCreate(GameConfig.userId);
                }
                else
                {
                    NetRoleInfo tInfo = CommonUtil._NetRoleInfo;
                    Singleton<NetMessageSendManager>.Instance.SendRoleCreate(tInfo.UserID, tInfo.TimeStamp, tInfo.Sign, tInfo.DriveID, PsPlatformType.PLAT_VISITOR);
                }
                break;
            case ConnectionState.Disconnected:
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, this.OnLoad);
                break;
        }
    }

    /// <summary>
    /// Connection-failure notice: retry calls OnClick, and cancel only reopens the gate.
    /// </summary>
    private void OnLoad(UIInfo info)
    {
        NoticeProxy na = info.m_ViewBaseProxy as NoticeProxy;
        na.InitNotice("连接错误提示", "[5C5C5CFF]服务器连接失败[-]", OnClick, "重试", "取消", null, OnClickClose);
    }

    private void OnLoad2(UIInfo info)
    {
        NoticeProxy na = info.m_ViewBaseProxy as NoticeProxy;
        na.InitNotice("登录错误提示", "[5C5C5CFF]" + errorInfo , OnClickToReg, "确定", "取消", null, null);
    }

    private void OnClickToReg(object obj)
    {
        OnClickRigisterButton(null);
    }

    /// <summary>
    /// Closes the receive panel again in case the caller left it open, then shows errorInfo with a
    /// single confirm that calls OnClick.
    /// </summary>
    private void OnLoad3(UIInfo info)
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
        NoticeProxy na = info.m_ViewBaseProxy as NoticeProxy;
        na.InitNoticeOne("登录错误提示", "[5C5C5CFF]" + errorInfo, OnClick, "确定");
    }

    /// <summary>
    /// Reopens the gate and replays the "no new version" path, which shows the form again or, in
    /// ThirdSDK mode, restarts the platform login.
    /// </summary>
    private void OnClick(object obj)
    {
        this.mSendUserID = true;
        CheckVersionOver(false);
    }

    private void OnClickClose(object obj)
    {
        this.mSendUserID = true;
    }
}
