/*
 * Sets up a fight when its scene is entered and tears it down when it is left. Entry resets scene
 * data, loads the fight asset bundle and picks the player's belt. It finds or creates the scene
 * camera and map object, opens the fight connection when it is configured, registers the snake
 * handlers and opens screens chosen by _SceneType. A subclass sets _SceneType first and starts
 * loading afterwards; LoadingOver marks the fight ready and sends the enter request. Exit saves
 * the length ranking for the result screen before every manager is cleared and the fight
 * connection is closed.
 */
using System.Collections.Generic;
using Communication;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// A fight scene: the room type, the fight's screens, the server connection and its snakes. A
/// room's scene loads its map collider data and calls LoadingManger.StartLoading after this entry.
/// </summary>
public class FightSceneBase : BaseScene
{
    /// <summary>The room type the player chose in the menu.</summary>
    public static PsRoomType _FightType;
    /// <summary>The room type of the scene being played.</summary>
    public static PsRoomType _SceneType;
    /// <summary>The player's grade: its building health.</summary>
    public static Belt sBelt = new Belt();

    /// <summary>
    /// Set true only by LoadingOver; a subclass resets it on exit.
    /// </summary>
    public bool _LoadingOver;
    /// <summary>
    /// The scene's map object, or one created on entry; subclasses hand it to
    /// LoadingManger.StartLoading.
    /// </summary>
    protected FightSceneInitManager mSceneManager;
    protected NewSceneAsset mNewSceneAsset;

    public override void OnEnterScene(object info)
    {
        // The runtime type's name, e.g. "FightScene"; a created map object uses it as the map data
        // file name.
        SceneName = GetType().Name;
        Singleton<SceneData>.Instance.Clear();
        Singleton<CamerManager>.Instance.SceneEffectManager.Init();
        SingletonExtendMono<ResourceManager>.Instance.LoadFightSceneAssetBundle();
        SetBelt();

        // A scene without a tagged camera gets a new one at (0, 510, 0), so CamerManager always
        // receives a camera.
        GameObject cam = GameObject.FindGameObjectWithTag("SceneCamera");
        if (cam == null)
        {
            cam = new GameObject("SceneCamera");
            cam.tag = "SceneCamera";
            cam.transform.position = new Vector3(0, 510f, 0);
            cam.AddComponent<Camera>();
        }
        Singleton<CamerManager>.Instance.SceneCamera = cam.GetComponent<Camera>();

        // A map object already in the scene keeps its own mMapName; only a newly created one is
        // named after the scene.
        mSceneManager = Object.FindObjectOfType<FightSceneInitManager>();
        if (mSceneManager == null)
        {
            mSceneManager = new GameObject("Map").AddComponent<FightSceneInitManager>();
            mSceneManager.mMapName = SceneName;
        }
        // Reading mAssetData loads and parses the map data now, on entry.
        mNewSceneAsset = mSceneManager.mAssetData;
        Singleton<LoadingManger>.Instance.Init();

        SceneSnakeManager snakes = Singleton<SceneSnakeManager>.Instance;
        // No connection when fightPort is 0 or the room is ITEM; e.g. port 0 in a MATCH room still
        // skips it.
        snakes.mFightSocket = GameConfig.fightPort != 0 && _SceneType != PsRoomType.ITEM;
        if (snakes.mFightSocket)
        {
            CommunicationCenter.Instance.CreateConnect(GameSocketType.Fight, GameConfig.fightServerIp, GameConfig.fightPort.ToString());
        }
        // Handlers are registered whether or not a connection was opened.
        snakes.RegistMessageHandler();

        UIManager ui = SingletonExtendMono<UIManager>.Instance;
        ui.ShowUI<NamePanelProxy>(UI_SkinID.UI_NewNamePanel, UIAnchorType.BottomLeft, false, false, null);
        // LoadJoyStick runs as the callback once the joystick view exists.
        ui.ShowUI<JoyStickProxy>(UI_SkinID.UI_JoyStick, UIAnchorType.BottomLeft, false, false, LoadJoyStick);
        ui.ShowPopUI<UIEffectProxy>(UI_SkinID.UI_EffectPanel, null);
        // PUBG shows FightEat; MATCH shows the team skin and every other type shows FightMain,
        // both driven by TeamFightMainProxy.
        if (_SceneType == PsRoomType.PUBG)
        {
            ui.ShowUI<FightEatProxy>(UI_SkinID.UI_FightEat, UIAnchorType.Center, false, false, null);
        }
        else
        {
            UI_SkinID skinID = UI_SkinID.UI_FightMain;
            if (_SceneType == PsRoomType.MATCH)
            {
                skinID = UI_SkinID.UI_TeamFightMain;
            }
            ui.ShowUI<TeamFightMainProxy>(skinID, UIAnchorType.Center, false, false, null);
        }
    }

    /// <summary>
    /// Walks every belt and keeps the last one whose score the player has reached. With scores 0,
    /// 100 and 300 listed in that order, a player at 150 gets the 100 belt. With no data or no
    /// match, sBelt keeps its earlier value.
    /// </summary>
    private void SetBelt()
    {
        BeltManager belts = Singleton<BeltManager>.Instance;
        if (belts.mDatas == null)
        {
            return;
        }
        foreach (Belt belt in belts.mDatas)
        {
            if (Singleton<PlayerInfoManager>.Instance.PlayerGradeScore >= belt.score)
            {
                sBelt = belt;
            }
        }
    }

    private void LoadJoyStick(UIInfo info)
    {
        JoyStickView view = info.m_ViewBaseProxy.mView as JoyStickView;
        // An existing control on the ball is reused, so re-entering does not add a second one.
        JoyStickContol joyStick = view._ball.GetComponent<JoyStickContol>() ?? view._ball.AddComponent<JoyStickContol>();
        joyStick.OnInitContoll(view);
        Singleton<SceneSnakeManager>.Instance.SetJoyStick(joyStick);
    }

    /// <summary>The map is loaded: the fight starts and the server is told the player is in.</summary>
    public void LoadingOver()
    {
        _LoadingOver = true;
        SceneData.mReadlyStart = true;
        Singleton<SceneSnakeManager>.Instance.SendEnter(_SceneType);
    }

    public override void OnExitScene()
    {
        // The ranking is taken before SceneSnakeManager.Clear empties the snakes, and it is kept
        // as text that outlives the scene.
        List<SnakeBase> rank = new List<SnakeBase>();
        Singleton<SceneSnakeManager>.Instance.GetSnakeRankeByLength(ref rank, _SceneType);
        FinalViewProxy.SetResult(rank);
        // Subclass screens close before the managers behind them are cleared.
        ClearSceneUIData();
        Singleton<SceneSnakeManager>.Instance.Clear();
        Singleton<LoadingManger>.Instance.Clear();
        Singleton<FactoryGameObject>.Instance.Clear();
        Singleton<SceneEffectManager>.Instance.Clear();
        Singleton<BattleCollisionManager>.Instance.Clear();
        Singleton<HpHudManager>.Instance.Clear();
        CommunicationCenter.Instance.CloseFightConnection();
        base.OnExitScene();
    }

    /// <summary>Closes the screens of this room type.</summary>
    public virtual void ClearSceneUIData()
    {
    }
}
