/*
 * Holds the fight title table loaded from JSON and maps a numeric title id to its icon name.
 */
using System.Collections.Generic;


[System.Serializable]
public class FightTitle
{
    public string id;
    public string name;
    public string icon;
    public float exp;
    public float addRatio; //上升概率
    public float decRatio; //下降概率
    public float addScore3v3;
    public float addScore5v5;
};

public class FightTitleManager : FrameBase.Singleton<FightTitleManager>, IJsonData
{
    public List<FightTitle> mDatas;
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<FightTitle>>(text);
    }

    public string GetIcon(int id)
    {
        // The int becomes its decimal text, so id 7 matches only the row id "7" and not "07"; when
        // nothing matches, the result is an empty string.
        string key = id.ToString();
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (key == mDatas[i].id)
            {
                return mDatas[i].icon;
            }
        }
        return string.Empty;
    }

};
