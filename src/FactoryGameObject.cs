/*
 * Keeps each building's attribute object wrapped in a SelfObject under a name, for lookup during
 * the fight. Adding an existing name replaces its entry; GetSelfObject returns null for an unknown
 * name, and Clear empties the whole registry.
 */
using System.Collections.Generic;
using FrameBase;

/// <summary>The fight's buildings by their object's name (the element id).</summary>
public class FactoryGameObject : Singleton<FactoryGameObject>
{
    private Dictionary<string, SelfObject> mObjects = new Dictionary<string, SelfObject>();

    public void Add(string name, IAttribute obj)
    {
        SelfObject self = new SelfObject();
        self.mObj = obj;
        mObjects[name] = self;
    }

    public SelfObject GetSelfObject(string name)
    {
        SelfObject obj;
        if (mObjects.TryGetValue(name, out obj))
        {
            return obj;
        }
        else
        {
            return null;
        }
    }

    public void Clear()
    {
        mObjects.Clear();
    }
}
