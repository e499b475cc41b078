/*
 * Turns rune stat strings of the form "statId|value" into display text and adds up a page's stats
 * per id. Stat ids are looked up in a small fixed table, and an id missing from it is shown as it
 * stands.
 */
using System.Collections.Generic;

/// <summary>Names rune stats ("statId|value") and sums the stats of a rune page.</summary>
public static class RuneDataContrast
{
    private static readonly Dictionary<string, string> Names = new Dictionary<string, string>
    {
        { "1", "生命" }, { "2", "护盾" }, { "3", "速度" }, { "4", "吸血" },
    };

    /// <summary>"name|+value" when split, else "name +value".</summary>
    public static string GetPropertyByID(string stat, bool split)
    {
        string[] s = stat.Split('|');
        string name;
        // TryGetValue leaves name null for an id not in the table, so the return line falls back
        // to the raw id. For example, "9|5" with split gives "9|+5".
        Names.TryGetValue(s[0], out name);
        string value;
        if (s.Length > 1)
        {
            value = "+" + s[1];
        }
        else
        {
            // A stat with no "|" part gets no value text. For example, "3" without split returns
            // the table name followed by a single space.
            value = string.Empty;
        }
        string sep;
        if (split)
        {
            sep = "|";
        }
        else
        {
            sep = " ";
        }
        return (name ?? s[0]) + sep + value;
    }

    /// <summary>Each stat's total over the runes' "statId|value;statId|value" strings.</summary>
    public static Dictionary<string, float> GetRuneNowData(List<string> runes)
    {
        Dictionary<string, float> all = new Dictionary<string, float>();
        foreach (string rune in runes)
        {
            // Empty strings stand for empty slots and add nothing.
            if (string.IsNullOrEmpty(rune))
            {
                continue;
            }
            foreach (string stat in rune.Split(';'))
            {
                string[] s = stat.Split('|');
                float v = float.Parse(s[1]);
                // Equal ids from different runes are summed. For example, "1|10;2|5" and "1|3"
                // give {"1": 13, "2": 5}.
                if (all.ContainsKey(s[0]))
                {
                    all[s[0]] = all[s[0]] + v;
                }
                else
                {
                    all[s[0]] = v;
                }
            }
        }
        return all;
    }
}
