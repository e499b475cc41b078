/*
 * Holds the goods table parsed from JSON and answers lookups by id or by type. Every getter goes
 * through GetGoodsID, a linear search over mDatas, so InitData must run first. Missing ids give
 * empty text, 0, null or an empty array, depending on the getter. The param getters split packed
 * columns on '|' or ';' and return the parts as text.
 */
using System.Collections.Generic;

/// <summary>The goods table: every item, currency, chip, rune, key and box by its id.</summary>
public class GoodsDataManager : FrameBase.Singleton<GoodsDataManager>, IJsonData
{
    /// <summary>
    /// Null until InitData runs, and replaced whole by each InitData call.
    /// </summary>
    public List<Goods> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Goods>>(text);
    }

    /// <summary>
    /// Returns the first row whose id matches, so with duplicate ids the later rows are never
    /// found. Returns null when no row matches.
    /// </summary>
    public Goods GetGoodsID(string id)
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

    public Goods GetItem(string id)
    {
        return GetGoodsID(id);
    }

    public List<Goods> GetAllTypeGoods(int type)
    {
        List<Goods> list = new List<Goods>();
        for (int i = 0; i < mDatas.Count; i++)
        {
            // The float column is compared with the int argument: a stored 3.0 matches type 3, and
            // a fractional value never matches.
            if (mDatas[i].type == type)
            {
                list.Add(mDatas[i]);
            }
        }
        return list;
    }

    public List<Goods> GetGoodsByType(int type)
    {
        return GetAllTypeGoods(type);
    }

    public string GetGoodsName(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return string.Empty;
        }
        else
        {
            return g.name;
        }
    }

    public string GetGoodsDes(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return string.Empty;
        }
        else
        {
            return g.des;
        }
    }

    public string GetGoodsIcon(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return string.Empty;
        }
        else
        {
            return g.Icon;
        }
    }

    public int GetGoodsType(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return 0;
        }
        else
        {
            // The cast truncates the float, so 2.7 gives 2; the other int getters below do the
            // same.
            return (int)g.type;
        }
    }

    public int GetGoodSubType(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return 0;
        }
        else
        {
            return (int)g.subType;
        }
    }

    public int GetGoodItemLv(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return 0;
        }
        else
        {
            return (int)g.itemLevel;
        }
    }

    public int GetGoodsQuality(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return 0;
        }
        else
        {
            return (int)g.rareLevel;
        }
    }

    /// <summary>Key of a box as "goodsId|count"; null when the box needs none.</summary>
    public string[] GetGoodParam0(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null || string.IsNullOrEmpty(g.param0))
        {
            return null;
        }
        else
        {
            // Splitting "abc|2" gives ["abc", "2"], with the count still as text for the caller to
            // parse.
            return g.param0.Split('|');
        }
    }

    public string GetGoodParam1(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return string.Empty;
        }
        else
        {
            return g.param1;
        }
    }

    /// <summary>A box's rare goods ids, ';' separated.</summary>
    public string[] GetGoodParam2(string id)
    {
        Goods g = GetGoodsID(id);
        // Unlike param0 and param5, an absent list gives an empty array rather than null, so
        // callers can loop without a null check.
        if (g == null || string.IsNullOrEmpty(g.param2))
        {
            return new string[0];
        }
        else
        {
            return g.param2.Split(';');
        }
    }

    /// <summary>A box's normal goods ids, ';' separated.</summary>
    public string[] GetGoodParam3(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null || string.IsNullOrEmpty(g.param3))
        {
            return new string[0];
        }
        else
        {
            return g.param3.Split(';');
        }
    }

    public string GetGoodParam4(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return string.Empty;
        }
        else
        {
            return g.param4;
        }
    }

    /// <summary>A box's opening timer as "minutes|price per minute"; null when it has none.</summary>
    public string[] GetGoodParam5(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null || string.IsNullOrEmpty(g.param5))
        {
            return null;
        }
        else
        {
            return g.param5.Split('|');
        }
    }

    public int GetGoodParam5Time(string id)
    {
        string[] p = GetGoodParam5(id);
        if (p == null)
        {
            return 0;
        }
        else
        {
            // Reads the minutes part; int.Parse throws FormatException when that part is not an
            // integer.
            return int.Parse(p[0]);
        }
    }

    public float GetGoodParam5TimeFloat(string id)
    {
        string[] p = GetGoodParam5(id);
        // Needs both parts: a param5 with no '|' gives 0 here, while GetGoodParam5Time still reads
        // its first part.
        if (p == null || p.Length < 2)
        {
            return 0;
        }
        else
        {
            // float.Parse follows the current culture, so the price's decimal separator must match
            // it.
            return float.Parse(p[1]);
        }
    }

    /// <summary>A rune's stats, "statId|value;statId|value".</summary>
    public string GetParam2Rune(string id)
    {
        Goods g = GetGoodsID(id);
        if (g == null)
        {
            return string.Empty;
        }
        else
        {
            return g.param2;
        }
    }

    /// <summary>The dress a goods item (param1) stands for.</summary>
    public Dress GetDressByID(string id)
    {
        // Resolves through param1, so for a goods id missing from the table an empty string is
        // passed to DressDataManager.
        return FrameBase.Singleton<DressDataManager>.Instance.GetDressID(GetGoodParam1(id));
    }
}
