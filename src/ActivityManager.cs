/*
 * Holds the activity table, which LitJson parses from a JSON array into Activity rows, and answers
 * lookups by id. InitData must run before any lookup, because mDatas stays null until it assigns
 * the parsed list. Each lookup scans the list in order and uses the first row whose id matches.
 */
using System.Collections.Generic;


[System.Serializable]
public class Activity
{
    public string name;
    public string icon;
    public string id;
    public string desc;
    public  string taskIds;
    public string rootPos;
    public string closePos;
    public string btnPos;
    public string showUI;
    public string pngSize;
    public float typeClient;
    public float daysClient;
}
public class ActivityManager : FrameBase.Singleton<ActivityManager>, IJsonData
{
    public List<Activity> mDatas;
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Activity>>(text);
    }

    /// <summary>
    /// Returns the whole row for the id, or null when no row matches, so callers must check the
    /// result before reading its fields.
    /// </summary>
    public Activity GetActivity(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 根据活动id获取活动名称。
    /// </summary>
    public string ByIDGetName(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].name;
            }
        }
        // An unknown id gives string.Empty here and in the two getters below, which a caller
        // cannot tell apart from a row whose field is empty.
        return string.Empty;
    }


    /// <summary>
    /// 获取全部活动数据。
    /// </summary>
    public List<Activity> GetData()
    {
        // Returns the cached list itself, not a copy, so any change a caller makes shows up in
        // later lookups.
        return mDatas;
    }

    /// <summary>
    /// 根据活动id获取活动描述。
    /// </summary>
    public string ByIDGetDes(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].desc;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 根据活动id获取需要的任务。
    /// </summary>
    public string ByIDGetMissonPre(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].taskIds;
            }
        }
        return string.Empty;
    }
};
