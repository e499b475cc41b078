/*
 * Runs the chat window. It binds the view's buttons, switches between four tabs (Word, SiLiao, XT
 * and Team), and sends world text, voice and emotion messages under one shared cooldown. OnInit
 * builds the view, the child proxies and the face items, then calls OnOpen, which replays the
 * opening tweens and subscribes to game events. OnClose removes those subscriptions and pending
 * timers, and OnDestroy calls OnClose before tearing down the children. World messages come from
 * the list shared with GlobalMessageHandler, while the SiLiao and Team tabs delegate to their own
 * proxies.
 */
using UnityEngine;
using System.Collections;
using FrameBase;
using System.Collections.Generic;
using Protocol;

public class ChatProxy : FrameBase.BaseViewProxy
{
	/// <summary>
	/// Shared cooldown gate. Every world send (text, voice or face) clears it, and only
	/// ChangeTimeSend sets it again, so while it is false all three paths show the busy tip instead
	/// of sending.
	/// </summary>
	private bool TimeSend = true;//聊天时间控制
	private GcChatMessageReceive Mydata = new GcChatMessageReceive();//缓存自己发送的消息
	private PsRoleInfo myinfo = new PsRoleInfo();
	private ChatView mChatView;
	private ChatViewData mChatViewData;
	private SiLaioPanelProxy mSiliaopanelProxy;
	private TeamChatProxy mTeamChatProxy;
	private List<ChatXTPreProxy> xts = new List<ChatXTPreProxy>();
	private string wordchatid;
	private bool OneFirst = true;
	/// <summary>
	/// Holds the same list instance as GlobalMessageHandler.mData, so messages the handler adds are
	/// seen here without copying. Its Count drives the layout in CreatInit and UpDataWordData.
	/// </summary>
	private List<GcChatMessageReceive> mData;
	private List<string> FriendID = new List<string>();
	private MyData PreData;
	private Vector3 pos;


	public override void OnInitData(System.Object obj)
	{
		// The cast throws if obj is not a SiLiaoInfoMsg. Type 2 opens the SiLiao tab and passes
		// friendInfo in preference to roleInfo, passing nothing if both are null. Type 4 opens the
		// Team tab and loads its data.
		SiLiaoInfoMsg siMsg = (SiLiaoInfoMsg)obj;
		SetBtn(siMsg.type);
		if (siMsg.type == 2)
		{
			mChatView._SilChatRed.SetActive(false);
			if (siMsg.friendInfo != null)
			{
				mSiliaopanelProxy.SetSiLiaoOne(siMsg.friendInfo);
			}
			else if (siMsg.roleInfo != null)
			{
				mSiliaopanelProxy.SetSiLiaoOne(siMsg.roleInfo);
			}
		}
		else if (siMsg.type == 4)
		{
			SetBtn(4);
			mTeamChatProxy.BeginSetData();
		}
	}

	public void SetSiliaoMsg(System.Object obj)
	{
		// Routes type 2 the same way OnInitData does, but leaves the SiLiao red dot as it is.
		SiLiaoInfoMsg siMsg = (SiLiaoInfoMsg)obj;
		SetBtn(siMsg.type);
		Debug.Log("---"+siMsg.type);

		if (siMsg.type == 2)
		{
			if (siMsg.friendInfo != null)
			{
				mSiliaopanelProxy.SetSiLiaoOne(siMsg.friendInfo);
			}
			else if (siMsg.roleInfo != null)
			{
				mSiliaopanelProxy.SetSiLiaoOne(siMsg.roleInfo);
			}
		}
	}

	public override void OnInit(UnityEngine.GameObject obj)
	{
		//统一初始化
		mView = new ChatView(obj);
		mChatViewData = new ChatViewData();
		mChatView = mView as ChatView;
		mChatViewData.RegistMessageHandler();

		// Sizes the background and NoticeBox to the screen in UI units; for example, a 1920x1080
		// screen with scale 0.5 gives 960x540, rounded up by CeilToInt.
		float scale2 = UIManager.Instance.GetScalePre();
		mChatView._bg.height = Mathf.CeilToInt(Screen.height * scale2);
		mChatView._bg.width = Mathf.CeilToInt(Screen.width * scale2);
		mChatView._bg.transform.localScale = Vector3.one;
		mChatView._bg.transform.localPosition = Vector3.zero;

		mChatView.NoticeBox.height = Mathf.CeilToInt(Screen.height * scale2);
		mChatView.NoticeBox.width = Mathf.CeilToInt(Screen.width * scale2);
		mChatView.NoticeBox.transform.localScale = Vector3.one;
		mChatView.NoticeBox.transform.localPosition = Vector3.zero;

		wordchatid = GlobalMessageHandler.WordChatID as string;
		mData = GlobalMessageHandler.mData;
		//UI的点击事件添加
		UIEventListener.Get(mChatView.ExitChatBtn).onClick = OnClickExitChatBtn;
		UIEventListener.Get(mChatView.SendBtn).onClick = OnClickSendBtn;
		UIEventListener.Get(mChatView.NoticeBox.gameObject).onClick = OnClickNoticeBox;
		mChatView._XTred.SetActive(false);
		UIEventListener.Get(mChatView.WordBtn.gameObject).onClick = OnClickWordBtn;
		UIEventListener.Get(mChatView._ChatFaceBtn).onClick = OnClickChatFaceBtn;
		UIEventListener.Get(mChatView._facebg).onClick = OnClickChatFaceBGBtn;
		UIEventListener.Get(mChatView.SiLiaoBtn.gameObject).onClick = OnClickSiLiaoBtn;
		UIEventListener.Get(mChatView.XTBtn.gameObject).onClick = OnClickXTBtn;
		UIEventListener.Get(mChatView.TeamBtn.gameObject).onClick = OnClcikTeanBtn;
		// Creates one ChatPreProxy per existing child of WordTable; this array is what the wrap
		// component receives in SetData.
		int childcount = mChatView.WordTable.transform.childCount;
		mChatPres = new ChatPreProxy[childcount];
		for (int i = 0; i < childcount; i++)
		{
			ChatPreProxy proxy = new ChatPreProxy();
			proxy.OnInit(mChatView.WordTable.transform.GetChild(i).gameObject);
			mChatPres[i] = proxy;
		}
		UIEventListener.Get(mChatView.WorldVoice).onPress = OnPressWorldVoice;

		// Loads XT entries saved under the role id plus "XTChat", split on '^'. This runs only
		// while the global list is empty, so reinitialising does not append them a second time.
		if (GlobalMessageHandler.XTChats.Count < 1)
		{
			string chat = PlayerPrefs.GetString(PlayerInfoManager.Instance.RoleId + "XTChat");
			if (!string.IsNullOrEmpty(chat))
			{
				string[] chatstr = chat.Split('^');
				for (int i = 0; i < chatstr.Length; i++)
				{
					GlobalMessageHandler.XTChats.Add(chatstr[i]);
				}
			}
		}




		// Both sub-proxies must exist before OnInitData or the tab handlers call into them.
		mSiliaopanelProxy = new SiLaioPanelProxy();
		mSiliaopanelProxy.OnInit(mChatView.SiLiaoBG);

		mTeamChatProxy = new TeamChatProxy();
		mTeamChatProxy.OnInit(mChatView.TeamBG);

        // Lets this first OnOpen skip the IsOpen check that later opens apply.
        isFirst = true;
        InitFaceItem();
		OnOpen();
	}


	faceItemProxy[] faceItems;
	void InitFaceItem()
	{
		// Clones the face template once per EmotionManager entry into the face grid and activates
		// each clone.
		int count = EmotionManager.Instance.mDatas.Count;
		faceItems = new faceItemProxy[count];
		for (int i = 0; i < count; i++)
		{
			GameObject go = GameObject.Instantiate(mChatView._faceitem);
			go.transform.SetParent(mChatView._facegrid.transform);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.SetActive(true);
			faceItemProxy item = new faceItemProxy();
			item.OnInit(go);
			item.SetData(EmotionManager.Instance.mDatas[i]);
			faceItems[i] = item;
		}
	}

	private ChatPreProxy[] mChatPres;

	void OnClickChatFaceBtn(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		// Keeps the face panel and its scroll panel one and two depth levels above the chat scroll
		// panel so they draw on top, then toggles visibility.
		mChatView._facePanel.depth = mChatView.ThisSVPanel.depth + 1;
        mChatView._faceSVPanel.depth = mChatView.ThisSVPanel.depth + 2;
        mChatView._facePanel.gameObject.SetActive(!mChatView._facePanel.gameObject.activeInHierarchy);
	}

    void OpenFace(object obj)
    {
        // The payload becomes a depth through ToString and int.Parse, which throws on non-numeric
        // text.
        int depth = int.Parse(obj.ToString());
        mChatView._facePanel.gameObject.SetActive(true);
        mChatView._facePanel.depth = depth + 1;
        mChatView._faceSVPanel.depth = depth + 2;
    }

	void OnClickChatFaceBGBtn(GameObject go)
	{
		mChatView._facePanel.gameObject.SetActive(false);
	}



	private bool CanVoice = true;
	void OnPressWorldVoice(GameObject obj, bool press)
	{
		// Press starts recording and clears CanVoice. Release hides the voice backdrop and stops
		// recording, with SendChatVoiceDownHandler as the callback. If CanVoice is still true on
		// release, no recording was started here, so nothing is stopped. During the cooldown,
		// press only shows the busy tip.
		if (TimeSend)
		{
			if (press)
			{
				if (!mChatView._voiceBG.gameObject.activeInHierarchy)
				{
					mChatView._voiceBG.gameObject.SetActive(true);
				}
				CanVoice = false;
				GCVoiceManager.Instance.StartRecording();
			}
			else
			{
				if (mChatView._voiceBG.gameObject.activeInHierarchy)
				{
					mChatView._voiceBG.gameObject.SetActive(false);
				}
				if (CanVoice)
				{
					return;
				}
				GCVoiceManager.Instance.StopRecording(SendChatVoiceDownHandler, GCVoiceSendType.WorldChat);
			}
		}
		else
		{
			if (press)
			{
				TipsProxy.Instance.SetData(TextData.TipsBusy);
			}
		}
	}

	     void SendChatVoiceDownHandler(string fileid)
    {
        // Sends the recorded file id as a world message with empty text, re-arms CanVoice and
        // starts the same cooldown that text sends use.
        NetMessageSendManager.Instance.SentChat(PsChatRoomType.CHAT_WORLD, string.Empty, wordchatid, fileid);
		CanVoice = true;
        TimeSend = false;
        TimeEventManger.Instance.AddTimeEvent(10, ChangeTimeSend);
    }


	private void OnClickSendBtn(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		if (TimeSend)
		{
			// Rejects empty input and input over 30 characters with a tip. The input box is
			// cleared in every case, busy included.
			if (mChatView.SendInput.value == string.Empty)
			{
				TipsProxy.Instance.SetData(TextData.TipsNoLab);
			}
			else if (mChatView.SendInput.value.Length > 30)
			{
				TipsProxy.Instance.SetData(TextData.TipsCanLab);
			}
			else
			{
				TimeSend = false;
				//发送消息给后台
				NetMessageSendManager.Instance.SentChat(PsChatRoomType.CHAT_WORLD, mChatView.SendInput.value, wordchatid);
				TimeEventManger.Instance.AddTimeEvent(10, ChangeTimeSend);
			}
		}
        else 
        { 
            TipsProxy.Instance.SetData(TextData.TipsBusy);
        }
		mChatView.SendInput.value = string.Empty;
	}

	void ChangeTimeSend()
	{
		// Removes its own time event so it acts once, then reopens sending.
		TimeEventManger.Instance.RemoveTimeEvent(ChangeTimeSend);
		TimeSend = true;
	}

	void OnClickExitChatBtn(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		UIManager.Instance.CloseUI(UI_SkinID.UI_Chat);
		EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmitSlNotice);
	}

	private void OnClickWordBtn(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		SetBtn(1);
		JudgeSLred();
	}
    bool isFirst;
	private void OnClickSiLiaoBtn(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");

		SetBtn(2);
		mChatView._SilChatRed.SetActive(false);
		EventManager.Instance.DispachEvent(GameEventDefine.Action_CreatSiliaoInfo);
	}

	private void OnClickXTBtn(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		SetBtn(3);
		SetXYInfo();
		JudgeSLred();

		// Opening the XT tab clears the global unread flag and its red dot.
		GlobalMessageHandler.XTRed = false;
		mChatView._XTred.SetActive(false);
	}

	private int SvYHalf;

	void SetXYInfo()
	{
		// Rebuilds xts from GlobalMessageHandler.XTChats, reusing the rows already under _XTTable.
		// With 3 rows and 5 entries, the 3 rows are refilled and 2 clones are added. With 5 rows
		// and 3 entries, 3 rows are refilled and 2 are hidden. With no rows, every entry gets a
		// new clone.
		int XTProcount = mChatView._XTTable.transform.childCount;
		int XTAll = GlobalMessageHandler.XTChats.Count;

		if (xts != null||xts.Count>0)
		{
			for (int i = 0, max = xts.Count; i < max; i++)
			{
				xts[i] = null;
			}
			xts.Clear();
		}
		if (mChatView._XTTable.transform.childCount < 1)
		{
			for (int i = 0; i < XTAll; i++)
			{
				GameObject go = GameObject.Instantiate(mChatView._ChatXTPre) as GameObject;
				NGUITools.SetParent(mChatView._XTTable.gameObject, go);
				ChatXTPreProxy proxy = new ChatXTPreProxy();
				proxy.OnInit(go);
				proxy.OnOpen();
				proxy.SetData(GlobalMessageHandler.XTChats[i]);
				xts.Add(proxy);
			}
		}
		else
		{
			if (XTProcount >= XTAll)
			{
				for (int i = 0; i < XTProcount; i++)
				{
					if (i < XTAll)
					{
						GameObject go = mChatView._XTTable.transform.GetChild(i).gameObject;
						ChatXTPreProxy proxy = new ChatXTPreProxy();
						proxy.OnInit(go);
						proxy.OnOpen();
						proxy.SetData(GlobalMessageHandler.XTChats[i]);
						xts.Add(proxy);
					}
					else
					{
						GameObject go = mChatView._XTTable.transform.GetChild(i).gameObject;
						go.SetActive(false);
					}
				}
			}
			else
			{
				for (int i = 0; i < XTProcount; i++)
				{
					GameObject go = mChatView._XTTable.transform.GetChild(i).gameObject;
					ChatXTPreProxy proxy = new ChatXTPreProxy();
					proxy.OnInit(go);
					proxy.OnOpen();
					proxy.SetData(GlobalMessageHandler.XTChats[i]);
					xts.Add(proxy);
				}
				for (int i = XTProcount; i < XTAll; i++)
				{
					GameObject go = GameObject.Instantiate(mChatView._ChatXTPre) as GameObject;
					NGUITools.SetParent(mChatView._XTTable.gameObject, go);
					ChatXTPreProxy proxy = new ChatXTPreProxy();
					proxy.OnInit(go);
					proxy.OnOpen();
					proxy.SetData(GlobalMessageHandler.XTChats[i]);
					xts.Add(proxy);
				}
			}
		}

		//重新排列
		mChatView._XTTable.repositionNow = true;
		// The short delay lets the table apply repositionNow before SortXT reads the scroll view's
		// bounds.
		TimeEventManger.Instance.AddTimeEvent(.1f, SortXT);
	}

	private void SortXT()
	{
		// Caches the panel's view height on first use. If the content's half-height reaches half
		// of it (a 400-high view needs extents.y of 200 or more), the bar is set to 0 and then 1
		// so it moves to the end even if it already reads 1. Shorter content is reset to its start
		// position.
		if (SvYHalf <= 0)
		{
			SvYHalf = (int)mChatView._XTSV.panel.GetViewSize().y;
		}
		TimeEventManger.Instance.RemoveTimeEvent(SortXT);
		if (mChatView._XTSV.bounds.extents.y >= SvYHalf / 2)
		{
			mChatView._XTSvBar.value = 0;
			mChatView._XTSvBar.value = 1;
		}
		else
		{
			mChatView._XTSV.ResetPosition();
		}
	}

	private void OnClcikTeanBtn(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		SetBtn(4);
		mTeamChatProxy.BeginSetData();
	}

	void CloseUIByTime()
	{
		TimeEventManger.Instance.RemoveTimeEvent(CloseUIByTime);
		mChatView.NoticeBox.gameObject.SetActive(false);
	}

    void UpDataWordData(object obj)
    {
        // Relays out the list after a world message. Above 6 messages the wrap updates in place.
        // With 5 or 6 it is rebuilt and its enabled flag toggled so OnDisable and OnEnable run
        // again. With 4 or fewer it is rebuilt and the scroll view reset. Beyond 4, the panel
        // shifts 200 units per extra message, so 7 messages give clipOffset.y -600 and
        // localPosition.y 600.
        if (mData.Count > 4)
        {
			if(mData.Count>6)
			{
				mChatView._ChatPreWrap.UpdateData(mData);
			}
			else
			{
				mChatView._ChatPreWrap.SetData(mData, mChatPres);
				mChatView._ChatPreWrap.enabled = false;
				mChatView._ChatPreWrap.enabled = true;
			}
            Vector2 temp = CommonUtil.V2Zero;
            temp.y = -(mData.Count - 4) * 200;
            mChatView.ThisSVPanel.clipOffset = temp;
            Vector3 tempV3 = mChatView.ThisSVPanel.cachedTransform.localPosition;
            tempV3.y = temp.y * -1;
            mChatView.ThisSVPanel.cachedTransform.localPosition = tempV3;
        }
        else
        {
            mChatView._ChatPreWrap.SetData(mData, mChatPres);
            mChatView._ChatPreWrap.enabled = false;
            mChatView._ChatPreWrap.enabled = true;
            mChatView.WordScrollView.ResetPosition();
        }
    }


	private void OnClickNoticeBox(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
	}

	private void SetBtn(int number)
	{
		// Each value from 1 to 4 marks its own button as pressed (down sprite, white label) and
		// the other three as released, and shows only the matching backdrop. Only 1 also lays out
		// the messages via CreatInit, and any other value changes nothing.
		if (number == 1)
		{
			mChatView.WordBtn.spriteName = TextData.RankMineBtnDownSpr;
			mChatView.WordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
			mChatView.SiLiaoBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.SiLiaoBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.XTBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.XTBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.TeamBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.TeamBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

			mChatView.TeamBG.SetActive(false);
			mChatView.WordBG.SetActive(true);
			mChatView.SiLiaoBG.SetActive(false);
			mChatView.XTBG.SetActive(false);

			CreatInit();
		}
		else if (number == 2)
		{
			mChatView.WordBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.WordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.SiLiaoBtn.spriteName = TextData.RankMineBtnDownSpr;
			mChatView.SiLiaoBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
			mChatView.XTBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.XTBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.TeamBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.TeamBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

			mChatView.TeamBG.SetActive(false);
			mChatView.WordBG.SetActive(false);
			mChatView.SiLiaoBG.SetActive(true);
			mChatView.XTBG.SetActive(false);
		}
		else if (number == 3)
		{
			mChatView.WordBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.WordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.SiLiaoBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.SiLiaoBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.XTBtn.spriteName = TextData.RankMineBtnDownSpr;
			mChatView.XTBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
			mChatView.TeamBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.TeamBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

			mChatView.TeamBG.SetActive(false);
			mChatView.WordBG.SetActive(false);
			mChatView.SiLiaoBG.SetActive(false);
			mChatView.XTBG.SetActive(true);
		}
		else if (number == 4)
		{
			mChatView.WordBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.WordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.SiLiaoBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.SiLiaoBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.XTBtn.spriteName = TextData.RankMineBtnUpSpr;
			mChatView.XTBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
			mChatView.TeamBtn.spriteName = TextData.RankMineBtnDownSpr;
			mChatView.TeamBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

			mChatView.TeamBG.SetActive(true);
			mChatView.WordBG.SetActive(false);
			mChatView.SiLiaoBG.SetActive(false);
			mChatView.XTBG.SetActive(false);
		}
	}

	IEnumerator FreshenChatUI()
	{
		// Defers UpdateData by one frame, so it runs after any SetData and enable toggle that
		// CreatInit made in the same frame.
		yield return null;
		mChatView._ChatPreWrap.UpdateData(mData);
	}

	/// <summary>
	/// 开始移动
	/// </summary>
	void CreatInit()
	{
		// Uses the same thresholds and offset as UpDataWordData. Above 6 messages the wrap is set
		// up only if not yet initialised and is refreshed a frame later, while UpdataScrollView
		// drives OnMove every 0.01 for ten ticks.
		if (mData.Count > 4)
		{
			if (mData.Count > 6)
			{
				if (!mChatView._ChatPreWrap.mInit)
				{
					mChatView._ChatPreWrap.SetData(mData, mChatPres);
					mChatView._ChatPreWrap.enabled = false;
					mChatView._ChatPreWrap.enabled = true;
					GameManager.Instance.StartCoroutine(FreshenChatUI());
				}
				else
				{
					GameManager.Instance.StartCoroutine(FreshenChatUI());
				}
				MoveCount = 0;
				TimeEventManger.Instance.AddTimeEvent(.01f, UpdataScrollView);
			}
			else
			{
				mChatView._ChatPreWrap.SetData(mData, mChatPres);
				mChatView._ChatPreWrap.enabled = false;
				mChatView._ChatPreWrap.enabled = true;
			}
			Vector2 temp = CommonUtil.V2Zero;
			temp.y = -(mData.Count-4)*200;

			mChatView.ThisSVPanel.clipOffset = temp;
			Vector3 tempV3 = mChatView.ThisSVPanel.cachedTransform.localPosition;
			tempV3.y = temp.y * -1;
			mChatView.ThisSVPanel.cachedTransform.localPosition = tempV3;
		}
		else
		{
			mChatView._ChatPreWrap.SetData(mData, mChatPres);
			mChatView._ChatPreWrap.enabled = false;
			mChatView._ChatPreWrap.enabled = true;
			mChatView.WordScrollView.ResetPosition();
		}
	}

	private int MoveCount;
    
	void UpdataScrollView()
	{
		// The tenth call removes the time event but still runs OnMove, so OnMove runs ten times in
		// all.
		MoveCount++;
		if (MoveCount >= 10)
		{
			TimeEventManger.Instance.RemoveTimeEvent(UpdataScrollView);
		}

		mChatView._ChatPreWrap.OnMove(mChatView.ThisSVPanel);
	}

	void JudgeSLred(System.Object ob = null)
	{
		// The SiLiao red dot shows whenever SLChatNotices holds entries. The optional parameter
		// lets this method serve as the Action_TransmitSlNotice listener.
		if (GlobalMessageHandler.SLChatNotices.Count == 0|| GlobalMessageHandler.SLChatNotices==null)
		{
			mChatView._SilChatRed.SetActive(false);
		}
		else
		{
			mChatView._SilChatRed.SetActive(true);
		}
	}

	void SendFace(Emotion val)
	{
		if (TimeSend)
		{
			TimeSend = false;
			//发送消息给后台
			NetMessageSendManager.Instance.SentChat(PsChatRoomType.CHAT_WORLD, val.id + "_" + val.Assert + "_" + "face" + "_" + val.InitFrame, wordchatid);
			TimeEventManger.Instance.AddTimeEvent(10, ChangeTimeSend);
		}
		else
		{
			TipsProxy.Instance.SetData(TextData.TipsBusy);
		}
	}

	public override void OnOpen()
	{
		if (isFirst)
		{
			isFirst = false;
		}
		else
		{
			// Returns early while the view is already open, which also keeps the listeners below
			// from being added twice.
			if (mChatView.IsOpen())
				return;
		}

		myinfo.roleId = PlayerInfoManager.Instance.RoleId;
		mChatView.TweenPos.ResetToBeginning();
		mChatView.TweenPos.PlayForward();

		mChatView._bgtween.ResetToBeginning();
		mChatView._bgtween.PlayForward();
		mChatView.NoticeBox.gameObject.SetActive(true);

		JudgeSLred();

		// OneFirst is true while fewer than 50 world messages are held.
		if ( mData.Count >= 50)
		{
			OneFirst = false;
		}
		else
		{
			OneFirst = true;
		}
		if (GlobalMessageHandler.XTRed)
		{
			mChatView._XTred.SetActive(true);
		}
		else
		{
			mChatView._XTred.SetActive(false);
		}



		// Each subscription is matched by a removal in OnClose.
		EventManager.Instance.AddEventListener(GameEventDefine.Action_WordChat2, UpDataWordData);
		EventManager.Instance.AddEventListener(GameEventDefine.Action_TeamMas, TeamMas);
		EventManager.Instance.AddEventListener(GameEventDefine.Action_TransmitSlNotice, JudgeSLred);
		EventManager.Instance.AddEventListener(GameEventDefine.Action_XTred, XTred);
		EventManager.Instance.AddEventListener(GameEventDefine.Action_FaceClickBack, FaceClickBack);
        EventManager.Instance.AddEventListener(GameEventDefine.Action_OpenFace, OpenFace);
		base.OnOpen();
	}



	private void FaceClickBack(object obj)
	{
		// Sends the chosen emotion through whichever tab is visible, checked in the order Word,
		// Team, SiLiao. On the XT tab the panel only closes.
		Emotion content = obj as Emotion;
		mChatView._facePanel.gameObject.SetActive(false);

		if (mChatView.WordBG.activeInHierarchy)
		{
			SendFace(content);
		}
		else if (mChatView.TeamBG.activeInHierarchy)
		{
			mTeamChatProxy.SendFace(content);
		}
		else if (mChatView.SiLiaoBG.activeInHierarchy)
		{
			mSiliaopanelProxy.SendFace(content);
		}
	}

	void XTred(object obj)
	{
		// If the XT tab is showing, new entries rebuild the list at once and clear the flag;
		// otherwise they only light the red dot.
		if (mChatView.XTBG.activeInHierarchy)
		{
			SetXYInfo();
			GlobalMessageHandler.XTRed = false;
		}
		else
		{
			mChatView._XTred.SetActive(true);
		}
	}

	private void TeamMas(object obj)
	{
		GcChatMessageReceive data = obj as GcChatMessageReceive;
		mTeamChatProxy.SingleSetData(data);
	}



	public override void OnClose()
	{
		if (mData.Count < 50)
		{
			OneFirst = true;
		}
		else
		{
			OneFirst = false;
		}
		// Cancels every timer this class may have pending, so none fires against a closed view.
		TimeEventManger.Instance.RemoveTimeEvent(UpdataScrollView);
		TimeEventManger.Instance.RemoveTimeEvent(CloseUIByTime);
		TimeEventManger.Instance.RemoveTimeEvent(SortXT);
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_FaceClickBack, FaceClickBack);
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_WordChat2, UpDataWordData);
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_TeamMas, TeamMas);
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_TransmitSlNotice, JudgeSLred);
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_XTred, XTred);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_OpenFace, OpenFace);
		base.OnClose();
	}


	public override void OnDestroy()
	{
		// Runs OnClose first, so listeners and timers are gone before the children are destroyed.
		OnClose();
		for (int i = 0, max = faceItems.Length; i < max; i++)
		{
			faceItems[i].OnDestroy();
			faceItems[i] = null;
		}
		faceItems = null;

		for (int i = 0, max = xts.Count; i < max; i++)
		{
			xts[i].OnDestroy();
			xts[i] = null;
		}
		xts = null;

		mSiliaopanelProxy.OnDestroy();
		mTeamChatProxy.OnDestroy();
		// Releases chat rows until it meets the first null slot.
		for (int i = 0, max = mChatPres.Length; i < max; i++)
		{
			if (mChatPres[i] != null)
			{
				mChatPres[i].OnDestroy();
				mChatPres[i] = null;
			}
			else
			{
				break;
			}
		}
		mChatPres = null;
		mChatViewData.UnRegistMessageHandler();
		base.OnDestroy();
		mChatView = null;
		mChatViewData = null;
	}
}
