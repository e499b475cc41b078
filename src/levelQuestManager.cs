/*
 * Holds two tables loaded from JSON: a backstage loading table that is only stored, and the level
 * quest table. levelQuestManager copies the quest rows into an array on request. It also maps the
 * player's level, read from FrameBase.PlayerInfoManager, to an index in that table.
 */
using System.Collections.Generic;
using System;
using System.Net.Sockets;

[System.Serializable]

//关卡任务表
public class levelQuest  {
    public string id;
    public string describe;
    public string leveId;
    public string misId1;
    public string misId2;
    public string misId3;
}

[System.Serializable]
public class BackstageLoadingItem
{
    public string id;
    public float Type;

}
public class BackstageLoadingManager : FrameBase.Singleton<BackstageLoadingManager>, IJsonData
{
    public List<BackstageLoadingItem> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<BackstageLoadingItem>>(text);
    }
}

public class levelQuestManager : FrameBase.Singleton<levelQuestManager>, IJsonData
{
    public List<levelQuest> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<levelQuest>>(text);
    }

    public levelQuest[] GetAlllevelQuest()
    {
        int length = mDatas.Count;
        levelQuest[] quest = new levelQuest[length];
        for (int i = 0; i < length; i++)
        {
            // The array is new, but it shares the cached levelQuest objects.
            quest[i] = mDatas[i];
        }
        return quest;
    }

    /// <summary>
    /// 获取当前等级应有的task数量
    /// </summary>
    /// <returns></returns>
    public int GetCurrentRankByLv()
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            // Only rows before the last are checked as level bands, because each band also reads
            // the next row's id as its upper bound.
            if (i < length - 1)
            {
                if (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.Level <= 1)
                {
                    // A level of 1 or below gives 0 as soon as the table has two or more rows.
                    return 0;
                }
                else if (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.Level >= int.Parse(mDatas[i].id) 
                    && FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.Level < int.Parse(mDatas[i + 1].id))
                {
                    // Row ids are parsed as int lower bounds: with ids "1", "5" and "10", level 7
                    // returns 1 because 5 <= 7 < 10.
                    return i;
                }
            }
            else
            {
                // Reaching the last row means no earlier band matched, so the last index is
                // returned. With one row that index is 0, and an empty table falls through to 0
                // below.
                return length - 1;
            }
        }
        return 0;
    }
};
