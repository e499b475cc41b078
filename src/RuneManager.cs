/*
 * Holds the rune table parsed from JSON and returns a rune's effect value, unlock level, effect
 * kind or rune type by id. Each getter scans in order and takes the first row whose id matches.
 * When none matches it returns 0, the same as a row configured with 0.
 */
using System.Collections.Generic;

[System.Serializable]
public class Rune
{
    public string id;//符号的物品ID
    public float type;//符号类型
    public float levelunlock;//解锁等级
    public float num;//效果值
    public float goodtype;//效果类型，1.属性  2.翻倍
}
/// <summary>
/// 符文表管理器。
/// </summary>
public class RuneManager : FrameBase.Singleton<RuneManager>, IJsonData
{
    public List<Rune> mDatas;
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Rune>>(text);
    }

    /// <summary>
    /// 获取指定ID提升的单位值。
    /// </summary>
    public int GetValue(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                // The float field is cast to int, which drops the fraction toward zero: 2.7
                // becomes 2 and -1.5 becomes -1.
                return (int)mDatas[i].num;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取指定ID提升需求的等级。
    /// </summary>
    public int GetLevelLock(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                return (int)mDatas[i].levelunlock;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取指定ID（物品表中的ID）增加数值类型。
    /// </summary>
    public int GetValueType(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                // goodtype is returned as an int code; the field's own note gives 1 for an
                // attribute effect and 2 for a doubling effect.
                return (int)mDatas[i].goodtype;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取指定ID符文类型。
    /// </summary>
    public int GetRuneType(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                return (int)mDatas[i].type;
            }
        }
        return 0;
    }
};
