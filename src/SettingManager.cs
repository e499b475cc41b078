/*
 * Holds client constants as key/value rows parsed from JSON and looks up a value by key, not by
 * id.
 */
using System.Collections.Generic;
using System;
using System.Net.Sockets;


//客户端常量
[System.Serializable]
public class Setting
{
    public string id;
    public string key;
    public string value;
}
public class SettingManager : FrameBase.Singleton<SettingManager>, IJsonData
{
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Setting>>(text);
    }

    public List<Setting> mDatas;

    public string GetValueByKey(string key)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (key == mDatas[i].key)
            {
                return mDatas[i].value;
            }
        }
        // A missing key gives an empty string, as does a key whose value is empty; the first row
        // with the key wins.
        return string.Empty;
    }
}
