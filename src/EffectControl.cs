using System;
using UnityEngine;

/// <summary>A played effect: shows its object and calls back once its play time is over.</summary>
public class EffectControl : MonoBehaviour
{
    public string Name;
    public float mPlayTime = 1f;

    private Action mOver;
    private float mLeft = -1f;

    public void OnPlay(Action over = null)
    {
        gameObject.SetActive(true);
        mOver = over;
        mLeft = mPlayTime;
    }

    public void SetParticleScale(float scale)
    {
        transform.localScale = Vector3.one * scale;
    }

    private void Update()
    {
        if (mLeft < 0f)
        {
            return;
        }
        mLeft -= Time.deltaTime;
        if (mLeft < 0f && mOver != null)
        {
            Action over = mOver;
            mOver = null;
            over();
        }
    }
}
