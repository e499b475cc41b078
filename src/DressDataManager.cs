/*
 * Loads the dress table from JSON and answers lookups over it by scanning mDatas from the start.
 * Most lookups go through GetDressID and return an empty string, -1 or 0 when no row has the id;
 * when ids or assets repeat, the first matching row wins. InitData must run before any lookup.
 * Per-level fields hold ';'-separated lists, indexed from level 1.
 */
using System.Collections.Generic;

/// <summary>The dress table. A dress's assert holds one asset per level (';'); a rune's assert is its goods id.</summary>
public class DressDataManager : FrameBase.Singleton<DressDataManager>, IJsonData
{
    /// <summary>
    /// Null until InitData runs.
    /// </summary>
    public List<Dress> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Dress>>(text);
    }

    public Dress GetDressID(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i];
            }
        }
        return null;
    }

    public Dress GetDress(string id)
    {
        return GetDressID(id);
    }

    public Dress GetDressByAsset(string asset)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].assert == asset)
            {
                return mDatas[i];
            }
        }
        return null;
    }

    public string GetIDByAsset(string asset)
    {
        Dress d = GetDressByAsset(asset);
        if (d == null)
        {
            return string.Empty;
        }
        else
        {
            return d.id;
        }
    }

    public string GetAssetByID(string id)
    {
        Dress d = GetDressID(id);
        if (d == null)
        {
            return string.Empty;
        }
        else
        {
            return d.assert;
        }
    }

    public string GetDressName(string id)
    {
        Dress d = GetDressID(id);
        if (d == null)
        {
            return string.Empty;
        }
        else
        {
            return d.name;
        }
    }

    public int GetDressIdType(string id)
    {
        Dress d = GetDressID(id);
        if (d == null)
        {
            // -1 marks an unknown id, so it matches no real type such as 0 for runes or 1 for
            // skins.
            return -1;
        }
        else
        {
            return (int)d.type;
        }
    }

    public int GetDressLv(string id)
    {
        Dress d = GetDressID(id);
        if (d == null)
        {
            return 0;
        }
        else
        {
            return (int)d.level;
        }
    }

    public string GetDressobtainParam(string id)
    {
        Dress d = GetDressID(id);
        if (d == null)
        {
            return string.Empty;
        }
        else
        {
            return d.obtainParam;
        }
    }

    public bool IsSkin(string id)
    {
        return GetDressIdType(id) == 1;
    }

    /// <summary>The dress made from chips spId (obtainParam "spId|count;...").</summary>
    public string BySpIdGetDressId(string spId)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            // Only chip-made rows (obtainType 2) are checked, against the first entry's chip id:
            // for "12|30;13|5" that is "12". Such rows need a non-null obtainParam.
            if (mDatas[i].obtainType == 2 && mDatas[i].obtainParam.Split(';')[0].Split('|')[0] == spId)
            {
                return mDatas[i].id;
            }
        }
        return string.Empty;
    }

    public List<Dress> GetRuneByLv(int lv)
    {
        List<Dress> list = new List<Dress>();
        for (int i = 0; i < mDatas.Count; i++)
        {
            // Runes are the type-0 rows; the result is a new list, empty when no rune has that
            // level.
            if (mDatas[i].type == 0 && mDatas[i].level == lv)
            {
                list.Add(mDatas[i]);
            }
        }
        return list;
    }

    /// <summary>The skill of a dress at a level, "-1" when it has none.</summary>
    public string GetSkillID(string id, int level)
    {
        Dress d = GetDressID(id);
        if (d == null || string.IsNullOrEmpty(d.skillId))
        {
            return "-1";
        }
        string[] skills = d.skillId.Split(';');
        // Levels count from 1 and are clamped into the list: with "a;b;c", level 2 gives "b",
        // level 0 gives "a" and level 9 gives "c". Split always returns at least one entry, so the
        // upper bound is never below zero.
        return skills[System.Math.Clamp(level - 1, 0, skills.Length - 1)];
    }

    /// <summary>The asset of a speed dress at a level.</summary>
    public string GetSpeedEffect(string id, int level)
    {
        Dress d = GetDressID(id);
        if (d == null)
        {
            return string.Empty;
        }
        string[] assets = d.assert.Split(';');
        // Clamped the same way as GetSkillID: "x;y" at level 3 gives "y".
        return assets[System.Math.Clamp(level - 1, 0, assets.Length - 1)];
    }
}
