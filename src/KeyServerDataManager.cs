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
        KeyServerData d = mDatas.Find(x => x.id == id);
        return d == null ? string.Empty : d.content;
    }
}
