using FrameBase;
using UnityEngine;

/// <summary>The root of a fight's bullets: made when the scene starts, hidden when the snakes stop.</summary>
public class SceneBulletManger : Singleton<SceneBulletManger>
{
    private GameObject mRoot;

    public void InitEventListener()
    {
        mRoot = new GameObject("Bullets");
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeToIdle, Hide);
    }

    private void Hide(object obj)
    {
        if (mRoot != null)
        {
            mRoot.SetActive(false);
        }
    }

    public void Clear()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeToIdle, Hide);
        mRoot = null;
    }
}
