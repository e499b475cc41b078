/*
 * Holds the rune page table parsed from JSON and returns single fields of a row by id, where the
 * first match wins. Unlike the float fields, num is kept as text here.
 */
using System.Collections.Generic;

[System.Serializable]
public class RunePage {
    public string id;
    public string num;
    public float levelunlock;
    public float goodtype;

};
public class RunePageManager : FrameBase.Singleton<RunePageManager>, IJsonData
{
     
        public List<RunePage> mDatas;
        public void InitData(string text)
        {
            mDatas = LitJson.JsonMapper.ToObject<List<RunePage>>(text);
        }

        public float GetGoodTypeByID(string id)
        {
            int length = mDatas.Count;
            for (int i = 0; i < length; ++i)
            {
                if (mDatas[i].id == id)
                {
                    return mDatas[i].goodtype;
                }
            }
            // An unknown id gives 0 here and in GetLvLockByID, and an empty string from
            // GetNumByID.
            return 0;
        }

        public string GetNumByID(string id)
        {
            int length = mDatas.Count;
            for (int i = 0; i < length; ++i)
            {
                if (mDatas[i].id == id)
                {
                    // num comes back as the stored text; callers parse it if they need a number.
                    return mDatas[i].num;
                }
            }
            return string.Empty;
        }

        public float GetLvLockByID(string id)
        {
            int length = mDatas.Count;
            for (int i = 0; i < length; ++i)
            {
                if (mDatas[i].id == id)
                {
                    return mDatas[i].levelunlock;
                }
            }
            return 0;
        }

        public int GetNum()
        {
            // Returns the number of rows in the table, not the num field of any row.
            return mDatas.Count;
        }
};
