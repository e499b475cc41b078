// Stands in for NGUI's widgets: UIRect, UIWidget, UILabel, UISprite, UITexture, UIDrawCall, UIFont. Nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;
    public Vector2 pivotOffset = new Vector2(0.5f, 0.5f);

    public override float alpha { get => color.a; set => color.a = value; }

    // The draw call of the panel the widget sits in (none outside a panel).
    public UIDrawCall drawCall
    {
        get
        {
            var p = NGUITools.FindInParents<UIPanel>(gameObject);
            return p == null ? null : new UIDrawCall { renderQueue = UIDrawCall.StartQueue + p.depth };
        }
    }

    // No art to measure: the size stays as set; the position is snapped to whole units.
    public void MakePixelPerfect()
    {
        var p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y), Mathf.RoundToInt(p.z));
    }
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 16;
    public int spacingY;
    public Color effectColor = Color.black;

    public void ForceResizeCollider()
    {
        var c = GetComponent<BoxCollider2D>();
        if (c != null) c.size = new Vector2(width, height);
    }

    // No glyph layout headless: the label's first [url=...] link answers.
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        if (text == null) return null;
        int s = text.IndexOf("[url=");
        if (s < 0) return null;
        s += 5;
        int e = text.IndexOf(']', s);
        return e < 0 ? null : text.Substring(s, e - s);
    }
}

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIDrawCall
{
    public const int StartQueue = 3000;
    public enum Clipping { None, SoftClip, GrayLightColor }
    public int renderQueue;
}

public class UIFont : MonoBehaviour
{
    Font mFont;
    // The font art is not shipped: a blank font stands for it.
    public Font dynamicFont => mFont ?? (mFont = new Font());
}
