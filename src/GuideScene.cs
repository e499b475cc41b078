/*
 * Runs the tutorial fight in one of two modes, chosen by GuideProxy's current guide type: a
 * time-limit guide and a match guide. OnEnterScene loads the mode's collision data and opens three
 * panels. The main panel's load callback starts the static map load. When that load finishes
 * (MapGridLoadOver with index -1), the scene creates the player and AI snakes, the buildings or
 * the food, and advances the guide. After that, GuideProxy drives the scene through the public
 * methods: camera pans, AI steering along "Path" waypoints, pooled bullets, tower and crystal
 * attribute updates and the guide line. Several of these methods call NextStep.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using FrameBase;
using Protocol;
using LitJson;
using UnityEngine;

public class GuideScene : BaseScene
{
    /// <summary>
    /// Set in OnEnterScene and nulled in OnExitScene, so it points at the scene only while the
    /// scene is entered.
    /// </summary>
    public static GuideScene Instance;

    private JoyStickContol mJoyStickContol;
    private JoyStickView mJoystickView;
    private CameraMove mCamerMove;
    private GuideFightMainProxy mGuideFightMainProxy;

    /// <summary>
    /// Filled by SetPath from GetComponentsInChildren, which also returns the "Path" transform
    /// itself at index 0, so the real waypoints start at index 1.
    /// </summary>
    private Transform[] mAIPaths;
    private int mPathIndex;
    /// <summary>
    /// Waypoint where a chained walk started by ChangeAIDir(int) stops; -1 until a chain is set.
    /// </summary>
    private int mTargetPathIndex = -1;
    /// <summary>
    /// Used as the player's prefab id (also as id + "_Snake") and as its SnakeData id.
    /// </summary>
    private String mSelfAssert = "101014";
    /// <summary>
    /// Passed as the AI snake's asset id in the time-limit guide.
    /// </summary>
    private String mUIAssert = "101001";
    public SnakeGuide mSelf;
    public SnakeGuideAI mSnakeAI;
    /// <summary>
    /// The "SnakeAI" scene object. It is deactivated before the second map entry's objects are
    /// parented under it, so those objects start hidden.
    /// </summary>
    public GameObject mAIDieFood;

    /// <summary>
    /// Bullets move from a pool to its active list when fired and back when PutBullet returns them.
    /// The first pair of lists serves the AI, the second pair the player.
    /// </summary>
    private List<BulletGuide> mBulletList = new List<BulletGuide>();
    private List<BulletGuide> mBulletPool = new List<BulletGuide>();

    private List<BulletGuide> mBulletSelfList = new List<BulletGuide>();
    private List<BulletGuide> mBulletSelfPool = new List<BulletGuide>();
    /// <summary>
    /// Keyed "4" for the crystal and "2" for the tower by LoadCrystal; UpdateAttribute reads these
    /// keys.
    /// </summary>
    public Dictionary<String, SelfObject> mAllObject = new Dictionary<string, SelfObject>();

    private GuideLine mGuideLine;

    private FightSceneInitManager _SceneManager;

    private List<Food> mFoodList = new List<Food>();

    public override void OnEnterScene(object info)
    {
        SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        Singleton<CamerManager>.Instance.SceneEffectManager.Init();
        SingletonExtendMono<ResourceManager>.Instance.LoadFightSceneAssetBundle();
        Instance = this;
        SceneName = "GuideScene";

        // The camera is found by its "SceneCamera" tag and must exist here, because CameraMove is
        // attached to it below.
        Singleton<CamerManager>.Instance.SceneCamera = GameObject.FindGameObjectWithTag("SceneCamera").GetComponent<Camera>();

        //new view
        SingletonExtendMono<UIManager>.Instance.ShowUI<NamePanelProxy>(UI_SkinID.UI_NewNamePanel, UIAnchorType.BottomLeft, false, false, null);
        // LoadJoyStick stores the controller that CreateSelfSnake later hands to the player snake.
        SingletonExtendMono<UIManager>.Instance.ShowUI<JoyStickProxy>(UI_SkinID.UI_JoyStick, UIAnchorType.BottomLeft, false, false, LoadJoyStick);
        // LoadOverMain starts the map load that eventually creates the snakes.
        SingletonExtendMono<UIManager>.Instance.ShowUI<GuideFightMainProxy>(UI_SkinID.UI_GuideFight, UIAnchorType.Center, false, true, LoadOverMain);

        _SceneManager = GameObject.FindObjectOfType<FightSceneInitManager>();
        Singleton<SceneFoodManager>.Instance.InitGrid(_SceneManager.mAssetData._Grid);
        mCamerMove = Singleton<CamerManager>.Instance.SceneCamera.gameObject.AddComponent<CameraMove>();
        // Each mode loads its own collision text. If the asset is missing, BattleCollisionManager
        // is not initialised. Only the match guide reads the AI waypoints and preloads the fight
        // effect.
        if (GuideProxy.Instance.GetCurGuideType() == GuideType.TimeLimitGuide)
        {
            TextAsset t = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.GuideToolsMapCollider], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
            if (t != null)
            {
                Singleton<BattleCollisionManager>.Instance.InitData(t.ToString());
            }
        }
        else
        {
            TextAsset t = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.GuideMatchMapCollider], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
            if (t != null)
            {
                Singleton<BattleCollisionManager>.Instance.InitData(t.ToString());
            }

            SetPath();
            // Passes no callback, so the effect is only loaded here, not instantiated.
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("12030", LoadType.Type_FightEffect, null, TextData.Asset_Prefab);
        }
    }

    private void MapLoadOver(int index)
    {
    }
    /// <summary>
    /// Returns early if the line was never loaded. Otherwise it clears the line and hides it,
    /// keeping the component so SetGuideLine can reuse it.
    /// </summary>
    public void HidenGuideLine()
    {
        if(mGuideLine == null)
        {
            return;
        }
        
        mGuideLine.Clear();
        if(mGuideLine.gameObject != null)
        {
            mGuideLine.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Callback of the async "GuideLine" load. An empty args means the line points at the AI snake;
    /// otherwise args[0] is the Vector3 target that SetGuideLine(pos) passed through.
    /// </summary>
    private void LoadOverLine(GameObject obj,params object[] args)
    {
        mGuideLine = obj.AddComponent<GuideLine>();
        if (args.Length == 0)
        {
            mGuideLine.gameObject.SetActive(true);
            mGuideLine.SetSnake(mSelf, mSnakeAI);
        }
        else
        {
            mGuideLine.gameObject.SetActive(true);
            mGuideLine.SetSnake(mSelf, (Vector3)args[0]);
        }
    }
    /// <summary>
    /// The first call instantiates the prefab asynchronously and forwards pos to LoadOverLine.
    /// Later calls reuse the component and only retarget it.
    /// </summary>
    public void SetGuideLine(Vector3 pos)
    {
        if(mGuideLine == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync("GuideLine",LoadType.Type_Build,LoadOverLine,TextData.Asset_Prefab,pos);
        }
        else
        {
            mGuideLine.gameObject.SetActive(true);
            mGuideLine.SetSnake(mSelf,pos);
        }
    }
    /// <summary>
    /// Same as SetGuideLine(pos), but the line targets the AI snake instead of a point.
    /// </summary>
    public void SetGuideLine()
    {
        if (mGuideLine == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync("GuideLine", LoadType.Type_Build, LoadOverLine, TextData.Asset_Prefab);
        }
        else
        {
            mGuideLine.gameObject.SetActive(true);
            mGuideLine.SetSnake(mSelf,mSnakeAI);
        }
    }
    private void SetPath()
    {
        GameObject path = GameObject.Find("Path");
        // Without a "Path" object, mAIPaths stays null.
        if (path != null)
        {
            mAIPaths = path.transform.GetComponentsInChildren<Transform>();
            mPathIndex = 1;
        }
    }
    /// <summary>
    /// Reopens the joystick view that LoadJoyStick closed, so it depends on that callback having
    /// run.
    /// </summary>
    public void ShowJoystal()
    {
        mJoystickView.Open();
    }

    private void LoadJoyStick(UIInfo info)
    {
        JoyStickView view = info.m_ViewBaseProxy.mView as JoyStickView;
        // Reuses a JoyStickContol already on the ball, or adds one. The view is then closed, so
        // the joystick stays hidden until ShowJoystal.
        mJoyStickContol = view._ball.GetComponent<JoyStickContol>();
        if (mJoyStickContol == null)
        {
            mJoyStickContol = view._ball.AddComponent<JoyStickContol>();
        }
        mJoyStickContol.OnInitContoll(view);
        mJoyStickContol.SetGuide();
        view.Close();
        mJoystickView = view;
    }

    public void SetCamerMove(float x, float z,float time)
    {
        // Keeps the camera's current height and pans to (x, z) over time seconds. When the pan
        // completes, ToNext advances the guide.
        Vector3 pos = CommonUtil.V3Zero;
        pos.x = x;
        pos.z = z;
        pos.y = mCamerMove.transform.position.y;
        mCamerMove.SetMove(pos, time, ToNext);
        CameraFollow._Instance.SetSnakePos(null,false);
    }

    private void ToNext()
    {
        GuideProxy.Instance.NextStep();
    }

    public override void OnExitScene()
    {
        // Only empties the lists; the bullet objects themselves are not touched here.
        mBulletList.Clear();
        mBulletPool.Clear();
        mBulletSelfList.Clear();
        mBulletSelfPool.Clear();
        mAllObject.Clear();
        
        Singleton<AudioManager>.Instance.PlayStopAudio(AudioType.BlackAudio);
        
        Singleton<SceneEffectManager>.Instance.Clear();
      
        // Switching the listener back to the UI root keeps exactly one active AudioListener once
        // the snake is destroyed; a tutorial skipped before its snake loaded has none to switch off.
        if (mSelf != null)
        {
            // Keeps one AudioListener active once the snake is gone. If the tutorial was left
            // before its snake existed, there is no listener to switch off.
            mSelf.GetComponentInChildren<AudioListener>().enabled = false;
        }
        SingletonExtendMono<UIManager>.Instance.GetUIRoot().gameObject.GetComponent<AudioListener>().enabled = true;
        
        Singleton<SceneData>.Instance.Clear();
        Singleton<HpHudManager>.Instance.Clear();
        Instance = null;
        // The ClearAll flag depends on whether the next scene is "TimeLimitScene".
        if (SingletonExtendMono<GameSceneManager>.Instance.getNextSceneName().Equals("TimeLimitScene"))
        {
            SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        }
        else
        {
            SingletonExtendMono<UIManager>.Instance.ClearAll(false);
        }
        base.OnExitScene();
    }

    /// <summary>
    /// Runs as the AI's ArrivateTarget event during a chained walk. It advances one waypoint and
    /// removes itself once the target index is reached, so the chain ends there.
    /// </summary>
    private void ChangeAIDir()
    {
        mSnakeAI.mPathIndex++;
        if (mSnakeAI.mPathIndex == mTargetPathIndex)
        {
            mSnakeAI.mEvent = null;
        }
        mSnakeAI.ChangeDir(mAIPaths[mSnakeAI.mPathIndex].transform.position); 
    }

    /// <summary>
    /// Loads the waypoints lazily. An AI not yet on a path (index -1) steers straight to index, and
    /// so does one whose next waypoint is index. Otherwise it walks through each waypoint in
    /// between. Example: from 2 to 5, the AI steers to 3 and arms the event. Arriving at 3 moves it
    /// to 4, and arriving at 4 moves it to 5, clears the event and steers to 5.
    /// </summary>
    public void ChangeAIDir(int index)
    {
        if(mAIPaths == null)
        {
            SetPath();
        }
        if (mSnakeAI.mPathIndex != -1)
        {
            if (mSnakeAI.mPathIndex + 1 == index)
            {
                mSnakeAI.ChangeDir(mAIPaths[index].transform.position);
                mSnakeAI.mPathIndex = index;
            }
            else
            {
                mTargetPathIndex = index;
                mSnakeAI.mPathIndex++;
                mSnakeAI.ChangeDir(mAIPaths[mSnakeAI.mPathIndex].transform.position);
                mSnakeAI.mEvent = new SnakeGuideAI.ArrivateTarget(ChangeAIDir);
            }
        }
        else
        {
            mSnakeAI.mPathIndex = index;
            mSnakeAI.ChangeDir(mAIPaths[index].transform.position);
        }
            
    }

    public void SetSnakeState(bool self, SnakeState state)
    {
        // Either snake may still be null while loading; the request is then ignored.
        if (self)
        {
            if(mSelf == null)
            {
                return;
            }
            mSelf.SetSnakeState(state);
        }
        else
        {
            if(mSnakeAI == null)
            {
                return;
            }
            mSnakeAI.SetSnakeState(state);
        }
    }

    public void SetSpeed(bool isspeed)
    {
        mSelf.isSpeedUp = isspeed;
    }

    public void SetSnakeWuDi(float time)
    {
        mSelf.SetWuDi(time);
    }

    public void ChangeSelfSnakeMove()
    {
        mSelf.SetSnakeState(SnakeState.Move);
    }

    public GuideFightMainProxy GetGuideFightMainProxy()
    {
        return mGuideFightMainProxy;
    }

    private IEnumerator LoadFood()
    {
        // Coroutine form of CreateFood that instantiates one object per frame. Entry 0 of the map
        // data becomes food under "Food", bound to the player snake and tracked in mFoodList.
        // Entry 1 becomes plain objects under the hidden "SnakeAI" root.
        Transform root = GameObject.Find("Food").transform;

        List<NewSceneBuild> fList = _SceneManager.mAssetData._Map[0]._sceneBuilds;
        int count = fList.Count;
        NewSceneBuild mf = null;
        GameObject obj;
        Transform tran = null;
      
        for (int i = 0; i < count; i++)
        {
            mf = fList[i];
            obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(mf._prefabName, LoadType.Type_Food, TextData.Asset_Prefab);
            tran = obj.transform;
            // Parented first, so rotation and scale are local to the root, while position is set
            // in world space.
            tran.parent = root;
            tran.localEulerAngles = mf._rotate;
            tran.localScale = mf._scale;
            tran.position = mf._pos;
            Food food = obj.AddComponent<Food>();
            food.Init(mSelf);
            mFoodList.Add(food);
            yield return null;
        }

        fList = _SceneManager.mAssetData._Map[1]._sceneBuilds;
        count = fList.Count;
        // Deactivated before children are added, so they start hidden.
        mAIDieFood = GameObject.Find("SnakeAI");
        mAIDieFood.gameObject.SetActive(false);
        root = mAIDieFood.transform;

        for (int i = 0; i < count; i++)
        {
            mf = fList[i];
            obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(mf._prefabName, LoadType.Type_Food, TextData.Asset_Prefab);
            tran = obj.transform;
            tran.parent = root;
            tran.localEulerAngles = mf._rotate;
            tran.localScale = mf._scale;
            tran.position = mf._pos;
            yield return null;
        }
    }

    private void MapGridLoadOver(int index)
    {
        // Acts only on index -1; any other index is ignored.
        if (index == -1)
        {
            // Needs mGuideFightMainProxy, which LoadOverMain stores before starting the map load.
            Singleton<HpHudManager>.Instance.SetRoot(mGuideFightMainProxy.GetHudPanel().transform, mGuideFightMainProxy.GetKillLabel());
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.TimeLimitGuide)
            {
                // Player at (123, 94) facing (1, 0); the AI snake is built with its whole body.
                // Food is loaded over several frames on GameManager's coroutine runner.
                CreateSelfSnake(123.0f, 94.0f, 1.0f, 0.0f);
                CreateAISnake(700.0f, 94.0f, mUIAssert, string.Empty, true);
                GuideProxy.Instance.NextStep();
                SingletonExtendMono<GameManager>.Instance.StartCoroutine(LoadFood());
            }
            else
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {

                // Buildings load asynchronously, so the tower and crystal are registered after
                // this returns.
                CreateBuild(); 
                // (0.707, 0.707) is a unit vector at 45 degrees. The AI uses skin "122006" and is
                // not built with its full body.
                CreateSelfSnake(207f, 200f, 0.707f, 0.707f);
                CreateAISnake(206f, 271f, "121019", "122006", false);
                SingletonExtendMono<UIManager>.Instance.ClearLaterUI();
                GuideProxy.Instance.NextStep();
            }

            Singleton<AudioManager>.Instance.PlayAudio(AudioType.BlackAudio, "BlackMusic");
				
            Singleton<CamerManager>.Instance.SceneEffectManager.SetStart(0.5f);

            // BackstageLoading is added only once, however often the scene is entered.
            if (BackstageLoading.Instance == null)
            {
                SingletonExtendMono<GameManager>.Instance.gameObject.AddComponent<BackstageLoading>();
            }
        }
    }

    protected void LoadOverMain(UIInfo info)
    {
        // Stored before LoadStaticMap because MapGridLoadOver reads its HUD panel.
        mGuideFightMainProxy = info.m_ViewBaseProxy as GuideFightMainProxy;
        _SceneManager.LoadStaticMap(MapGridLoadOver);
    }

    //属性更新
    public void UpdateAttribute(String id, int hp, PsAttributeType type)
    {
        // hp is the amount to subtract: the tower ("2") or crystal ("4") sends its current value
        // minus hp. Example: a tower at 100 hit for 30 gets 70. A result of 0 or below is clamped
        // to 0 and advances the guide. A crystal type other than HP or shield, or any other id,
        // leaves value at 0 and so also advances. The id must be in mAllObject.
        PsAttributeInfo info = new PsAttributeInfo();
        info.type = type;
        int value = 0;
        if (id.Equals("2"))
        {
            Tower t = mAllObject[id].mObj as Tower;
            value = t.GetHp() - hp;
        }
        if (id.Equals("4"))
        {
            Crystal c = mAllObject[id].mObj as Crystal;
            if (type == PsAttributeType.ATTR_HP)
            {
                value = c.GetHp() - hp;
            }
            if (type == PsAttributeType.ATTR_SHIELD)
            {
                value = c.GetSheild() - hp;
            }

        }
        if (value <= 0)
        {
            value = 0;
            GuideProxy.Instance.NextStep();
        }

        info.value = value;
        mAllObject[id].mObj.UpdateAttribute(info);
    }

    //构建塔与水晶加载完成
    private void LoadCrystal(GameObject obj, params object[] args)
    {
        // Async callback from CreateBuild with args[0] the MapTower data and args[1] the kind (1 =
        // crystal, otherwise tower). Child i of the prefab takes lightmap data from build entry i,
        // so the child order must match the list. Dictionary.Add throws on a repeated key, so each
        // building can be registered only once per scene.
        MapTower tower = args[0] as MapTower;
        List<NewSceneBuild> bList = tower._sceneBuilds;
        int count = bList.Count;
        NewSceneBuild build = null;
        MeshRenderer meshRender = null;
        for (int i = 0; i < count; i++)
        {
            build = bList[i];
            meshRender = obj.transform.GetChild(i).gameObject.GetComponent<MeshRenderer>();
            meshRender.lightmapIndex = build._lightmapIndex;
            meshRender.lightmapScaleOffset = build._lightmapScaleOffset;
        }

        obj.transform.localEulerAngles = tower._rotate;
        obj.transform.localScale = tower._scale;
        obj.transform.position = tower._pos;
        int type = (int)args[1];
        if(type == 1)
        {
            SelfObject self1 = new SelfObject();
            self1.mObj = new Crystal(obj, PsCampType.CAMP_RED, 100.0f, 100.0f, 45.0f, 1000.0f);
            mAllObject.Add("4", self1);
        }
        else
        {
            SelfObject self = new SelfObject();
            self.mObj = new Tower(obj, PsCampType.CAMP_RED, 100.0f, 100.0f);
            mAllObject.Add("2", self);
        }
        
    }

    public void CreateBuild()
    {
        LoadingManger lManager = Singleton<LoadingManger>.Instance;
        // Init runs before the crystal and tower data are read from it.
        lManager.Init();
        MapTower data = lManager.GetCrystalData(PsCampType.CAMP_RED);
        // The trailing args become LoadCrystal's args[0] and args[1].
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(data._prefabName, LoadType.Type_Build, LoadCrystal, TextData.Asset_Prefab, data,1);
        data = Singleton<LoadingManger>.Instance.GetTowerData(PsCampType.CAMP_RED, -1);
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(data._prefabName, LoadType.Type_Build, LoadCrystal, TextData.Asset_Prefab, data,2);
        // Map loading starts without waiting for the building callbacks.
        _SceneManager.StartLoadMap();
    }

    public void PutBullet(BulletGuide obj,bool isSelf)
    {
        // Moves a bullet from its active list back into the matching pool; isSelf picks the
        // player's or the AI's pair of lists.
        if(isSelf){
            mBulletSelfPool.Add(obj);
            mBulletSelfList.Remove(obj);
        }else{
            mBulletPool.Add(obj);
            mBulletList.Remove(obj);
        }
    }

    public void SendAIBullet()
    {
        // Reuses the first pooled bullet, otherwise instantiates "10010". Bullets are fired from
        // the AI's x/z position along its current direction. New bullets get a Rigidbody only in
        // the match guide and go straight to the active list.
        if (mBulletPool.Count > 0)
        {
            BulletGuide obj = mBulletPool[0];
            obj.mSelfBullet = false;
            obj.Init(mSnakeAI.mPos.x, mSnakeAI.mPos.z, mSnakeAI.mCurDirX, mSnakeAI.mCurDirY);
            mBulletPool.RemoveAt(0);
            mBulletList.Add(obj);
        }
        else
        {
            GameObject t = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("10010", LoadType.Type_Bullet, TextData.Asset_Prefab);
            BulletGuide bullet = t.AddComponent<BulletGuide>();
            t.name = "Bullet";
            bullet.mSelfBullet = false;
            bullet.Init(mSnakeAI.mPos.x, mSnakeAI.mPos.z, mSnakeAI.mCurDirX, mSnakeAI.mCurDirY);
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {
                bullet.AddRigidbody();
            }
            mBulletList.Add(bullet);
        }
    }

    public void SendBullet()
    {
        // Player version of SendAIBullet, with its own pool and the "10008" prefab.
        if (mBulletSelfPool.Count > 0)
        {
            BulletGuide obj = mBulletSelfPool[0];
            obj.mSelfBullet = true;
            obj.Init(mSelf.mPos.x, mSelf.mPos.z, mSelf.mCurDirX, mSelf.mCurDirY);
            mBulletSelfPool.RemoveAt(0);
            mBulletSelfList.Add(obj);
        }
        else
        {
            GameObject t = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("10008",LoadType.Type_Bullet,TextData.Asset_Prefab);
            BulletGuide bullet = t.AddComponent<BulletGuide>();
            t.name = "Bullet";
            bullet.mSelfBullet = true;
            bullet.Init(mSelf.mPos.x, mSelf.mPos.z, mSelf.mCurDirX, mSelf.mCurDirY);
            if(GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {
                bullet.AddRigidbody();
            }
            mBulletSelfList.Add(bullet);
        }
    }

    private void CreateBullet()
    {
        // Prewarms three inactive bullets per side, with a Rigidbody in the match guide.
        for (int i = 0; i < 3; i++)
        {
            GameObject t = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("10008", LoadType.Type_Bullet, TextData.Asset_Prefab);
            t.name = "Bullet";
            BulletGuide obj = t.AddComponent<BulletGuide>();
            obj.gameObject.SetActive(false);
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {
                obj.AddRigidbody();
            }
            mBulletSelfPool.Add(obj);
        }

        for (int i = 0; i < 3; i++)
        {
            GameObject t = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate("10010",LoadType.Type_Bullet,TextData.Asset_Prefab);
            t.name = "Bullet";
            BulletGuide obj = t.AddComponent<BulletGuide>();
            obj.gameObject.SetActive(false);
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {
                obj.AddRigidbody();
            }
            mBulletPool.Add(obj);
        }
    }

    private void SnakeLoadOver(GameObject obj,params object[] args)
    {
        GameObject snakeObj = obj;
        mSnakeAI = snakeObj.AddComponent<SnakeGuideAI>();
        mSnakeAI.SetSnakeState(SnakeState.Idle);
        // args come from CreateAISnake: [0] x, [1] y, [2] swing, [3] allSnake and [4] snakeID.
        SnakeData data = new SnakeData(args[4].ToString(), 3.0f, 50.0f, true);
        mSnakeAI.SetSnakeData(data);
        Vector2 pos = new Vector2((float)args[0], (float)args[1]);
        Vector2 p = Vector2.zero;
        bool all = (bool)args[3];
        // A full-body AI faces (-1, 0), and its clientNum nodes are laid one unit apart along -x.
        // From (700, 94) this gives (700, 94), (699, 94) and onward. Otherwise only the head faces
        // (0.2588, -0.9659), a unit vector 15 degrees off -y.
        if (all)
        {
            mSnakeAI.InitPosAndDir(pos.x, pos.y, -1.0f, 0.0f);
            List<Vector2> nodeList = new List<Vector2>();
            float dis = 1.0f;
            for (int i = 0; i < data.clientNum; i++)
            {
                p = pos + i * Vector2.left * dis;
                data.nodeList.Add(p);
                data.updatePos2(p.x, p.y);
            }
            mSnakeAI.BuildInit(data.nodeList2, 3.0f);
            mSnakeAI.SetColliderPos(data.nodeList2[0]);
            data.name = TextData.Guide_AIName;
        }
        else
        {
            mSnakeAI.InitPosAndDir(pos.x, pos.y, 0.2588188f, -0.9659259f);
            data.name = TextData.Guide_AIName2;
        }
        if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
        {
            data.camp = PsCampType.CAMP_BLUE;
        }
        String s = Singleton<DressDataManager>.Instance.GetSpeedEffect("201002", 1);
        // The swing id is passed as the first part.
        mSnakeAI.SetPart(args[2].ToString(), string.Empty, string.Empty);
        mSnakeAI.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(mSnakeAI, false, true), false);
    }

    private void CreateAISnake(float x,float y,String snakeID,String swing,bool allSnake = true)
    {
        // The AI loads asynchronously, so mSnakeAI stays null until SnakeLoadOver runs.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceSnakeAsync(snakeID, snakeID + "_Snake", SnakeLoadOver, TextData.Asset_Prefab, x, y, swing, allSnake, snakeID);
    }

    private void CreateSelfSnake(float x,float y,float dirx,float diry)
    {
        // Loaded synchronously, so mSelf exists as soon as this returns. The height is fixed at
        // 0.3.
        GameObject snakeObj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiateSnake(mSelfAssert, mSelfAssert + "_Snake", TextData.Asset_Prefab);
        Vector3 pos = snakeObj.transform.position;
        pos.y = 0.3f;
        snakeObj.transform.position = pos;
        mSelf = snakeObj.AddComponent<SnakeGuide>();
        mSelf.SetSnakeState(SnakeState.Idle);
        SnakeData data = new SnakeData(mSelfAssert, 3.0f, 75.0f, true);
        data.playerId = PlayerInfoManager.Instance.RoleId;
        data.name = PlayerInfoManager.Instance.Name;
        mSelf.SetSnakeData(data);
        Vector2 pos1 = new Vector2(x,y);
        Vector2 p = Vector2.zero;
        mSelf.InitPosAndDir(pos1.x,pos1.y,dirx,diry);
        if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
        {
            data.camp = PsCampType.CAMP_BLUE;
        }
        // Uses the controller that LoadJoyStick stored.
        mSelf.SetJoyStick(mJoyStickContol);
        mSelf.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(mSelf, false, false), false);
        mSelf.UpdateCamera();
        mSelf.SetPart(string.Empty, string.Empty, string.Empty);

    } 

    private void CreateFood()
    {
        // Does the same work as LoadFood but in a single frame, without yielding.
        Transform root = GameObject.Find("Food").transform;

        List<NewSceneBuild> fList = _SceneManager.mAssetData._Map[0]._sceneBuilds;
        int count = fList.Count;
        NewSceneBuild mf = null;
        GameObject obj;
        Transform tran = null;

        for (int i = 0; i < count; i++)
        {
            mf = fList[i];        
            obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(mf._prefabName,LoadType.Type_Food,TextData.Asset_Prefab);
            tran = obj.transform;
            tran.parent = root;
            tran.localEulerAngles = mf._rotate;
            tran.localScale = mf._scale;
            tran.position = mf._pos;
            Food food = obj.AddComponent<Food>();
            food.Init(mSelf);
            mFoodList.Add(food);
        }

        fList = _SceneManager.mAssetData._Map[1]._sceneBuilds;
        count = fList.Count;
        mAIDieFood = GameObject.Find("SnakeAI");
        mAIDieFood.gameObject.SetActive(false);
        root = mAIDieFood.transform;

        for (int i = 0; i < count; i++)
        {
            mf = fList[i];
            obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(mf._prefabName, LoadType.Type_Food, TextData.Asset_Prefab);
            tran = obj.transform;
            tran.parent = root;
            tran.localEulerAngles = mf._rotate;
            tran.localScale = mf._scale;
            tran.position = mf._pos;
        }
    }
}
