using System.Globalization;
using UnityEngine;

/// <summary>
/// Turns "RRGGBB" or "RRGGBBAA" hex text (a leading '#' allowed) into a colour.
/// </summary>
public class ColorConvertTool
{
    public static readonly ColorConvertTool Intance = new ColorConvertTool();

    public Color HexToColor(string hex)
    {
        hex = hex.TrimStart('#');
        float a;
        if (hex.Length >= 8)
        {
            a = Channel(hex, 6);
        }
        else
        {
            a = 1f;
        }
        return new Color(Channel(hex, 0), Channel(hex, 2), Channel(hex, 4), a);
    }

    private static float Channel(string hex, int start)
    {
        return byte.Parse(hex.Substring(start, 2), NumberStyles.HexNumber) / 255f;
    }
}
