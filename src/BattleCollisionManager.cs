using System.Collections.Generic;
using System.Globalization;
using FrameBase;
using LitJson;

/// <summary>
/// The map's obstacles, read from its collider data: {"length": L, "boxes": [[x, y, w, h], ...]}.
/// A head may not leave 0..L on either axis nor enter a box.
/// </summary>
public class BattleCollisionManager : Singleton<BattleCollisionManager>
{
    private float mLength;
    private List<float[]> mBoxes = new List<float[]>();

    public void InitData(string text)
    {
        mBoxes.Clear();
        JsonData data = JsonMapper.ToObject(text);
        mLength = Number(data["length"]);
        JsonData boxes = data["boxes"];
        for (int i = 0; i < boxes.Count; i++)
        {
            JsonData b = boxes[i];
            mBoxes.Add(new float[] { Number(b[0]), Number(b[1]), Number(b[2]), Number(b[3]) });
        }
    }

    private static float Number(JsonData value)
    {
        return float.Parse(value.ToString(), CultureInfo.InvariantCulture);
    }

    /// <summary>Whether a circle of radius r at (x, y) leaves the map or touches a box.</summary>
    public bool IsCollide(float x, float y, float r)
    {
        if (mLength > 0 && (x - r < 0 || y - r < 0 || x + r > mLength || y + r > mLength))
        {
            return true;
        }
        foreach (float[] b in mBoxes)
        {
            float dx = Gap(x, b[0], b[2]);
            float dy = Gap(y, b[1], b[3]);
            if (dx * dx + dy * dy < r * r)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>How far v lies outside the span from start, size long; 0 inside it.</summary>
    private static float Gap(float v, float start, float size)
    {
        if (v < start)
        {
            return start - v;
        }
        else if (v > start + size)
        {
            return v - start - size;
        }
        else
        {
            return 0;
        }
    }

    public void Clear()
    {
        mLength = 0;
        mBoxes.Clear();
    }
}
