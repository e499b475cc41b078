/*
 * Fills one reusable chat-bubble row from a received chat message. Messages whose sender role id
 * matches the local player go on the right half; all others go on the left. SetData sets IsR and
 * rawMsg first, because SetVoice, SetInfo, SetCardLV, OnUpdate and UpDataSpr all read them to pick
 * the side's widgets and content. The content can be a voice clip, an animated emotion or plain
 * text, and VIP styling is applied last. A single VIP effect, loaded once at init, is reparented
 * to whichever side's VIP badge is shown, and the click handlers use rawMsg and RoleID to play the
 * voice or open the sender's info panel.
 */
using System;
using UnityEngine;
using Communication;
using Protocol;
using FrameBase;
using DG.Tweening;
public class SiLiaoChatPreProxy : BaseViewProxy
{
    private SiLiaoChatPreView mSiLiaoChatPreView;
    private GameObject VipEffect;
    private PsRoleInfo mRoleInfo;
    private PsFriendInfo mFriendInfo;
    /// <summary>
    /// Role id of the current message's sender; OnClickHead compares it with the local player's id.
    /// </summary>
    private string RoleID = string.Empty;
    /// <summary>
    /// True when the current message is drawn on the right half; every side-dependent step branches
    /// on it.
    /// </summary>
    private bool IsR;
    /// <summary>
    /// Emotion matched in the message text, or null when the content is plain text.
    /// </summary>
    private Emotion Spr;
    /// <summary>
    /// Gates the emotion animation in OnUpdate; SetData clears it and only SetInfo turns it back
    /// on.
    /// </summary>
    private bool CanUpData;
    /// <summary>
    /// Frame count of the emotion; the modulo in OnUpdate needs it to be nonzero.
    /// </summary>
    private int AniCount;
    private float IntervalTemp;
    private float Timetmp;
    /// <summary>
    /// Running frame counter; OnUpdate maps it into a sprite suffix with modulo AniCount.
    /// </summary>
    private int AniIndex = 1;
    /// <summary>
    /// True while the voice icon timer is registered, so extra clicks replay audio without adding a
    /// second UpDataSpr event.
    /// </summary>
    private bool ISUpData;

    /// <summary>
    /// The message currently shown; the voice button plays its voiceId.
    /// </summary>
    private GcChatMessageReceive rawMsg;

    public override void OnInit(GameObject obj)
    {
        // OnUpdate is handed to the view as its per-frame callback, which drives the emotion
        // animation.
        mView = new SiLiaoChatPreView(obj);
        mSiLiaoChatPreView = mView as SiLiaoChatPreView;
        mView.SetUpdateDelegate(OnUpdate);
        // Both halves share the same click handlers, and IsR decides which side's widgets they
        // touch.
        UIEventListener.Get(mSiLiaoChatPreView.R_Voice.gameObject).onClick = OnClickVoiceBtn;
        UIEventListener.Get(mSiLiaoChatPreView.R_headspr.gameObject).onClick = OnClickHead;
        UIEventListener.Get(mSiLiaoChatPreView.L_Voice.gameObject).onClick = OnClickVoiceBtn;
        UIEventListener.Get(mSiLiaoChatPreView.L_headspr.gameObject).onClick = OnClickHead;
        // The load callback receives R_vip's transform as data[0] and the render offset 1 as
        // data[1].
        ResourceManager.Instance.LoadEffect("Q_Effect081", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mSiLiaoChatPreView.R_vip.transform, 1);
        // The row starts closed and is opened later by the wrap content that pools it.
        OnClose();
    }

    /// <summary>
    /// 创建聊天列表Vip特效
    /// </summary>
    /// <param name="obj"></param>
    private void LoadEffectNoScale(GameObject obj, params object[] data)
    {
        // If there is no usable parent, the loaded effect is destroyed and VipEffect stays null,
        // so SetCardLV skips moving it.
        if(data[0] == null)
        {
            GameObject.DestroyImmediate(obj);
            return;
        }

        Transform parent = data[0] as Transform;

        if (parent == null)
        {
            GameObject.DestroyImmediate(obj);
            return;
        }

        Transform Obj_parent = obj.transform;
        Obj_parent.SetParent(parent.transform);
        Obj_parent.localPosition = CommonUtil.V3Zero;
        // The effect is shrunk to 0.7 of its prefab size under the badge.
        Obj_parent.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        int child_temp = Obj_parent.childCount;
        Transform child;
        UIEffectQueue frame;
        // data[1] must be a boxed int, or this unboxing cast throws.
        int Offset = (int)data[1];

        // Only direct children get a UIEffectQueue, each tied to the badge widget with the same
        // offset.
        for (int i = 0; i < child_temp; i++)
        {
            child = Obj_parent.GetChild(i);
            frame = child.gameObject.AddComponent<UIEffectQueue>();
            frame.basewidget = parent.gameObject;
            frame.rendererOffset = Offset;
        }

        // The instance is kept so SetCardLV can move it between the right and left badges.
        VipEffect = obj;
    }

    /// <summary>
    /// 点击调出个人信息按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickHead(GameObject go)
    {
        // Clicking your own head does nothing; only other senders open the info panel.
        if (RoleID != PlayerInfoManager.Instance.RoleId)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            EveryInfoPanelProxy.Instance.SetData(RoleID);
        }
    }

    /// <summary>
    /// 点击播放按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickVoiceBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The voice replays on every click, even while the icon animation is still running.
        GCVoiceManager.Instance.PlayVoice(rawMsg.voiceId);

        // The icon animation starts only when no UpDataSpr event is pending.
        if(!ISUpData)
        {
            ISUpData = true;
            if (IsR)
            {
                mSiLiaoChatPreView.R_playing.spriteName = "lt_yuyin2";
            }
            else
            {
                mSiLiaoChatPreView.L_playing.spriteName = "lt_yuyin2";
            }
            // UpDataSpr first runs after 0.5 seconds and steps the icon from this starting sprite.
            TimeEventManger.Instance.AddTimeEvent(0.5f, UpDataSpr);
        }
    }

    /// <summary>
    ///表情动画更新
    /// </summary>
    private void OnUpdate()
    {
        if (CanUpData)
        {
            // Frame time accumulates until one emotion frame interval has passed.
            Timetmp += Time.deltaTime;

            if (Timetmp >= IntervalTemp)
            {
                Timetmp = 0;

                AniIndex++;

                // With AniCount 4, AniIndex goes 2, 3, 4 and gives steps 2, 3 and 0. A step of 0
                // becomes 1 and AniIndex jumps to 5, so the next tick is 6, giving step 2. Frames
                // 1 to AniCount-1 repeat.
                int Step = AniIndex % AniCount;
                if(Step == 0)
                {
                    Step = 1;
                    AniIndex++;
                }

                if (IsR)
                {
                    // The sprite name is the emotion's asset name plus "_" and the frame number,
                    // e.g. asset "x" and step 2 give "x_2".
                    mSiLiaoChatPreView.R_face.spriteName = Spr.Assert + "_" + Step;
                }
                else
                {
                    mSiLiaoChatPreView.L_face.spriteName = Spr.Assert + "_" + Step;
                }
            }
        }

    }

    /// <summary>
    /// 游戏语音image变化
    /// </summary>
    void UpDataSpr()
    {
        // Each call advances the side's playing icon through lt_yuyin2, then lt_yuyin_3, then
        // lt_yuyin_2, then back to lt_yuyin2. Returning to the start clears ISUpData and removes
        // the timer event.
        if (IsR)
        {
            if (mSiLiaoChatPreView.R_playing.spriteName == "lt_yuyin2")
            {
                mSiLiaoChatPreView.R_playing.spriteName = "lt_yuyin_3";
            }
            else if (mSiLiaoChatPreView.R_playing.spriteName == "lt_yuyin_2")
            {
                mSiLiaoChatPreView.R_playing.spriteName = "lt_yuyin2";
                ISUpData = false;
                // With the event removed and ISUpData false, the next voice click can start the
                // cycle again.
                TimeEventManger.Instance.RemoveTimeEvent(UpDataSpr);
            }
            else if (mSiLiaoChatPreView.R_playing.spriteName == "lt_yuyin_3")
            {
                mSiLiaoChatPreView.R_playing.spriteName = "lt_yuyin_2";
            }
        }
        else
        {
            if (mSiLiaoChatPreView.L_playing.spriteName == "lt_yuyin2")
            {
                mSiLiaoChatPreView.L_playing.spriteName = "lt_yuyin_3";
            }
            else if (mSiLiaoChatPreView.L_playing.spriteName == "lt_yuyin_2")
            {
                mSiLiaoChatPreView.L_playing.spriteName = "lt_yuyin2";
                ISUpData = false;
                TimeEventManger.Instance.RemoveTimeEvent(UpDataSpr);
            }
            else if (mSiLiaoChatPreView.L_playing.spriteName == "lt_yuyin_3")
            {
                mSiLiaoChatPreView.L_playing.spriteName = "lt_yuyin_2";
            }
        }

    }

    /// <summary>
    /// 加载Vip边框特效
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    void LoadEffectFrame(UnityEngine.Object obj, params object[] data)
    {
        // data[0] is the parent transform and data[1] the render offset; the prefab is
        // instantiated here rather than passed in already built.
        Transform parent = data[0] as Transform;

        FrameEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform Obj_parent = FrameEffect.transform;
        Obj_parent.SetParent(parent.transform);
        // The root and each child are both scaled by 0.8, so every child ends at 0.8 × 0.8 = 0.64
        // relative to the parent.
        Obj_parent.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        int child_temp = Obj_parent.childCount;

        for (int i = 0; i < child_temp; i++)
        {
            Obj_parent.GetChild(i).transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }

        Obj_parent.localPosition = CommonUtil.V3Zero;

        Transform child;
        UIEffectQueue frame;
        int Offset = (int)data[1];

        // As in LoadEffectNoScale, each direct child gets a UIEffectQueue tied to the parent
        // widget with the given offset.
        for (int i = 0; i < child_temp; i++)
        {
            child = Obj_parent.GetChild(i);
            frame = child.gameObject.AddComponent<UIEffectQueue>();
            frame.basewidget = parent.gameObject;
            frame.rendererOffset = Offset;
        }
    }

    GameObject FrameEffect;

    /// <summary>
    /// 设置聊天数据
    /// </summary>
    /// <param name="msg"></param>
    public void SetData(GcChatMessageReceive msg)
    {
        // The row is reused for other messages, so the previous emotion animation is stopped
        // before anything else is set.
        CanUpData = false;
        if (msg.senderInfo.roleId == PlayerInfoManager.Instance.RoleId)
        {//自己说话

            IsR = true;
            mSiLiaoChatPreView.Right.SetActive(true);
            mSiLiaoChatPreView.Left.SetActive(false);
            mSiLiaoChatPreView.R_name.text = msg.senderInfo.name;
            mSiLiaoChatPreView.R_name.color = ColorConvertTool.Intance.HexToColor(TextData.ChatNameInitColor);
            mSiLiaoChatPreView.R_content.color = ColorConvertTool.Intance.HexToColor(TextData.ChatContentInitColor);

            if (msg.senderInfo.sex == 1)
            {
                mSiLiaoChatPreView.R_sex.spriteName = TextData.BoySpr;
            }
            else
            {
                mSiLiaoChatPreView.R_sex.spriteName = TextData.GirlSpr;
            }
        }
        else
        {
            IsR = false;
            mSiLiaoChatPreView.Right.SetActive(false);
            mSiLiaoChatPreView.Left.SetActive(true);
            mSiLiaoChatPreView.L_name.text = msg.senderInfo.name;
            mSiLiaoChatPreView.L_name.color = ColorConvertTool.Intance.HexToColor(TextData.ChatNameInitColor);
            mSiLiaoChatPreView.L_content.color = ColorConvertTool.Intance.HexToColor(TextData.ChatContentInitColor);
            if (msg.senderInfo.sex == 1)
            {
                mSiLiaoChatPreView.L_sex.spriteName = TextData.BoySpr;
            }
            else
            {
                mSiLiaoChatPreView.L_sex.spriteName = TextData.GirlSpr;
            }
        }

        // rawMsg must be assigned before SetVoice or SetInfo, because both read it.
        rawMsg = msg;
        RoleID = msg.senderInfo.roleId;
        bool IsVoice = false;

        // A null or empty text means the message is a voice message.
        if (rawMsg.content == string.Empty || rawMsg.content == null)
        {
            SetVoice();
            IsVoice = true;
        }
        else
        {
            SetInfo();
            IsVoice = false;
        }

        // This second pass overwrites the name and sex set above. On the right it uses the local
        // player's own data; on the left it uses the sender info again.
        if(IsR)
        {
            // The face string holds head and frame ids separated by a comma. With fewer than two
            // parts, a random face is used instead.
            string[] FaceStr = PlayerInfoManager.Instance.Face.Split(',');

            if(FaceStr == null || FaceStr.Length<2)
            {
                FaceStr = FaceManager.Instance.RandomFace().Split(',');
            }

            mSiLiaoChatPreView.R_headspr.spriteName = FaceManager.Instance.GetIcon(FaceStr[0]);
            mSiLiaoChatPreView.R_headframspr.spriteName = FaceManager.Instance.GetIcon(FaceStr[1]);

            // A Sex value other than 0 or 1 leaves the sprite chosen earlier from the message's
            // sex.
            if (PlayerInfoManager.Instance.Sex == 0)
            {
                mSiLiaoChatPreView.R_sex.spriteName = TextData.GirlSpr;
            }
            else if (PlayerInfoManager.Instance.Sex == 1)
            {
                mSiLiaoChatPreView.R_sex.spriteName = TextData.BoySpr;
            }

            mSiLiaoChatPreView.R_name.text = PlayerInfoManager.Instance.Name;

            // The sex icon sits 30 units left of the name's width. With the name at x 100 and
            // width 80, it goes to x -10.
            mSiLiaoChatPreView.R_sex.gameObject.transform.localPosition = new Vector3(mSiLiaoChatPreView.R_name.transform.localPosition.x-mSiLiaoChatPreView.R_name.width-30, mSiLiaoChatPreView.R_name.gameObject.transform.localPosition.y,0);

            SetCardLV(IsVoice);
        }
        else
        {
            string[] FaceStr = rawMsg.senderInfo.face.Split(',');
            if(FaceStr == null || FaceStr.Length<2)
            {
                FaceStr = FaceManager.Instance.RandomFace().Split(',');
            }

            mSiLiaoChatPreView.L_headspr.spriteName = FaceManager.Instance.GetIcon(FaceStr[0]);
            mSiLiaoChatPreView.L_headframspr.spriteName = FaceManager.Instance.GetIcon(FaceStr[1]);

            if (rawMsg.senderInfo.sex == 0)
            {
                mSiLiaoChatPreView.L_sex.spriteName = TextData.GirlSpr;
            }
            else if (rawMsg.senderInfo.sex == 1)
            {
                mSiLiaoChatPreView.L_sex.spriteName = TextData.BoySpr;
            }

            mSiLiaoChatPreView.L_name.text = rawMsg.senderInfo.name;

            // On the left side the sex icon sits 30 units to the right of the name. With the name
            // at x 100 and width 80, it goes to x 210.
            mSiLiaoChatPreView.L_sex.gameObject.transform.localPosition = new Vector3(mSiLiaoChatPreView.L_name.width + mSiLiaoChatPreView.L_name.transform.localPosition.x+30, mSiLiaoChatPreView.L_name.gameObject.transform.localPosition.y, 0);

            SetCardLV(IsVoice);
        }
    }

    /// <summary>
    /// 设置Vip等级
    /// </summary>
    /// <param name="IsVoice"></param>
    private void SetCardLV(bool IsVoice)
    {
        // Each privilege entry is "type|color". Type 1 recolours the name and type 2 the text
        // content. An entry without '|' throws on index 1.
        string[] month = MonthlyCardManager.Instance.Getprivilege("11");
        string[] year = MonthlyCardManager.Instance.Getprivilege("12");

        if (IsR)        
        {
            // The right side uses the local player's VipLv, and the left side uses the message's
            // cardLevel. Level 0 hides the badge and uses the plain bubble.
            if(PlayerInfoManager.Instance.VipLv == 0)
            {
                mSiLiaoChatPreView.R_vip.gameObject.SetActive(false);
                // For voice messages the bubble background is the voice widget itself; for text it
                // is the content sprite.
                if(IsVoice)
                {
                    mSiLiaoChatPreView.R_Voice.spriteName = TextData.Chatbgright;
                }
                else
                {
                    mSiLiaoChatPreView.R_sprite.spriteName = TextData.Chatbgright;
                }

            }
            else if(PlayerInfoManager.Instance.VipLv == 1)
            {
                if(VipEffect != null)
                {
                    // The shared effect moves to this badge and is centred there. When a side is
                    // hidden, the effect under it is hidden with it.
                    VipEffect.transform.SetParent(mSiLiaoChatPreView.R_vip.transform);
                    VipEffect.transform.localPosition = Vector3.zero;
                }

                mSiLiaoChatPreView.R_vip.gameObject.SetActive(true);
                mSiLiaoChatPreView.R_vip.spriteName = TextData.Vip_Month;
                // The VIP badge is placed 60 units further out from the sex icon, to the left on
                // the right side.
                mSiLiaoChatPreView.R_vip.gameObject.transform.localPosition = mSiLiaoChatPreView.R_sex.gameObject.transform.localPosition + new Vector3(-60,0,0);
                if (IsVoice)
                {
                    mSiLiaoChatPreView.R_Voice.spriteName = TextData.Chatbgvip1right;
                }
                else
                {
                    mSiLiaoChatPreView.R_sprite.spriteName = TextData.Chatbgvip1right;
                }

                for (int i = 0; i < month.Length; i++)
                {
                    string TypeTemp = month[i].Split('|')[0];
                    string ColorTemp = month[i].Split('|')[1];
                    if (TypeTemp == "1")
                    {
                        mSiLiaoChatPreView.R_name.color = ColorConvertTool.Intance.HexToColor(ColorTemp);
                    }
                    else if (TypeTemp == "2")
                    {
                        // Content colour is skipped for voice messages, which show no text.
                        if(!IsVoice)
                        {
                            mSiLiaoChatPreView.R_content.color = ColorConvertTool.Intance.HexToColor(ColorTemp);
                        }
                    }
                }
            }
            else if(PlayerInfoManager.Instance.VipLv == 2)
            {
                if (VipEffect != null)
                {
                    VipEffect.transform.SetParent(mSiLiaoChatPreView.R_vip.transform);
                    VipEffect.transform.localPosition = Vector3.zero;
                }

                mSiLiaoChatPreView.R_vip.gameObject.SetActive(true);
                mSiLiaoChatPreView.R_vip.spriteName = TextData.Vip_Long;
                mSiLiaoChatPreView.R_vip.gameObject.transform.localPosition = mSiLiaoChatPreView.R_sex.gameObject.transform.localPosition + new Vector3(-60, 0, 0);
                if (IsVoice)
                {
                    mSiLiaoChatPreView.R_Voice.spriteName = TextData.Chatbgvip2right;
                }
                else
                {
                    mSiLiaoChatPreView.R_sprite.spriteName = TextData.Chatbgvip2right;
                }

                for (int i = 0; i < year.Length; i++)
                {
                    string TypeTemp = year[i].Split('|')[0];
                    string ColorTemp = year[i].Split('|')[1];
                    if (TypeTemp == "1")
                    {
                        mSiLiaoChatPreView.R_name.color = ColorConvertTool.Intance.HexToColor(ColorTemp);
                    }
                    else if (TypeTemp == "2")
                    {
                        if (!IsVoice)
                        {
                            mSiLiaoChatPreView.R_content.color = ColorConvertTool.Intance.HexToColor(ColorTemp);
                        }
                    }
                }
            }
            else
            {
                // Levels other than 0, 1 and 2 hide the badge and log an error without changing
                // the bubble.
                mSiLiaoChatPreView.R_vip.gameObject.SetActive(false);
                Debug.LogError("错误");
            }

        }
        else
        {
            // The same level rules apply here, but with cardLevel read from the message.
            if (rawMsg.cardLevel == 0)
            {
                mSiLiaoChatPreView.L_vip.gameObject.SetActive(false);
                if (IsVoice)
                {
                    mSiLiaoChatPreView.L_Voice.spriteName = TextData.Chatbgleft;
                }
                else
                {
                    mSiLiaoChatPreView.L_sprite.spriteName = TextData.Chatbgleft;
                }
            }
            else if (rawMsg.cardLevel == 1)
            {
                if (VipEffect != null)
                {
                    VipEffect.transform.SetParent(mSiLiaoChatPreView.L_vip.transform);
                    VipEffect.transform.localPosition = Vector3.zero;
                }

                mSiLiaoChatPreView.L_vip.gameObject.SetActive(true);
                mSiLiaoChatPreView.L_vip.spriteName = TextData.Vip_Month;
                // On the left side the badge goes 60 units to the right of the sex icon.
                mSiLiaoChatPreView.L_vip.gameObject.transform.localPosition = mSiLiaoChatPreView.L_sex.gameObject.transform.localPosition + new Vector3(60, 0, 0);

                if (IsVoice)
                {
                    mSiLiaoChatPreView.L_Voice.spriteName = TextData.Chatbgvip1left;
                }
                else
                {
                    mSiLiaoChatPreView.L_sprite.spriteName = TextData.Chatbgvip1left;
                }

                for (int i = 0; i < month.Length; i++)
                {
                    string TypeTemp = month[i].Split('|')[0];
                    string ColorTemp = month[i].Split('|')[1];
                    if (TypeTemp == "1")
                    {
                        mSiLiaoChatPreView.L_name.color = ColorConvertTool.Intance.HexToColor(ColorTemp);
                    }
                    else if (TypeTemp == "2")
                    {
                        if (!IsVoice)
                        {
                            mSiLiaoChatPreView.L_content.color = ColorConvertTool.Intance.HexToColor(ColorTemp);
                        }
                    }
                }
            }
            else if (rawMsg.cardLevel == 2)
            {
                if (VipEffect != null)
                {
                    VipEffect.transform.SetParent(mSiLiaoChatPreView.L_vip.transform);
                    VipEffect.transform.localPosition = Vector3.zero;
                }

                mSiLiaoChatPreView.L_vip.gameObject.SetActive(true);
                mSiLiaoChatPreView.L_vip.spriteName = TextData.Vip_Long;
                mSiLiaoChatPreView.L_vip.gameObject.transform.localPosition = mSiLiaoChatPreView.L_sex.gameObject.transform.localPosition + new Vector3(60, 0, 0);
                if (IsVoice)
                {
                    mSiLiaoChatPreView.L_Voice.spriteName = TextData.Chatbgvip2left;
                }
                else
                {
                    mSiLiaoChatPreView.L_sprite.spriteName = TextData.Chatbgvip2left;
                }

                for (int i = 0; i < year.Length; i++)
                {
                    string TypeTemp = year[i].Split('|')[0];
                    string ColorTemp = year[i].Split('|')[1];
                    if (TypeTemp == "1")
                    {
                        mSiLiaoChatPreView.L_name.color = ColorConvertTool.Intance.HexToColor(ColorTemp);
                    }
                    else if (TypeTemp == "2")
                    {
                        if (!IsVoice)
                        {
                            mSiLiaoChatPreView.L_content.color = ColorConvertTool.Intance.HexToColor(ColorTemp);
                        }
                    }
                }
            }
            else
            {
                mSiLiaoChatPreView.L_vip.gameObject.SetActive(false);
                Debug.LogError("错误");
            }
        }
        
    }

    /// <summary>
    /// 设置内容
    /// </summary>
    void SetInfo()
    {
        // Spr is non-null only when the content matches an emotion; that decides between the
        // animated face and the text bubble.
        Spr = EmotionManager.Instance.JudgeValueHaveFace(rawMsg.content);
        if (Spr != null)
        {
            // The animation restarts at frame 1 each time new content is set, with TotalFrame
            // truncated to an int.
            AniCount = (int)Spr.TotalFrame;
            IntervalTemp = Spr.Time;
            AniIndex = 1;
            CanUpData = true;
            if(IsR)
            {
                mSiLiaoChatPreView.R_Voice.gameObject.SetActive(false);
                mSiLiaoChatPreView.R_face.gameObject.SetActive(true);
                mSiLiaoChatPreView.R_sprite.gameObject.SetActive(false);
                mSiLiaoChatPreView.R_face.spriteName = Spr.Assert + "_" + 1;
            }
            else
            {
                mSiLiaoChatPreView.L_Voice.gameObject.SetActive(false);
                mSiLiaoChatPreView.L_face.gameObject.SetActive(true);
                mSiLiaoChatPreView.L_sprite.gameObject.SetActive(false);
                mSiLiaoChatPreView.L_face.spriteName = Spr.Assert + "_" + 1;
            }
        }
        else
        {
            if(IsR)
            {
                mSiLiaoChatPreView.R_Voice.gameObject.SetActive(false);
                mSiLiaoChatPreView.R_face.gameObject.SetActive(false);
                mSiLiaoChatPreView.R_sprite.gameObject.SetActive(true);
                mSiLiaoChatPreView.R_content.text = rawMsg.content;

                // The bubble grows around the label after its text is set. A 200×40 label gives a
                // 290×90 bubble.
                mSiLiaoChatPreView.R_sprite.width = mSiLiaoChatPreView.R_content.width + 90;
                mSiLiaoChatPreView.R_sprite.height = mSiLiaoChatPreView.R_content.height + 50;
            }
            else
            {
                mSiLiaoChatPreView.L_Voice.gameObject.SetActive(false);
                mSiLiaoChatPreView.L_face.gameObject.SetActive(false);
                mSiLiaoChatPreView.L_sprite.gameObject.SetActive(true);
                mSiLiaoChatPreView.L_content.text = rawMsg.content;

                mSiLiaoChatPreView.L_sprite.width = mSiLiaoChatPreView.L_content.width +90;
                mSiLiaoChatPreView.L_sprite.height = mSiLiaoChatPreView.L_content.height+50;
            }
        }
    }

    /// <summary>
    /// 设置语音
    /// </summary>
    void SetVoice()
    {
        // This resets the icon animation flag for the new message and hides the text and face
        // widgets on both sides.
        ISUpData = false;

        mSiLiaoChatPreView.R_sprite.gameObject.SetActive(false);
        mSiLiaoChatPreView.R_face.gameObject.SetActive(false);
        mSiLiaoChatPreView.L_sprite.gameObject.SetActive(false);
        mSiLiaoChatPreView.L_face.gameObject.SetActive(false);
        if (IsR)
        {
            mSiLiaoChatPreView.R_playing.spriteName = "lt_yuyin2";
            // The voice widget is enabled only if it is not already active in the hierarchy.
            if(!mSiLiaoChatPreView.R_Voice.gameObject.activeInHierarchy)
            {
                mSiLiaoChatPreView.R_Voice.gameObject.SetActive(true);
            }

        }
        else
        {
            mSiLiaoChatPreView.L_playing.spriteName = "lt_yuyin2";
            if (!mSiLiaoChatPreView.L_Voice.gameObject.activeInHierarchy)
            {
                mSiLiaoChatPreView.L_Voice.gameObject.SetActive(true);
            }
        }
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }
    public override void OnClose()
    {
        // Clearing the flag lets the voice animation start fresh after the row is reopened.
        ISUpData = false;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // The timer event is removed before teardown, so UpDataSpr does not run against a
        // destroyed view.
        TimeEventManger.Instance.RemoveTimeEvent(UpDataSpr);
        ISUpData = false;
        base.OnDestroy();
        mSiLiaoChatPreView = null;
    }
}
