// Stands in for NGUI's layouts: UIGrid, UITable, and the game's recycling lists UIWrapContent, UIWrapContentOld.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;

    bool mReposition;
    public bool repositionNow { get => mReposition; set { if (value) { mReposition = true; enabled = true; } } }

    void Start() => Reposition();
    void Update() { if (mReposition) Reposition(); }

    // Active children in order, cell by cell, filling lines of maxPerLine (0: one line).
    public void Reposition()
    {
        mReposition = false;
        int i = 0;
        foreach (var t in NGUITools.ActiveChildren(transform))
        {
            int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
            if (arrangement == Arrangement.Vertical) { int s = x; x = y; y = s; }
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
            i++;
        }
    }
}

public class UITable : MonoBehaviour
{
    bool mReposition;
    public bool repositionNow { get => mReposition; set { if (value) { mReposition = true; enabled = true; } } }

    void Start() => Reposition();
    void Update() { if (mReposition) Reposition(); }

    // Active children in order, left to right in one row, each cell as wide as the widgets under it.
    public void Reposition()
    {
        mReposition = false;
        float x = 0;
        foreach (var t in NGUITools.ActiveChildren(transform))
        {
            NGUIMath.CalculateRelativeWidgetBounds(t, t, out var min, out var max);
            min = Vector3.Scale(min, t.localScale);
            max = Vector3.Scale(max, t.localScale);
            t.localPosition = new Vector3(x - min.x, -max.y, t.localPosition.z);
            x += max.x - min.x;
        }
    }
}

// The game's recycling list: its children are reused rows, itemSize apart, downward (or rightward when the
// scroll view moves horizontally). Row n of the data sits at -n*itemSize (n*itemSize); rows leaving the
// panel's view wrap to the other end while the row stays within minIndex..maxIndex, and UpdateItem(child index,
// row) rebinds them.
public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public int minIndex;
    public int maxIndex;

    Vector2 mSeen;

    bool Horizontal
    {
        get
        {
            var sv = NGUITools.FindInParents<UIScrollView>(gameObject);
            return sv != null && sv.movement == UIScrollView.Movement.Horizontal;
        }
    }

    int Row(Vector3 p, bool h) => h ? Mathf.RoundToInt(p.x / itemSize) : -Mathf.RoundToInt(p.y / itemSize);

    protected virtual void UpdateItem(int index, int realIndex) { }

    // Lays the children on rows 0, 1, ... with rows 0..last allowed, binds them, then wraps to the view.
    public void Init(int last)
    {
        bool h = Horizontal;
        minIndex = h ? 0 : -last;
        maxIndex = h ? last : 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            var t = transform.GetChild(i);
            var p = t.localPosition;
            if (h) p.x = i * itemSize; else p.y = -i * itemSize;
            t.localPosition = p;
            UpdateItem(i, i);
        }
        WrapContent();
    }

    public void OnMove(UIPanel panel) => WrapContent();

    public void WrapContent()
    {
        var panel = NGUITools.FindInParents<UIPanel>(gameObject);
        Vector3 center = Vector3.zero;
        if (panel != null)
        {
            mSeen = panel.clipOffset;
            center = (Vector3)panel.ViewCenter - NGUIMath.ToAncestor(transform, panel.transform, Vector3.zero);
        }
        bool h = Horizontal;
        float ext2 = itemSize * transform.childCount, ext = ext2 * 0.5f;
        for (int i = 0; i < transform.childCount; i++)
        {
            var t = transform.GetChild(i);
            var p = t.localPosition;
            bool moved = false;
            while (true)
            {
                float d = h ? p.x - center.x : p.y - center.y;
                float step = d < -ext ? ext2 : d > ext ? -ext2 : 0f;
                if (step == 0f) break;
                var q = p;
                if (h) q.x += step; else q.y += step;
                int raw = h ? Row(q, true) : -Row(q, false);
                if (Row(q, h) < 0 || (minIndex != maxIndex && (raw < minIndex || raw > maxIndex))) break; // rows index data from 0
                p = q;
                moved = true;
            }
            if (!moved) continue;
            t.localPosition = p;
            UpdateItem(i, Row(p, h));
        }
    }

    // Follows the panel when something scrolls it.
    void Update()
    {
        var panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel != null && panel.clipOffset != mSeen) WrapContent();
    }
}

// The game's older recycling list; used the same way.
public class UIWrapContentOld : UIWrapContent { }
