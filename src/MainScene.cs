/*
 * Sets up the main menu scene on entry and tears it down on exit. Entering clears UI, reloads
 * asset bundles only when GameConfig.isUpdate is set, builds the scene through a SceneInitManager
 * if one is found, then shows the menu and its popups. Exiting stops audio and clears scene data,
 * resources and all UI before the base teardown.
 */
using UnityEngine;
using FrameBase;

public class MainScene  : BaseScene
{
    public static bool SetAgain = false;



    public MainScene() :base()
    {

    }

    public override void OnEnterScene(object info)
    {
       

        SceneName = "MainScene";

        // Resets the static room type that the fight scenes set on entry, so it no longer reports
        // the last fight's mode.
        FightSceneBase._SceneType = Protocol.PsRoomType.ROOM_TYPE_UNKNOW;
        SingletonExtendMono<UIManager>.Instance.ClearAll();
        // After an update, cached bundles are dropped, then the manifest, game resources and
        // shaders are reloaded in that order; clearing the flag makes later entries skip this.
        if (GameConfig.isUpdate)
        {
            SingletonExtendMono<ResourceManager>.Instance.ForceClearAllAssetBundle();
            SingletonExtendMono<ResourceManager>.Instance.InitManifest();
            
            SingletonExtendMono<ResourceManager>.Instance.LoadGameNeedResources();
            SingletonExtendMono<ResourceManager>.Instance.InitShader();

            GameConfig.isUpdate = false;
        }

        SingletonExtendMono<ResourceManager>.Instance.LoadMainSceneAssetBundle();
        SingletonExtendMono<ResourceManager>.Instance.UnLoadAssetBundle("datas.assetbundle", false);

        SceneInitManager manager = GameObject.FindObjectOfType<SceneInitManager>();
        // SceneInitManager is optional; with none in the scene, the build step is skipped.
        if(manager != null)
        {
            manager.InitBuild();
        }


        SingletonExtendMono<UIManager>.Instance.ShowUI<MenuViewProxy>(UI_SkinID.UI_Menu, UIAnchorType.Center);
       
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopNotProxy>(UI_SkinID.UI_PopNot);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PayPopPanelProxy>(UI_SkinID.UI_PopGetGoods);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<SendFlowerProxy>(UI_SkinID.UI_SendFlower);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<TipsProxy>(UI_SkinID.UI_Tips);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<EveryInfoPanelProxy>(UI_SkinID.UI_EveryInfo);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<BulltinNoticeProxy>(UI_SkinID.UI_BulltinNotice);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI < GoodShowProxy>(UI_SkinID.UI_GoodShow);

        // The component is added to the GameManager object only when no instance is found, so
        // repeated entries add one at most.
        if (SingletonExtendMono<BackstageLoading>.Instance == null)
        {
            SingletonExtendMono<GameManager>.Instance.gameObject.AddComponent<BackstageLoading>();
        }

    }


    public override void OnExitScene()
    {
        Singleton<AudioManager>.Instance.PlayStopAudio(AudioType.BlackAudio);
        Singleton<SceneData>.Instance.Clear();
        SingletonExtendMono<ResourceManager>.Instance.Clear();

        string nextScene = SingletonExtendMono<GameSceneManager>.Instance.getNextSceneName();
        if (GuideProxy.Instance != null && GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
        {
            SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        }
        else
        {
            SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        }

        base.OnExitScene();
    }

}
