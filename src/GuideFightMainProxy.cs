/*
 * Wires up the tutorial fight screen. OnInit builds the view, keeps the HUD panel and kill label
 * for other code to fetch through the getters, hooks the fire click and the speed press to
 * GuideScene, then opens the screen.
 */
using FrameBase;
using UnityEngine;

/// <summary>The tutorial's fight screen: its damage-number panel, kill label, fire and speed buttons.</summary>
public class GuideFightMainProxy : BaseViewProxy
{
    private GameObject mHudPanel;
    private UILabel mKillLabel;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        mHudPanel = mView._viewSkin.GetSingleProperty("_hudPanel") as GameObject;
        mKillLabel = mView._viewSkin.GetSingleProperty("_killnum") as UILabel;
        UIEventListener.Get(mView._viewSkin.GetSingleProperty("_fire") as GameObject).onClick += OnClickFire;
        UIEventListener.Get(mView._viewSkin.GetSingleProperty("_speed") as GameObject).onPress += OnPressSpeed;
        OnOpen();
    }

    public GameObject GetHudPanel()
    {
        return mHudPanel;
    }

    public UILabel GetKillLabel()
    {
        return mKillLabel;
    }

    private void OnClickFire(GameObject go)
    {
        // Both handlers act only while the guide scene exists and has the player's snake, so input
        // before that snake is set is ignored.
        if (GuideScene.Instance != null && GuideScene.Instance.mSelf != null)
        {
            GuideScene.Instance.SendBullet();
        }
    }

    private void OnPressSpeed(GameObject go, bool pressed)
    {
        if (GuideScene.Instance != null && GuideScene.Instance.mSelf != null)
        {
            GuideScene.Instance.SetSpeed(pressed);
        }
    }
}
