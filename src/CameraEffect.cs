using UnityEngine;

/// <summary>
/// The scene camera's fade: SetStart fades the scene in over a time, SetEnd fades it out, Init
/// resets it. Value is how far the scene is shown, 0 to 1.
/// </summary>
public class CameraEffect
{
    private float mFrom;
    private float mTo;
    private float mStartTime;
    private float mDuration;

    public float Value
    {
        get
        {
            if (mDuration <= 0f)
            {
                return mTo;
            }
            return Mathf.Lerp(mFrom, mTo, (Time.time - mStartTime) / mDuration);
        }
    }

    public void Init()
    {
        mFrom = mTo = 0f;
        mDuration = 0f;
    }

    public void SetStart(float duration)
    {
        Fade(1f, duration);
    }

    public void SetEnd()
    {
        Fade(0f, 0f);
    }

    private void Fade(float to, float duration)
    {
        mFrom = Value;
        mTo = to;
        mStartTime = Time.time;
        mDuration = duration;
    }
}
