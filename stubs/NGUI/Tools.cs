// Stands in for NGUI's helpers: NGUITools, NGUIText, NGUIMath.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    // Makes child a child of parent, placed at its origin with no rotation and unit scale, on its layer.
    public static void SetParent(GameObject parent, GameObject child)
    {
        var t = child.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        child.layer = parent.layer;
    }

    internal static T FindInParents<T>(GameObject go) where T : Component
    {
        for (var t = go.transform; t != null; t = t.parent)
        {
            var c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }

    internal static List<Transform> ActiveChildren(Transform t)
    {
        var list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) list.Add(t.GetChild(i));
        return list;
    }
}

public static class NGUIText
{
    // "[]" before a '[' makes the label print it as it is instead of reading a colour or link tag.
    public static string EscapeSymbols(string text) => text?.Replace("[", "[][");
}

public static class NGUIMath
{
    public static float WrapAngle(float angle)
    {
        while (angle > 180f) angle -= 360f;
        while (angle <= -180f) angle += 360f;
        return angle;
    }

    // A point of t's space in the space of its ancestor (the world when ancestor is null).
    internal static Vector3 ToAncestor(Transform t, Transform ancestor, Vector3 p)
    {
        for (; t != null && t != ancestor; t = t.parent)
            p = t.localRotation * Vector3.Scale(p, t.localScale) + t.localPosition;
        return p;
    }

    // The box around the active widgets at and under content (each centred on its object), in relativeTo's space.
    internal static void CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, out Vector3 min, out Vector3 max)
    {
        var lo = new Vector3(float.MaxValue, float.MaxValue, 0);
        var hi = new Vector3(float.MinValue, float.MinValue, 0);
        bool any = false;
        var stack = new Stack<Transform>();
        stack.Push(content);
        while (stack.Count > 0)
        {
            var t = stack.Pop();
            if (!t.gameObject.activeSelf) continue;
            var w = t.GetComponent<UIWidget>();
            if (w != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    var p = ToAncestor(t, relativeTo, new Vector3((i & 1) == 0 ? -w.width * 0.5f : w.width * 0.5f, (i & 2) == 0 ? -w.height * 0.5f : w.height * 0.5f, 0));
                    lo = new Vector3(System.Math.Min(lo.x, p.x), System.Math.Min(lo.y, p.y), 0);
                    hi = new Vector3(System.Math.Max(hi.x, p.x), System.Math.Max(hi.y, p.y), 0);
                }
                any = true;
            }
            for (int i = 0; i < t.childCount; i++) stack.Push(t.GetChild(i));
        }
        if (!any) lo = hi = ToAncestor(content, relativeTo, Vector3.zero);
        min = lo;
        max = hi;
    }
}
