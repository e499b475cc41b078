/*
 * Holds the client constant rows parsed from JSON by InitData and looks a value up by id. GetValue
 * needs InitData to have run first, and it returns an empty string for an unknown id.
 */
using System.Collections.Generic;

/// <summary>Client constants by id (13 the service phone, 14 the service account).</summary>
public class ClientConstant : FrameBase.Singleton<ClientConstant>, IJsonData
{
    public List<Constant> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Constant>>(text);
    }

    public string GetValue(string id)
    {
        Constant c = null;
        // Linear scan; if two rows share an id, the first one wins.
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                c = mDatas[i];
                break;
            }
        }
        if (c == null)
        {
            return string.Empty;
        }
        else
        {
            return c.value;
        }
    }
}
