/*
 * Holds the rights table parsed from JSON and returns a row's notice or param text by id, using
 * the first matching row or an empty string when none matches.
 */
using System.Collections.Generic;
using System;
using System.Net.Sockets;


[System.Serializable]
public class Right
{
    public string id;
    public string name;
    public float type;
    public string param;
    public string notice;
}
public class RightManager : FrameBase.Singleton<RightManager>, IJsonData
{
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Right>>(text);
    }

    public List<Right> mDatas;

    public string GetNotice(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id ==  mDatas[i].id)
            {
                return mDatas[i].notice;
            }
        }
        return string.Empty;
    }

    public string GetLevel(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Returns the param column unparsed, leaving any numeric meaning to the caller.
                return mDatas[i].param;
            }
        }
        return string.Empty;
    }
}
