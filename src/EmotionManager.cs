/*
 * Holds the emotion animation table loaded from JSON and finds rows either by their position or by
 * a composed face key.
 */
using System.Collections.Generic;

/// <summary>
/// 表情动画表结构
/// </summary>
[System.Serializable]
 public class Emotion {
    public string Assert;//物品资源路径
    public float InitFrame;
    public string id;
    public float TotalFrame;
    public float Time;
 }
 public class EmotionManager : FrameBase.Singleton<EmotionManager>, IJsonData
{
    public List<Emotion> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Emotion>>(text);
    }
    
    /// <summary>
    /// 以索引的方式获取某条表情数据
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public Emotion GetEmotionByIndex(int index)
    {
        // Returns mDatas[index] when index lies in 0..Count-1 and null for any other value,
        // negatives included; with 3 rows, for example, index 2 gives the last row and index 3
        // gives null.
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (index == i)
            {
                return mDatas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 判断表情系统还有没有某个表情
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public Emotion JudgeValueHaveFace(string val)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            // The key is built from id, "_", Assert, "_face_" and InitFrame as text, so id "3",
            // Assert "a" and InitFrame 2 match the value "3_a_face_2".
            if (val == mDatas[i].id + "_" + mDatas[i].Assert + "_face_" + mDatas[i].InitFrame)
            {
                return mDatas[i];
            }
        }
        return null;
    }
}
