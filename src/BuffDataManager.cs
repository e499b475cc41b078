/*
 * Parses the buff table from JSON and finds a row by id, returning the first match or null when
 * none matches.
 */
using System.Collections.Generic;

/// <summary>The buff table.</summary>
public class BuffDataManager : FrameBase.Singleton<BuffDataManager>, IJsonData
{
    public List<BuffData> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<BuffData>>(text);
    }

    public BuffData GetBuffData(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i];
            }
        }
        return null;
    }
}
