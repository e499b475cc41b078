/*
 * Keeps inactive effect objects in lists keyed by their Name, so they can be reused instead of
 * created again.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>Pools the fight's effect objects by name.</summary>
public class SceneEffectManager : Singleton<SceneEffectManager>
{
    private Dictionary<string, List<EffectControl>> mPool = new Dictionary<string, List<EffectControl>>();

    /// <summary>A pooled effect of that name (shown when show), or null when none is left.</summary>
    public EffectControl Pop(string name, bool show = true)
    {
        List<EffectControl> list;
        // A null name returns null before the lookup, because a null dictionary key would throw.
        if (name == null || !mPool.TryGetValue(name, out list))
        {
            return null;
        }
        // Takes from the end of the list, so the most recently returned effect comes back first.
        // Entries whose objects were destroyed compare equal to null under Unity's operator, and
        // they are dropped.
        while (list.Count > 0)
        {
            EffectControl ef = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            if (ef != null)
            {
                ef.gameObject.SetActive(show);
                return ef;
            }
        }
        return null;
    }

    public void Put(EffectControl ef)
    {
        if (ef == null)
        {
            return;
        }
        ef.gameObject.SetActive(false);
        List<EffectControl> list;
        // An effect with a null Name is filed under the empty string, so only Pop("") gets it
        // back.
        if (!mPool.TryGetValue(ef.Name ?? string.Empty, out list))
        {
            list = new List<EffectControl>();
            mPool[ef.Name ?? string.Empty] = list;
        }
        list.Add(ef);
    }

    public void Clear()
    {
        foreach (List<EffectControl> list in mPool.Values)
        {
            foreach (EffectControl ef in list)
            {
                if (ef != null)
                {
                    Object.Destroy(ef.gameObject);
                }
            }
        }
        // Clear destroys every pooled object that still exists and empties the pool.
        mPool.Clear();
    }
}
