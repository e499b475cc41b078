// Stands in for NGUI's events and input: EventDelegate, UIEventListener, UICamera, UIInput.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback mCallback;
    EventDelegate(Callback callback) { mCallback = callback; }

    public override bool Equals(object o) => o is EventDelegate d && d.mCallback == mCallback;
    public override int GetHashCode() => mCallback == null ? 0 : mCallback.GetHashCode();

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null) return;
        var d = new EventDelegate(callback);
        if (!list.Contains(d)) list.Add(d);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback) => list != null && list.Remove(new EventDelegate(callback));

    // Runs each delegate in order; one that removes itself while running does not make the next one skipped.
    internal static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            var d = list[i];
            d.mCallback();
            if (i < list.Count && list[i] == d) i++;
        }
    }
}

// One listener per object; NGUI delivers taps to it by SendMessage("OnClick") / ("OnPress", bool).
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    [NonSerialized] public VoidDelegate onClick;
    [NonSerialized] public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        var l = go.GetComponent<UIEventListener>();
        return l != null ? l : go.AddComponent<UIEventListener>();
    }

    // A disabled collider lets taps through, as NGUI's raycast does.
    bool Hit { get { var c = GetComponent<BoxCollider2D>(); return c == null || c.enabled; } }

    public void OnClick() { if (Hit && onClick != null) onClick(gameObject); }
    public void OnPress(bool isPressed) { if (Hit && onPress != null) onPress(gameObject, isPressed); }
}

public class UICamera : MonoBehaviour
{
    public static RaycastHit lastHit;
    static readonly List<UICamera> list = new List<UICamera>();

    public static Camera mainCamera => list.Count > 0 ? list[0].GetComponent<Camera>() : null;

    void OnEnable() => list.Add(this);
    void OnDisable() => list.Remove(this);
}

// A text field: value shows on its label; Submit (the Enter key) runs onSubmit.
public class UIInput : MonoBehaviour
{
    public UILabel label;
    [NonSerialized] public List<EventDelegate> onSubmit = new List<EventDelegate>();
    [SerializeField] string mValue = "";

    public string value
    {
        get => mValue;
        set
        {
            mValue = value ?? "";
            if (label != null) label.text = mValue;
        }
    }

    public void Submit() => EventDelegate.Execute(onSubmit);
}
