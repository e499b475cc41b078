/// <summary>
/// Drives the team matching screen. OnInit builds the view, five member slot proxies, two team chat
/// previews, a friend panel and a hidden effect, then calls OnOpen. OnOpen subscribes to event
/// manager events through which team updates, match start and cancel, team chat and server changes
/// arrive. UpdateMember keeps mTeamInfo in step and fills the slots, and StartMatching starts a
/// one-second timer that ticks the elapsed label. OnClose unsubscribes and clears shared team state
/// unless mBackToMini is set, so the mini view keeps receiving updates. MathchItemView binds one
/// slot's widgets by name, and MathchItemViewData has empty handler methods.
/// </summary>
public class MatchingProxy : FrameBase.BaseViewProxy
{
	/// <summary>
	/// Set at the end of OnInit and cleared at the end of OnDestroy, so other code can reach the
	/// live screen and its data only while it exists.
	/// </summary>
	public static MatchingProxy Instance;
	public static MatchingViewData InstanceData;

	private MatchingView mMatchingView;
	private MatchingViewData mMatchingViewData;
	/// <summary>
	/// Slot order used by UpdateMember when filling members by index; OnOpen rebuilds it per room
	/// type, so for FIGHT index 2 holds nu3, not nu2.
	/// </summary>
	private MathchItemProxy[] mItems;
	private MatchingFriendProxy mMatchingFriendProxy;

	/// <summary>
	/// Fixed references to each slot proxy, kept so OnOpen can reorder mItems without losing any
	/// slot.
	/// </summary>
	private MathchItemProxy nu0;
	private MathchItemProxy nu1;
	private MathchItemProxy nu2;
	private MathchItemProxy nu3;
	private MathchItemProxy nu4;
	/// <summary>
	/// Reused for every chat open; its type is set to 4 just before the chat UI is shown.
	/// </summary>
	SiLiaoInfoMsg SiLiaomsg = new SiLiaoInfoMsg ();
	/// <summary>
	/// True from StartMatching until UpdateMember, or CancelMatching for the leader; while true,
	/// OnClickMathcing sends nothing.
	/// </summary>
	bool mMatching = false;
	/// <summary>
	/// Makes the friend focus list request go out once per open; OnOpen clears it after sending and
	/// OnClose sets it back.
	/// </summary>
	bool isSendNes = true;
	/// <summary>
	/// Same list object as GlobalMessageHandler.Teamchats, so messages stored there appear here,
	/// and clearing it in OnClose empties the shared list.
	/// </summary>
	System.Collections.Generic.List<Protocol.GcChatMessageReceive> Teamchats;
	TeamChatPreProxy[] mTeampres;
	/// <summary>
	/// Snapshot of the fight type taken in OnOpen and used to pick the slot layout.
	/// </summary>
	Protocol.PsRoomType RoomType;
	public override void OnInit (UnityEngine.GameObject obj)
	{
		this.mView = new MatchingView (obj);
		this.mMatchingView = (MatchingView)this.mView;
		this.mMatchingViewData = new MatchingViewData ();
		// Background is sized to the screen times the UI scale, rounded up so no edge is left
		// uncovered; for example a width of 1080 with scale 1.5 gives 1620.
		var scaleRadio = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre ();
		mMatchingView._bg.height = UnityEngine.Mathf.CeilToInt (UnityEngine.Screen.height * scaleRadio);
		mMatchingView._bg.width = UnityEngine.Mathf.CeilToInt (UnityEngine.Screen.width * scaleRadio);
		this.mMatchingView._bg.gameObject.transform.localScale = UnityEngine.Vector3.one;

		// Assigning onClick replaces any earlier handler, while the two team buttons below use +=
		// and so add to existing handlers.
		UIEventListener.Get (mMatchingView._back).onClick = OnClickBack;
		UIEventListener.Get (mMatchingView._matchingBtn).onClick = OnClickMathcing;

		UIEventListener.Get (mMatchingView._teambgbtn).onClick += OnClickTeamBtn;
		UIEventListener.Get (mMatchingView._teamchatbtn).onClick += OnClickTeamBtn;
		UIEventListener.Get (mMatchingView._Mini).onClick = OnClickMini;
		UIEventListener.Get (mMatchingView._CanelMatch).onClick = OnClickExitRuning;
		UIEventListener.Get (mMatchingView._Mini2).onClick = OnClickMini;
		UIEventListener.Get (mMatchingView._WorldCall).onClick = OnClickWorldCall;
		// Must be assigned before the OnOpen call at the end of this method, since InitMas reads
		// it there.
		Teamchats = GlobalMessageHandler.Teamchats;
		mTeampres = new TeamChatPreProxy[2];
		InitTeamPres (mMatchingView._TeamPre0, 0);
		InitTeamPres (mMatchingView._TeamPre1, 1);

		// Each slot proxy is initialised on its own view object and also kept in a nu field for
		// later reordering.
		mItems = new MathchItemProxy[5];
		nu0 = new MathchItemProxy ();
		nu0.OnInit (mMatchingView._item0);
		mItems [0] = nu0;
		nu1 = new MathchItemProxy ();
		nu1.OnInit (mMatchingView._item1);
		mItems [1] = nu1;
		nu2 = new MathchItemProxy ();
		nu2.OnInit (mMatchingView._item2);
		mItems [2] = nu2;
		nu3 = new MathchItemProxy ();
		nu3.OnInit (mMatchingView._item3);
		mItems [3] = nu3;
		nu4 = new MathchItemProxy ();
		nu4.OnInit (mMatchingView._item4);
		mItems [4] = nu4;
		mMatchingFriendProxy = new MatchingFriendProxy ();
		mMatchingFriendProxy.OnInit (mMatchingView._matchFriendPanel);
		InitEffect ();
		InstanceData = mMatchingViewData;
		Instance = this;

		// Lets the first OnOpen run past the IsOpen early return.
		isFirst = true;
		// Ready panel whose depth OnOpen raises above the scroll view.
		StartPanel = mMatchingView._matchingReadyPanel.GetComponent<UIPanel>();
		this.OnOpen ();
	}

	void OnClickMini (UnityEngine.GameObject obj)
	{
		// Set before CloseUI so OnClose keeps listeners, timer and team state alive for the mini
		// view; OnOpen clears it again.
		mBackToMini = true;
		// MiniLoadOver runs once the mini view has loaded and pushes the mode text and current
		// time to it.
		FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<MatchingMiniProxy> (UI_SkinID.UI_MatchingMini,
			FrameBase.UIAnchorType.Top, false, false, MiniLoadOver);
		FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI (UI_SkinID.UI_Matching);
	}
	void OnClickWorldCall(UnityEngine.GameObject obj){
		// A 3v3 team is full at 3 members and a 5v5 team at 5; no world message is sent then.
		if (FightSceneBase._FightType == Protocol.PsRoomType.FIGHT && mTeamInfo != null && mTeamInfo.members.Count == 3) {
			TipsProxy.Instance.SetData ("队伍已满!");
			return;
		}	
		if (FightSceneBase._FightType == Protocol.PsRoomType.MATCH && mTeamInfo != null && mTeamInfo.members.Count == 5) {
			TipsProxy.Instance.SetData ("队伍已满!");
			return;
		}
		bool canSentchat=false;
		// Rate limit: the first call, with mLastTime still 0, sends at once; later calls need 10
		// seconds since the last send. A send at 100.0 blocks a click at 105.0, and a click at
		// 110.2 goes through.
		if (mLastTime == 0) {
			canSentchat = true;
			mLastTime = UnityEngine.Time.realtimeSinceStartup;
		} else if (UnityEngine.Time.realtimeSinceStartup - mLastTime >= 10f) {
			canSentchat = true;
		} else {
			TipsProxy.Instance.SetData ("发送太频繁,请稍后在试");
		}
		if (canSentchat) {
			string msg=null;
			// The message carries the player name and mTeamInfo.id, in a layout that differs by
			// room type.
			if (FightSceneBase._FightType == Protocol.PsRoomType.FIGHT) {
				msg = FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.Name	 + "|诚邀各路英雄一起参加3v3,|4@" + mTeamInfo.id;
			} else  if (FightSceneBase._FightType == Protocol.PsRoomType.MATCH) {
				msg = FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.Name	 + "|诚邀各路英雄一起参加5v5,|5@" + mTeamInfo.id;
			}
			FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SentChat (Protocol.PsChatRoomType.CHAT_WORLD, 
				msg, GlobalMessageHandler.WordChatID);
			// Refreshed on every send so the 10-second window counts from the latest one.
			mLastTime = UnityEngine.Time.realtimeSinceStartup;
		}
	}
	void MiniLoadOver (FrameBase.UIInfo info)
	{
		if (FightSceneBase._FightType == Protocol.PsRoomType.FIGHT) {
			FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniType, "正在匹配 3v3");

		} else  if (FightSceneBase._FightType == Protocol.PsRoomType.MATCH) {
			FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniType, "正在匹配 5v5");

		} 
	
		// The mini view shows the same elapsed text as the ready label, such as 00:00 when
		// matching has not ticked yet.
		FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniTime, mMatchingView._matchingReadyLabel.text);
	}

	void InitTeamPres (UnityEngine.GameObject obj, int index)
	{
		TeamChatPreProxy proxy = new TeamChatPreProxy ();
		proxy.OnInit (obj);
		mTeampres [index] = proxy;
	}

	EffectControl mMatchingRuningEffect;

	// 创建界面表现组件
	void InitEffect ()
	{
		// Loads the effect by resource name, adds render offsets 1 and 2 to its root and first
		// child, and keeps it hidden until played; the prefab must have at least one child.
		var mMatchingRuningObj = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResourcesAndInstantiate ("100000007", FrameBase.LoadType.Type_UnFightEffect, TextData.Asset_Prefab);
		mMatchingRuningEffect = mMatchingRuningObj.AddComponent<EffectControl> ();
		mMatchingRuningEffect.Name = "100000007";
		mMatchingRuningEffect.transform.localPosition = CommonUtil.V3Zero;
		mMatchingRuningEffect.transform.localScale = CommonUtil.V3One;
	
		var uieffect = mMatchingRuningEffect.gameObject.AddComponent<UIEffectQueue> ();
		uieffect.rendererOffset = 1;
		uieffect = mMatchingRuningEffect.gameObject.transform.GetChild (0).gameObject.AddComponent<UIEffectQueue> ();
		uieffect.rendererOffset = 2;
		mMatchingRuningEffect.gameObject.SetActive (false);
	}

	void StartLoadScene ()
	{
		FrameBase.SingletonExtendMono<FrameBase.GameSceneManager>.Instance.EnterScene<FightScene>("BattleMap");
	}

	void PlayEffect ()
	{
		// The scene switch to BattleMap is passed as the effect's completion callback, so it runs
		// only after the effect plays.
		mMatchingRuningEffect.OnPlay (StartLoadScene);
	}

	void InitItem (UnityEngine.GameObject obj, int index)
	{
		
	}

	/// <summary>
	/// Also used by RemovePlayer with a null object. Closes the screen, returns to MainScene if the
	/// current scene is FinalScene, then asks the server to remove the local player from the team.
	/// </summary>
	private void OnClickBack (UnityEngine.GameObject obj)
	{
		FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio ("ButtonMusic");
		FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI (UI_SkinID.UI_Matching);
		if (FrameBase.SingletonExtendMono<FrameBase.GameSceneManager>.Instance.GetCurScene().SceneName.Equals("FinalScene")) {
			FrameBase.SingletonExtendMono<FrameBase.GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");
		}
		FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.TeamMemberRemove (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId);
	}

	private void OnClickshop (UnityEngine.GameObject go)
	{
		FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<ShopProxy> (UI_SkinID.UI_Shop, FrameBase.UIAnchorType.Center, false, true, null);
	}

	void OnClickExitRuning (UnityEngine.GameObject obj)
	{
		// Only sends the cancel request; no view state changes here.
		FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgMatchCancel> (1141);
	}

	// 聊天按钮
	void OnClickTeamBtn (UnityEngine.GameObject obj)
	{
		// The chat view receives SiLiaomsg through InitBtnspr once it has loaded.
		SiLiaomsg.type = 4;
		FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<ChatProxy> (UI_SkinID.UI_Chat, FrameBase.UIAnchorType.Center, false, true, InitBtnspr);
	}

	void InitBtnspr (FrameBase.UIInfo info)
	{
		info.m_ViewBaseProxy.OnInitData (SiLiaomsg);
	}

	void OnClickMathcing (UnityEngine.GameObject obj)
	{
		FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio ("ButtonMusic");
		// Only the leader can start, and only when not already matching; mTeamInfo must already be
		// set by UpdateMember. mMatching itself is set later, by StartMatching.
		if (mTeamInfo.leaderId.Equals (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId) && !mMatching) {
			FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendMatching (FightSceneBase._FightType);
			FrameBase.SingletonExtendMono<BackstageLoading>.Instance.ReLoadMatchBuild ();
		}
	}
	// 踢出队伍,主角自己走人	
	void RemovePlayer (System.Object data)
	{
		// data is the role id of the removed member; when it is the local player, leaving goes the
		// same way as the back button.
		string data1 = data as string;
		if (data1.Equals (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId)) {
			
			this.OnClickBack (null);
		}
	}

	void ShotOffPlayer (System.Object data)
	{
		// Forwards the kicked member's role id to the server.
		FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.TeamMemberRemove(data as string);
	}

	void MatciRunProxyLoadOver (FrameBase.UIInfo info)
	{
		// Hands the stored match result to the run view once it has loaded, then closes this
		// screen.
		info.m_ViewBaseProxy.OnInitData (Data);
		FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI (UI_SkinID.UI_Matching);
	}

	Protocol.GcRoomMatchSuccess Data;

	void InitMatchInfo (object data)
	{
		// Stored so MatciRunProxyLoadOver can pass it on after the popup loads; the elapsed timer
		// stops and the ready panel hides first.
		Data = data as Protocol.GcRoomMatchSuccess;
		FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent (this.UpDatamatchingReadyTime, false);
		mMatchingView._matchingReadyPanel.SetActive (false);
		FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<MatchingRunningViewProxy> (UI_SkinID.UI_MatchRun, MatciRunProxyLoadOver);
	}

	public Protocol.PsTeamInfo mTeamInfo;

	public void UpdateMember (object data)
	{
		// Any team update ends the local matching state, stops the timer and hides the ready
		// panel.
		mMatching = false;
		UnityEngine.Debug.Log ("更新队伍");
		var mServerTeamInfo = data as Protocol.PsTeamInfo;
		FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent (this.UpDatamatchingReadyTime, false);
		mMatchingView._matchingReadyPanel.SetActive (false);
		int memberCount;
		// On the first update, when mTeamInfo is still null, no tips or mini view events are sent
		// and only the slots are filled.
		if (mTeamInfo != null) {
			// 队伍改变的情况下
			if (mServerTeamInfo.members.Count == mTeamInfo.members.Count) {

				if (mServerTeamInfo.members.Count == 1) {
				} else {
					TipsProxy.Instance.SetData ("队长取消匹配");
					if (FightSceneBase._FightType == Protocol.PsRoomType.FIGHT) {
						FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniType, "房间 3v3");
					} else  if (FightSceneBase._FightType == Protocol.PsRoomType.MATCH) {
						FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniType, "房间 5v5");
					} 
					FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniTime, "未匹配");
					
				}
			} else {
				if (FightSceneBase._FightType == Protocol.PsRoomType.FIGHT) {
					FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniType, "房间 3v3");
				} else  if (FightSceneBase._FightType == Protocol.PsRoomType.MATCH) {
					FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniType, "房间 5v5");
				} 
				// More members means someone joined; fewer with one left tells the local player
				// they are now leader, and fewer with several left reports that matching was
				// cancelled.
				if (mServerTeamInfo.members.Count > mTeamInfo.members.Count) {
					TipsProxy.Instance.SetData ("有队员加入");
				} else {
					if (mServerTeamInfo.members.Count == 1) {
						TipsProxy.Instance.SetData ("有队员离开队伍!");
						FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniTime, "您已成为队长");
					} else {
						TipsProxy.Instance.SetData ("有队员离开队伍,匹配取消");
						FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniTime, "未匹配");
					}
				
				}
			}
		}
		// Slots up to the member count show the leader or a member, the rest are emptied; 3
		// members in 5v5 fill slots 0 to 2 and clear 3 and 4.
		mTeamInfo = mServerTeamInfo;
		memberCount = mTeamInfo.members.Count;
		int mMaxCount = mItems.Length;
		Protocol.PsTeamMemberInfo cur = null;
		string roleid = FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId;
		for (int i=0;i<mMaxCount; i++) {
			if (memberCount > i) {
				cur = mTeamInfo.members [i];
				if (cur.roleId.Equals (mTeamInfo.leaderId)) {
					mItems [i].SetLeader (cur);
				} else {
					mItems [i].SetMember (cur);
				}
			} else {
				mItems [i].SetNull ();
			}
		}
		// Only the leader sees the match button.
		if (roleid.Equals (mTeamInfo.leaderId)) {
			mMatchingView._matchingBtn.gameObject.SetActive (true);
			mMatching = false;
		} else {
			mMatchingView._matchingBtn.gameObject.SetActive (false);
		}
	}

	void InviteFriend (System.Object obj)
	{
		bool isSend = false;

		// The argument's string form is compared with each member's role id, so a player already
		// in the team gets a tip instead of a new invite.
		string mBackInfo = obj.ToString ();
		//检测是否已在队伍中
		for (int i = 0, imax = mTeamInfo.members.Count; i < imax; i++) {
			if (mBackInfo == mTeamInfo.members [i].roleId) {
				isSend = true;
				break;
			}
		}

		if (!isSend) {
			FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendInvite (obj as string);
		} else {
			TipsProxy.Instance.SetData (TextData.Team_HaveThisOne);
		}
	}

	// 取消匹配
	void CancelMatching (System.Object obj)
	{
		mMatchingView._matchingReadyPanel.SetActive (false);
		string roleid = FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId;
		// Only the leader's mMatching is cleared here; other members stay in matching state until
		// the next UpdateMember.
		if (roleid.Equals (mTeamInfo.leaderId)) {
			mMatching = false;
		}
	}

	void StartMatching (System.Object obj)
	{
		mMatching = true;
		string roleid = FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId;
		// The leader starts with cancel and minimize hidden (they appear on the third tick) and
		// the leader button shown; other members get the second minimize button.
		if (roleid.Equals (mTeamInfo.leaderId)) {
			mMatchingView._Mini2.SetActive (false);
			mMatchingView._CanelMatch.SetActive (false);
			mMatchingView._Mini.SetActive (false);
			mMatchingView._LeaderBtn.SetActive (true);
	
		} else {
			mMatchingView._Mini2.SetActive (true);
			mMatchingView._LeaderBtn.SetActive (false);
		}
		mMatchingView._matchingReadyPanel.SetActive (true);
		mMatchingView._matchingReadyLabel.text = "00:00";
		TimeSeconds = 0;
		// One-second repeating callback, removed with the same delegate in UpdateMember,
		// InitMatchInfo and OnClose.
		FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent (1f, UpDatamatchingReadyTime);
	}

	int TimeSeconds = 0;

	string AddUpDataTime ()
	{
		// Increments, then formats as mm:ss: 5 gives 00:05, 75 gives 01:15, 125 gives 02:05. At
		// 600 seconds or more it logs an error and returns an empty string.
		TimeSeconds++;
		if (TimeSeconds < 60) {
			if (TimeSeconds < 10) {
				return "00:0" + TimeSeconds;
			} else {
				return "00:" + TimeSeconds;
			}
		} else if (TimeSeconds < 600) {
			var mMinute = TimeSeconds / 60;
			if (TimeSeconds % 60 < 10) {
				return "0" + mMinute + ":0" + TimeSeconds % 60;
			} else {
				return "0" + mMinute + ":" + TimeSeconds % 60;
			}
		}	else {
			UnityEngine.Debug.LogError ("匹配时间超过10分钟?");
			return string.Empty;
		}
	}

	void UpDatamatchingReadyTime ()
	{
		// Guarded because the timer can fire after OnDestroy has cleared mMatchingView.
		if (mMatchingView != null && mMatchingView._matchingReadyLabel != null) {

			mMatchingView._matchingReadyLabel.text = AddUpDataTime ();
			FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent (GameEventDefine.Action_UpdateMatchMiniTime, mMatchingView._matchingReadyLabel.text);
		}
		// On the third tick the leader gets the cancel and minimize buttons; other members keep
		// cancel hidden.
		if (TimeSeconds == 3) {
			if (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId.Equals (mTeamInfo.leaderId)) {
				mMatchingView._CanelMatch.SetActive (true);
				mMatchingView._Mini.SetActive (true);
			} else {
				mMatchingView._CanelMatch.SetActive (false);
			}
		}
	}

	UIPanel StartPanel;
	public bool isShow = false;
	public bool mBackToMini = false;

	bool isFirst = true;
	float mLastTime;

	public override void OnOpen ()
	{
		// Rebuilds the button state when reopening during matching; cancel is only re-shown here
		// when TimeSeconds is exactly 6.
		if (mMatching) {
			if (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId.Equals (mTeamInfo.leaderId)) {
				mMatchingView._LeaderBtn.SetActive (true);	
				mMatchingView._Mini2.SetActive (false);
				if (TimeSeconds == 6) {
					if (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.RoleId.Equals (mTeamInfo.leaderId)) {
						mMatchingView._CanelMatch.SetActive (true);
					} else {
						mMatchingView._CanelMatch.SetActive (false);
					}
				}
			} else {
				mMatchingView._LeaderBtn.SetActive (false);
				mMatchingView._Mini2.SetActive (true);
			}
			mMatchingView._matchingReadyPanel.SetActive (true);
		} else {
			mMatchingView._matchingReadyPanel.SetActive (false);
		}
		// After the first open, returns early if the view is already open, so listeners and tweens
		// are not set up twice.
		if (isFirst) {
			isFirst = false;
		} else if (mMatchingView.IsOpen()) {
			return;
		}
		// Keeps the ready panel drawn two depths above the scroll view.
		StartPanel.depth = mMatchingView._Scrollview.panel.depth + 2;
		isShow = true;
		RoomType = FightSceneBase._FightType;
		// Skipped when returning from the mini view, because OnClose kept those listeners
		// registered.
		if (!mBackToMini) {
			FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_MatchingMember, UpdateMember);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_InviteFriend, InviteFriend);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_StartMatching, StartMatching);
			// 组队踢人
			FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_ShotOffPlayer, ShotOffPlayer);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_RemovePlayer, RemovePlayer);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_CancelMatching, CancelMatching);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_TeamMas, TeamMas);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_ChangeNet, ChangeNet);

			mMatchingViewData.RegistMessageHandler ();
			mMatchingFriendProxy.OnOpen ();
		}
		// Both previews are hidden first; InitMas reopens the ones there are messages for.
		mTeampres [0].OnClose ();
		mTeampres [1].OnClose ();
		if (isSendNes) {
			isSendNes = false;
			FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendFriendFocusList (true, 0, 19);
		}
		mMatchingView._TweenPos.ResetToBeginning ();
		mMatchingView._TweenPos.PlayForward ();
		mMatchingView._bgtween.ResetToBeginning ();
		mMatchingView._bgtween.PlayForward ();
		// In a 3v3 room only three slots are shown, with nu2 and nu3 swapped so the third visible
		// slot is nu3; in a 5v5 room all five open in their natural order.
		if (RoomType == Protocol.PsRoomType.FIGHT) {
			mItems [0] = nu0;
			mItems [1] = nu1;
			mItems [2] = nu3;
			mItems [3] = nu2;
			mItems [4] = nu4;
			mItems [0].OnOpen ();
			mItems [1].OnOpen ();
			mItems [2].OnOpen ();

			mItems [3].OnClose ();
			mItems [4].OnClose ();
		} else if (FightSceneBase._FightType == Protocol.PsRoomType.MATCH) {
			mItems [0] = nu0;
			mItems [1] = nu1;
			mItems [2] = nu2;
			mItems [3] = nu3;
			mItems [4] = nu4;
			mItems [0].OnOpen ();
			mItems [1].OnOpen ();
			mItems [2].OnOpen ();
			mItems [3].OnOpen ();
			mItems [4].OnOpen ();
		}
		InitMas ();
		// Cleared so the next close does the full cleanup unless the player minimizes again.
		mBackToMini = false;
		base.OnOpen ();
	}

	void InitMas ()
	{
		// Shows at most the last two messages: one message fills the first preview, two fill both,
		// five show indices 3 and 4.
		if (Teamchats == null || Teamchats.Count == 0) {
			return;
		}
		if (Teamchats.Count < 2) {
			mTeampres [0].OnOpen ();
			mTeampres [0].SetData (Teamchats [0]);
			mTeampres [1].OnClose ();
		} else if (Teamchats.Count == 2) {
			mTeampres [0].OnOpen ();
			mTeampres [0].SetData (Teamchats [0]);
			mTeampres [1].OnOpen ();
			mTeampres [1].SetData (Teamchats [1]);
		} else {
			mTeampres [0].OnOpen ();
			mTeampres [1].OnOpen ();
			mTeampres [0].SetData (Teamchats [Teamchats.Count - 2]);
			mTeampres [1].SetData (Teamchats [Teamchats.Count - 1]);
		}
	}

	public void TeamMas (object obj)
	{
		// The branch depends on how many messages the shared list holds; with more than two, both
		// previews are refreshed from its last two entries rather than from data.
		Protocol.GcChatMessageReceive data = obj as Protocol.GcChatMessageReceive;
		if (Teamchats.Count < 2) {
			mTeampres [0].OnOpen ();
			mTeampres [0].SetData (data);
			mTeampres [1].OnClose ();

		} else if (Teamchats.Count == 2) {
			mTeampres [1].OnOpen ();
			mTeampres [1].SetData (data);
		} else {
			mTeampres [0].SetData (Teamchats [Teamchats.Count - 2]);
			mTeampres [1].SetData (Teamchats [Teamchats.Count - 1]);
		}
	}

	void ChangeNet(object obj){
		// Acts only while this screen is visible or minimized: it stores the fight server address
		// in GameConfig, vibrates if allowed, closes the mini view and opens the run view.
		if (mBackToMini || mView.gameObject.activeInHierarchy) {
			Protocol.GcRoomMatchSuccessChangeServer mdata = obj as Protocol.GcRoomMatchSuccessChangeServer;
		
			GameConfig.fightServerIp = mdata.serverIp;
			GameConfig.fightPort = mdata.serverPort;
			if (FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.CanShake) {
				AndroidPlatform._intance.Vibrate ();
			}

			FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.CloseUI (UI_SkinID.UI_MatchingMini);
			FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<MatchingRunningViewProxy>(UI_SkinID.UI_MatchRun, FrameBase.UIAnchorType.Center);
		}
	}


	public override void OnClose ()
	{
		isSendNes = true;
		isShow = false;

		// Full cleanup is skipped when going to the mini view, so matching continues in the
		// background.
		if (!mBackToMini) {
			FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_MatchingMember, UpdateMember);
			// 组队踢人
			FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_ShotOffPlayer, ShotOffPlayer);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_RemovePlayer, RemovePlayer);
			// 邀请好友
			FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_InviteFriend, InviteFriend);
			// 开始匹配
			FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_StartMatching, StartMatching);
			// 取消匹配
			FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_CancelMatching, CancelMatching);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_ChangeNet, ChangeNet);
			FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_TeamMas, TeamMas);

			// Clears shared state: player states, friend data, the global team chat list and role
			// id string. mTeamInfo becomes null so the next UpdateMember counts as the first.
			InstanceData.MyAllState.Clear ();
			mMatchingFriendProxy.mData.Clear ();
			mMatchingFriendProxy.OnClose ();
			mMatchingViewData.UnRegistMessageHandler ();
			FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent (this.UpDatamatchingReadyTime, false);
			Teamchats.Clear ();
			GlobalMessageHandler.TeamRoleIDs = string.Empty;
			mTeamInfo = null;
		}
		base.OnClose ();
	}

	public override void OnDestroy ()
	{
		// OnClose runs first, then the removals are repeated without the mBackToMini check, so
		// listeners and timer are dropped even when the screen was minimized.
		this.OnClose ();
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_MatchingMember, UpdateMember);
		// 组队踢人
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_ShotOffPlayer, ShotOffPlayer);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_RemovePlayer, RemovePlayer);
		// 邀请好友
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_InviteFriend, InviteFriend);
		// 开始匹配
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_StartMatching, StartMatching);
		// 取消匹配
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_CancelMatching, CancelMatching);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_ChangeNet, ChangeNet);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_TeamMas, TeamMas);

		InstanceData.MyAllState.Clear ();
		mMatchingFriendProxy.mData.Clear ();
		mMatchingFriendProxy.OnClose ();
		mMatchingViewData.UnRegistMessageHandler ();
		FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent (this.UpDatamatchingReadyTime, false);
		Teamchats.Clear ();
		GlobalMessageHandler.TeamRoleIDs = string.Empty;
		mTeamInfo = null;
		mMatchingViewData.UnRegistMessageHandler ();
		// Each slot proxy is destroyed and the array released.
		for (int i = 0, imax = mItems.Length; i < imax; i++) {
			mItems [i].OnDestroy ();
			mItems [i] = null;
		}
		mItems = null;
		mMatchingFriendProxy.OnDestroy ();

		base.OnDestroy ();
		// Statics are cleared last, after base.OnDestroy.
		Instance = null;
		InstanceData = null;
		mMatchingView = null;
		mMatchingViewData = null;
	}
}

/// <summary>
/// Holds one member slot's widgets, each looked up by name on the skin; a missing or mistyped entry
/// leaves its field null through the as cast.
/// </summary>
public class MathchItemView : BaseScriptView
{
    public UnityEngine.GameObject _self;
    public UnityEngine.GameObject _playerInfo;
    public UnityEngine.GameObject _noPlay;
    public UILabel _name;
    public UISprite _stepIcon;
    public UILabel _step;
    public UnityEngine.GameObject _shotoff;

    public UISprite _headSpr;
    public UISprite _headFrameSpr;
    public UISprite _sex;
    public UnityEngine.GameObject _black;

    public MathchItemView(UnityEngine.GameObject viewObj)
        : base(viewObj)
    {
        _self = _viewSkin.GetSingleProperty("_self") as UnityEngine.GameObject;
        _playerInfo = _viewSkin.GetSingleProperty("_playerInfo") as UnityEngine.GameObject;
        _noPlay = _viewSkin.GetSingleProperty("_noPlay") as UnityEngine.GameObject;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _stepIcon = _viewSkin.GetSingleProperty("_stepIcon") as UISprite;
        _step = _viewSkin.GetSingleProperty("_step") as UILabel;
        _shotoff = this._viewSkin.GetSingleProperty("_shotoff") as UnityEngine.GameObject;

        _headSpr = this._viewSkin.GetSingleProperty("_headSpr") as UISprite;
        _headFrameSpr = this._viewSkin.GetSingleProperty("_headFrameSpr") as UISprite;

    
        _sex = this._viewSkin.GetSingleProperty("_sex") as UISprite;
        _black = this._viewSkin.GetSingleProperty("_black") as UnityEngine.GameObject;
    }

    public override void Dispose()
    {
		base.Dispose();
    }
}

/// <summary>
/// Meets the message handler and UI data interfaces with empty bodies, so registering or sending it
/// messages has no effect.
/// </summary>
public class MathchItemViewData : IMessageHandler, IUIData
{
    public MathchItemViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }
}
