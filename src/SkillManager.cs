/*
 * Holds the skill table parsed from JSON and answers lookups by skill id. It returns whole rows,
 * text fields, or the name split at '·' into a base name and a level part. GetEffect instead walks
 * every row to gather the effect names the skills use. Lookups take the first row with a matching
 * id.
 */
using System.Collections.Generic;

[System.Serializable]
public class Skill  {
    public string id;
    public string name;
    public string des;
    public string icon;

    public float type;
    public float triggerCondition;
    public float skillEffect;
    public float effectParameter1;
    public float effectParameter2;
    public string CastEffect;
    public float CastIsBroadcast;
    public string HitEffect;
    public float HitIsBroadcast;

};
public class SkillManager : FrameBase.Singleton<SkillManager>, IJsonData
{
    public List<Skill> mDatas;
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Skill>>(text);
    }

    /// <summary>
    /// 获取指定ID的技能
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Skill GetItem(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i];
            }
        }
        // Null means no skill has this id; GetSkill below does the same lookup.
        return null;
    }

    /// <summary>
    /// 获取描述
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetDes(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].des;
            }
        }
        return string.Empty;
    }

    public string GetName(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (id == mDatas[i].id)
            {
                // Keeps the text before the first '·', so the name "A·2" gives "A", and a name
                // without '·' is returned whole.
                return mDatas[i].name.Split('·')[0];
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取技能名称全称
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetAllName(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].name;
            }
        }
        return string.Empty;
    }

    public string GetLev(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (id == mDatas[i].id)
            {
                // Takes the text after the first '·', so "A·2" gives "2"; a name without '·' has
                // no element 1 and throws IndexOutOfRangeException.
                string name = mDatas[i].name.Split('·')[1];
                return name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取spell
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Skill GetSkill(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            // Equals is called on the argument, so a null id throws NullReferenceException here,
            // whereas the == lookups above just find no match.
            if (id.Equals(mDatas[i].id))
            {
                return mDatas[i];
            }
        }
        return null;
    }

    public List<string> GetEffect()
    {
        int length = mDatas.Count;
        Skill skill = null;
        List<string> list = new List<string>();
        for (int i = 0; i < length; ++i)
        {
            skill = mDatas[i];
            // HitEffect must not be null, because its Length is read. Empty hit effects are
            // skipped, and a repeated one is added only once.
            if (skill.HitEffect.Length > 0 && !list.Contains(skill.HitEffect))
            {
                list.Add(skill.HitEffect);
                if (skill.HitIsBroadcast == 1)
                {
                    // When HitIsBroadcast is 1, the CastEffect is added right after its hit effect
                    // with no duplicate or empty check, so cast effects can repeat in the list.
                    list.Add(skill.CastEffect);
                }
            }
        }
        return list;
    }

    public string GetIcon(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; ++i)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].icon;
            }
        }
        return string.Empty;
    }
}
