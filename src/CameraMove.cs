/*
 * Moves this object in a straight line from where it stands to a target point over a set time,
 * then calls back once.
 */
using System;
using UnityEngine;

/// <summary>Moves the camera to a point over a time, then calls back.</summary>
public class CameraMove : MonoBehaviour
{
    private Vector3 mFrom;
    private Vector3 mTo;
    private float mTime;
    private float mAllTime;
    private Action mOver;
    private bool mMoving;

    public void SetMove(Vector3 to, float time, Action over)
    {
        mFrom = transform.position;
        mTo = to;
        mAllTime = time;
        mTime = 0;
        mOver = over;
        mMoving = true;
    }

    private void Update()
    {
        if (!mMoving)
        {
            return;
        }
        mTime += Time.deltaTime;
        // With a time of zero or less, t stays 1, so the object jumps to the target and calls back
        // on the first frame. Otherwise, for example, a time of 2 gives t 0.25 after 0.5 s.
        float t = 1f;
        if (mAllTime > 0)
        {
            t = mTime / mAllTime;
        }
        transform.position = Vector3.Lerp(mFrom, mTo, t);
        if (mTime >= mAllTime)
        {
            mMoving = false;
            if (mOver != null)
            {
                // mMoving is cleared before the call, so the callback may start a new move.
                mOver();
            }
        }
    }
}
