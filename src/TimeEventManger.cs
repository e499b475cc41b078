using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>
/// Calls timed actions: each one every interval seconds (every frame when the interval is not
/// above zero) after an optional delay, until it is removed.
/// </summary>
public class TimeEventManger : SingletonExtendMono<TimeEventManger>
{
    private class TimeEvent
    {
        public TimeAction action;
        public float interval;
        public float next;
        public bool once;
        public bool unscaled;
    }

    private readonly List<TimeEvent> mEvents = new List<TimeEvent>();

    public void AddTimeEvent(float interval, TimeAction action, float delay = 0f, bool once = false, bool unscaled = false)
    {
        TimeEvent item = new TimeEvent();
        item.action = action;
        item.interval = interval;
        item.once = once;
        item.unscaled = unscaled;
        if (unscaled)
        {
            item.next = Time.unscaledTime + delay + Mathf.Max(interval, 0f);
        }
        else
        {
            item.next = Time.time + delay + Mathf.Max(interval, 0f);
        }
        mEvents.Add(item);
    }

    /// <summary>
    /// Removes every timer of the action, or only the first when all is false.
    /// </summary>
    public void RemoveTimeEvent(TimeAction action, bool all = true)
    {
        for (int i = 0; i < mEvents.Count; i++)
        {
            if (mEvents[i].action == action)
            {
                mEvents.RemoveAt(i--);
                if (!all)
                {
                    return;
                }
            }
        }
    }

    public void ClearAll()
    {
        mEvents.Clear();
    }

    private void Update()
    {
        foreach (TimeEvent item in mEvents.ToArray())
        {
            float now;
            if (item.unscaled)
            {
                now = Time.unscaledTime;
            }
            else
            {
                now = Time.time;
            }
            if (now < item.next || !mEvents.Contains(item))
            {
                continue;
            }
            if (item.once)
            {
                mEvents.Remove(item);
            }
            else
            {
                item.next = now + Mathf.Max(item.interval, 0f);
            }
            item.action();
        }
    }
}
