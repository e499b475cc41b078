/*
 * Holds the avatar table loaded from JSON, in which type 1 rows are faces and type 2 rows are
 * frames. The id getters take the first matching row and return an empty string or 0 when none
 * exists, while GetFace and GetFrame list ids of one type in table order. RandomFace combines one
 * unlocked face and one unlocked frame into a single comma-separated string.
 */
using System.Collections.Generic;

[System.Serializable]
public class Face
{
    public string id;
    public string face;
    public float type;//1：表情; 2：边框
    public string icon;
    public float lockType;
    public string effect;
    public string expre;
}
public class FaceManager : FrameBase.Singleton<FaceManager>, IJsonData
{
    public List<Face> mDatas;
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Face>>(text);
    }

    /// <summary>
    /// 获取头像的数据集合。
    /// </summary>
    public List<string> GetFace()
    {
        int length = mDatas.Count;
        List<string> list = new List<string>();
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].type == 1)
            {
                list.Add(mDatas[i].id);
            }
        }
        return list;
    }

    /// <summary>
    /// 获取边框的数据集合。
    /// </summary>
    public List<string> GetFrame()
    {
        int length = mDatas.Count;
        List<string> list = new List<string>();
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].type == 2)
            {
                list.Add(mDatas[i].id);
            }
        }
        return list;
    }

    public string GetIcon(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].icon;
            }
        }
        return string.Empty;
    }

    public string GetEffect(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].effect;
            }
        }
        return string.Empty;
    }

    //获得头饰的名字
    public string GetName(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].face;
            }
        }
        return string.Empty;
    }

    //获得描述
    public string GetDes(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].expre;
            }
        }
        return string.Empty;
    }

    //获得头饰对应的类型
    public int GetIDType(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                // The float type is truncated to int, and 0 means that no row has this id.
                return (int)mDatas[i].type;
            }
        }
        return 0;
    }

    public string RandomFace()
    {
        int length = mDatas.Count;
        string val = string.Empty;
        List<string> list = new List<string>();
        for (int i = 0; i < length; i++)
        {
            // Only rows with lockType 1 are candidates; a comma follows the face id, so the result
            // reads "faceId,frameId".
            if (mDatas[i].type == 1 && mDatas[i].lockType == 1)
            {
                list.Add(mDatas[i].id);
            }
        }
        // UnityEngine.Random.Range(int,int) excludes its upper bound, so every drawn index is
        // valid. With no candidates the range yields 0 and list[0] throws
        // ArgumentOutOfRangeException, so the table needs at least one unlocked face.
        val = list[UnityEngine.Random.Range ( 0,list.Count )] + ",";
        // The same list is cleared and reused for the frame pass.
        list.Clear();
        
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].type == 2 && mDatas[i].lockType == 1)
            {
                list.Add(mDatas[i].id);
            }
        }
        // Frames follow the same rule: at least one type 2 row with lockType 1 must exist.
        val += list[UnityEngine.Random.Range ( 0,list.Count )];
        return val;
    }
}
