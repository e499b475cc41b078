/*
 * Enters and leaves the battle-map fight. Entry sets the room type from the menu choice, clears
 * all screens, runs the shared fight setup, loads the 3v3 map collider data and only then starts
 * loading. Exit clears bullets and the loaded flag before the shared teardown.
 */
using FrameBase;
using UnityEngine;

/// <summary>The "BattleMap" fight (the FIGHT room and the others on that map).</summary>
public class FightScene : FightSceneBase
{
    public override void OnEnterScene(object info)
    {
        // Must come before base.OnEnterScene, which reads _SceneType to choose the fight
        // connection and the main screen.
        _SceneType = _FightType;
        Singleton<SceneBulletManger>.Instance.InitEventListener();
        SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        base.OnEnterScene(info);

        TextAsset text = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.FightMap3V3MapCollider], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
        // With no collider file, collision data is left uninitialised but loading still starts.
        if (text != null)
            Singleton<BattleCollisionManager>.Instance.InitData(text.ToString());

        // mSceneManager is only assigned inside base.OnEnterScene, so this call has to follow it.
        Singleton<LoadingManger>.Instance.StartLoading(_SceneType, mSceneManager);
    }

    public override void OnExitScene()
    {
        Singleton<SceneBulletManger>.Instance.Clear();
        // Reset so a later entry into this scene starts out not loaded.
        _LoadingOver = false;
        base.OnExitScene();
    }

    public override void ClearSceneUIData()
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_NewNamePanel);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_FightMain);
    }
}
