using UnityEngine;
using System;

namespace FrameBase
{
    /// <summary>
    /// Singleton MonoBehaviour that builds the game's core at startup: Awake runs the base setup,
    /// then Init adds the manager components to this same GameObject, builds the persistent UI root
    /// and opens the first screens.
    /// </summary>
    public class GameManager : SingletonExtendMono<GameManager>
    {
        /// <summary>
        /// Set to true only as the last step of Init, so it stays false if Init throws before
        /// reaching the end.
        /// </summary>
        protected static bool _initialize = false;

        private UpdateProxy mUpdateProxy;
        public float fpsMeasuringDelta = 2.0f;

        protected override void Awake()
        {
            base.Awake();
            Init();
        }

        /// <summary>
        /// Takes messages coming from the Android side and forwards the string unchanged to the
        /// AndroidPlatform component that Init adds.
        /// </summary>
        public void ReceiveAndroidFormMessage(string msg)
        {
            AndroidPlatform._intance.HandleAndroidMessage(msg);
        }

        /// <summary>
        /// The TalkingDataGA start is wrapped so that a failure only logs an error. The finally
        /// block makes the Bugly setup run whether or not that start threw.
        /// </summary>
        private  void InitThirdApp()
        {
            try
            {
                TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "0");
            }
            catch (System.Exception)
            {
                Debug.LogError("TalkingDataGA 初始化出错");
            }
            finally
            {
                // Debug mode is off for Outer and ThirdSDK builds and on for every other game
                // type.
                if (GameConfig._GameType == GameConfig.GameType.Outer || GameConfig._GameType == GameConfig.GameType.ThirdSDK)
                {
                    BuglyAgent.ConfigDebugMode(false);

                }
                else
                {
                    BuglyAgent.ConfigDebugMode(true);
                }
                BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
                BuglyAgent.EnableExceptionHandler();
                BuglyAgent.ConfigDefault("0", "null", GameConfig.Identification, 0);
            }
        }

        protected  void Init()
        {

            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Application.targetFrameRate = 45;
            // Runs before the components below are added, so the Bugly exception handler is
            // already enabled while the rest of Init runs.
            InitThirdApp();
            mUpdateProxy = new UpdateProxy();

            // ResourceManager and UIManager must be added before the UI root code further down,
            // which loads the UI root prefab through ResourceManager and hands the result to
            // UIManager.
            this.gameObject.AddComponent<ResourceManager>();
            this.gameObject.AddComponent<UIManager>();
            this.gameObject.AddComponent<GameSceneManager>();
            this.gameObject.AddComponent<VersionCheckManager>();

            this.gameObject.AddComponent<TimeEventManger>();
            this.gameObject.AddComponent<GCVoiceManager>();


            // A failure while adding ShareManager or AndroidPlatform only logs an error, and Init
            // goes on to build the UI.
            try
            {
                Application.runInBackground = false;
                this.gameObject.AddComponent<ShareManager>();
                this.gameObject.AddComponent<AndroidPlatform>();
            }
            catch (System.Exception)
            {
                Debug.LogError("初始化分享出错");
            }

            // The cast assumes LoadRes returns a GameObject for this path; any other result throws
            // here.
            GameObject go = (GameObject)MonoBehaviour.Instantiate(SingletonExtendMono<ResourceManager>.Instance.LoadRes("Prefabs/UI/UI Root"));
            go.GetComponent<UIPanel>().isLateUpdate = false;
            Singleton<CamerManager>.Instance.UICamera = go.GetComponentInChildren<Camera>();
            SingletonExtendMono<UIManager>.Instance.SetAnchors(go);
            SingletonExtendMono<UIManager>.instance.SetUIRoot(go.GetComponent<UIRoot>());
            // Both the UI root and this manager survive scene loads, so the components added above
            // live for the whole session.
            GameObject.DontDestroyOnLoad(go);
            GameObject.DontDestroyOnLoad(this.gameObject);
            Singleton<AudioManager>.Instance.Init();
            // The settings screen keeps the joystick (0 fixed, 1 free) and fight-button choices.
            if (PlayerPrefs.GetInt("SetJoystick", 1) == 0)
            {
                GameConfig.GameJoystickType = GameConfig.JoystickType.Fixed;
            }
            // When the key is missing, the current GameFightButtonType is kept as the default; the
            // stored int is cast without a range check.
            GameConfig.GameFightButtonType = (GameConfig.FightButtonType)PlayerPrefs.GetInt("SetFightButton", (int)GameConfig.GameFightButtonType);


      
            // The tips pop-up is opened before the login view.
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsProxy>(
                UI_SkinID.UI_Tips
                , null
                );
            SingletonExtendMono<UIManager>.Instance.ShowUI<LoginViewProxy>
                (UI_SkinID.UI_Login
                , UIAnchorType.Center
                , true
                , false
                , null
                );
            _initialize = true;
        }

        private static long mnowTime=0;
        /// <summary>
        /// A millisecond clock whose setter does the periodic work. Each set adds Time.deltaTime to
        /// timetemp. Once 60 seconds have built up, or the menu raises InMenuOinit, it recomputes
        /// whether eating is open and pushes the result to the menu and, if open, to the eat view.
        /// </summary>
        public static long mNowTime
        {
            get { return mnowTime; }
            set {
                mnowTime = value;

                timetemp += Time.deltaTime;

                if (timetemp >= 60f || (MenuViewProxy.Instance!=null && MenuViewProxy.Instance.InMenuOinit))
                {
                    timetemp = 0;

                    if (MenuViewProxy.Instance != null)
                    {
                        // Clearing the flag makes a menu-forced refresh happen once and not on
                        // every frame.
                        MenuViewProxy.Instance.InMenuOinit = false;
                        bool ise = Singleton<RoomDataManager>.Instance.GetEatCanOpen(ConverTime.Intance.GetEatChectTime(mnowTime.ToString()));
                        MenuViewProxy.Instance.SetEatOpen(ise);
                      

                        // The eat view is only updated while it is shown; otherwise only the menu
                        // gets the new state.
                        if (EatChinkenProxy.Instance != null && EatChinkenProxy.Instance.mView.IsOpen())
                        {
                            if (ise)  
                            {                              
                                EatChinkenProxy.Instance.SetByGame(true);
                            }
                            else
                            {

                                EatChinkenProxy.Instance.SetByGame(false);
                            }

                          
                        }


                        

                    }

                }
            }
        }

        /// <summary>
        /// Static, so the 60-second counter is shared by all users of mNowTime.
        /// </summary>
        public static float timetemp=0;

        public static float mStartToNewTime;
        private float mLastTime;
        private float m_FPS;
        private float timePassed;

        private void Update()
        {
            if (mUpdateProxy != null)
            {
                mUpdateProxy.Update();
            }

            // Converts the frame time to milliseconds and truncates it. At 45 fps, about 0.0222 s
            // becomes 22 ms, so the sub-millisecond part is dropped each frame.
            mNowTime += (long)(Time.deltaTime*1000);

            // On Android the back button arrives as KeyCode.Escape and exits through
            // AndroidPlatform.
            if (Input.GetKeyDown(KeyCode.Escape))
            {   /** 监听按键事件，实施按下Android手机的返回按键直接退出游戏 **/
                AndroidPlatform._intance.Exit();
            }
        }
        

        private void OnDestroy()
        {
            mUpdateProxy = null;
            CommunicationCenter.Instance.CloseAllConnection();
            // The TalkingDataGA session is only ended for Outer builds.
            if (GameConfig._GameType == GameConfig.GameType.Outer)
            {
                TalkingDataGA.OnEnd();
            }
        }

 
    }
}
