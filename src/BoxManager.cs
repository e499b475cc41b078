/*
 * Looks up a weekly box's price text by id in the box table parsed from JSON, and returns "0" for
 * an unknown id; InitData must run first.
 */
using System.Collections.Generic;

/// <summary>The weekly boxes' prices.</summary>
public class BoxManager : FrameBase.Singleton<BoxManager>, IJsonData
{
    public List<Box> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Box>>(text);
    }

    public string GetValue(string id)
    {
        Box b = null;
        for (int i = 0; i < mDatas.Count; i++)
        {
            // If ids repeat, the first matching row wins.
            if (mDatas[i].id == id)
            {
                b = mDatas[i];
                break;
            }
        }
        if (b == null)
        {
            return "0";
        }
        else
        {
            return b.value;
        }
    }
}
