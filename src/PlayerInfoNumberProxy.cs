/*
 * Drives the player stats panel, which has three tabs: numbers, season history and record. Opening
 * registers a listener for role-info events and closing removes it. Each role-info message updates
 * the stat labels and grade icon, merges the season JSON with the current season's live score and
 * rank, and rebuilds the season list. Season rows are SeasonResultPreProxy instances held in a
 * pool that grows on demand; surplus rows are closed rather than destroyed. Keys, Dic and Dic2
 * persist between messages, so a message with an empty season string reuses the earlier history.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;

/// <summary>
/// 玩家结算界面
/// </summary>
public class PlayerInfoNumberProxy : BaseViewProxy
{
    private PlayerInfoNumberView mPlayerInfoNumberView;
    /// <summary>
    /// Highlighted tab, 1 for numbers and 2 for season; it starts at 0 so the first SetBtn call
    /// with either value always applies.
    /// </summary>
    private int CurrentBtn = 0;
    /// <summary>
    /// Latest role score and rank from ReceiveRoleInfo; AddThisSeasonDic writes them into the
    /// current season's entry.
    /// </summary>
    private int ReceiveRoleInfoScore =0;
    private int Rank=0;

    /// <summary>
    /// Pool of season rows; rows beyond the current count are closed, not removed, and later
    /// InitSeason calls reuse them.
    /// </summary>
    private List<SeasonResultPreProxy> SeasonPres = new List<SeasonResultPreProxy>();

    /// <summary>
    /// Score and ranking per season key, as parsed from JSON plus any seasons added locally.
    /// </summary>
    private Dictionary<string, Dictionary<string, int>> Dic = new Dictionary<string, Dictionary<string, int>>();
    /// <summary>
    /// Same entries copied in the order of Keys; its count is the number of rows InitSeason shows.
    /// </summary>
    private Dictionary<string, Dictionary<string, int>> Dic2 = new Dictionary<string, Dictionary<string, int>>();
    /// <summary>
    /// Season keys in display order, indexed in parallel with the row pool.
    /// </summary>
    private List<string> Keys = new List<string>();

    public PlayerInfoNumberProxy():
        base()
	{

	}

    public override void OnInit(GameObject obj)
    {
        mView = new PlayerInfoNumberView(obj);
        mPlayerInfoNumberView = mView as PlayerInfoNumberView;

        //赛季界面
        UIEventListener.Get(mPlayerInfoNumberView._MyNumBtn.gameObject).onClick += OnClickMyNumber;
        UIEventListener.Get(mPlayerInfoNumberView._MySeasonBtn.gameObject).onClick += OnClickMySeasonBtn;
        UIEventListener.Get(mPlayerInfoNumberView._MyRecordBtn.gameObject).onClick += OnClickMyRecordBtn;

        //特效处理
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect008", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPlayerInfoNumberView._GradeSpr.transform, 1, -1);

        OnOpen();
    }
    /// <summary>
    /// Shows Num season rows, reusing pooled rows before creating new ones. Keys must hold at least
    /// Num keys, each present in Dic2 with "score" and "ranking" entries. For example, a pool of 3
    /// with Num 5 refreshes rows 0 to 2 and instantiates rows 3 and 4. A pool of 5 with Num 2
    /// refreshes rows 0 and 1 and closes rows 2 to 4.
    /// </summary>
    private void InitSeason(int Num)
    {
        if (SeasonPres.Count > 0)//有界面时
        {
            int preNum = SeasonPres.Count;
            //数量增加
            if (Num > preNum)
            {
                for (int i = 0; i < preNum; i++)
                {
                    string keys = Keys[i];
                    // OnOpen reactivates rows that an earlier, shorter list closed.
                    SeasonPres[i].OnOpen();
                    SeasonPres[i].SetData(keys, Dic2[keys]["score"], Dic2[keys]["ranking"]);
                }
                for (int j = preNum; j < Num; j++)
                {
                    // Clones the template row, activates it and parents it under the grid before
                    // wrapping it in a proxy.
                    GameObject go = GameObject.Instantiate(mPlayerInfoNumberView._SeasonPre) as GameObject;
                    go.SetActive(true);
                    NGUITools.SetParent(mPlayerInfoNumberView._SeasonGrid.gameObject, go);
                    SeasonResultPreProxy sproxy = new SeasonResultPreProxy();
                    sproxy.OnInit(go);
                    string keys = Keys[j];
                    SeasonPres.Add(sproxy);
                    sproxy.OnOpen();
                    sproxy.SetData(keys, Dic2[keys]["score"], Dic2[keys]["ranking"]);

                }

            }
            //数量减少
            else
            {
                for (int i = 0; i < Num; i++)
                {
                    string keys = Keys[i];
                    SeasonPres[i].OnOpen();
                    SeasonPres[i].SetData(keys, Dic2[keys]["score"], Dic2[keys]["ranking"]);
                }
                for (int j = Num; j < preNum; j++)
                {
                    // Surplus rows stay in the pool so a later, longer list can reopen them.
                    SeasonPres[j].OnClose();
                }


            }
        }
        else//无界面时
        {
            for (int i = 0; i < Num; i++)
            {
                GameObject go = GameObject.Instantiate(mPlayerInfoNumberView._SeasonPre) as GameObject;
                go.SetActive(true);
                NGUITools.SetParent(mPlayerInfoNumberView._SeasonGrid.gameObject, go);
                SeasonResultPreProxy sproxy = new SeasonResultPreProxy();
                sproxy.OnInit(go);
                string keys = Keys[i];
                SeasonPres.Add(sproxy);
                sproxy.OnOpen();
                sproxy.SetData(keys, Dic2[keys]["score"], Dic2[keys]["ranking"]); ;

            }

        }
        // Lets the grid lay out the rows again after rows were added or closed.
        mPlayerInfoNumberView._SeasonGrid.repositionNow = true;//刷新界面

    }


    private void LoadEffect(Object obj, params object[] data)
    {
        Transform root = data[0] as Transform;
        GameObject go = GameObject.Instantiate(obj) as GameObject;
        Transform tran = go.transform;
        tran.SetParent(root.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = CommonUtil.V3One;

        // Only direct children get a UIEffectQueue; the first child uses the first offset and
        // every later child uses the other offset, both relative to the root widget.
        int count = tran.childCount;
        int firstOffset = (int)data[1];
        int otherOffset = (int)data[2];
        for (int i = 0; i < count; ++i)
        {
            Transform childTran = tran.GetChild(i);
            UIEffectQueue effectQueue = childTran.gameObject.AddComponent<UIEffectQueue>();
            effectQueue.basewidget = root.gameObject;
            if (i == 0)
            {
                effectQueue.rendererOffset = firstOffset;
            }
            else
            {
                effectQueue.rendererOffset = otherOffset;
            }
        }

    }




    /// <summary>
    /// 点击我的战绩赛季按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickMyNumber(GameObject go)
    {
        SetBtn(1);
    }

    /// <summary>
    /// 点击我的赛季按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickMySeasonBtn(GameObject go)
    {        
        SetBtn(2);
    }

    /// <summary>
    /// 点击该玩家战绩按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickMyRecordBtn(GameObject go)
    {
        SetBtn(3);
    }

    /// <summary>
    /// 设置当前按钮情况
    /// </summary>
    /// <param name="number"></param>
    public void SetBtn(int number)
    {
        // Selecting the tab that is already current does nothing, so no sound plays.
        if (CurrentBtn == number)
        {
            return;
        }
        // Tab 3 only shows a tip and returns before any layout change, so CurrentBtn and the
        // highlight stay on the previous tab.
        if (number == 3)
        {

            TipsProxy.Instance.SetData(TextData.EndlissModeDes);
            return;
        }

        //播放声音
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        
        // The selected tab is drawn at 380 by 85 with the down sprite, font size 50 and white
        // text. The other tabs use 342 by 78, the up sprite, font size 45 and the normal tab
        // color. Only the matching background panel is active.
        if (number == 1)
        {
            CurrentBtn = number;
            mPlayerInfoNumberView._MyNumBtn.width   = 380;
            mPlayerInfoNumberView._MyNumBtn.height  = 85;
            mPlayerInfoNumberView._MyNumBtn.spriteName=  TextData.PlayerinfoBtnDownSpr;
            mPlayerInfoNumberView._MyNumBtnLab.fontSize = 50;
            mPlayerInfoNumberView._MyNumBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mPlayerInfoNumberView._MySeasonBtn.width = 342;
            mPlayerInfoNumberView._MySeasonBtn.height = 78;
            mPlayerInfoNumberView._MySeasonBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MySeasonBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MySeasonBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._MyRecordBtn.width = 342;
            mPlayerInfoNumberView._MyRecordBtn.height = 78;
            mPlayerInfoNumberView._MyRecordBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MyRecordBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MyRecordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._NumberBG.SetActive(true);
            mPlayerInfoNumberView._SeasonBG.SetActive(false);
            mPlayerInfoNumberView._RecordBG.SetActive(false);
        }
        else if (number == 2)
        {
            CurrentBtn = number;
            mPlayerInfoNumberView._MyNumBtn.width = 342;
            mPlayerInfoNumberView._MyNumBtn.height = 78;
            mPlayerInfoNumberView._MyNumBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MyNumBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MyNumBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._MySeasonBtn.width = 380;
            mPlayerInfoNumberView._MySeasonBtn.height = 85;
            mPlayerInfoNumberView._MySeasonBtn.spriteName = TextData.PlayerinfoBtnDownSpr;
            mPlayerInfoNumberView._MySeasonBtnLab.fontSize = 50;
            mPlayerInfoNumberView._MySeasonBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);


            mPlayerInfoNumberView._MyRecordBtn.width = 342;
            mPlayerInfoNumberView._MyRecordBtn.height = 78;
            mPlayerInfoNumberView._MyRecordBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MyRecordBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MyRecordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._NumberBG.SetActive(false);
            mPlayerInfoNumberView._SeasonBG.SetActive(true);
            mPlayerInfoNumberView._RecordBG.SetActive(false);
            // Scrolls the season list back to its start each time this tab is selected.
            mPlayerInfoNumberView._SeasonSV.ResetPosition();
        }
        else if (number == 3)
        {
            CurrentBtn = number;
            mPlayerInfoNumberView._MyNumBtn.width = 342;
            mPlayerInfoNumberView._MyNumBtn.height = 78;
            mPlayerInfoNumberView._MyNumBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MyNumBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MyNumBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._MySeasonBtn.width = 342;
            mPlayerInfoNumberView._MySeasonBtn.height = 78;
            mPlayerInfoNumberView._MySeasonBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MySeasonBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MySeasonBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._MyRecordBtn.width = 380;
            mPlayerInfoNumberView._MyRecordBtn.height = 85;
            mPlayerInfoNumberView._MyRecordBtn.spriteName = TextData.PlayerinfoBtnDownSpr;
            mPlayerInfoNumberView._MyRecordBtnLab.fontSize = 50;
            mPlayerInfoNumberView._MyRecordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mPlayerInfoNumberView._NumberBG.SetActive(false);
            mPlayerInfoNumberView._SeasonBG.SetActive(false);
            mPlayerInfoNumberView._RecordBG.SetActive(true);
        }
    }
    public override void OnOpen()
    {
        // OnClose removes this same handler.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveRoleInfo, ReceiveRoleInfo);
        base.OnOpen();
    }

    private void ReceiveRoleInfo(object obj)
    {
        // Expects the event payload to be a GcRoleInfo; the win count comes from
        // GlobalMessageHandler, not from the message.
        Protocol.GcRoleInfo data = obj as Protocol.GcRoleInfo;
        mPlayerInfoNumberView._TwoLab.text = data.roleInfo.detail.mvp + string.Empty;
        mPlayerInfoNumberView._ThreeLab.text = data.roleInfo.detail.roundCount + string.Empty;
        mPlayerInfoNumberView._FourLab.text = data.roleInfo.detail.killNum + string.Empty;
        mPlayerInfoNumberView._FiveLab.text = GlobalMessageHandler.ItenWinNum + string.Empty;
        mPlayerInfoNumberView._SexLab.text = data.roleInfo.detail.fightScore + string.Empty;
        // Stored for AddThisSeasonDic, which runs later in this method.
        ReceiveRoleInfoScore = data.roleInfo.score;
        Rank = data.rank;        
        mPlayerInfoNumberView._GradeLab.text = Singleton<BeltManager>.Instance.GetGradeName(data.roleInfo.score) + " " + data.roleInfo.score;

        int level = Singleton<BeltManager>.Instance.GetGradeLevel(data.roleInfo.score);
        mPlayerInfoNumberView._GradeSpr.spriteName =  Singleton<BeltManager>.Instance.GetGradeIcon(data.roleInfo.score);
        // Grade levels -1 and 0 hide the rank badge, levels 1 to 3 each pick one of three badge
        // sprites, and any other level leaves the badge as it was.
        if (level == -1 || level == 0)
        {
            mPlayerInfoNumberView._GradeRankSpr.gameObject.SetActive(false);
        }
        else if (level == 1)
        {
            mPlayerInfoNumberView._GradeRankSpr.gameObject.SetActive(true);
            mPlayerInfoNumberView._GradeRankSpr.spriteName = TextData.GradeLevel1;
        }
        else if (level == 2)
        {
            mPlayerInfoNumberView._GradeRankSpr.gameObject.SetActive(true);
            mPlayerInfoNumberView._GradeRankSpr.spriteName = TextData.GradeLevel11;
        }
        else if (level == 3)
        {
            mPlayerInfoNumberView._GradeRankSpr.gameObject.SetActive(true);
            mPlayerInfoNumberView._GradeRankSpr.spriteName = TextData.GradeLevel111;
        }

            // With no season string, Dic and Keys keep what earlier messages left, and only the
            // current season's entry is refreshed.
            if (string.IsNullOrEmpty(data.season))
            {
                AddThisSeasonDic();

                int num = Dic2.Count;//赛季数
                InitSeason(num);
            }
            else
            {
                // Replaces the history with the parsed JSON: an object whose season keys map to
                // objects with integer score and ranking.
                Dic = LitJson.JsonMapper.ToObject<Dictionary<string, Dictionary<string, int>>>(data.season);

                Keys.Clear();

                foreach (string key in Dic.Keys)
                {

                    Keys.Add(key);
                }
                AddThisSeasonDic();
                int num = Dic2.Count;//赛季数

                InitSeason(num);

            }
    }
    /// <summary>
    /// Ensures every season from 1 up to the current SeasonID has an entry, then rebuilds Dic2 in
    /// sorted key order. The current season always gets the live score and rank, missing earlier
    /// seasons get zeros, and existing earlier entries are kept. For example, SeasonID 3 with JSON
    /// holding only "1" adds "2" with 0 and 0 and sets "3" to the live values. When SeasonID is 0
    /// or less, nothing is added.
    /// </summary>
    private void AddThisSeasonDic()
    {
        int seasonId = Singleton<PlayerInfoManager>.Instance.SeasonID;
        for (int i = 1; i <= seasonId; i++)
        {
            string key = i.ToString();
            if(!Keys.Contains(key))
            {
                Keys.Add(key);
            }
            if (i == seasonId)
            {
                Dictionary<string, int> scoreAndRank = new Dictionary<string, int>();
                scoreAndRank.Add("score", ReceiveRoleInfoScore);
                scoreAndRank.Add("ranking", Rank);
                // Uses indexer assignment, not Add, because the parsed JSON may already contain
                // the current season.
                Dic[key] = scoreAndRank;
            }
            else
            {
                if (Dic.ContainsKey(key))
                {
                    continue;
                }
                Dictionary<string, int> scoreAndRank = new Dictionary<string, int>();
                scoreAndRank.Add("score", 0);
                scoreAndRank.Add("ranking", 0);

                Dic.Add(key, scoreAndRank);
            }

        }
        // The order of Keys decides both the order of Dic2 and which row shows which season.
        Keys.Sort(new CCComparer());

        // Dic2 is cleared and refilled so its count matches Keys; InitSeason relies on this when
        // it indexes Keys up to that count.
        Dic2.Clear();
        int count = Keys.Count;
        for (int i = 0; i < count; i++)
        {
            Dic2.Add(Keys[i],Dic[Keys[i]]);
        }


    }
    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveRoleInfo, ReceiveRoleInfo);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Removes the event listener before the rows are torn down.
        OnClose();
        for (int i = 0, len = SeasonPres.Count; i < len; i++)
        {
            SeasonPres[i].OnDestroy();
            SeasonPres[i] = null;
        }
        SeasonPres = null;
        base.OnDestroy();
        mPlayerInfoNumberView = null;
    }


}
