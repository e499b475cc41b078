/*
 * Sets up the login screen. It clears UI and timed events, rebuilds scene builds when a
 * SceneInitManager exists, and closes all connections. It then enables the UI root's AudioListener
 * and opens the login panel.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class LoginScene : BaseScene
{
    public static bool SetAgain = false;
 
    public override void OnEnterScene(object info)
    {
        SceneName = "LoginScene";
        SingletonExtendMono<UIManager>.Instance.ClearAll(false);
        SingletonExtendMono<UIManager>.Instance.ClearLaterUI();
        SceneInitManager sim = GameObject.FindObjectOfType<SceneInitManager>();
        if (sim != null)
        {
            sim.InitBuild();
        }

        
        SingletonExtendMono<TimeEventManger>.Instance.ClearAll();
        CommunicationCenter.Instance.CloseAllConnection();

        SingletonExtendMono<UIManager>.Instance.GetUIRoot().gameObject.GetComponent<AudioListener>().enabled = true;
        SingletonExtendMono<UIManager>.Instance.ShowUI<LoginViewProxy>(UI_SkinID.UI_Login, UIAnchorType.Center, true, false, LoginLoadOver);       
    }

    private void LoginLoadOver(UIInfo info)
    {
        // Runs only after the login panel has loaded.
        Singleton<CamerManager>.Instance.SceneEffectManager.SetStart(0.5f); 
    }

    public override void OnExitScene()
    {
        SingletonExtendMono<UIManager>.Instance.ClearAll(false);
    }
}
