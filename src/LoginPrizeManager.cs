/*
 * Holds the login reward table parsed from JSON and exposes one getter per column of a row. Every
 * getter takes an int id and converts it to decimal text. It then scans mDatas in order and
 * returns the field of the first row whose id matches, or an empty string when none does. InitData
 * has to run first, since mDatas is null until it assigns the parsed list.
 */
using System.Collections.Generic;
using System;
using System.Net.Sockets;


[System.Serializable]
//登录奖励表
public class LoginPrize {
    public string Showtype;
    public string ItemType;
    public string items;
    public string chooseItems;
    public string id;
    public string Des;
};

public class LoginPrizeManager : FrameBase.Singleton<LoginPrizeManager>, IJsonData
{
  
        public List<LoginPrize> mDatas;
        public void InitData(string text)
        {
            mDatas = LitJson.JsonMapper.ToObject<List<LoginPrize>>(text);
        }

        public string GetItems(int id)
        {
            // Converting the id once before the loop keeps each check a plain string equality; id
            // 3, for example, matches the row id "3" but not "03".
            string ids = id.ToString();
            int length = mDatas.Count;
            for (int i = 0; i < length; i++)
            {
                if (mDatas[i].id == ids)
                {
                    return mDatas[i].items;
                }
            }
            // An empty result looks the same as a row whose items field is empty.
            return string.Empty;
        }

        public string GetDes(int id)
        {
            string ids = id.ToString();
            int length = mDatas.Count;
            for (int i = 0; i < length; i++)
            {
                if (mDatas[i].id == ids)
                {
                    return mDatas[i].Des;
                }
            }
            return string.Empty;
        }

        public string GetChooseItems(int id)
        {
            string ids = id.ToString();
            int length = mDatas.Count;
            for (int i = 0; i < length; i++)
            {
                if (mDatas[i].id == ids)
                {
                    return mDatas[i].chooseItems;
                }
            }
            return string.Empty;
        }

        public string GetItemType(int id)
        {
            string ids = id.ToString();
            int length = mDatas.Count;
            for (int i = 0; i < length; i++)
            {
                if (mDatas[i].id == ids)
                {
                    return mDatas[i].ItemType;
                }
            }
            return string.Empty;
        }

        public string GetShowType(int id)
        {
            string ids = id.ToString();
            int length = mDatas.Count;
            for (int i = 0; i < length; i++)
            {
                if (mDatas[i].id == ids)
                {
                    return mDatas[i].Showtype;
                }
            }
            return string.Empty;
        }
};
