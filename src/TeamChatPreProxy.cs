/*
 * Fills a one-line team chat preview with the sender's name and a colon, followed by a voice icon,
 * an emotion sprite or truncated text. Each is placed right after the name label's width. SetData
 * caches the name label's position and width in x1 to y2, and SetInfo uses them, so SetData has to
 * run first.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class TeamChatPreProxy : BaseViewProxy
{
	private TeamChatPreView mTeamChatPreView;

	public GcChatMessageReceive mData;

	/// <summary>
	/// x1 and x2 are the name label's x and width, and content starts at x1 + x2. y1 sits 6 units
	/// below the name's y and is used only for the emotion sprite.
	/// </summary>
	private float x1;

	private float x2;

	private float y1;

	private float y2;

	public TeamChatPreProxy()
	{
	}

	public override void OnInit(GameObject obj)
	{
		this.mView = new TeamChatPreView(obj);
		this.mTeamChatPreView = (this.mView as TeamChatPreView);
		this.OnOpen();
	}

	public void SetData(GcChatMessageReceive data)
	{
		this.mData = data;
		this.mTeamChatPreView._name.text = this.mData.senderInfo.name + ":";
		this.x1 = this.mTeamChatPreView._name.transform.localPosition.x;
		this.x2 = (float)this.mTeamChatPreView._name.width;
		this.y1 = this.mTeamChatPreView._name.transform.localPosition.y - 6f;
		this.y2 = this.mTeamChatPreView._name.transform.localPosition.y;
		// A null or empty voiceId means a text or emotion message; anything else shows the voice
		// icon.
		if (data.voiceId == null || data.voiceId.Length == 0)
		{
			this.SetInfo();
		}
		else
		{
			this.mTeamChatPreView._content.gameObject.SetActive(false);
			this.mTeamChatPreView._face.gameObject.SetActive(false);
			this.mTeamChatPreView._voice.SetActive(true);
			Vector3 zero = CommonUtil.V3Zero;
			zero.x = this.x1 + this.x2;
			zero.y = this.y2;
			this.mTeamChatPreView._voice.transform.localPosition = zero;
		}
	}

	private void SetInfo()
	{
		// If the content maps to an emotion, its sprite name is built as Assert + "_" + InitFrame.
		Emotion emotion = Singleton<EmotionManager>.Instance.JudgeValueHaveFace(this.mData.content);
		if (emotion != null)
		{
			this.mTeamChatPreView._content.gameObject.SetActive(false);
			this.mTeamChatPreView._voice.SetActive(false);
			this.mTeamChatPreView._face.gameObject.SetActive(true);
			this.mTeamChatPreView._face.spriteName = emotion.Assert + "_" + emotion.InitFrame;
			Vector3 zero = CommonUtil.V3Zero;
			zero.x = this.x1 + this.x2;
			zero.y = this.y1;
			this.mTeamChatPreView._face.transform.localPosition = zero;
		}
		else
		{
			this.mTeamChatPreView._content.gameObject.SetActive(true);
			this.mTeamChatPreView._voice.SetActive(false);
			this.mTeamChatPreView._face.gameObject.SetActive(false);
			// Text longer than 8 characters keeps only its first 7, followed by five dots. For
			// example, "abcdefghij" becomes "abcdefg.....", while an 8-character text is shown in
			// full.
			if (this.mData.content.Length > 8)
			{
				this.mTeamChatPreView._content.text = this.mData.content.Substring(0, 7) + ".....";
			}
			else
			{
				this.mTeamChatPreView._content.text = this.mData.content;
			}
			Vector3 zero2 = CommonUtil.V3Zero;
			zero2.x = this.x1 + this.x2;
			zero2.y = this.y2;
			this.mTeamChatPreView._content.transform.localPosition = zero2;
		}
	}

	public override void OnOpen()
	{
		base.OnOpen();
	}

	public override void OnClose()
	{
		base.OnClose();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		this.mTeamChatPreView = null;
	}
}
