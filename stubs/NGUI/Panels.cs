// Stands in for NGUI's panels and scrolling: UIPanel, UIRoot, UIAnchor, UIScrollView, UIScrollBar, UISlider, SpringPanel.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public int depth;
    [SerializeField] float mAlpha = 1f;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;
    public Vector2 clipSoftness;
    public bool isLateUpdate = true;

    public override float alpha { get => mAlpha; set => mAlpha = value; }
    public Transform cachedTransform => transform;
    public bool hasClipping => clipping != UIDrawCall.Clipping.None;
    public UIPanel parentPanel => transform.parent == null ? null : NGUITools.FindInParents<UIPanel>(transform.parent.gameObject);

    public Vector2 GetViewSize() => hasClipping ? new Vector2(baseClipRegion.z, baseClipRegion.w) : new Vector2(Screen.width, Screen.height);

    // Centre of the visible area in the panel's own space.
    internal Vector2 ViewCenter => hasClipping ? new Vector2(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y) : Vector2.zero;

    // Bottom-left, top-left, top-right, bottom-right of the visible area, in world space.
    public Vector3[] worldCorners
    {
        get
        {
            Vector2 c = ViewCenter, h = GetViewSize() * 0.5f;
            return new[]
            {
                NGUIMath.ToAncestor(transform, null, new Vector3(c.x - h.x, c.y - h.y, 0)),
                NGUIMath.ToAncestor(transform, null, new Vector3(c.x - h.x, c.y + h.y, 0)),
                NGUIMath.ToAncestor(transform, null, new Vector3(c.x + h.x, c.y + h.y, 0)),
                NGUIMath.ToAncestor(transform, null, new Vector3(c.x + h.x, c.y - h.y, 0)),
            };
        }
    }
}

// A fixed-size root: the UI is laid out for manualHeight units of screen height.
public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
    public int activeHeight => manualHeight;
}

// Keeps its object at a screen corner when drawn; headless there is no screen to follow.
public class UIAnchor : MonoBehaviour { }

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }
    public Movement movement = Movement.Vertical;   // most of the game's lists scroll down

    bool mAwake;
    Vector3 mStartPos;
    Vector2 mStartOffset;

    public UIPanel panel => GetComponent<UIPanel>();

    // The content's extent in the scroll view's space.
    public Bounds bounds
    {
        get
        {
            NGUIMath.CalculateRelativeWidgetBounds(transform, transform, out var min, out var max);
            return new Bounds((min + max) * 0.5f, max - min);
        }
    }

    void Awake()
    {
        mAwake = true;
        mStartPos = transform.localPosition;
        var p = panel;
        if (p != null) mStartOffset = p.clipOffset;
    }

    // Back to where the content started: the panel moves, its clip offset moves the other way.
    public void ResetPosition()
    {
        if (!mAwake) return;
        var sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        transform.localPosition = mStartPos;
        var p = panel;
        if (p != null) p.clipOffset = mStartOffset;
    }
}

public class UISlider : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue;

    // Setting a new value runs onChange, as NGUI does.
    public float value
    {
        get => mValue;
        set { if (mValue == value) return; mValue = value; EventDelegate.Execute(onChange); }
    }
}

public class UIScrollBar : UISlider { }

// NGUI's spring that moves a scroll view's panel; the game only stops it (a scroll view's reset disables it).
public class SpringPanel : MonoBehaviour { }
