/*
 * Renders one chat message row, on the right for the local player's own messages or on the left
 * for others, as plain text, a clickable team-invite link, an animated emoticon or a voice bubble.
 * SetWordmData is the entry point: it picks the side, resets the colors, then hands off to
 * SetWordInfo or SetWordVoice, and both of these call SetCardLV for the card badge and colors. Two
 * flags drive the animations. CanUpData gates the per-frame emoticon loop in OnUpdate. ISUpData
 * guards the timer-driven speaker icon cycle in UpDataSpr, which OnClose cancels.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class ChatPreProxy : BaseViewProxy
{
    /// <summary>
    /// Message currently shown; every click handler reads it, so they expect SetWordmData to have
    /// run first.
    /// </summary>
    private GcChatMessageReceive mData;
    private ChatPreView mChatPreView;
    private MyData mydata;
    /// <summary>
    /// Frame counter for the emoticon loop; reset to 1 whenever a new emoticon starts, and OnUpdate
    /// maps it onto frames 1 to AniCount.
    /// </summary>
    private int AniIndex = 1;
    /// <summary>
    /// Single vip effect instance, created once through OnInit and moved under whichever badge
    /// sprite SetCardLV shows; null until the load callback has run.
    /// </summary>
    private GameObject VipEffect;
    /// <summary>
    /// True while the speaker icon cycle is scheduled, so repeated voice clicks replay the audio
    /// without registering a second timer event.
    /// </summary>
    bool ISUpData=false;
    /// <summary>
    /// True when the message was sent by the local player and the right-hand widgets are in use.
    /// </summary>
    private bool IsR;
    /// <summary>
    /// Seconds accumulated since the last emoticon frame change.
    /// </summary>
    private float Timetmp =0f;
    private Emotion Spr;
    /// <summary>
    /// Enables the emoticon animation in OnUpdate; set only when SetWordInfo finds an emoticon, and
    /// cleared for each new message.
    /// </summary>
    private bool CanUpData =false;
    /// <summary>
    /// Frame count and seconds per frame, both copied from the emoticon found in the message text.
    /// </summary>
    private int AniCount;
    private float IntervalTemp;
    /// <summary>
    /// Creates the view, hooks OnUpdate into its update loop and wires the same handlers to both
    /// sides, since only one side is active per message. The vip effect load passes R_vip as the
    /// parent and 1 as the renderer offset, which LoadEffectNoScale reads back as data[0] and
    /// data[1].
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new ChatPreView(obj);
        mChatPreView = mView as ChatPreView;

        mView.SetUpdateDelegate(OnUpdate);

        UIEventListener.Get(mChatPreView.R_HeadBtn.gameObject).onClick = OnClickHeadBtn;
        UIEventListener.Get(mChatPreView.R_Voice.gameObject).onClick = OnClickVoiceBtn;
		UIEventListener.Get(mChatPreView.R_ContentLab.gameObject).onClick = OnClickJoinBtn;
        UIEventListener.Get(mChatPreView.L_HeadBtn.gameObject).onClick = OnClickHeadBtn;
        UIEventListener.Get(mChatPreView.L_Voice.gameObject).onClick = OnClickVoiceBtn;
		UIEventListener.Get(mChatPreView.L_ContentLab.gameObject).onClick = OnClickJoinBtn;
        mydata = new MyData();
		SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect081", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab,mChatPreView.R_vip.transform,1);

        OnOpen();
    }
    /// <summary>
    /// Load callback where data[0] is the parent transform and data[1] the renderer offset. Without
    /// a usable parent, the loaded object is destroyed at once so it does not linger in the scene.
    /// </summary>
    private void LoadEffectNoScale(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
			GameObject.DestroyImmediate(obj);
            return;
        }
        Transform tParent = data[0] as Transform;
        if(tParent==null)
        {
			GameObject.DestroyImmediate(obj);
            return;
        }
        Transform viewtransform = obj.transform;
        viewtransform.SetParent(tParent.transform);
        viewtransform.localPosition = CommonUtil.V3Zero;
        viewtransform.localScale = new Vector3(0.7f,0.7f,0.7f);
        int childCount = viewtransform.childCount;
        Transform child;
        UIEffectQueue temp;
        int tmp =(int)data[1];
        // Only direct children get a UIEffectQueue; each one is bound to the parent widget and
        // given the same renderer offset.
        for (int i = 0; i < childCount; i++)
        {
            child = viewtransform.GetChild(i);
            temp = child.gameObject.AddComponent<UIEffectQueue>();
            temp.basewidget = tParent.gameObject;
            temp.rendererOffset = tmp;
        }
        VipEffect = obj.gameObject;
    }
    void OnClickHeadBtn(GameObject go)
    {
        // Own messages sit on the right, so the info panel opens only for other senders.
        if (mData.senderInfo.roleId != PlayerInfoManager.Instance.RoleId)//点击左侧头像
        {
            EveryInfoPanelProxy.Instance.SetData(mData.senderInfo.roleId);
        }
    }
	/// <summary>
	/// Reads the url under the last UI hit point from whichever content label is showing; the url
	/// is expected as type@teamId. Type 5 joins a match team and type 4 a fight team, each gated by
	/// a minimum level from RightManager. Any other type, or a url without a second part, shows a
	/// tip and stops. For example, "4@1234" with enough level sends an agree-invite for team 1234.
	/// </summary>
	void OnClickJoinBtn(GameObject obj)
	{
		string tmp;
		if (mData.senderInfo.roleId != PlayerInfoManager.Instance.RoleId)//点击左侧邀请
		{
			tmp = mChatPreView.L_ContentLab.GetUrlAtPosition(UICamera.lastHit.point);
		}
		else
		{
			tmp = mChatPreView.R_ContentLab.GetUrlAtPosition(UICamera.lastHit.point);
		}

		// Null when the click did not land on a link, in which case nothing happens.
		if(tmp!=null)
		{
			PsRoomType ty;
			string[] msg = tmp.Split('@');
			if (msg.Length < 2)
			{
				TipsProxy.Instance.SetData("队伍类型异常!");
				return;
			}
			if(msg[0].Equals("5"))
			{
				if (PlayerInfoManager.Instance.Level < int.Parse(RightManager.Instance.GetLevel("2")))
				{
					TipsProxy.Instance.SetData(RightManager.Instance.GetNotice("2"));
					return;
				}
				ty = PsRoomType.MATCH;
			}
			else if(msg[0].Equals("4"))
			{
				if (PlayerInfoManager.Instance.Level < int.Parse(RightManager.Instance.GetLevel("1")))
				{
					TipsProxy.Instance.SetData(RightManager.Instance.GetNotice("1"));
					return;
				}
				ty=PsRoomType.FIGHT;
			}
			else
			{
				TipsProxy.Instance.SetData("队伍类型异常!");
				return;
			}
			UIInfo uii=SingletonExtendMono<UIManager>.Instance.GetUI(UI_SkinID.UI_MatchingMini);
		    // The invite is accepted only when the mini matching panel is absent or hidden;
		    // otherwise the player is told to leave the current team first.
		    if (uii == null || !uii.m_ViewBaseProxy.mView.gameObject.activeInHierarchy)
			{
			    
                // The fight type is set before the same-team check, so it changes even when the
                // click is then ignored for being the team already joined.
                FightSceneBase._FightType = ty;
                // Clicking an invite for the team already joined does nothing further.
                if (MatchingProxy.Instance != null && MatchingProxy.Instance.mTeamInfo != null && MatchingProxy.Instance.mTeamInfo.id.Equals(msg[1]))
                {
                    return;
                }
                Singleton<NetMessageSendManager>.Instance.SendAgreeInvite(msg[1]);
			}
			else
			{
				TipsProxy.Instance.SetData("已在队伍中,请退出队伍!");
			}
		}
	}
    /// <summary>
    /// Plays the voice clip on every click, but starts the speaker icon cycle only when one is not
    /// already running.
    /// </summary>
    void OnClickVoiceBtn(GameObject go)
    {
		Singleton<AudioManager>.Instance.PlayUIAudio ("ButtonMusic");

        SingletonExtendMono<GCVoiceManager>.Instance.PlayVoice(mData.voiceId);
        if (!ISUpData)
        {
            ISUpData = true;
            if (IsR)
            {
                // Sets the starting icon of the cycle that UpDataSpr advances.
                mChatPreView.R_playing.spriteName = "lt_yuyin2";    
            }
            else
            {
                mChatPreView.L_playing.spriteName = "lt_yuyin2";
            }
            // UpDataSpr is registered with the timer manager and removes itself once the cycle
            // completes.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, UpDataSpr, 0f, false, false);
        }
       
    }

    /// <summary>
    /// Advances the speaker icon one step per timer call: lt_yuyin2 goes to lt_yuyin_3, then to
    /// lt_yuyin_2, then back to lt_yuyin2. On that last step the cycle ends by clearing ISUpData
    /// and removing the timer event. A sprite name matching none of these branches is left as it
    /// is.
    /// </summary>
    void UpDataSpr()
    {
        if (IsR)
        {
            if (mChatPreView.R_playing.spriteName == "lt_yuyin2")
            {
                mChatPreView.R_playing.spriteName = "lt_yuyin_3";
            }
            else if (mChatPreView.R_playing.spriteName == "lt_yuyin_2")
            {
                mChatPreView.R_playing.spriteName = "lt_yuyin2";
                ISUpData = false;
                SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataSpr, false);
            }
            else if (mChatPreView.R_playing.spriteName == "lt_yuyin_3")
            {
                mChatPreView.R_playing.spriteName = "lt_yuyin_2";
            }
        }
        else
        {
            if (mChatPreView.L_playing.spriteName == "lt_yuyin2")
            {
                mChatPreView.L_playing.spriteName = "lt_yuyin_3";
            }
            else if (mChatPreView.L_playing.spriteName == "lt_yuyin_2")
            {
                mChatPreView.L_playing.spriteName = "lt_yuyin2";
                ISUpData = false;
                SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataSpr, false);
            }
            else if (mChatPreView.L_playing.spriteName == "lt_yuyin_3")
            {
                mChatPreView.L_playing.spriteName = "lt_yuyin_2";
            }
        }
    }

    /// <summary>
    /// Binds a message to this row. The side is chosen first because every later step reads IsR.
    /// Colors are reset to their defaults before SetCardLV may override them, so a reused row does
    /// not keep the previous sender's card colors. CanUpData is cleared so an old emoticon stops
    /// animating.
    /// </summary>
    public void SetWordmData(GcChatMessageReceive data)
    {
        CanUpData = false;
        mData = data;
        if (data.senderInfo.roleId== PlayerInfoManager.Instance.RoleId)
        {
            IsR = true;
            mChatPreView._Right.SetActive(true);
            mChatPreView._Left.SetActive(false);
        }
        else
        {
            IsR = false;
            mChatPreView._Right.SetActive(false);
            mChatPreView._Left.SetActive(true);
        }
        if (IsR)
        {
            
			mChatPreView.R_NameLab.color = ColorConvertTool.Intance.HexToColor(TextData.ChatNameInitColor);
            mChatPreView.R_ContentLab.color = ColorConvertTool.Intance.HexToColor(TextData.ChatContentInitColor);
        }
        else
        {
			mChatPreView.L_NameLab.color = ColorConvertTool.Intance.HexToColor(TextData.ChatNameInitColor);
			mChatPreView.L_ContentLab.color = ColorConvertTool.Intance.HexToColor(TextData.ChatContentInitColor);
        }

      
        // A null or empty voice id means a text message; any other value makes this a voice
        // message.
        if (data.voiceId == null || data.voiceId.Length == 0)
        {
            mydata.MyType = ChatType.Message;
            mydata.MyInfo = mData;
            SetWordInfo();
        }
        else
        {
            mydata.MyType = ChatType.Voice;
            mydata.MyInfo = mData;
            SetWordVoice();
        }

        // Records the active side's content sprite transform in mydata; on the voice path that
        // sprite is hidden.
        if (IsR)
        {
            mydata.Mytransform = mChatPreView.R_ContentSpr.transform;
        }
        else
        {
            mydata.Mytransform = mChatPreView.L_ContentSpr.transform;
        }
    }
	/// <summary>
	/// Applies the card badge, bubble background and card colors for the active side. The right
	/// side uses the local player's VipLv and the left side the message's cardLevel. Level 0 hides
	/// the badge and uses the plain bubble. Levels 1 and 2 show the month or long badge and read
	/// privilege 11 or 12. Any other value hides the badge and logs an error. isVoice picks whether
	/// the voice bubble or the text bubble gets the background.
	/// </summary>
	private void SetCardLV(bool isVoice)
	{
		// Privilege entries have the form key|hexColor: key 1 recolors the name label and key 2
		// the content label, and the key 2 step is skipped for voice messages.
		string[] mcard1 = MonthlyCardManager.Instance.Getprivilege("11");
		string[] mcard2 = MonthlyCardManager.Instance.Getprivilege("12");
		if (IsR)
		{
			if (PlayerInfoManager.Instance.VipLv == 0)
			{
				mChatPreView.R_vip.gameObject.SetActive(false);
				if (isVoice)
				{
					mChatPreView.R_Voice.spriteName = TextData.Chatbgright;
				}
				else
				{
					mChatPreView.R_ContentSpr.spriteName = TextData.Chatbgright;
				}
			}
			else if (PlayerInfoManager.Instance.VipLv == 1)
			{
				mChatPreView.R_vip.gameObject.SetActive(true);
			    if (VipEffect != null)
				{
					// The one effect instance is reparented to the badge being shown and centred
					// on it.
					VipEffect.transform.SetParent(mChatPreView.R_vip.transform);
					VipEffect.transform.localPosition = Vector3.zero;
				}
				mChatPreView.R_vip.spriteName = TextData.Vip_Month;
				// On the right side the badge sits 60 units to the left of the sex icon; the left
				// side mirrors this with +60.
				mChatPreView.R_vip.gameObject.transform.localPosition = mChatPreView.R_sex.gameObject.transform.localPosition + new Vector3(-60f, 0f, 0f);
				if (isVoice)
				{
					mChatPreView.R_Voice.spriteName = TextData.Chatbgvip1right;
				}
				else
				{
					mChatPreView.R_ContentSpr.spriteName = TextData.Chatbgvip1right;
				}
				for (int i = 0; i < mcard1.Length; i++)
				{
					string s1 = mcard1[i].Split('|')[0];
					string s2 = mcard1[i].Split('|')[1];
					if (s1 == "1")
					{
						mChatPreView.R_NameLab.color = ColorConvertTool.Intance.HexToColor(s2);
					}
					else if (s1 == "2" && !isVoice)
					{
						mChatPreView.R_ContentLab.color = ColorConvertTool.Intance.HexToColor(s2);
					}
				}
			}
			else if (PlayerInfoManager.Instance.VipLv == 2)
			{
				mChatPreView.R_vip.gameObject.SetActive(true);
				if (VipEffect != null)
				{
					VipEffect.transform.SetParent(mChatPreView.R_vip.transform);
					VipEffect.transform.localPosition = Vector3.zero;
				}
				mChatPreView.R_vip.spriteName = TextData.Vip_Long;
				mChatPreView.R_vip.gameObject.transform.localPosition = mChatPreView.R_sex.gameObject.transform.localPosition + new Vector3(-60f, 0f, 0f);
				if (isVoice)
				{
					mChatPreView.R_Voice.spriteName = TextData.Chatbgvip2right;
				}
				else
				{
					mChatPreView.R_ContentSpr.spriteName = TextData.Chatbgvip2right;
				}
				for (int i = 0; i < mcard2.Length; i++)
				{
					string s1 = mcard2[i].Split('|')[0];
					string s2 = mcard2[i].Split('|')[1];
					if (s1 == "1")
					{
						mChatPreView.R_NameLab.color = ColorConvertTool.Intance.HexToColor(s2);
					}
					else if (s1 == "2" && !isVoice)
					{
						mChatPreView.R_ContentLab.color = ColorConvertTool.Intance.HexToColor(s2);
					}
				}
			}
			else
			{
				mChatPreView.R_vip.gameObject.SetActive(false);
				Debug.LogError("错误");
			}
		}
		else
		{
			if (mData.cardLevel == 0)
			{
				mChatPreView.L_vip.gameObject.SetActive(false);
				if (isVoice)
				{
					mChatPreView.L_Voice.spriteName = TextData.Chatbgleft;
				}
				else
				{
					mChatPreView.L_ContentSpr.spriteName = TextData.Chatbgleft;
				}
			}
			else if (mData.cardLevel == 1)
			{
				mChatPreView.L_vip.gameObject.SetActive(true);
				if (VipEffect != null)
				{
					VipEffect.transform.SetParent(mChatPreView.L_vip.transform);
					VipEffect.transform.localPosition = Vector3.zero;
				}
				mChatPreView.L_vip.spriteName = TextData.Vip_Month;
				mChatPreView.L_vip.gameObject.transform.localPosition = mChatPreView.L_sex.gameObject.transform.localPosition + new Vector3(60f, 0f, 0f);
				if (isVoice)
				{
					mChatPreView.L_Voice.spriteName = TextData.Chatbgvip1left;
				}
				else
				{
					mChatPreView.L_ContentSpr.spriteName = TextData.Chatbgvip1left;
				}
				for (int i = 0; i < mcard1.Length; i++)
				{
					string s1 = mcard1[i].Split('|')[0];
					string s2 = mcard1[i].Split('|')[1];
					if (s1 == "1")
					{
						mChatPreView.L_NameLab.color = ColorConvertTool.Intance.HexToColor(s2);
					}
					else if (s1 == "2" && !isVoice)
					{
						mChatPreView.L_ContentLab.color = ColorConvertTool.Intance.HexToColor(s2);
					}
				}
			}
			else if (mData.cardLevel == 2)
			{
				mChatPreView.L_vip.gameObject.SetActive(true);
				if (VipEffect != null)
				{
					VipEffect.transform.SetParent(mChatPreView.L_vip.transform);
					VipEffect.transform.localPosition = Vector3.zero;
				}
				mChatPreView.L_vip.spriteName = TextData.Vip_Long;
				mChatPreView.L_vip.gameObject.transform.localPosition = mChatPreView.L_sex.gameObject.transform.localPosition + new Vector3(60f, 0f, 0f);
				if (isVoice)
				{
					mChatPreView.L_Voice.spriteName = TextData.Chatbgvip2left;
				}
				else
				{
					mChatPreView.L_ContentSpr.spriteName = TextData.Chatbgvip2left;
				}
				for (int i = 0; i < mcard2.Length; i++)
				{
					string s1 = mcard2[i].Split('|')[0];
					string s2 = mcard2[i].Split('|')[1];
					if (s1 == "1")
					{
						mChatPreView.L_NameLab.color = ColorConvertTool.Intance.HexToColor(s2);
					}
					else if (s1 == "2" && !isVoice)
					{
						mChatPreView.L_ContentLab.color = ColorConvertTool.Intance.HexToColor(s2);
					}
				}
			}
			else
			{
				mChatPreView.L_vip.gameObject.SetActive(false);
				Debug.LogError("错误");
			}
			
		}

	}
	/// <summary>
	/// Fills the header fields for a voice message and swaps the text bubble and emoticon for the
	/// voice bubble, resetting the speaker icon to its first sprite.
	/// </summary>
	void SetWordVoice()
	{
        ISUpData = false;
        if (IsR)
        {
            // Face strings hold a head icon id and a frame id separated by a comma; with fewer
            // than two parts, a random face is used instead.
            string[] lfstr = PlayerInfoManager.Instance.Face.Split(',');
            if (lfstr == null || lfstr.Length < 2)
            {
                lfstr = FaceManager.Instance.RandomFace().Split(',');
            }
            
            mChatPreView.R_HeadBtn.spriteName = FaceManager.Instance.GetIcon(lfstr[0]);
            mChatPreView.R_Headframe.spriteName = FaceManager.Instance.GetIcon(lfstr[1]);

            if (PlayerInfoManager.Instance.Sex == 0)
            {
                mChatPreView.R_sex.spriteName = TextData.GirlSpr;
            }
            else if (PlayerInfoManager.Instance.Sex == 1)
            {
                mChatPreView.R_sex.spriteName = TextData.BoySpr;
            }

			mChatPreView.R_NameLab.text = PlayerInfoManager.Instance.Name;
            // The sex icon is placed 30 units beyond the name label's width, to its left on the
            // right side. For example, a name at x 100 with width 80 puts the icon at x -10.
            mChatPreView.R_sex.gameObject.transform.localPosition = new Vector3(mChatPreView.R_NameLab.transform.localPosition.x - mChatPreView.R_NameLab.width - 30, mChatPreView.R_NameLab.gameObject.transform.localPosition.y, 0);
			SetCardLV(true);
            
            mChatPreView.R_ContentSpr.gameObject.SetActive(false);
            mChatPreView.R_Voice.gameObject.SetActive(true);
            mChatPreView.R_face.gameObject.SetActive(false);
            mChatPreView.R_playing.spriteName = "lt_yuyin2";
        }
        else
        {

            string[] lfstr = mydata.MyInfo.senderInfo.face.Split(',');
            if (lfstr == null || lfstr.Length < 2)
            {
                lfstr = FaceManager.Instance.RandomFace().Split(',');
            }
            mChatPreView.L_HeadBtn.spriteName = FaceManager.Instance.GetIcon(lfstr[0]);
            mChatPreView.L_Headframe.spriteName = FaceManager.Instance.GetIcon(lfstr[1]);
            if (mydata.MyInfo.senderInfo.sex == 0)
            {
                mChatPreView.L_sex.spriteName = TextData.GirlSpr;
            }
            else if (mydata.MyInfo.senderInfo.sex == 1)
            {
                mChatPreView.L_sex.spriteName = TextData.BoySpr;
            }

			// Other players' names go through NGUI symbol escaping so that markup in them shows as
			// text; the local player's name is set unescaped.
			mChatPreView.L_NameLab.text = NGUIText.EscapeSymbols(mData.senderInfo.name);
            mChatPreView.L_sex.gameObject.transform.localPosition = new Vector3(mChatPreView.L_NameLab.width + mChatPreView.L_NameLab.transform.localPosition.x + 30, mChatPreView.L_NameLab.gameObject.transform.localPosition.y, 0);
			SetCardLV(true);
            
            mChatPreView.L_ContentSpr.gameObject.SetActive(false);
            mChatPreView.L_Voice.gameObject.SetActive(true);
            mChatPreView.L_face.gameObject.SetActive(false);
            mChatPreView.L_playing.spriteName = "lt_yuyin2";
        }
	}
    /// <summary>
    /// Steps the emoticon animation whenever the accumulated time reaches the frame interval.
    /// Frames run from 1 to AniCount: with AniCount 4 and AniIndex starting at 1, ticks show 2, 3,
    /// then 4 (4 % 4 is 0, which is mapped to 4), then 1 again.
    /// </summary>
    void OnUpdate()
    {
        if(CanUpData)
        {
            Timetmp += Time.deltaTime;
            if (Timetmp >= IntervalTemp)
            {
                // Resetting to zero drops any time that overshot the interval.
                Timetmp = 0;
                AniIndex++;
                int i = AniIndex % (AniCount);
                if (i == 0)
                {
                    i = AniCount;
                }
                if (IsR)
                {
                    mChatPreView.R_face.spriteName = Spr.Assert + "_" + i;
                }
                else
                {
                    mChatPreView.L_face.spriteName = Spr.Assert + "_" + i;
                }
            }
        }
    }
    /// <summary>
    /// Fills a text message row. If the content contains an emoticon, the bubble is replaced by the
    /// animated emoticon starting at frame 1. Otherwise the content goes into the label and the
    /// bubble is resized around it.
    /// </summary>
    void SetWordInfo()
    {
        
        Spr = EmotionManager.Instance.JudgeValueHaveFace(mData.content);
        if (IsR)
        {
            // The voice bubble may still be active from an earlier voice message shown in this
            // reused row.
            if (mChatPreView.R_Voice.gameObject.activeSelf)
            {
                mChatPreView.R_Voice.gameObject.SetActive(false);
            }
            
            string[] lfstr = PlayerInfoManager.Instance.Face.Split(',');
            if (lfstr == null || lfstr.Length < 2)
            {
                lfstr = FaceManager.Instance.RandomFace().Split(',');
            }
            mChatPreView.R_HeadBtn.spriteName = FaceManager.Instance.GetIcon(lfstr[0]);
            mChatPreView.R_Headframe.spriteName = FaceManager.Instance.GetIcon(lfstr[1]);
            if (PlayerInfoManager.Instance.Sex == 0)
            {
                mChatPreView.R_sex.spriteName = TextData.GirlSpr;
            }
            else if (PlayerInfoManager.Instance.Sex == 1)
            {
                mChatPreView.R_sex.spriteName = TextData.BoySpr;
            }

			mChatPreView.R_NameLab.text = PlayerInfoManager.Instance.Name;
            mChatPreView.R_sex.gameObject.transform.localPosition = new Vector3(mChatPreView.R_NameLab.transform.localPosition.x - mChatPreView.R_NameLab.width - 30, mChatPreView.R_NameLab.gameObject.transform.localPosition.y, 0);
			SetCardLV(false);


        }
        else
        {
			
            if (mChatPreView.L_Voice.gameObject.activeSelf)
            {
                mChatPreView.L_Voice.gameObject.SetActive(false);
            }
            string[] lfstr = mydata.MyInfo.senderInfo.face.Split(',');
            if (lfstr == null || lfstr.Length < 2)
            {
                lfstr = FaceManager.Instance.RandomFace().Split(',');
            }
            mChatPreView.L_HeadBtn.spriteName = FaceManager.Instance.GetIcon(lfstr[0]);
            mChatPreView.L_Headframe.spriteName = FaceManager.Instance.GetIcon(lfstr[1]);
            if (mydata.MyInfo.senderInfo.sex == 0)
            {
                mChatPreView.L_sex.spriteName = TextData.GirlSpr;
            }
            else if (mydata.MyInfo.senderInfo.sex == 1)
            {
                mChatPreView.L_sex.spriteName = TextData.BoySpr;
            }

			mChatPreView.L_NameLab.text = NGUIText.EscapeSymbols(mData.senderInfo.name);
            mChatPreView.L_sex.gameObject.transform.localPosition = new Vector3(mChatPreView.L_NameLab.width + mChatPreView.L_NameLab.transform.localPosition.x + 30, mChatPreView.L_NameLab.gameObject.transform.localPosition.y, 0);
			SetCardLV(false);
        }
        // Starting the loop with AniIndex at 1 matches the _1 sprite set below, so the first tick
        // moves to frame 2.
        if(Spr!=null)
        {
            AniCount = (int)Spr.TotalFrame;
            IntervalTemp = Spr.Time;
            AniIndex = 1;
			CanUpData = true;
            if(IsR)
            {
				mChatPreView.R_ContentSpr.gameObject.SetActive(false);
				mChatPreView.R_face.gameObject.SetActive(true);
                mChatPreView.R_face.spriteName = Spr.Assert + "_1";
            }
            else
            {
				mChatPreView.L_ContentSpr.gameObject.SetActive(false);
				mChatPreView.L_face.gameObject.SetActive(true);
                mChatPreView.L_face.spriteName = Spr.Assert + "_1";
            }
        }
        else
        {
            if (IsR)
            {
                mChatPreView.R_ContentSpr.gameObject.SetActive(true);
				mChatPreView.R_face.gameObject.SetActive(false);

				// Content that splits on '|' into exactly three parts, with no square brackets in
				// the third part, is shown as a green first part, a plain second part and a red
				// underlined join link. The link's url is the third part, and it is what
				// OnClickJoinBtn later parses.
				string[] ms = mData.content.Split('|');
				if(ms.Length == 3 && ms[2].IndexOf('[') < 0 && ms[2].IndexOf(']') < 0)
				{
					string ss = "[00ff00]" + NGUIText.EscapeSymbols(ms[0]) + "[-]" + NGUIText.EscapeSymbols(ms[1]) + "[FF4040][u][url=" + ms[2] + "]立即加入[/url][/u][-]";
					mChatPreView.R_ContentLab.text = ss;
					// Resizes the label's collider to the new text so that the link area can
					// receive clicks.
					mChatPreView.R_ContentLab.ForceResizeCollider();
				}
				else
				{
					mChatPreView.R_ContentLab.text = NGUIText.EscapeSymbols(mData.content);
				}
		
                // The bubble is the label size plus fixed padding: a 200 by 40 label gives a 290
                // by 90 bubble.
                mChatPreView.R_ContentSpr.width = mChatPreView.R_ContentLab.width + 90;
                mChatPreView.R_ContentSpr.height = mChatPreView.R_ContentLab.height + 50;

            }
            else
            {
                mChatPreView.L_ContentSpr.gameObject.SetActive(true);
				mChatPreView.L_face.gameObject.SetActive(false);

				string[] ms = mData.content.Split('|');
				if(ms.Length == 3 && ms[2].IndexOf('[') < 0 && ms[2].IndexOf(']') < 0)
				{
					string ss = "[00ff00]" + NGUIText.EscapeSymbols(ms[0]) + "[-]" + NGUIText.EscapeSymbols(ms[1]) + "[FF4040][u][url=" + ms[2] + "]立即加入[/url][/u][-]";
					mChatPreView.L_ContentLab.text = ss;
					mChatPreView.L_ContentLab.ForceResizeCollider();
				}
				else
				{
					mChatPreView.L_ContentLab.text = NGUIText.EscapeSymbols(mData.content);
				}

                mChatPreView.L_ContentSpr.width = mChatPreView.L_ContentLab.width + 90;
                mChatPreView.L_ContentSpr.height = mChatPreView.L_ContentLab.height + 50;
            }
        }
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }
    /// <summary>
    /// Cancels the speaker icon timer so UpDataSpr does not run on a closed row, and clears
    /// ISUpData so a later voice click can start it again.
    /// </summary>
    public override void OnClose()
    {
        ISUpData = false;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataSpr, false);
        base.OnClose();
    }
    /// <summary>
    /// Runs the close cleanup before the base teardown, then drops the view reference.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mChatPreView = null;
    }   
}
