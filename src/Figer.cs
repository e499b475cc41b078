/*
 * Cycles a sprite through a list of sprite names at a fixed interval. Init must supply the sprite
 * before StartAnim, which shows the first name at once.
 */
using UnityEngine;

/// <summary>The pointing finger: flips its sprite between the given names.</summary>
public class Figer : MonoBehaviour
{
    private UISprite mSprite;
    private string[] mNames;
    private float mInterval;
    private float mTime;
    private int mIndex;

    public void Init(UISprite sprite)
    {
        mSprite = sprite;
    }

    public void StartAnim(string[] names, float interval)
    {
        mNames = names;
        mInterval = interval;
        mTime = 0;
        mIndex = 0;
        mSprite.spriteName = names[0];
    }

    private void Update()
    {
        if (mNames == null || mNames.Length == 0)
        {
            return;
        }
        mTime += Time.deltaTime;
        if (mTime >= mInterval)
        {
            mTime = 0;
            // The index wraps to the start: with three names it goes 0, 1, 2, 0. The timer resets
            // to zero, so any time past the interval is dropped.
            mIndex = (mIndex + 1) % mNames.Length;
            mSprite.spriteName = mNames[mIndex];
        }
    }
}
