/*
 * Drives the friend tab of the matching screen. It owns six row proxies that MatchingFriendWrap
 * recycles over the full PsFriendInfo list kept in mData. Action_UpdateMatchingFriend replaces
 * that list from a GcFriendMyFocus message. Action_ReceiveUseState merges the states held in
 * MatchingProxy.InstanceData.MyAllState into the list. After either event, the list can be
 * reordered so online friends come first and fighting ones next; the wrap is then toggled so it
 * rebinds the rows. While open, a 5-tick timer requests states for every listed friend. OnOpen
 * registers the listeners and that timer, and OnClose removes them, so the two must be called in
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using FrameBase;
using Protocol;
using UnityEngine;

public class MatchingFriendProxy : BaseViewProxy
{
    private MatchingFriendView            mMatchingFriendView;
    /// <summary>
    /// Six proxies, one per _item object, reused by the wrap for every friend in the list.
    /// </summary>
    private MatchingFriendItemProxy[]     mMatchingFriendItems;

    /// <summary>
    /// Handed to the wrap by reference, so the in-place state changes and reordering made here are
    /// what the wrap binds.
    /// </summary>
    public List<PsFriendInfo> mData = new List<PsFriendInfo>();

    //<editor-fold desc="初始化相关">
    public MatchingFriendProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView                = new MatchingFriendView(obj);
        mMatchingFriendView  = mView as MatchingFriendView;
        // The size of 6 must match the six item objects and the wrap's MaxSize, which indexes this
        // array from 0 to 5.
        mMatchingFriendItems = new MatchingFriendItemProxy[6];
        InitItem(mMatchingFriendView._item0, 0);
        InitItem(mMatchingFriendView._item1, 1);
        InitItem(mMatchingFriendView._item2, 2);
        InitItem(mMatchingFriendView._item3, 3);
        InitItem(mMatchingFriendView._item4, 4);
        InitItem(mMatchingFriendView._item5, 5);

        // The handlers are added with +=, so OnInit must run only once per view or clicks fire
        // twice.
        UIEventListener.Get(mMatchingFriendView._FriendBtn.gameObject).onClick += OnClickFriendBtn;
        UIEventListener.Get(mMatchingFriendView._IvitAll).onClick += OnClickInViteAll;
    }

    private bool Inviteall = true;
    private int InviteTime;

    /// <summary>
    /// Only friends online at the moment of the press are invited; with 5 friends and 2 online,
    /// SendInvite runs twice. A 10-tick cooldown follows, during which a press only shows the tip
    /// with the ticks left.
    /// </summary>
    private void OnClickInViteAll(GameObject go)
    {
        if (Inviteall)
        {
            Inviteall = false;
            InviteTime = 10;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1,UpDataInviteTime);
            for (int count = mData.Count, i = 0; i < count; i++)
            {
                if (mData[i].state == PsStateType.STATE_ONLINE)
                {
                    Singleton<NetMessageSendManager>.Instance.SendInvite(mData[i].roleId);
                }
            }
        }
        else
        {
            TipsProxy.Instance.SetData("邀请太频繁,请"+InviteTime+"秒稍后再邀请");
        }
    }

    /// <summary>
    /// Decrements once per tick. At zero it reopens Invite All and unregisters itself.
    /// </summary>
    private void UpDataInviteTime()
    {
        InviteTime--;
        if (InviteTime <= 0)
        {
            Inviteall = true;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataInviteTime);
        }
    }

    /// <summary>
    /// -1 means no tab is selected yet; OnOpen and OnClose reset it so the next SetBtn(1) is not
    /// skipped.
    /// </summary>
    private int NowCount = -1;

    /// <summary>
    /// Returns at once for the tab already selected. Any index other than 1 shows the
    /// EndlissModeDes tip and returns without changing NowCount. Index 1 plays the button sound and
    /// styles the friend tab as selected with height 75 and depth 7.
    /// </summary>
    private void SetBtn(int index)
    {
        if (NowCount == index)
        {
            return;
        }

        if (index!=1)
        {
            TipsProxy.Instance.SetData(TextData.EndlissModeDes);
            return;
        }

        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        NowCount = index;
        if (index == 1)
        {
            mMatchingFriendView._FriendBtn.spriteName = TextData.MatchingBtnSpr;
            mMatchingFriendView._FriendLab.color      = ColorConvertTool.Intance.HexToColor(TextData.MatchingBtnCor);
            mMatchingFriendView._FriendBtn.height     = 75;
            mMatchingFriendView._FriendBtn.depth      = 7;
        }
        else if (index == 2)
        {
            mMatchingFriendView._FriendBtn.spriteName = TextData.MatchingNoBtnSpr;
            mMatchingFriendView._FriendLab.color      = ColorConvertTool.Intance.HexToColor(TextData.MatchingNoBtnCor);
            mMatchingFriendView._FriendBtn.height     = 65;
            mMatchingFriendView._FriendBtn.depth      = 4;
        }
        else if (index == 3)
        {
            mMatchingFriendView._FriendBtn.spriteName = TextData.MatchingNoBtnSpr;
            mMatchingFriendView._FriendLab.color      = ColorConvertTool.Intance.HexToColor(TextData.MatchingNoBtnCor);
            mMatchingFriendView._FriendBtn.height     = 65;
            mMatchingFriendView._FriendBtn.depth      = 4;
        }
    }

    //好友
    private void OnClickFriendBtn(GameObject go)
    {
        SetBtn(1);
    }

    //队伍
    private void OnClickTeamBtn(GameObject go)
    {
        // SetBtn answers 2 with the tip only.
        SetBtn(2);
    }

    /// <summary>
    /// OnInit on the row also runs that row's OnOpen.
    /// </summary>
    private void InitItem(GameObject obj, int index)
    {
        MatchingFriendItemProxy proxy = new MatchingFriendItemProxy();
        proxy.OnInit(obj);
        mMatchingFriendItems[index] = proxy;
    }

    //</editor-fold>

    private void UpdateFriend(System.Object obj)
    {
        // An empty reply is ignored while the list has entries, so an empty page cannot wipe it:
        // with 20 entries and 0 focuses, nothing changes. With 0 entries and 0 focuses, the list
        // is cleared and the wrap rebinds with no rows.
        GcFriendMyFocus temp = obj as GcFriendMyFocus;
        int             mycount = temp.focuses.Count;
        if(mycount==0 && mData.Count>0)
        {
            return;
        }
        // The list is replaced, not appended, with the reply's focuses.
        mData.Clear();
        for (int i = 0; i < mycount; i++)
        {
            mData.Add(temp.focuses[i]);
        }

        // States are merged before sorting so the order reflects the latest known states.
        UpDataState();
        if (NeedSort)
        {
            SortState();
        }
        // Disabling and enabling the wrap runs its OnEnable, which recounts the data and reopens
        // the rows. ResetPosition moves the scroll view back to its start.
        mMatchingFriendView._wrap.SetData(mData, mMatchingFriendItems);
        mMatchingFriendView._wrap.enabled = false;
        mMatchingFriendView._wrap.enabled = true;
        mMatchingFriendView._scrollView.ResetPosition();
    }

    /// <summary>
    /// Rebinds only when a reorder was needed; otherwise it returns and the rows are left as bound.
    /// If UpDataState returned early, NeedSort keeps its value from the previous call.
    /// </summary>
    private void ReceiveUseState(System.Object obj)
    {
        UpDataState();
        if (NeedSort)
        {
            SortState();
        }
        else
        {
            return;
        }
        mMatchingFriendView._wrap.SetData(mData, mMatchingFriendItems);
        mMatchingFriendView._wrap.enabled = false;
        mMatchingFriendView._wrap.enabled = true;
        mMatchingFriendView._scrollView.ResetPosition();
    }

    /// <summary>
    /// Written by UpDataState and read by both event handlers right after it.
    /// </summary>
    private bool NeedSort;

    /// <summary>
    /// userStage -1 maps to online, 1 to fighting and -2 to offline; any other stage leaves the
    /// friend unchanged. Each state updates the first friend with the same roleId and then breaks.
    /// NeedSort becomes true only when a state actually changes.
    /// </summary>
    private void UpDataState()
    {
        if (mData.Count == 0)
        {
            return;
        }

        if (MatchingProxy.InstanceData.MyAllState.Count == 0)
        {
            return;
        }

        NeedSort = false;
        int count  = mData.Count;
        int count2 = MatchingProxy.InstanceData.MyAllState.Count;
        for (int i = 0; i < count2; i++)
        {
            for (int j = 0; j < count; j++)
            {
                if (mData[j].roleId == MatchingProxy.InstanceData.MyAllState[i].userId)
                {
                    if (MatchingProxy.InstanceData.MyAllState[i].userStage == -1)
                    {
                        if (mData[j].state != PsStateType.STATE_ONLINE)
                        {
                            mData[j].state = PsStateType.STATE_ONLINE;
                            NeedSort       = true;
                        }
                    }
                    else if (MatchingProxy.InstanceData.MyAllState[i].userStage == 1)
                    {
                        if (mData[j].state != PsStateType.STATE_FIGHTING)
                        {
                            mData[j].state = PsStateType.STATE_FIGHTING;
                            NeedSort       = true;
                        }
                    }
                    else if (MatchingProxy.InstanceData.MyAllState[i].userStage == -2)
                    {
                        if (mData[j].state != PsStateType.STATE_OFFLINE)
                        {
                            mData[j].state = PsStateType.STATE_OFFLINE;
                            NeedSort       = true;
                        }
                    }

                    break;
                }
            }
        }

        // With no change, this checks that the first onlineCount entries are all online. For
        // example, [offline, online, online] gives onlineCount 2 and fails at index 0, so a sort
        // is still requested.
        if (!NeedSort)
        {
            int onlineCount = 0;
            for (int k = 0; k < count; k++)
            {
                if (mData[k].state == PsStateType.STATE_ONLINE)
                {
                    onlineCount++;
                }
            }

            for (int k = 0; k < onlineCount; k++)
            {
                if (mData[k].state != PsStateType.STATE_ONLINE)
                {
                    NeedSort = true;
                    break;
                }
            }
        }
    }

    private PsFriendInfo testfriend;

    /// <summary>
    /// Two passes move entries to the front one at a time, so each group ends up reversed. Example:
    /// [A off, B fight, C on, D fight] becomes [D,B,A,C] after the fighting pass and [C,D,B,A]
    /// after the online pass. The result is online first, then fighting, then the rest in their
    /// earlier order.
    /// </summary>
    private void SortState()
    {
        int count = mData.Count;
        for (int i = 0; i < count; i++)
        {
            if (mData[i].state == PsStateType.STATE_FIGHTING)
            {
                testfriend = mData[i];
                mData.RemoveAt(i);
                mData.Insert(0, testfriend);
            }
        }

        for (int i = 0; i < count; i++)
        {
            if (mData[i].state == PsStateType.STATE_ONLINE)
            {
                testfriend = mData[i];
                mData.RemoveAt(i);
                mData.Insert(0, testfriend);
            }
        }
    }

    /// <summary>
    /// NowCount is reset before SetBtn(1) so the friend tab style is applied on every open.
    /// </summary>
    public override void OnOpen()
    {
        NowCount = -1;
        SetBtn(1);
        Inviteall = true;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveUseState, ReceiveUseState);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMatchingFriend, UpdateFriend);
        AddUpdataStatus();
        base.OnOpen();
    }

    public void AddUpdataStatus()
    {
        // Requests fresh states every 5 ticks; the replies arrive through Action_ReceiveUseState.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5, SendMsgUpDataMyFriend);
    }

    public void RemUpdataStatus()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendMsgUpDataMyFriend);
    }

    /// <summary>
    /// The same list object is cleared and refilled on every tick.
    /// </summary>
    private List<string> RoleIDs = new List<string>();
    /// <summary>
    /// Sends the id of every friend in mData; with an empty list an empty request is still sent.
    /// </summary>
    private void SendMsgUpDataMyFriend()
    {
        if (RoleIDs.Count > 0)
        {
            RoleIDs.Clear();
        }

        for (int i = 0; i < mData.Count; i++)
        {
            RoleIDs.Add(mData[i].roleId);
        }

        Singleton<NetMessageSendManager>.Instance.SendGetUserState(RoleIDs);
    }

    /// <summary>
    /// Clears the data and removes both timers and both listeners, so a closed view stops polling
    /// and ignores events. Each row is then closed too.
    /// </summary>
    public override void OnClose()
    {
        NowCount = -1;
        mData.Clear();
        RemUpdataStatus();
        Inviteall = true;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataInviteTime);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveUseState, ReceiveUseState);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMatchingFriend, UpdateFriend);
        for (int i = 0, count = mMatchingFriendItems.Length; i < count; i++)
        {
            mMatchingFriendItems[i].OnClose();
        }

        base.OnClose();
    }

    /// <summary>
    /// Each row's OnDestroy calls its own OnClose again after the close above; the references are
    /// dropped only after that.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        for (int i = 0, count = mMatchingFriendItems.Length; i < count; i++)
        {
            mMatchingFriendItems[i].OnDestroy();
            mMatchingFriendItems[i] = null;
        }

        mMatchingFriendItems = null;
        base.OnDestroy();
        mMatchingFriendView = null;
    }
}
