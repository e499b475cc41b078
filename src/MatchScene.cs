/*
 * Runs the match fight scene: entry sets the room type, hooks bullet events, clears UI, runs the
 * fight base setup, loads collision data and starts loading. Exit undoes the bullet and loading
 * state.
 */
using UnityEngine;
using FrameBase;

public class MatchScene : FightSceneBase
{
    public MatchScene() : base()
    {

    }
    public override void OnEnterScene(object info)
    {
        _SceneType = Protocol.PsRoomType.MATCH;
        Singleton<SceneBulletManger>.Instance.InitEventListener();
        SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        base.OnEnterScene(info);

        TextAsset text = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.FightMap3V3MapCollider], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
        // If the collision text fails to load, the collision manager is skipped and loading still
        // starts.
        if (text != null)
            Singleton<BattleCollisionManager>.Instance.InitData(text.ToString());

        Singleton<LoadingManger>.Instance.StartLoading(Protocol.PsRoomType.MATCH, mSceneManager);
    }
    public override void OnExitScene()
    {
        Singleton<SceneBulletManger>.Instance.Clear();
        // Resetting this flag makes the next entry start as not loaded.
        _LoadingOver = false;
        base.OnExitScene();
    }


    public override void ClearSceneUIData()
    {

        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_NewNamePanel);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_TeamFightMain);
    }

}
