/*
 * Drives the end-of-season popup as a chain of pages: a summary of last season's grade, a top-ten
 * ladder ranking, a reward popup handed to PayPopPanelProxy, and a page showing the new season
 * with the player's current grade. OnInit builds the view, copies last-season stats from
 * GlobalMessageHandler into fields, creates one RankPreProxy per grid child and starts the effect
 * loads, then OnOpen picks the first page. Each page shows its continue button only after its
 * tween chain finishes, and that button's handler moves to the next page. Ranking rows arrive
 * through the Action_SeasonRnak event, which PopSeasonViewData raises for message 1302.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using Protocol;

public class PopSeasonProxy : BaseViewProxy
{
	private PopSeasonView mPopSeasonView;

	private PopSeasonViewData mPopSeasonViewData;

	/// <summary>
	/// One row proxy per child of the ranking grid, in child order; SetRankData writes rank i+1
	/// into Ranks[i].
	/// </summary>
	private RankPreProxy[] Ranks;

	/// <summary>
	/// Highlight effects parented under the first and final grade sprites. They stay null until
	/// their load callbacks run, which is why FirstOver and finalOver check them before showing
	/// them.
	/// </summary>
	private GameObject FirstEffect;

	private GameObject FinalEffect;

	/// <summary>
	/// Last-season stats copied from GlobalMessageHandler.SeasonDic; they stay 0 when that
	/// dictionary is null. score drives the first page's grade and the reward choice in
	/// OnClickThird.
	/// </summary>
	private int killcount;
	private int mvp;
	private int duizhanWinCount;
	private int itemWinNumber;
	private int score;
	private int ranking;


	/// <summary>
	/// Reward strings for the last season, indexed by grade ID minus one; filled only when
	/// LatsSeasonID is positive.
	/// </summary>
	List<string> SeasondAward = new List<string>();
	/// <summary>
	/// Season number as text for page titles, always the absolute value of LatsSeasonID.
	/// </summary>
	private string SeasonID = string.Empty;

	/// <summary>
	/// Items passed to PayPopPanelProxy.SetSure by OnClickThird.
	/// </summary>
	List<GetPayGoods> PopDes = new List<GetPayGoods>();

	public PopSeasonProxy()
	{

	}

    public override void OnInit(GameObject obj)
    {
        mView = new PopSeasonView(obj);
        mPopSeasonView = mView as PopSeasonView;
        mPopSeasonViewData = new PopSeasonViewData();
        mPopSeasonViewData.RegistMessageHandler();

        // Sizes the background to the screen in UI units, rounding up: 1920x1080 with a scale of
        // 0.5 gives 960x540.
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mPopSeasonView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mPopSeasonView._bg.width = Mathf.CeilToInt(Screen.width * scale);


        // Plain assignment replaces any earlier click handler on these buttons. _secondgoon also
        // leads to the ranking page.
        UIEventListener.Get(mPopSeasonView._finalbtn).onClick = OnClickExit;

        UIEventListener.Get(mPopSeasonView._firstgoon).onClick = OnClickFrist;

        UIEventListener.Get(mPopSeasonView._secondgoon).onClick = OnClickSecond;

        UIEventListener.Get(mPopSeasonView._thirdgoon).onClick = OnClickThird;


        // Must run before OnOpen, because OpenFirst reads SeasonID and score for the first page's
        // title and grade.
        SetOldSeasonInfo();
        Singleton<NetMessageSendManager>.Instance.SendRoleInfo(Singleton<PlayerInfoManager>.Instance.RoleId);

        #region 第三页排行榜

        // Built before OnOpen subscribes SetRankData, which indexes Ranks.
        int childCount = mPopSeasonView._thirdGrid.transform.childCount;
        Ranks = new RankPreProxy[childCount];
        for (int i = 0; i < childCount; i++)
        {
            RankPreProxy rankPreProxy = new RankPreProxy();
            rankPreProxy.OnInit(mPopSeasonView._thirdGrid.transform.GetChild(i).gameObject);
            Ranks[i] = rankPreProxy;
        }

        #endregion

        // The callbacks read data[0] as the parent transform and data[1] as the renderer offset,
        // matching the last two arguments here. Q_Effect095 goes to the tracked callbacks so it
        // stays hidden until a grade animation ends; the other effects are attached and left
        // active.
        SingletonExtendMono<ResourceManager>.Instance.LoadEffectInsert("Q_Effect093", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPopSeasonView._FirstGradeSpr.transform, 1);

        SingletonExtendMono<ResourceManager>.Instance.LoadEffectInsert("Q_Effect095", LoadType.Type_UnFightEffect, LoadFirstEffect, TextData.Asset_Prefab, mPopSeasonView._FirstGradeSpr.transform, -1);

        SingletonExtendMono<ResourceManager>.Instance.LoadEffectInsert("Q_Effect095", LoadType.Type_UnFightEffect, LoadFinalEffect, TextData.Asset_Prefab, mPopSeasonView._finalGradeSpr.transform,-1);
        
        SingletonExtendMono<ResourceManager>.Instance.LoadEffectInsert("Q_Effect012", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPopSeasonView._FirstGradeSpr.transform, 1);
        SingletonExtendMono<ResourceManager>.Instance.LoadEffectInsert("Q_Effect012", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPopSeasonView._finalGradeSpr.transform, 1);


        OnOpen();
    }

	/// <summary>
	/// Parents a loaded effect under the given widget at zero position and unit scale. It then adds
	/// a UIEffectQueue to each direct child, tied to that widget with the given offset;
	/// grandchildren get no component.
	/// </summary>
	void LoadEffect(GameObject obj, params object[] data)
	{
		Transform trans = data[0] as Transform;
		Transform eftran = obj.transform;
		eftran.SetParent(trans.transform);
		eftran.localPosition = Vector3.zero;
		eftran.localScale = Vector3.one;
		int childcount = eftran.childCount;
		Transform temptran;
		UIEffectQueue temp;
		int num = (int)data[1];
		for (int i = 0; i < childcount; i++)
		{
			temptran = eftran.GetChild(i);
			temp = temptran.gameObject.AddComponent<UIEffectQueue>();
			temp.basewidget = trans.gameObject;
			temp.rendererOffset = num;
		}
	}

	/// <summary>
	/// Same attachment as LoadEffect, but keeps the instance and hides it until FirstOver shows it.
	/// </summary>
	void LoadFirstEffect(GameObject obj, params object[] data)
	{
        FirstEffect = obj;
		Transform trans = data[0] as Transform;
		Transform eftran = obj.transform;
		eftran.SetParent(trans.transform);
		eftran.localPosition = Vector3.zero;
		eftran.localScale = Vector3.one;
		int childcount = eftran.childCount;
		Transform temptran;
		UIEffectQueue temp;
		int num = (int)data[1];
		for (int i = 0; i < childcount; i++)
		{
			temptran = eftran.GetChild(i);
			temp = temptran.gameObject.AddComponent<UIEffectQueue>();
			temp.basewidget = trans.gameObject;
			temp.rendererOffset = num;
		}
        FirstEffect.SetActive(false);
	}

	/// <summary>
	/// Same attachment as LoadEffect, but keeps the instance and hides it until finalOver shows it.
	/// </summary>
	void LoadFinalEffect(GameObject obj, params object[] data)
	{
		FinalEffect = obj;
		Transform trans = data[0] as Transform;
		Transform eftran = obj.transform;
		eftran.SetParent(trans.transform);
		eftran.localPosition = Vector3.zero;
		eftran.localScale = Vector3.one;
		int childcount = eftran.childCount;
		Transform temptran;
		UIEffectQueue temp;
		int num = (int)data[1];
		for (int i = 0; i < childcount; i++)
		{
			temptran = eftran.GetChild(i);
			temp = temptran.gameObject.AddComponent<UIEffectQueue>();
			temp.basewidget = trans.gameObject;
			temp.rendererOffset = num;
		}
        FinalEffect.SetActive(false);
	}
	

	/// <summary>
	/// 赋值，赛季奖励奖励的发放
	/// </summary>
	private void SetOldSeasonInfo()
	{
		// Only a positive LatsSeasonID loads the reward list. A zero or negative one keeps just
		// its absolute value as text, so -3 gives "3" and SeasondAward stays empty.
		if (GlobalMessageHandler.LatsSeasonID > 0)
		{
			SeasonID = GlobalMessageHandler.LatsSeasonID + "";
			SeasondAward = Singleton<SeasonManager>.Instance.ByIDGetReward(SeasonID);
		}
		else
		{
			SeasonID = Mathf.Abs(GlobalMessageHandler.LatsSeasonID) + "";
		}
		// Without stats the six fields keep their current values, which are 0 on first use.
		if (GlobalMessageHandler.SeasonDic == null)
			return;
		killcount = GlobalMessageHandler.SeasonDic["killcount"];
		mvp = GlobalMessageHandler.SeasonDic["mvp"];
		duizhanWinCount = GlobalMessageHandler.SeasonDic["duizhanWinCount"];
		itemWinNumber = GlobalMessageHandler.SeasonDic["itemWinNumber"];
		score = GlobalMessageHandler.SeasonDic["score"];
		ranking = GlobalMessageHandler.SeasonDic["ranking"];
		Debug.Log("killcount" + GlobalMessageHandler.SeasonDic["killcount"]);
		Debug.Log("mvp" + GlobalMessageHandler.SeasonDic["mvp"]);
		Debug.Log("duizhanWinCount" + GlobalMessageHandler.SeasonDic["duizhanWinCount"]);
		Debug.Log("itemWinNumber" + GlobalMessageHandler.SeasonDic["itemWinNumber"]);
		Debug.Log("score" + GlobalMessageHandler.SeasonDic["score"]);
		Debug.Log("ranking" + GlobalMessageHandler.SeasonDic["ranking"]);
	}

    /// <summary>
    /// 切换到第三个页面
    /// </summary>
	private void OnClickFrist(GameObject go)
	{
        mPopSeasonView._firsfBG.SetActive(false);
        mPopSeasonView._SecondBG.SetActive(false);
        mPopSeasonView._ThirdBG.SetActive(true);
        mPopSeasonView._FinalBG.SetActive(false);
		// Requests last season's ladder ranking; SetRankData applies the rows later, when
		// Action_SeasonRnak fires.
		Singleton<NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_LAST, PsRankType.RANK_LADDER, 0, 0, 9);

		mPopSeasonView._thirdName.text = "第" + SeasonID + "赛季段位全服排名前十";
		// Continue stays hidden until the slide-in tween finishes and OpenThird shows it again.
		mPopSeasonView._thirdgoon.SetActive(false);
		mPopSeasonView._thirdTweenPos.PlayForward();
		mPopSeasonView._thirdTweenPos.AddOnFinished(OpenThird);
	}

	private void OpenThird()
	{
		mPopSeasonView._thirdgoon.SetActive(true);
	}

	/// <summary>
	/// Shows the ranking page and sends the same request as OnClickFrist, without setting the title
	/// or replaying the tween.
	/// </summary>
	private void OnClickSecond(GameObject go)
	{
        mPopSeasonView._firsfBG.SetActive(false);
        mPopSeasonView._SecondBG.SetActive(false);
        mPopSeasonView._ThirdBG.SetActive(true);
        mPopSeasonView._FinalBG.SetActive(false);
        Singleton<NetMessageSendManager>.Instance.SendRankList(PsRankGroup.RANK_LAST, PsRankType.RANK_LADDER, 0, 0, 9);
    }

	private void OnClickThird(GameObject go)
	{
		mPopSeasonView._firsfBG.SetActive(false);
		mPopSeasonView._SecondBG.SetActive(false);
		mPopSeasonView._ThirdBG.SetActive(false);
		mPopSeasonView._FinalBG.SetActive(false);
		PayPopPanelProxy.Instance.GetPopGoods0.Type = 2;
		// score1 is compared against last season's score as a threshold, and score2 is that
		// score's grade ID. Grade IDs are 1-based, so grade 3 reads SeasondAward[2]. At or above
		// the threshold, the current-season goods are put first with ';': score 1500 against
		// threshold 1200 gives "<goods>;<grade reward>".
		int score1 = (int)Singleton<SeasonManager>.Instance.ByIDGetCurrenGrade(SeasonID);
		int score2 = Singleton<BeltManager>.Instance.GetGradeID(score);

		if (score >= score1)
		{
			PayPopPanelProxy.Instance.GetPopGoods0.des = Singleton<SeasonManager>.Instance.ByIDGetCurrenGood(SeasonID) + ";" + SeasondAward[score2 - 1];
		}
		else
		{
			PayPopPanelProxy.Instance.GetPopGoods0.des = SeasondAward[score2 - 1];
		}

		PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);

		// The popup receives OpenFinal as its confirm callback and this panel's depth for
		// layering; all four pages stay hidden meanwhile.
		PayPopPanelProxy.Instance.SetSure(PopDes, OpenFinal);
		PayPopPanelProxy.Instance.SetPanel(mPopSeasonView._ThisPanel.depth);
	}

	/// <summary>
	/// Resets the first page so the grade sprite, label, decorations and continue button start
	/// hidden while the position and scale tweens play. FirstTweenOverOpen and then FirstOver
	/// reveal them in turn.
	/// </summary>
	private void OpenFirst()
	{
		mPopSeasonView._firsfBG.SetActive(true);
		mPopSeasonView._SecondBG.SetActive(false);
		mPopSeasonView._ThirdBG.SetActive(false);
		mPopSeasonView._FinalBG.SetActive(false);
		mPopSeasonView._FirstName.text = "第" + SeasonID + "赛季结束";
		mPopSeasonView._FirstGradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(score);
		mPopSeasonView._FirstGradeLab.text = Singleton<BeltManager>.Instance.GetGradeName(score) + " " + score;
        mPopSeasonView._firstTweenFinshOpen1.SetActive(false);
        mPopSeasonView._firstTweenFinshOpen2.SetActive(false);
        mPopSeasonView._FirstGradeSpr.gameObject.SetActive(false);
        mPopSeasonView._FirstGradeLab.gameObject.SetActive(false);
		mPopSeasonView._firstgoon.SetActive(false);
		mPopSeasonView._firstTweenPos.PlayForward();
		mPopSeasonView._firstTweenSca.PlayForward();
		mPopSeasonView._firstTweenPos.AddOnFinished(FirstTweenOverOpen);
	}

	private void FirstTweenOverOpen()
	{
		mPopSeasonView._firstTweenFinshOpen1.SetActive(true);
		mPopSeasonView._firstTweenFinshOpen2.SetActive(true);
		mPopSeasonView._FirstGradeSpr.gameObject.SetActive(true);
		mPopSeasonView._FirstGradeSpr.transform.localScale = Vector3.zero;
		mPopSeasonView._firstTweenGreade.PlayForward();
		mPopSeasonView._firstTweenGreade.AddOnFinished(FirstOver);
	}

	private void FirstOver()
	{
		if(FirstEffect != null)
		{
		    FirstEffect.SetActive(true);
		}
		mPopSeasonView._FirstGradeLab.gameObject.SetActive(true);
		mPopSeasonView._firstgoon.SetActive(true);
	}

	private void OpenFinal()
	{
		mPopSeasonView._firsfBG.SetActive(false);
		mPopSeasonView._SecondBG.SetActive(false);
		mPopSeasonView._ThirdBG.SetActive(false);
		mPopSeasonView._FinalBG.SetActive(true);
		// A positive last-season ID titles the page with the following season, so 4 gives season
		// 5; otherwise SeasonID is used as is. The grade shown comes from the current
		// PlayerGradeScore, not last season's score.
		if (GlobalMessageHandler.LatsSeasonID > 0)
		{
			mPopSeasonView._finalName.text = "第" + (GlobalMessageHandler.LatsSeasonID + 1) + "赛季开启";
		}
		else
		{
			mPopSeasonView._finalName.text = "第" + SeasonID + "赛季开启";
		}
		mPopSeasonView._finalGradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore);
		mPopSeasonView._finalGradeLab.text = Singleton<BeltManager>.Instance.GetGradeName(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore);
        mPopSeasonView._FinalTweenFinshOpen1.SetActive(false);
        mPopSeasonView._finalGradeSpr.gameObject.SetActive(false);
        mPopSeasonView._finalGradeLab.gameObject.SetActive(false);
        mPopSeasonView._finalbtn.SetActive(false);
		mPopSeasonView._finalTweenSca.PlayForward();
		mPopSeasonView._finalTweenPos.PlayForward();
		mPopSeasonView._finalTweenPos.AddOnFinished(finalTweenOpen);
	}

	private void finalTweenOpen()
	{
		mPopSeasonView._FinalTweenFinshOpen1.SetActive(true);
		mPopSeasonView._finalGradeSpr.gameObject.SetActive(true);
		mPopSeasonView._finalTweenGrade.PlayForward();
		mPopSeasonView._finalTweenGrade.AddOnFinished(finalOver);
	}

	private void finalOver()
	{
        if(FinalEffect != null)
        {
		    FinalEffect.SetActive(true);
        }
		// The exit button appears only here, after the grade tween ends.
		mPopSeasonView._finalGradeLab.gameObject.SetActive(true);
		mPopSeasonView._finalbtn.SetActive(true);
	}

	private void OnClickExit(GameObject go)
	{
		// Closes this popup, then lets the menu run its level check if the menu proxy exists.
		SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_PopSeason);
		if (MenuViewProxy.Instance != null)
		{
			MenuViewProxy.Instance.ChectUpLv();
		}
	}

	public override void OnOpen()
	{
		// The subscription is made before any page opens so that rank replies are caught. A player
		// without a last season goes straight to the final page.
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SeasonRnak, SetRankData);

        if (GlobalMessageHandler.HaveLatsSeason)
        {
            OpenFirst();
        }
        else
        {
            OpenFinal();
        }
        
		base.OnOpen();

	}

	private void SetRankData(object obj)
	{
		// Fills rows in order, with ranks starting at 1. With 10 slots and 7 members, slots 0-6
		// show ranks 1-7 and slots 7-9 close. With 12 members only the first 10 show, and a null
		// or empty list closes every slot.
		GcRankGet tempGcRank = obj as GcRankGet;
		int childcount = Ranks.Length;
        if (tempGcRank.members == null || tempGcRank.members.Count == 0)
        {
            for (int i = 0; i < childcount; i++)
            {
                Ranks[i].OnClose();
            }
            return;
        }
		if (tempGcRank.members.Count < childcount)
		{
			for (int i = 0; i < tempGcRank.members.Count; i++)
			{
				Ranks[i].OnOpen();
				Ranks[i].SetData(tempGcRank.members[i], i + 1, RankData.DWLAST);
			}
			for (int i = tempGcRank.members.Count; i < childcount; i++)
			{
				Ranks[i].OnClose();
			}
		}
		else
		{
			for (int i = 0; i < childcount; i++)
			{
				Ranks[i].OnOpen();
				Ranks[i].SetData(tempGcRank.members[i], i + 1, RankData.DWLAST);
			}
		}
	}


	public override void OnClose()
	{
		// Stops relaying message 1302 to the rank event.
		mPopSeasonViewData.UnRegistMessageHandler();
		base.OnClose();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// References are dropped only after the base teardown has finished.
		mPopSeasonView = null;
		mPopSeasonViewData = null;
	}
}
