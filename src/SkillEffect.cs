/*
 * Shows a skill's cast effect object and returns it to its pool one second later. Either SetData
 * overload runs Show, which names, parents, scales and activates the object and schedules Over on
 * the time event manager. The world-position overload maps the point through the scene camera to
 * the screen, then back through the UI camera. Over hides the object and passes this wrapper to
 * the put callback given at construction.
 */
using System;
using FrameBase;
using UnityEngine;

/// <summary>A skill's cast effect on the effect panel; back to its pool after a second.</summary>
public class SkillEffect
{
    private GameObject mObj;
    private Action<SkillEffect> mPut;

    public SkillEffect(GameObject obj, Action<SkillEffect> put)
    {
        mObj = obj;
        mPut = put;
    }

    public void SetData(string id, Transform parent)
    {
        Show(id, parent);
        mObj.transform.localPosition = Vector3.zero;
    }

    /// <summary>Shows it over the world position pos.</summary>
    public void SetData(string id, Transform parent, Vector3 pos)
    {
        Show(id, parent);
        Camera world = Singleton<CamerManager>.Instance.SceneCamera;
        Camera ui = Singleton<CamerManager>.Instance.UICamera;
        if (world != null && ui != null)
        {
            // A world point goes to a screen point on the scene camera, then from that screen
            // point to the UI camera's world space; z is zeroed so it lies on the panel plane.
            Vector3 p = ui.ScreenToWorldPoint(world.WorldToScreenPoint(pos));
            p.z = 0;
            mObj.transform.position = p;
        }
    }

    private void Show(string id, Transform parent)
    {
        mObj.name = id;
        mObj.transform.parent = parent;
        mObj.transform.localScale = Vector3.one;
        mObj.SetActive(true);
        // One second after each Show, Over runs, so a reused effect is always timed from its
        // latest display.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, Over, 0f, true);
    }

    private void Over()
    {
        if (mObj != null)
        {
            mObj.SetActive(false);
            // Returns the wrapper to whoever created it, which can reuse it through SetData.
            mPut(this);
        }
    }
}
