// Stands in for NGUI's tweens: UITweener, TweenPosition, TweenAlpha, TweenScale, TweenRotation, TweenColor.
using System;
using System.Collections.Generic;
using UnityEngine;

// Runs once from `from` (factor 0) to `to` (factor 1) over duration seconds, each frame while enabled.
public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// Only two curves exist in this stub, while NGUI's tween methods also include ease-out,
    /// ease-in-out and bounce curves.
    /// </summary>
    public enum Method { Linear, SineEaseIn }

    public Method method = Method.Linear;
    public float duration = 1f;
    [NonSerialized] public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    bool mForward = true;
    float mFactor;

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void AddOnFinished(EventDelegate.Callback del) => EventDelegate.Add(onFinished, del);

    /// <summary>
    /// Each play runs once here: this stub has no style, delay or ignoreTimeScale, so it never
    /// loops or ping-pongs as NGUI's UITweener can, and it always advances by the scaled
    /// Time.deltaTime.
    /// </summary>
    void Update()
    {
        float dt = Time.deltaTime;
        if (!mStarted) { mStarted = true; dt = 0f; }
        mFactor += duration > 0f ? (mForward ? dt : -dt) / duration : (mForward ? 1f : -1f);
        if (duration <= 0f || mFactor > 1f || mFactor < 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            // Handlers added while these run wait for the next finish.
            var done = onFinished;
            onFinished = new List<EventDelegate>();
            EventDelegate.Execute(done);
            foreach (var d in done) if (!onFinished.Contains(d)) onFinished.Add(d);
        }
        else Sample(mFactor, false);
    }

    void Sample(float factor, bool isFinished)
    {
        float v = Mathf.Clamp01(factor);
        if (method == Method.SineEaseIn) v = 1f - Mathf.Cos(v * Mathf.PI * 0.5f);
        OnUpdate(v, isFinished);
    }

    public void Play(bool forward)
    {
        mForward = forward;
        if (!enabled) { enabled = true; mStarted = false; }
        Update();
    }

    public void PlayForward() => Play(true);
    public void PlayReverse() => Play(false);

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mForward ? 0f : 1f;
        Sample(mFactor, false);
    }

    // The object's tween of type T (added if missing), restarted forward from its current state.
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        var t = go.GetComponent<T>();
        if (t == null) t = go.AddComponent<T>();
        t.mStarted = false;
        t.mForward = true;
        t.mFactor = 0f;
        t.duration = duration;
        t.enabled = true;
        return t;
    }

    protected static T Finish<T>(T t, float duration) where T : UITweener
    {
        if (duration <= 0f) { t.Sample(1f, true); t.enabled = false; }
        return t;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f, bool isFinished) => transform.localPosition = from * (1f - f) + to * f;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        var t = Begin<TweenPosition>(go, duration);
        t.from = go.transform.localPosition;
        t.to = pos;
        return Finish(t, duration);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float f, bool isFinished) => transform.localScale = from * (1f - f) + to * f;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        var t = Begin<TweenScale>(go, duration);
        t.from = go.transform.localScale;
        t.to = scale;
        return Finish(t, duration);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f, bool isFinished) => transform.localRotation = Quaternion.Euler(from * (1f - f) + to * f);
}

// Alpha of the widget or panel on the object (or the first one under it).
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    UIRect Rect => GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>();

    protected override void OnUpdate(float f, bool isFinished)
    {
        var r = Rect;
        if (r != null) r.alpha = from + (to - from) * f;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var t = Begin<TweenAlpha>(go, duration);
        var r = t.Rect;
        t.from = r != null ? r.alpha : 1f;
        t.to = alpha;
        return Finish(t, duration);
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;

    protected override void OnUpdate(float f, bool isFinished)
    {
        var w = GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>();
        if (w != null) w.color = Color.Lerp(from, to, f);
    }
}
