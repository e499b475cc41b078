using LitJson;
using Protocol;

/// <summary>Turns a system notice into a chat line "roleId#name#text".</summary>
public class KeyNoticeManager : FrameBase.Singleton<KeyNoticeManager>
{
    /// <summary>The notice's data is a JSON array [key, roleId, name, arg...]; the key's text gets name as {0} and the args as {1}, {2}, ...</summary>
    public string GetJsonData(GcNoticeInfo notice)
    {
        JsonData data = JsonMapper.ToObject(notice.data);
        string name = data[2].ToString();
        string text = FrameBase.Singleton<KeyServerDataManager>.Instance.GetContentByID(data[0].ToString()).Replace("{0}", name);
        for (int i = 3; i < data.Count; i++)
        {
            text = text.Replace("{" + (i - 2) + "}", data[i].ToString());
        }
        return data[1].ToString() + "#" + name + "#" + text;
    }
}
