/*
 * Places a pooled death mark over a world position on the UI layer and hands it back to its pool a
 * second later. Init stores the return callback once, and each SetData restarts the one-second
 * countdown that Update runs down.
 */
using System;
using FrameBase;
using UnityEngine;

/// <summary>The death mark shown over where a snake died; back to its pool after a second.</summary>
public class DieEffect : MonoBehaviour
{
    private Action<DieEffect> mPut;
    private float mLeft;

    public void Init(Action<DieEffect> put)
    {
        mPut = put;
    }

    public void SetData(Vector3 pos)
    {
        Camera world = Singleton<CamerManager>.Instance.SceneCamera;
        Camera ui = Singleton<CamerManager>.Instance.UICamera;
        if (world != null && ui != null)
        {
            // The world point goes through the scene camera's screen position into the UI camera's
            // world; if either camera is missing, the mark keeps its old place.
            Vector3 p = ui.ScreenToWorldPoint(world.WorldToScreenPoint(pos));
            p.z = 0;
            transform.position = p;
        }
        gameObject.SetActive(true);
        mLeft = 1f;
    }

    private void Update()
    {
        // A mark that is not counting down, such as one already returned, does nothing, so the
        // pool callback fires once per SetData.
        if (mLeft <= 0f)
        {
            return;
        }
        mLeft -= Time.deltaTime;
        if (mLeft <= 0f)
        {
            gameObject.SetActive(false);
            mPut(this);
        }
    }
}
