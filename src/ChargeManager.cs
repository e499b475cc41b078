/*
 * Holds the recharge table parsed from JSON by LitJson and answers lookups by id. InitData must
 * run before any getter, since mDatas is null until it does. Each getter scans in table order, and
 * the first matching id wins.
 */
using System.Collections.Generic;
using System;
using System.Net.Sockets;

// 充值
[System.Serializable]
public class Charge
{
    public string id;
    public float rmb;
    public float diamond;
    public float firstExtraGift;
    public float extraGift;
    public float recommend;
    public string icon;
};

public class ChargeManager : FrameBase.Singleton<ChargeManager>, IJsonData
{
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Charge>>(text);
    }

    public List<Charge> mDatas;

    /// <summary>
    /// 获取有效的充值条目
    /// </summary>
    /// <returns></returns>
    public Charge[] GetAllCharge()
    {
        // Copies the rows into a new array of the same length; the array is new, but its elements
        // are the cached Charge objects, so editing one changes the table.
        Charge[] chages = new Charge[mDatas.Count];
        for (int i = 0; i < mDatas.Count; i++)
        {
            chages[i] = mDatas[i];
        }
        return chages;
    }

    public float GetDiamond(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].diamond;
            }
        }
        // An unknown id gives 0 here and in the two float getters below, the same result as a row
        // configured with 0.
        return 0;
    }

    public float GetExtra(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].extraGift;
            }
        }
        return 0;
    }

    public float GetFirstExtra(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].firstExtraGift;
            }
        }
        return 0;
    }

    public Charge GetCharge(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if(id == mDatas[i].id)
            {
                return mDatas[i];
            }
        }
        return null;
    }
};
