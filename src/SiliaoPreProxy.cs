/*
 * Drives one row of a private-chat preview list. SetData fills the name, face icons, sex icon and,
 * for friends, a mutual-relation mark, from either a role record or a friend record. A click
 * selects the row, clears its unread notice and dispatches the row's info. A leftward drag of more
 * than 10 pixels slides the row left and reveals a delete button. CanMove and InPress carry the
 * drag between press calls, and MovePre runs as a timer callback until the row has moved 150
 * units. OnInit builds the view, hooks the listeners, then calls OnOpen, which resets the drag
 * state.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class SiliaoPreProxy : BaseViewProxy
{
	private SiliaoPreView mSiliaoPreView;

	/// <summary>
	/// Filled from the stored role, friend and room id in OnClickbtnpre just before it is
	/// dispatched as the event payload.
	/// </summary>
	private SiLiaoPreInfo mSiLiaoPreInfo = default(SiLiaoPreInfo);

	/// <summary>
	/// True from the press that starts a drag until the drag either triggers the slide or is
	/// rejected as too short.
	/// </summary>
	private bool InPress;

	/// <summary>
	/// Screen position at the start of a drag; the release position is compared against it on the x
	/// axis.
	/// </summary>
	private Vector3 MouesePos;

	/// <summary>
	/// Row position when the slide began; MovePre stops once the row is 150 units to the left of
	/// it.
	/// </summary>
	private Vector3 MviewPos;

	/// <summary>
	/// Allows a new drag to start; cleared while a drag or slide is active and set again by a short
	/// drag, SetDeleClose, a click or OnOpen.
	/// </summary>
	private bool CanMove = true;

	private PsRoleInfo MyInfo;

	private PsFriendInfo MyFriendInfo;

	public string MyRoomID;

	private GameObject FrameEffect;

	public SiliaoPreProxy()
	{
	}

	public override void OnInit(GameObject obj)
	{
		this.mView = new SiliaoPreView(obj);
		this.mSiliaoPreView = this.mView as SiliaoPreView;
		UIEventListener.Get(this.mSiliaoPreView._btnpre.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickbtnpre);
		UIEventListener.Get(this.mSiliaoPreView._btnpre.gameObject).onPress = new UIEventListener.BoolDelegate(this.OnPressbtnpre);
		UIEventListener.Get(this.mSiliaoPreView._Delet).onClick = new UIEventListener.VoidDelegate(this.OnClickDelet);
		this.OnOpen();
	}

	/// <summary>
	/// Shows the _Click highlight only on the row whose room id equals the given one, and hides the
	/// delete button either way.
	/// </summary>
	public void SetBtnSpr(string Roomid)
	{
		if (Roomid.Equals(this.MyRoomID))
		{
			this.mSiliaoPreView._Click.SetActive(true);
		}
		else
		{
			this.mSiliaoPreView._Click.SetActive(false);
		}
		this.mSiliaoPreView._Delet.SetActive(false);
	}

	/// <summary>
	/// Re-arms dragging and hides the delete button, leaving the row's position as it is.
	/// </summary>
	public void SetDeleClose()
	{
		this.CanMove = true;
		this.mSiliaoPreView._Delet.SetActive(false);
	}

	private void OnClickDelet(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		// Only announces this row's room id; the actual removal is up to whoever handles the
		// event.
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDeletRoomid, this.MyRoomID);
	}

	/// <summary>
	/// The incoming press flag is overwritten with CanMove, so the calls alternate on CanMove and
	/// not on press or release. The first call records the mouse position, and the next compares
	/// it. For example, pressing at x 300 and releasing at x 280 gives -20 &lt; -10 and starts the
	/// slide. Releasing at x 295 gives -5 and re-arms CanMove.
	/// </summary>
	public void OnPressbtnpre(GameObject go, bool pos)
	{
		pos = this.CanMove;
		if (pos)
		{
			this.CanMove = false;
			this.InPress = true;
			this.MouesePos = Input.mousePosition;
		}
		if (!pos && this.InPress)
		{
			if ((Input.mousePosition - this.MouesePos).x < -10f)
			{
				this.InPress = false;
				this.MviewPos = this.mView.gameObject.transform.localPosition;
				// MovePre removes its own registration when done, so it is expected to be called
				// repeatedly at this 0.02 interval.
				SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.02f, new TimeAction(this.MovePre), 0f, false, false);
				this.mSiliaoPreView._Delet.SetActive(true);
			}
			else
			{
				this.CanMove = true;
			}
		}
	}

	private void MovePre()
	{
		// Each tick moves the row 30 units left, so five ticks reach the 150-unit stop.
		this.mView.gameObject.transform.localPosition += new Vector3(-30f, 0f, 0f);
		if ((this.MviewPos - this.mView.gameObject.transform.localPosition).x >= 150f)
		{
			// A new delegate for the same method and target compares equal to the registered one,
			// which lets the removal match it.
			SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(this.MovePre), false);
			SiLaioPanelProxy.Instance.SetBoxOpen();
		}
	}

	/// <summary>
	/// Shows the red dot exactly when this room id is in the global notice collection, and hides it
	/// otherwise.
	/// </summary>
	public void SetRed()
	{
		if (GlobalMessageHandler.SLChatNotices.Contains(this.MyRoomID))
		{
			this.mSiliaoPreView._red.SetActive(true);
		}
		else
		{
			this.mSiliaoPreView._red.SetActive(false);
		}
	}

	/// <summary>
	/// Only turns the dot on for a matching room; it never hides it.
	/// </summary>
	public void SetRed(string roomID)
	{
		if (roomID.Equals(this.MyRoomID))
		{
			this.mSiliaoPreView._red.SetActive(true);
		}
	}

	private void OnClickbtnpre(GameObject go)
	{
		// A row that is already highlighted ignores further clicks.
		if (this.mSiliaoPreView._Click.activeInHierarchy)
		{
			return;
		}
		this.mSiLiaoPreInfo.friendInfo = this.MyFriendInfo;
		this.mSiLiaoPreInfo.roleInfo = this.MyInfo;
		this.mSiLiaoPreInfo.roomID = this.MyRoomID;
		this.mSiliaoPreView._Click.SetActive(true);
		if (GlobalMessageHandler.SLChatNotices.Contains(this.MyRoomID))
		{
			GlobalMessageHandler.SLChatNotices.Remove(this.MyRoomID);
		}
		// Announces that this room's unread mark was cleared, after removing it from the global
		// notices.
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSIRed, this.MyRoomID);
		this.mSiliaoPreView._red.SetActive(false);
		this.CanMove = true;
		this.InPress = false;
		this.mSiliaoPreView._Delet.SetActive(false);
		// The payload is sent only if a role or friend record was set; both branches dispatch the
		// same struct.
		if (this.MyInfo != null)
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSiLiaoPre, (object)this.mSiLiaoPreInfo);
		}
		else if (this.MyFriendInfo != null)
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSiLiaoPre, (object)this.mSiLiaoPreInfo);
		}
	}

	/// <summary>
	/// face holds two comma-separated parts, the head icon then the frame icon. Anything that
	/// splits into fewer than two parts, such as an empty string, falls back to a random face.
	/// </summary>
	public void SetData(PsRoleInfo psroleinfo, string roomid)
	{
		this.MyRoomID = roomid;
		this.MyInfo = psroleinfo;
		this.mSiliaoPreView._name.text = psroleinfo.name;
		string[] array = psroleinfo.face.Split(new char[]
		{
			','
		});
		if (array == null || array.Length < 2)
		{
			array = Singleton<FaceManager>.Instance.RandomFace().Split(new char[]
			{
				','
			});
		}
		this.mSiliaoPreView._head.spriteName = Singleton<FaceManager>.Instance.GetIcon(array[0]);
		this.mSiliaoPreView._headfram.spriteName = Singleton<FaceManager>.Instance.GetIcon(array[1]);
		// A sex value other than 0 or 1 leaves whatever sex sprite was set before.
		if (psroleinfo.sex == 0)
		{
			this.mSiliaoPreView._sex.spriteName = TextData.GirlSpr;
		}
		else if (psroleinfo.sex == 1)
		{
			this.mSiliaoPreView._sex.spriteName = TextData.BoySpr;
		}
		this.mSiliaoPreView._Delet.SetActive(false);
		// Puts the sex icon 30 units past the name's half width. For example, width 121 and name x
		// 10 give 60 + 10 + 30 = 100, since width / 2 is integer division.
		this.mSiliaoPreView._sex.gameObject.transform.localPosition = new Vector3((float)(this.mSiliaoPreView._name.width / 2) + this.mSiliaoPreView._name.transform.localPosition.x + 30f, this.mSiliaoPreView._name.gameObject.transform.localPosition.y, 0f);
	}

	/// <summary>
	/// Asset-load callback: data[0] must be the parent Transform and data[1] a boxed int render
	/// offset. Each direct child of the new effect gets a UIEffectQueue tied to that parent.
	/// </summary>
	private void LoadEffectFrame(UnityEngine.Object obj, params object[] data)
	{
		Transform transform = data[0] as Transform;
		this.FrameEffect = (UnityEngine.Object.Instantiate(obj) as GameObject);
		Transform transform2 = this.FrameEffect.transform;
		transform2.SetParent(transform.transform);
		transform2.localPosition = CommonUtil.V3Zero;
		transform2.localScale = CommonUtil.V3One;
		int childCount = transform2.childCount;
		int num = (int)data[1];
		for (int i = 0; i < childCount; i++)
		{
			Transform child = transform2.GetChild(i);
			UIEffectQueue uIEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
			uIEffectQueue.basewidget = transform.gameObject;
			uIEffectQueue.rendererOffset = num;
		}
	}

	/// <summary>
	/// Same as the role overload, plus the relation mark, which is shown only for a mutual
	/// friendship.
	/// </summary>
	public void SetData(PsFriendInfo psroleinfo, string roomid)
	{
		Debug.Log(psroleinfo.name + "/" + psroleinfo.sex);
		this.MyRoomID = roomid;
		this.MyFriendInfo = psroleinfo;
		this.mSiliaoPreView._name.text = psroleinfo.name;
		string[] array = psroleinfo.face.Split(new char[]
		{
			','
		});
		if (array == null || array.Length < 2)
		{
			array = Singleton<FaceManager>.Instance.RandomFace().Split(new char[]
			{
				','
			});
		}
		this.mSiliaoPreView._head.spriteName = Singleton<FaceManager>.Instance.GetIcon(array[0]);
		this.mSiliaoPreView._headfram.spriteName = Singleton<FaceManager>.Instance.GetIcon(array[1]);
		if (psroleinfo.sex == 0)
		{
			this.mSiliaoPreView._sex.spriteName = TextData.GirlSpr;
		}
		else if (psroleinfo.sex == 1)
		{
			this.mSiliaoPreView._sex.spriteName = TextData.BoySpr;
		}
		if (psroleinfo.relation == PsFriendRelationType.FRD_RELATION_MUTUAL)
		{
			this.mSiliaoPreView._Relation.SetActive(true);
		}
		else
		{
			this.mSiliaoPreView._Relation.SetActive(false);
		}
		this.mSiliaoPreView._Delet.SetActive(false);
		this.mSiliaoPreView._sex.gameObject.transform.localPosition = new Vector3((float)(this.mSiliaoPreView._name.width / 2) + this.mSiliaoPreView._name.transform.localPosition.x + 30f, this.mSiliaoPreView._name.gameObject.transform.localPosition.y, 0f);
	}

	/// <summary>
	/// Resets the drag state so a reopened row accepts a fresh drag with its delete button hidden.
	/// </summary>
	public override void OnOpen()
	{
		this.CanMove = true;
		this.InPress = false;
		this.mSiliaoPreView._Delet.SetActive(false);
		base.OnOpen();
	}

	public override void OnClose()
	{
		// Stops a slide still in progress so the timer does not keep moving a closed row.
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(this.MovePre), false);
		base.OnClose();
	}

	public override void OnDestroy()
	{
		// OnClose runs first so the timer is removed before the base class tears the view down.
		this.OnClose();
		base.OnDestroy();
		this.mSiliaoPreView = null;
	}
}
