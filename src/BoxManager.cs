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
        Box b = mDatas.Find(x => x.id == id);
        return b == null ? "0" : b.value;
    }
}
