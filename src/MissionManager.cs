/*
 * Holds the mission table parsed from JSON and answers lookups by id. Each getter finds the row
 * through Get's linear search. When no row has the id, the getter returns a neutral value instead:
 * 0, an empty string or an empty array. InitData must run before any lookup, since mDatas stays
 * null until then.
 */
using System.Collections.Generic;

/// <summary>The mission table.</summary>
public class MissionManager : FrameBase.Singleton<MissionManager>, IJsonData
{
    public List<Mission> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Mission>>(text);
    }

    private Mission Get(string id)
    {
        // The first match wins, so if two rows share an id, the later row is never returned.
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i];
            }
        }
        return null;
    }

    public int GetGroupTypeByID(string id)
    {
        Mission m = Get(id);
        if (m == null)
        {
            return 0;
        }
        else
        {
            // The table's float column is truncated, so 2.9 gives 2.
            return (int)m.groupType;
        }
    }

    public string GetDes(string id)
    {
        Mission m = Get(id);
        if (m == null)
        {
            return string.Empty;
        }
        else
        {
            return m.des;
        }
    }

    public int GetReachNum(string id)
    {
        Mission m = Get(id);
        if (m == null)
        {
            return 0;
        }
        else
        {
            return (int)m.reachNum;
        }
    }

    /// <summary>Rewards as "goodsId|count" entries.</summary>
    public string[] getRewards(string id)
    {
        Mission m = Get(id);
        if (m == null || string.IsNullOrEmpty(m.rewards))
        {
            return new string[0];
        }
        else
        {
            // Entries are split on ';', so "101|2;102|5" gives two entries. An empty or missing
            // rewards column gives an empty array rather than one empty entry.
            return m.rewards.Split(';');
        }
    }

    /// <summary>The screen a mission's "go" opens, 0 for none.</summary>
    public float GetTargetByID(string id)
    {
        Mission m = Get(id);
        if (m == null)
        {
            return 0;
        }
        else
        {
            return m.target;
        }
    }

    /// <summary>The liveness all daily missions give together.</summary>
    public float GetAllHyd()
    {
        float all = 0;
        for (int i = 0; i < mDatas.Count; i++)
        {
            // Only rows with groupType exactly 1 count toward the sum.
            if (mDatas[i].groupType == 1)
            {
                all += mDatas[i].hyd;
            }
        }
        return all;
    }
}
