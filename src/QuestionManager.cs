/*
 * Holds the quiz question table parsed from JSON by LitJson; each row carries a type, the question
 * text and up to ten selection strings.
 */
using System.Collections.Generic;
using System;
using System.Net.Sockets;

[System.Serializable]
//智力抢答题目表
public class QuestionBook {
    public string id;
    public float type;
    public string des;
    public string selection1;
    public string selection2;
    public string selection3;
    public string selection4;
    public string selection5;
    public string selection6;
    public string selection7;
    public string selection8;
    public string selection9;
    public string selection10;
};

public class QuestionManager : FrameBase.Singleton<QuestionManager>, IJsonData
{
  
        public List<QuestionBook> mDatas;
        public void InitData(string text)
        {
            mDatas = LitJson.JsonMapper.ToObject<List<QuestionBook>>(text);
        }

        public List<QuestionBook> GetQuesData()
        {
            // Returns the cached list itself, so a caller that reorders or edits it changes what
            // later callers see.
            return mDatas;
        }
};
