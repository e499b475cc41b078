/*
 * Holds the monthly card table parsed from JSON and answers lookups by card id, either as raw
 * fields or as field text split into parts. Each getter scans mDatas in order and uses the first
 * matching row. For an unknown id, the getters that return arrays give null, the string getters
 * give an empty string, and GetRmb gives 0.
 */
using System.Collections.Generic;
using System;
using System.Net.Sockets;



//月卡
[System.Serializable]
public class MonthlyCard
{
    public string id;
    public string name;
    public float rmb;
    public string immediateReward;
    public string dayReward;
    public string privilege;
    public string description;
};

public class MonthlyCardManager : FrameBase.Singleton<MonthlyCardManager>, IJsonData
{
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<MonthlyCard>>(text);
    }

    public List<MonthlyCard> mDatas;

    public float GetRmb(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].rmb;
            }
        }
        return 0;
    }
    public string[] GetDes(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // The description is split on '|', while the reward and privilege getters below
                // split on ';'; a description "a|b", for example, gives two entries.
                return mDatas[i].description.Split('|');
            }
        }
        return null;
    }

    public MonthlyCard GetMonthlyCard(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i];
            }
        }
        return null;
    }

    public string GetDaystring(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Returns the daily reward text unsplit; GetDayAward returns the same field split
                // on ';'.
                return mDatas[i].dayReward;
            }
        }
        return string.Empty;
    }

    public string GetImmediastring(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].immediateReward;
            }
        }
        return string.Empty;
    }

    public string[] GetImmediateAward(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Splitting on ';' turns "x;y" into two entries. An empty field gives one empty
                // entry, and a null field throws NullReferenceException.
                return mDatas[i].immediateReward.Split(';');
            }
        }
        return null;
    }
    
    public string[] Getprivilege(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].privilege.Split(';');
            }
        }
        return null;
    }

    public string[] GetDayAward(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].dayReward.Split(';');
            }
        }
        return null;
    }
}
