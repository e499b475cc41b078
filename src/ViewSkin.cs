using UnityEngine;

/// <summary>
/// A view prefab's table of named parts: names[i] is the name a view looks up, objects[i] the
/// GameObject, Transform or component it gets.
/// </summary>
public class ViewSkin : MonoBehaviour
{
    public string[] names;
    public Object[] objects;

    public object GetSingleProperty(string name)
    {
        if (names == null || objects == null)
        {
            return null;
        }
        int index = System.Array.IndexOf(names, name);
        if (index >= 0 && index < objects.Length)
        {
            return objects[index];
        }
        else
        {
            return null;
        }
    }
}
