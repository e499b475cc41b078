/*
 * Drives one row of the matching friend list. SetData fills the row from a PsFriendInfo: name,
 * avatar and frame sprites, sex icon, VIP badge, grade, and state label. The invite button is
 * shown only for online friends. The owning list calls OnInit once on the row's GameObject, and
 * the wrap then calls SetData each time the row is reused for another friend. Clicking invite
 * raises Action_InviteFriend and starts a cooldown that a once-per-tick timer event counts down.
 * OnClose removes that timer and reopens the gate. A frame effect can be loaded asynchronously
 * under the frame sprite, with every direct child rescaled and given a UIEffectQueue.
 */
using System;
using DG.Tweening;
using FrameBase;
using Protocol;
using UnityEngine;

public class MatchingFriendItemProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so SetData must run between those two calls.
    /// </summary>
    private MatchingFriendItemView mMatchingFriendItemView;

    private PsFriendInfo mData;

    /// <summary>
    /// Kept so InspectEffect can restart the same instance or destroy it before loading a different
    /// one.
    /// </summary>
    private GameObject FrameEffect;

    /// <summary>
    /// Invite cooldown in timer ticks, set to 3 on a click and decremented by UpDataTime.
    /// </summary>
    private int UpdataInviteTime;

    public MatchingFriendItemProxy()
    {
    }

    /// <summary>
    /// Refreshes only when the row already shows the same roleId. A row with no data yet (mData
    /// null) or one showing another friend ignores the update.
    /// </summary>
    public void UpdateData(PsFriendInfo info)
    {
        if (mData != null && mData.roleId.Equals(info.roleId))
        {
            SetData(info);
        }
    }

    /// <summary>
    /// The effect name comes from FaceManager for id. If the live instance's name contains it, the
    /// instance is restarted; otherwise it is replaced. The load arguments are parent transform,
    /// renderer offset 1 and scale 0.35f, in the order LoadHeadEffect reads them.
    /// </summary>
    private void InspectEffect(string id)
    {
        if (FrameEffect != null)
        {
            if (FrameEffect.name.Contains(Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                // The old effect is destroyed at once, so it is gone before the asynchronous load
                // calls back with the new one.
                GameObject.DestroyImmediate(FrameEffect);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(
                    Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect,
                    TextData.Asset_Prefab, new System.Object[] {mMatchingFriendItemView._ftamespr.transform, 1, 0.35f});
            }
        }
        else
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(
                Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect,
                TextData.Asset_Prefab, new System.Object[] {mMatchingFriendItemView._ftamespr.transform, 1, 0.35f});
        }
    }

    /// <summary>
    /// Load callback. data[0] must be a Transform, data[1] a boxed int and data[2] a boxed float.
    /// Unboxing with (int) and (float) throws if the boxed types differ; for example, 0.35 without
    /// the f suffix would be a double and fail at data[2].
    /// </summary>
    private void LoadHeadEffect(UnityEngine.Object obj, params System.Object[] data)
    {
        Transform father                      = data[0] as Transform;
        // Storing the instance here lets a later InspectEffect find it by name.
        FrameEffect = GameObject.Instantiate(obj) as GameObject;
        Transform     trans                   = FrameEffect.transform;
        trans.SetParent(father.transform);
        // Position and scale are reset after SetParent so the root sits at the parent's origin at
        // unit scale; only the children get the 0.35 scale.
        trans.localPosition = CommonUtil.V3Zero;
        trans.localScale    = CommonUtil.V3One;
        int childCount  = trans.childCount;
        Transform c;
        float fcale = (float) data[2];
        Vector3 bb = new Vector3(fcale, fcale, fcale);
        UIEffectQueue ff2;
        int m             = (int) data[1];
        // Only direct children are touched. Each child gets the uniform scale and its own
        // UIEffectQueue bound to the parent widget with the renderer offset, so three children get
        // three components.
        for (int i = 0; i < childCount; i++)
        {
            c                            = trans.GetChild(i);
            c.transform.localScale       = bb;
            ff2                          = c.gameObject.AddComponent<UIEffectQueue>();
            ff2.basewidget               = father.gameObject;
            ff2.rendererOffset = m;
        }
    }

    private void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            GameObject.DestroyImmediate(FrameEffect);
        }
    }

    public void SetData(PsFriendInfo info)
    {
        mData                                 = info;
        // Remembers the shown role id; OnOpen and OnClose reset it to empty.
        thisrold                              = info.roleId;
        mMatchingFriendItemView._name.text    = info.name;
        // The face is "icon,frame", so "a,b" gives icon a and frame b. A face without a comma
        // splits into one part and falls back to a random face; an empty face does the same, since
        // Split returns one empty part.
        String[] temp                         = mData.face.Split(',');
        if (temp == null || temp.Length < 2)
        {
            temp = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }

        mMatchingFriendItemView._icon.spriteName   = Singleton<FaceManager>.Instance.GetIcon(temp[0]);
        mMatchingFriendItemView._ftamespr.spriteName = Singleton<FaceManager>.Instance.GetIcon(temp[1]);
        // Any sex other than 0 or 1 leaves the sprite from whichever friend used this recycled row
        // before.
        if (mData.sex == 0)
        {
            mMatchingFriendItemView._sex.spriteName = TextData.GirlSpr;
        }
        else if (mData.sex == 1)
        {
            mMatchingFriendItemView._sex.spriteName = TextData.BoySpr;
        }

        // cardLevel 1 shows the monthly badge and 2 the long-term badge; 0 and any other value
        // hide it.
        if (mData.cardLevel == 0)
        {
            mMatchingFriendItemView._vip.gameObject.SetActive(false);
        }
        else if (mData.cardLevel == 1)
        {
            mMatchingFriendItemView._vip.gameObject.SetActive(true);
            mMatchingFriendItemView._vip.spriteName=TextData.Vip_Month;
        }
        else if (mData.cardLevel == 2)
        {
            mMatchingFriendItemView._vip.gameObject.SetActive(true);
            mMatchingFriendItemView._vip.spriteName=TextData.Vip_Long;
        }
        else
        {
            mMatchingFriendItemView._vip.gameObject.SetActive(false);
        }

        // Hidden first so a reused row never keeps the button of an earlier online friend; only
        // the online branch shows it again.
        mMatchingFriendItemView._inviteBtn.SetActive(false);
        
        mMatchingFriendItemView._gradspr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon((int) mData.score);
        mMatchingFriendItemView._gradelab.text      = Singleton<BeltManager>.Instance.GetGradeName((int) mData.score);

        int count = MatchingProxy.InstanceData.MyAllState.Count;
        // A state outside these three leaves the previous friend's text and color on the label.
        if (mData.state == PsStateType.STATE_FIGHTING)
        {
            mMatchingFriendItemView._state.text  = TextData.Fighting;
            mMatchingFriendItemView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorFight);
        }
        else if (mData.state == PsStateType.STATE_ONLINE)
        {
            mMatchingFriendItemView._state.text  = TextData.OnLine;
            mMatchingFriendItemView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorOnLine);
            mMatchingFriendItemView._inviteBtn.SetActive(true);
        }
        else if (mData.state == PsStateType.STATE_OFFLINE)
        {
            mMatchingFriendItemView._state.text  = TextData.OffLine;
            mMatchingFriendItemView._state.color = ColorConvertTool.Intance.HexToColor(TextData.StateColorOffLine);
        }
    }

    /// <summary>
    /// Builds the view, wires the invite click, then runs OnOpen so the row starts with its fields
    /// reset.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new MatchingFriendItemView(obj);
        mMatchingFriendItemView = mView as MatchingFriendItemView;
        UIEventListener.Get(mMatchingFriendItemView._inviteBtn).onClick = OnClickInvite;
        OnOpen();
    }

    private bool Invitebool = true;

    /// <summary>
    /// The first click plays the sound and sends the invite. Clicks during the cooldown only show a
    /// tip that includes the seconds still left in UpdataInviteTime.
    /// </summary>
    private void OnClickInvite(GameObject obj)
    {
        if (Invitebool)
        {
            Invitebool = false;
            UpdataInviteTime = 3;
            // Each timer call takes one off the 3, so the gate reopens on the third call.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, UpDataTime);
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_InviteFriend, mData.roleId);
        }
        else
        {
            TipsProxy.Instance.SetData("邀请太频繁,请" + UpdataInviteTime + "秒稍后再邀请");
        }
    }

    /// <summary>
    /// Counts 3 → 2 → 1 → 0. At zero it reopens the gate and unregisters itself, so the countdown
    /// stops without outside help.
    /// </summary>
    private void UpDataTime()
    {
        UpdataInviteTime--;
        if (UpdataInviteTime <= 0)
        {
            Invitebool = true;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
        }
    }

    private string thisrold = string.Empty;

    public override void OnOpen()
    {
        thisrold = string.Empty;
        base.OnOpen();
    }

    /// <summary>
    /// Removing the timer here stops a closed row from counting down and reopening later.
    /// </summary>
    public override void OnClose()
    {
        thisrold = string.Empty;
        Invitebool = true;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
        base.OnClose();
    }

    /// <summary>
    /// OnClose runs first so the timer is removed while the view still exists; the view reference
    /// is dropped last.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mMatchingFriendItemView = null;
    }
}
