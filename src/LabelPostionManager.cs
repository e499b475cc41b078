using FrameBase;
using UnityEngine;

/// <summary>
/// Finds where a character of a label's text sits, in the label's local space, so an icon can be
/// put over it. A wide (non-ASCII) character takes the font size, an ASCII one half of it, and
/// lines wrap at the label's width.
/// </summary>
public class LabelPostionManager : Singleton<LabelPostionManager>
{
    public Vector2 CalculateSinglePosition(UILabel label, string text, int index)
    {
        float size = label.fontSize;
        float x = 0f;
        int line = 0;
        for (int i = 0; i < index && i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\n')
            {
                x = 0f;
                line++;
                continue;
            }
            float w;
            if (c < 128)
            {
                w = size / 2f;
            }
            else
            {
                w = size;
            }
            if (x + w > label.width)
            {
                x = 0f;
                line++;
            }
            x += w;
        }
        Vector2 pivot = label.pivotOffset;
        float left = -pivot.x * label.width;
        float top = (1f - pivot.y) * label.height;
        return new Vector2(left + x, top - line * (size + label.spacingY) - size / 2f);
    }
}
