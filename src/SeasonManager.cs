/*
 * Holds the season table parsed from JSON and answers time questions about seasons. Start and end
 * times are text in the form year-month-day hour:minute:second. ConverTime.Intance.GetSeasonTime
 * turns them into long timestamps, which are compared with GameManager.mNowTime or with a value
 * the caller passes. Other getters return a season's currency score, its rewards and its twenty
 * score rewards, each from the first row whose id matches.
 */
using FrameBase;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Season
{
    public string name;
    public string id;
    public string startTime;//2015-01-01 01:01:01
    public string endTime;//2015-01-01 01:01:01
    public float currencyScore;//货币积分
    public string currencyRewards;//货币积分奖励
    public string scoreReward1;
    public string scoreReward2;
    public string scoreReward3;
    public string scoreReward4;
    public string scoreReward5;
    public string scoreReward6;
    public string scoreReward7;
    public string scoreReward8;
    public string scoreReward9;
    public string scoreReward10;
    public string scoreReward11;
    public string scoreReward12;
    public string scoreReward13;
    public string scoreReward14;
    public string scoreReward15;
    public string scoreReward16;
    public string scoreReward17;
    public string scoreReward18;
    public string scoreReward19;
    public string scoreReward20;
};
public class SeasonManager : FrameBase.Singleton<SeasonManager>, IJsonData
{
    public List<Season> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Season>>(text);
    }

    public int GetSeasonSurplusDay(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                long endTime = ConverTime.Intance.GetSeasonTime(mDatas[i].endTime);
                long now = GameManager.mNowTime;
                // The divisor is 86,400,000, the number of milliseconds in a day. The long
                // difference is divided with truncation toward zero and then 1 is added, so 1.5
                // days left gives 2, and half a day past the end gives 0 + 1 = 1.
                int day = (int)((endTime - now) / (3600*24*1000))+1;
                return day;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取指定赛季开始和结束的时间字符串。
    /// </summary>
    public string GetSeasonDay(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                // Only the date part before the first space is kept and then split on '-'; a date
                // with fewer than two '-' separators throws IndexOutOfRangeException when nstr or
                // nend is indexed.
                string st = mDatas[i].startTime.Split(' ')[0];
                string et = mDatas[i].endTime.Split(' ')[0];
                string[] nstr = st.Split('-');
                string[] nend = et.Split('-');
                // Each year-month-day date becomes year年month月day日, and the two dates are joined
                // with 至, so the result reads start date 至 end date.
                string startTime = nstr[0] + "年" + nstr[1] + "月" + nstr[2] + "日";
                string endTime = nend[0] + "年" + nend[1] + "月" + nend[2] + "日";
                return  startTime + "至" + endTime;
            }
        }
        return string.Empty;
    }

    //根据时间查找赛季id
    public string GetSeasonID(long now)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            // Both bounds are converted on every pass, and the check is inclusive at both ends.
            // The first season that contains now wins, so overlapping seasons resolve to the
            // earlier row.
            long startime = ConverTime.Intance.GetSeasonTime(mDatas[i].startTime);
            long endtime = ConverTime.Intance.GetSeasonTime(mDatas[i].endTime);
            if (now >= startime && now <= endtime)
            {
                return mDatas[i].id;
            }
        }
        // When no season contains now, an error is logged and an empty string is returned.
        Debug.LogError("没找到赛季?");
        return string.Empty;
    }

    /// <summary>
    /// 根据ID获取当前赛季的货币积分。
    /// </summary>
    public float ByIDGetCurrenGrade(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].currencyScore;
            }
        }
        return 0;
    }

    public string ByIDGetCurrenGood(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].currencyRewards;
            }
        }
        return string.Empty;
    }

    public List<string> ByIDGetReward(string id)
    {
        int length = mDatas.Count;
        List<string> mRewardList = new List<string>();
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                // The twenty score rewards are added in column order, so index 0 holds
                // scoreReward1 and index 19 holds scoreReward20.
                mRewardList.Add(mDatas[i].scoreReward1);
                mRewardList.Add(mDatas[i].scoreReward2);
                mRewardList.Add(mDatas[i].scoreReward3);
                mRewardList.Add(mDatas[i].scoreReward4);
                mRewardList.Add(mDatas[i].scoreReward5);
                mRewardList.Add(mDatas[i].scoreReward6);
                mRewardList.Add(mDatas[i].scoreReward7);
                mRewardList.Add(mDatas[i].scoreReward8);
                mRewardList.Add(mDatas[i].scoreReward9);
                mRewardList.Add(mDatas[i].scoreReward10);
                mRewardList.Add(mDatas[i].scoreReward11);
                mRewardList.Add(mDatas[i].scoreReward12);
                mRewardList.Add(mDatas[i].scoreReward13);
                mRewardList.Add(mDatas[i].scoreReward14);
                mRewardList.Add(mDatas[i].scoreReward15);
                mRewardList.Add(mDatas[i].scoreReward16);
                mRewardList.Add(mDatas[i].scoreReward17);
                mRewardList.Add(mDatas[i].scoreReward18);
                mRewardList.Add(mDatas[i].scoreReward19);
                mRewardList.Add(mDatas[i].scoreReward20);
                return mRewardList;
            }
        }
        // An unknown id returns null rather than an empty list.
        return null;
    }
};
