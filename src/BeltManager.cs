/*
 * Holds the belt table parsed from JSON and looks up a grade's id, name, icon, level or background
 * by score or by id. Score lookups share ByScore and id lookups share ByID, and each getter
 * returns a fallback value when no row matches. InitData must run before any lookup, because every
 * lookup walks mDatas.
 */
using System.Collections.Generic;

/// <summary>The belt table: ladder grades by score, rows in rising score.</summary>
public class BeltManager : FrameBase.Singleton<BeltManager>, IJsonData
{
    public List<Belt> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Belt>>(text);
    }

    /// <summary>The highest grade whose score is reached.</summary>
    private Belt ByScore(int score)
    {
        // Scans every row and keeps the last one whose score is reached, which is the highest when
        // scores rise. For example, with rows at 0, 100 and 300, a score of 150 gives the row at
        // 100. A score below the first row gives null.
        Belt belt = null;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (score >= mDatas[i].score)
            {
                belt = mDatas[i];
            }
        }
        return belt;
    }

    private Belt ByID(int id)
    {
        // Ids are stored as strings, so the int is compared through its decimal text.
        string key = id.ToString();
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == key)
            {
                return mDatas[i];
            }
        }
        return null;
    }

    public string GetGrade(int score)
    {
        Belt b = ByScore(score);
        if (b == null)
        {
            // When no grade is reached the id reads as "0", which GetGradeID turns into 0.
            return "0";
        }
        else
        {
            return b.id;
        }
    }

    public int GetGradeID(int score)
    {
        // int.Parse throws if a matched row's id is not an integer.
        return int.Parse(GetGrade(score));
    }

    public string GetGradeName(int score)
    {
        Belt b = ByScore(score);
        if (b == null)
        {
            return string.Empty;
        }
        else
        {
            return b.name;
        }
    }

    public string GetGradeIcon(int score)
    {
        Belt b = ByScore(score);
        if (b == null)
        {
            return string.Empty;
        }
        else
        {
            return b.icon;
        }
    }

    public int GetGradeLevel(int score)
    {
        Belt b = ByScore(score);
        if (b == null)
        {
            // -1 marks a score below every grade.
            return -1;
        }
        else
        {
            return (int)b.level;
        }
    }

    public string GetGradeNameByID(int id)
    {
        Belt b = ByID(id);
        if (b == null)
        {
            return string.Empty;
        }
        else
        {
            return b.name;
        }
    }

    public string GetGradeIconByID(int id)
    {
        Belt b = ByID(id);
        if (b == null)
        {
            return string.Empty;
        }
        else
        {
            return b.icon;
        }
    }

    public string GetbeltBGByID(int id)
    {
        Belt b = ByID(id);
        if (b == null)
        {
            return string.Empty;
        }
        else
        {
            return b.beltBG;
        }
    }
}
