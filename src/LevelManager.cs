/*
 * Holds the level table as Level rows parsed from JSON by LitJson and looks up a level's reward
 * and exp by id, taking the first matching row.
 */
using System.Collections.Generic;
using LitJson;
using FrameBase.Sheet;

public class LevelManager : FrameBase.Singleton<LevelManager>, IJsonData
{
    public List<Level> mDatas;

    public LevelManager()
    {
    }

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Level>>(text);
    }

    /// <summary>
    /// 獲取吃了那個等級的獎勵
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public string GetReward(string lv)
    {
        for (int i = 0; i < mDatas.Count; ++i)
        {
            if (lv == mDatas[i].id)
            {
                return mDatas[i].reward;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 獲取等級晉升需要幣數
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public float GetExp(int id)
    {
        for (int i = 0; i < mDatas.Count; ++i)
        {
            // The int id is converted to text on each pass and compared with the string id; an
            // unknown level gives 0.
            if (id.ToString() == mDatas[i].id)
            {
                return mDatas[i].exp;
            }
        }
        return 0;
    }
}
