/*
 * Runs the team chat panel. It sends text, emotion and voice messages to the team ids in
 * GlobalMessageHandler.TeamRoleIDs, and appends a local copy of each to the shared Teamchats list,
 * which is capped at 50 by dropping the oldest. After each change it redraws a recycled list
 * through TeamChatWrap, whose items are one ChatPreProxy per child of _table. TimeSend is a
 * cooldown: every successful send clears it and registers ChangeTimeSend 5 seconds out to restore
 * it, and OnClose cancels that timer. MyData, refreshed in OnOpen, is the sender placed on local
 * copies.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamChatProxy : BaseViewProxy
{
	private TeamChatView mTeamChatView;

	/// <summary>
	/// False from voice-button press until the recording's upload callback, so a release without a
	/// started recording is ignored.
	/// </summary>
	private bool CanVoice = true;

	private bool TimeSend = true;

	/// <summary>
	/// Same list object as GlobalMessageHandler.Teamchats, so messages appended there are seen here
	/// without copying.
	/// </summary>
	private List<GcChatMessageReceive> TeamDatas;

	private PsRoleInfo MyData = new PsRoleInfo();

	/// <summary>
	/// One item proxy per child of _table, created once in OnInit and shared with the wrap on every
	/// SetData.
	/// </summary>
	private ChatPreProxy[] mChatPres;

	/// <summary>
	/// Set in OnOpen to whether the shared list held fewer than 50 messages.
	/// </summary>
	private bool TeamChatNoFull = true;

	public TeamChatProxy()
	{
	}

	public override void OnInit(GameObject obj)
	{
		this.mView = new TeamChatView(obj);
		this.mTeamChatView = (this.mView as TeamChatView);
		UIEventListener.Get(this.mTeamChatView._SendBtn).onClick = new UIEventListener.VoidDelegate(this.SendMas);
		UIEventListener.Get(this.mTeamChatView._faceBtn).onClick = new UIEventListener.VoidDelegate(this.Facebtn);
		UIEventListener.Get(this.mTeamChatView._VoiceBtn).onPress = new UIEventListener.BoolDelegate(this.OnPressWorldVoice);
		this.TeamDatas = GlobalMessageHandler.Teamchats;
		int childCount = this.mTeamChatView._table.transform.childCount;
		this.mChatPres = new ChatPreProxy[childCount];
		for (int i = 0; i < childCount; i++)
		{
			ChatPreProxy chatPreProxy = new ChatPreProxy();
			chatPreProxy.OnInit(this.mTeamChatView._table.transform.GetChild(i).gameObject);
			this.mChatPres[i] = chatPreProxy;
		}
		this.OnOpen();
	}

	/// <summary>
	/// Emotion content is encoded as id_Assert_face_InitFrame; for example, id 3, Assert "e" and
	/// InitFrame 1 give "3_e_face_1". Sending requires a non-empty team id string.
	/// </summary>
	public void SendFace(Emotion data)
	{
		if (this.TimeSend)
		{
			if (string.IsNullOrEmpty(GlobalMessageHandler.TeamRoleIDs))
			{
				TipsProxy.Instance.SetData(TextData.TipsNOSendPersonLab);
				return;
			}
			this.TimeSend = false;
			Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM, string.Concat(new object[]
			{
				data.id,
				"_",
				data.Assert,
				"_face_",
				data.InitFrame
			}), GlobalMessageHandler.TeamRoleIDs, string.Empty, false);
			GcChatMessageReceive gcChatMessageReceive = new GcChatMessageReceive();
			gcChatMessageReceive.content = string.Concat(new object[]
			{
				data.id,
				"_",
				data.Assert,
				"_face_",
				data.InitFrame
			});
			gcChatMessageReceive.roomId = GlobalMessageHandler.TeamRoleIDs;
			gcChatMessageReceive.voiceId = string.Empty;
			gcChatMessageReceive.senderInfo = this.MyData;
			gcChatMessageReceive.cardLevel = Singleton<PlayerInfoManager>.Instance.VipLv;
			// Once the list holds 50, the oldest entry is removed before adding, so the count
			// stays at 50.
			if (GlobalMessageHandler.Teamchats.Count < 50)
			{
				GlobalMessageHandler.Teamchats.Add(gcChatMessageReceive);
			}
			else
			{
				GlobalMessageHandler.Teamchats.RemoveAt(0);
				GlobalMessageHandler.Teamchats.Add(gcChatMessageReceive);
			}
			this.SingleSetData(gcChatMessageReceive);
			// Mirrors the message into the matching panel, but only while that view is open.
			if (MatchingProxy.Instance != null && MatchingProxy.Instance.mView.IsOpen())
			{
				MatchingProxy.Instance.TeamMas(gcChatMessageReceive);
			}
			SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5f, new TimeAction(this.ChangeTimeSend), 0f, false, false);
		}
		else
		{
			TipsProxy.Instance.SetData(TextData.TipsBusy);
		}
	}

	/// <summary>
	/// Press shows the voice background and starts recording. Release hides it and stops recording
	/// only if this press started one. The cooldown is not checked between press and release.
	/// </summary>
	private void OnPressWorldVoice(GameObject obj, bool press)
	{
		if (this.TimeSend)
		{
			if (press)
			{
				if (!this.mTeamChatView._voiceBG.gameObject.activeInHierarchy)
				{
					this.mTeamChatView._voiceBG.gameObject.SetActive(true);
				}
				this.CanVoice = false;
				SingletonExtendMono<GCVoiceManager>.Instance.StartRecording();
			}
			else
			{
				if (this.mTeamChatView._voiceBG.gameObject.activeInHierarchy)
				{
					this.mTeamChatView._voiceBG.gameObject.SetActive(false);
				}
				if (this.CanVoice)
				{
					return;
				}
				// The callback receives the uploaded file id, and the voice message is sent from
				// there.
				SingletonExtendMono<GCVoiceManager>.Instance.StopRecording(new GCVoiceManager.SendChatVoiceDownHandler(this.SendChatVoiceDownHandler), GCVoiceSendType.WorldChat, true);
			}
		}
		else
		{
			TipsProxy.Instance.SetData(TextData.TipsBusy);
		}
	}

	/// <summary>
	/// Voice messages carry empty content and the file id. The cooldown starts here, after upload,
	/// rather than at the press.
	/// </summary>
	private void SendChatVoiceDownHandler(string fileid)
	{
		Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM, string.Empty, GlobalMessageHandler.TeamRoleIDs, fileid, false);
		GcChatMessageReceive gcChatMessageReceive = new GcChatMessageReceive();
		gcChatMessageReceive.content = string.Empty;
		gcChatMessageReceive.roomId = GlobalMessageHandler.TeamRoleIDs;
		gcChatMessageReceive.voiceId = fileid;
		gcChatMessageReceive.senderInfo = this.MyData;
		gcChatMessageReceive.cardLevel = Singleton<PlayerInfoManager>.Instance.VipLv;
		if (GlobalMessageHandler.Teamchats.Count < 50)
		{
			GlobalMessageHandler.Teamchats.Add(gcChatMessageReceive);
		}
		else
		{
			GlobalMessageHandler.Teamchats.RemoveAt(0);
			GlobalMessageHandler.Teamchats.Add(gcChatMessageReceive);
		}
		this.SingleSetData(gcChatMessageReceive);
		if (MatchingProxy.Instance != null && MatchingProxy.Instance.mView.IsOpen())
		{
			MatchingProxy.Instance.TeamMas(gcChatMessageReceive);
		}
		this.CanVoice = true;
		this.TimeSend = false;
		SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5f, new TimeAction(this.ChangeTimeSend), 0f, false, false);
	}

	private void Facebtn(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		// Passes this panel's depth along, presumably so the face picker can be layered relative
		// to it.
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_OpenFace, (object)this.mTeamChatView._thisSvpanel.depth);
	}

	/// <summary>
	/// Text is accepted only when it is non-empty, shorter than 25 characters and a team id string
	/// is set. The input box is cleared afterwards in every branch, including while busy.
	/// </summary>
	private void SendMas(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		if (this.TimeSend)
		{
			if (this.mTeamChatView._chatinput.value == string.Empty || this.mTeamChatView._chatinput.value.Length >= 25)
			{
				TipsProxy.Instance.SetData("发送不能为空或最多发送25字");
			}
			else if (this.mTeamChatView._chatinput.value.Length > 25)
			{
				TipsProxy.Instance.SetData("最多发送25字");
			}
			else if (GlobalMessageHandler.TeamRoleIDs == string.Empty)
			{
				TipsProxy.Instance.SetData(TextData.TipsNOSendPersonLab);
			}
			else
			{
				this.TimeSend = false;
				Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM, this.mTeamChatView._chatinput.value, GlobalMessageHandler.TeamRoleIDs, string.Empty, false);
				GcChatMessageReceive gcChatMessageReceive = new GcChatMessageReceive();
				gcChatMessageReceive.content = this.mTeamChatView._chatinput.value;
				gcChatMessageReceive.roomId = GlobalMessageHandler.TeamRoleIDs;
				gcChatMessageReceive.voiceId = string.Empty;
				gcChatMessageReceive.senderInfo = this.MyData;
				gcChatMessageReceive.cardLevel = Singleton<PlayerInfoManager>.Instance.VipLv;
				if (GlobalMessageHandler.Teamchats.Count < 50)
				{
					GlobalMessageHandler.Teamchats.Add(gcChatMessageReceive);
				}
				else
				{
					GlobalMessageHandler.Teamchats.RemoveAt(0);
					GlobalMessageHandler.Teamchats.Add(gcChatMessageReceive);
				}
				this.SingleSetData(gcChatMessageReceive);
				if (MatchingProxy.Instance != null && MatchingProxy.Instance.mView.IsOpen())
				{
					MatchingProxy.Instance.TeamMas(gcChatMessageReceive);
				}
				SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5f, new TimeAction(this.ChangeTimeSend), 0f, false, false);
			}
		}
		else
		{
			TipsProxy.Instance.SetData(TextData.TipsBusy);
		}
		this.mTeamChatView._chatinput.value = string.Empty;
	}

	/// <summary>
	/// The timer unregisters itself before re-enabling sends.
	/// </summary>
	private void ChangeTimeSend()
	{
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(this.ChangeTimeSend), false);
		this.TimeSend = true;
	}

	/// <summary>
	/// Waits one frame so the wrap's OnEnable from the re-enable toggle runs before the items are
	/// re-laid.
	/// </summary>
	private IEnumerator FreshenChatUI()
	{
		yield return null;
		this.mTeamChatView._Wrap.UpdateData(this.TeamDatas);
		yield break;
	}

	/// <summary>
	/// Picks one of three strategies by message count. Four or fewer resets the scroll view to the
	/// top. Five or six re-sends the data and scrolls. More than six initialises the wrap once,
	/// refreshes a frame later and scrolls. The scroll moves 200 units per message beyond four; for
	/// example, 7 messages give clipOffset.y -600 and panel y 600, which keeps clipping and
	/// position in step.
	/// </summary>
	private void CreatInit()
	{
		if (this.TeamDatas.Count > 4)
		{
			if (this.TeamDatas.Count > 6)
			{
				if (!this.mTeamChatView._Wrap.mInit)
				{
					this.mTeamChatView._Wrap.SetData(this.TeamDatas, this.mChatPres);
					// Toggling enabled fires TeamChatWrap.OnEnable, which opens the needed item
					// views and re-inits the layout.
					this.mTeamChatView._Wrap.enabled = false;
					this.mTeamChatView._Wrap.enabled = true;
					SingletonExtendMono<GameManager>.Instance.StartCoroutine(this.FreshenChatUI());
				}
				else
				{
					SingletonExtendMono<GameManager>.Instance.StartCoroutine(this.FreshenChatUI());
				}
			}
			else
			{
				this.mTeamChatView._Wrap.SetData(this.TeamDatas, this.mChatPres);
				this.mTeamChatView._Wrap.enabled = false;
				this.mTeamChatView._Wrap.enabled = true;
			}
			Vector2 zero = CommonUtil.V2Zero;
			zero.y = (float)(-(float)(this.TeamDatas.Count - 4) * 200);
			this.mTeamChatView._thisSvpanel.clipOffset = zero;
			Vector3 localPosition = this.mTeamChatView._thisSvpanel.cachedTransform.localPosition;
			localPosition.y = zero.y * -1f;
			this.mTeamChatView._thisSvpanel.cachedTransform.localPosition = localPosition;
		}
		else
		{
			this.mTeamChatView._Wrap.SetData(this.TeamDatas, this.mChatPres);
			this.mTeamChatView._Wrap.enabled = false;
			this.mTeamChatView._Wrap.enabled = true;
			this.mTeamChatView._ScrollView.ResetPosition();
		}
	}

	public void BeginSetData()
	{
		this.CreatInit();
	}

	/// <summary>
	/// The message is already in TeamDatas; the argument only gates on null. Above six messages the
	/// wrap is updated in place without re-enabling it.
	/// </summary>
	public void SingleSetData(GcChatMessageReceive data)
	{
		if (data != null)
		{
			if (this.TeamDatas.Count > 4)
			{
				if (this.TeamDatas.Count > 6)
				{
					this.mTeamChatView._Wrap.UpdateData(this.TeamDatas);
				}
				else
				{
					this.mTeamChatView._Wrap.SetData(this.TeamDatas, this.mChatPres);
					this.mTeamChatView._Wrap.enabled = false;
					this.mTeamChatView._Wrap.enabled = true;
				}
				Vector2 zero = CommonUtil.V2Zero;
				zero.y = (float)(-(float)(this.TeamDatas.Count - 4) * 200);
				this.mTeamChatView._thisSvpanel.clipOffset = zero;
				Vector3 localPosition = this.mTeamChatView._thisSvpanel.cachedTransform.localPosition;
				localPosition.y = zero.y * -1f;
				this.mTeamChatView._thisSvpanel.cachedTransform.localPosition = localPosition;
			}
			else
			{
				this.mTeamChatView._Wrap.SetData(this.TeamDatas, this.mChatPres);
				this.mTeamChatView._Wrap.enabled = false;
				this.mTeamChatView._Wrap.enabled = true;
				this.mTeamChatView._ScrollView.ResetPosition();
			}
		}
	}

	public override void OnOpen()
	{
		if (this.TeamDatas.Count < 50)
		{
			this.TeamChatNoFull = true;
		}
		else
		{
			this.TeamChatNoFull = false;
		}
		// The player's own info is copied each time the panel opens, so local copies of sent
		// messages show current name and sex.
		this.MyData.roleId = Singleton<PlayerInfoManager>.Instance.RoleId;
		this.MyData.name = Singleton<PlayerInfoManager>.Instance.Name;
		this.MyData.sex = Singleton<PlayerInfoManager>.Instance.Sex;
		this.mTeamChatView._Notice.SetActive(false);
		base.OnOpen();
	}

	public override void OnClose()
	{
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(this.ChangeTimeSend), false);
		base.OnClose();
	}

	public override void OnDestroy()
	{
		this.OnClose();
		// Destroys item proxies in order and stops at the first null slot.
		int num = this.mChatPres.Length;
		for (int i = 0; i < num; i++)
		{
			if (this.mChatPres[i] == null)
			{
				break;
			}
			this.mChatPres[i].OnDestroy();
			this.mChatPres[i] = null;
		}
		this.mChatPres = null;
		base.OnDestroy();
		this.mTeamChatView = null;
	}
}
