/*
 * Holds the server text table parsed from JSON and answers lookups by id. InitData must run before
 * GetContentByID, which scans mDatas from the start.
 */
using System.Collections.Generic;

/// <summary>The texts of server notices by key.</summary>
public class KeyServerDataManager : FrameBase.Singleton<KeyServerDataManager>, IJsonData
{
    public List<KeyServerData> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<KeyServerData>>(text);
    }

    public string GetContentByID(string id)
    {
        KeyServerData d = null;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                d = mDatas[i];
                break;
            }
        }
        // An unknown id gives string.Empty rather than null. With duplicate ids, the first
        // matching row wins because of the break above.
        if (d == null)
        {
            return string.Empty;
        }
        else
        {
            return d.content;
        }
    }
}
