/*
 * Loads the liveness chest rows from JSON and answers threshold and sprite questions about them.
 * The array form and the claimed-count form both read need in list order, so they rely on the rows
 * being stored in rising threshold. The sprite lookups instead match a threshold exactly through
 * GetByNeed.
 */
using System.Collections.Generic;

/// <summary>The liveness chests, rows in rising threshold.</summary>
public class LivenessManager : FrameBase.Singleton<LivenessManager>, IJsonData
{
    public List<Liveness> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Liveness>>(text);
    }

    /// <summary>0 and then each chest's threshold.</summary>
    public int[] GetOpneBoxNeed()
    {
        // The array is one slot longer than the rows so that index 0 stays 0. For example, needs
        // 20, 50 and 100 give {0, 20, 50, 100}, and the cast truncates a need such as 20.7 to 20.
        int[] need = new int[mDatas.Count + 1];
        for (int i = 0; i < mDatas.Count; i++)
        {
            need[i + 1] = (int)mDatas[i].need;
        }
        return need;
    }

    /// <summary>The threshold of the chest after the one claimed last; int.MaxValue when all are claimed.</summary>
    public int GetOpneBoxNeed(int claimed)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            // Returns the first row strictly above claimed. With needs 20, 50 and 100 and claimed
            // 50, the result is 100.
            if (mDatas[i].need > claimed)
            {
                return (int)mDatas[i].need;
            }
        }
        return int.MaxValue;
    }

    /// <summary>The threshold of chest index (1-based).</summary>
    public int GetOpneBoxNum(int index)
    {
        if (index > 0 && index <= mDatas.Count)
        {
            return (int)mDatas[index - 1].need;
        }
        else
        {
            return 0;
        }
    }

    public string GetBoxOpenStateSpr(int need)
    {
        Liveness l = GetByNeed(need);
        if (l == null)
        {
            return string.Empty;
        }
        else
        {
            return l.openSpr;
        }
    }

    public string GetBoxCloseStateSpr(int need)
    {
        Liveness l = GetByNeed(need);
        if (l == null)
        {
            return string.Empty;
        }
        else
        {
            return l.closeSpr;
        }
    }

    private Liveness GetByNeed(int need)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            // Compares the float need with an int, so only a whole-number need can match.
            if (mDatas[i].need == need)
            {
                return mDatas[i];
            }
        }
        return null;
    }
}
