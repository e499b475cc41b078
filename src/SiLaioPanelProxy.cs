/*
 * Keeps one row per private conversation, keyed by room id in two parallel lists, and shows the
 * chosen room's lines through a fixed pool of line views built from the container's children.
 * SetSiLiaoOne asks the server for a room and remembers the pending friend or role until the room
 * id event arrives. An incoming line adds a row if needed, then either redraws the open room or
 * marks its row red. Sending needs a chosen room and a finished two-second cooldown, and each line
 * sent is appended to the shared per-room store before the redraw.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// The chat screen's private tab: a row (SiliaoPreProxy) per conversation, the chosen one's lines
/// (SiLiaoChatPreProxy rows in SiLiaoWrap) and sending text, faces and voice to it. A friend's
/// room is asked of the server (CgChatRoomCreate) and its id comes back as Action_TransmitRoomID;
/// lines are kept per room in GlobalMessageHandler.SiLiaoDic. The server sends a private line to
/// the other role only, so a line sent is added here.
/// </summary>
public class SiLaioPanelProxy : BaseViewProxy
{
    public static SiLaioPanelProxy Instance;
    private SiLaioPanelView mSiLaioPanelView;
    private SiLaioPanelViewData mSiLaioPanelViewData;
    private SiLiaoChatPreProxy[] mChatPres;
    /// <summary>
    /// mRows and mRowRooms are parallel: the row at an index belongs to the room id at the same
    /// index, so every add and remove must touch both.
    /// </summary>
    private List<SiliaoPreProxy> mRows = new List<SiliaoPreProxy>();
    private List<string> mRowRooms = new List<string>();
    /// <summary>
    /// When the chosen room has stored lines, this points at that list in SiLiaoDic itself.
    /// </summary>
    private List<GcChatMessageReceive> mLines = new List<GcChatMessageReceive>();
    /// <summary>
    /// Sender info put on lines sent from here; it is refilled from PlayerInfoManager on every
    /// open.
    /// </summary>
    private PsRoleInfo MyData = new PsRoleInfo();
    /// <summary>
    /// At most one of the pending friend or role is set at a time; it says who the next room id
    /// answer is for.
    /// </summary>
    private PsFriendInfo mPendingFriend;
    private PsRoleInfo mPendingRole;
    private string mRoomId;
    /// <summary>
    /// False for two seconds after each send; CanSend refuses while it is false.
    /// </summary>
    private bool TimeSend = true;
    /// <summary>
    /// True when no recording is running; a press that starts recording clears it so the release
    /// knows to stop it.
    /// </summary>
    private bool CanVoice = true;

    public override void OnInit(GameObject obj)
    {
        mView = new SiLaioPanelView(obj);
        mSiLaioPanelView = mView as SiLaioPanelView;
        mSiLaioPanelViewData = new SiLaioPanelViewData();
        Transform container = mSiLaioPanelView._ChatPreContainer;
        // One line view per child of the container; this pool is fixed here and handed to the wrap
        // on every redraw.
        mChatPres = new SiLiaoChatPreProxy[container.childCount];
        for (int i = 0; i < mChatPres.Length; i++)
        {
            mChatPres[i] = new SiLiaoChatPreProxy();
            mChatPres[i].OnInit(container.GetChild(i).gameObject);
        }
        mSiLaioPanelView._FriendItem.SetActive(false);
        UIEventListener.Get(mSiLaioPanelView._sendBtn).onClick += OnClickSend;
        UIEventListener.Get(mSiLaioPanelView._facebtn).onClick += OnClickFace;
        UIEventListener.Get(mSiLaioPanelView._VoiceBtn).onPress += OnPressVoice;
        UIEventListener.Get(mSiLaioPanelView._box).onClick += OnClickBox;
        Instance = this;
        // The message handlers and event listeners are added once here and removed only in
        // OnDestroy, so they stay live while the panel is closed.
        mSiLaioPanelViewData.RegistMessageHandler();
        EventManager events = Singleton<EventManager>.Instance;
        events.AddEventListener(GameEventDefine.Action_TransmitRoomID, OnRoomId);
        events.AddEventListener(GameEventDefine.Action_TransmitSiLiaoPre, OnSelect);
        events.AddEventListener(GameEventDefine.Action_TransmitSiLiaoContent, OnLine);
        events.AddEventListener(GameEventDefine.Action_TransmitDeletRoomid, OnDelete);
        OnOpen();
    }

    public override void OnOpen()
    {
        MyData.roleId = Singleton<PlayerInfoManager>.Instance.RoleId;
        MyData.name = Singleton<PlayerInfoManager>.Instance.Name;
        MyData.sex = Singleton<PlayerInfoManager>.Instance.Sex;
        MyData.face = Singleton<PlayerInfoManager>.Instance.Face;
        mSiLaioPanelView._box.SetActive(false);
        mSiLaioPanelView._voiceBG.SetActive(false);
        // Adds a row for each known role that has at least one stored line in a room. The break
        // stops at the first matching line of a room, and AddRow skips rooms that already have a
        // row, so reopening adds no duplicates.
        foreach (PsRoleInfo role in GlobalMessageHandler.roomList)
        {
            foreach (KeyValuePair<string, List<GcChatMessageReceive>> room in GlobalMessageHandler.SiLiaoDic)
            {
                foreach (GcChatMessageReceive m in room.Value)
                {
                    if (m.senderInfo.roleId == role.roleId)
                    {
                        AddRow(room.Key, null, role);
                        break;
                    }
                }
            }
        }
        base.OnOpen();
    }

    public void SetSiLiaoOne(PsFriendInfo friend)
    {
        mPendingFriend = friend;
        mPendingRole = null;
        // No row is made here; OnRoomId adds it once the server's room id comes back.
        Singleton<NetMessageSendManager>.Instance.SendChatRoomCreate(PsChatRoomType.CHAT_PERSONAL, friend.roleId);
    }

    public void SetSiLiaoOne(PsRoleInfo role)
    {
        mPendingRole = role;
        mPendingFriend = null;
        Singleton<NetMessageSendManager>.Instance.SendChatRoomCreate(PsChatRoomType.CHAT_PERSONAL, role.roleId);
    }

    private void OnRoomId(object obj)
    {
        string roomId = obj as string;
        // A room id that arrives with nothing pending is ignored, so only answers to SetSiLiaoOne
        // open a row.
        if (mPendingFriend == null && mPendingRole == null)
        {
            return;
        }
        SiliaoPreProxy row = AddRow(roomId, mPendingFriend, mPendingRole);
        mPendingFriend = null;
        mPendingRole = null;
        Select(roomId);
        row.SetBtnSpr(roomId);
    }

    private SiliaoPreProxy AddRow(string roomId, PsFriendInfo friend, PsRoleInfo role)
    {
        // A room that already has a row gets that row back unchanged, so each room has at most one
        // row.
        int index = mRowRooms.IndexOf(roomId);
        if (index >= 0)
        {
            return mRows[index];
        }
        GameObject go = Object.Instantiate(mSiLaioPanelView._FriendItem) as GameObject;
        go.transform.SetParent(mSiLaioPanelView._gridList.transform);
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        SiliaoPreProxy row = new SiliaoPreProxy();
        row.OnInit(go);
        // The friend info is used when given; otherwise the role info is used.
        if (friend != null)
        {
            row.SetData(friend, roomId);
        }
        else
        {
            row.SetData(role, roomId);
        }
        row.SetRed();
        mRows.Add(row);
        mRowRooms.Add(roomId);
        mSiLaioPanelView._gridList.Reposition();
        return row;
    }

    private void OnSelect(object obj)
    {
        Select(((SiLiaoPreInfo)obj).roomID);
    }

    private void Select(string roomId)
    {
        mRoomId = roomId;
        foreach (SiliaoPreProxy row in mRows)
        {
            row.SetBtnSpr(roomId);
        }
        // Choosing a room clears its unread notice and broadcasts the change so that other views
        // can update their markers.
        GlobalMessageHandler.SLChatNotices.Remove(roomId);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSlNotice, null);
        ShowLines();
    }

    private void ShowLines()
    {
        List<GcChatMessageReceive> lines;
        // A room with no stored lines yet falls back to a new empty list, so the wrap always
        // receives a list.
        if (GlobalMessageHandler.SiLiaoDic.TryGetValue(mRoomId, out lines))
        {
            mLines = lines;
        }
        else
        {
            mLines = new List<GcChatMessageReceive>();
        }
        mSiLaioPanelView._contentwrap.SetData(mLines, mChatPres);
        mSiLaioPanelView._contentwrap.enabled = false;
        mSiLaioPanelView._contentwrap.enabled = true;
        mSiLaioPanelView._scrollViewContent.ResetPosition();
    }

    private void OnLine(object obj)
    {
        GcChatMessageReceive msg = obj as GcChatMessageReceive;
        AddRow(msg.roomId, null, msg.senderInfo);
        // A line for the room on screen, while the panel is open, redraws it and clears its notice
        // at once. A line for any other room, or one that arrives while the panel is closed, only
        // marks that room's row red.
        if (msg.roomId == mRoomId && mView.IsOpen())
        {
            Select(mRoomId);
        }
        else
        {
            // AddRow above guarantees a row for this room, so this IndexOf finds it.
            mRows[mRowRooms.IndexOf(msg.roomId)].SetRed(msg.roomId);
        }
    }

    private void OnDelete(object obj)
    {
        string roomId = obj as string;
        int index = mRowRooms.IndexOf(roomId);
        if (index < 0)
        {
            return;
        }
        // The row, its room id, its stored lines and its notice are dropped together, keeping the
        // parallel lists and the shared store in step.
        mRows[index].OnDestroy();
        mRows.RemoveAt(index);
        mRowRooms.RemoveAt(index);
        GlobalMessageHandler.SiLiaoDic.Remove(roomId);
        GlobalMessageHandler.SLChatNotices.Remove(roomId);
        mSiLaioPanelView._box.SetActive(false);
        mSiLaioPanelView._gridList.Reposition();
        // Deleting the room on screen clears the choice and closes every line view, so sending is
        // refused until another room is picked.
        if (roomId == mRoomId)
        {
            mRoomId = null;
            CloseLines();
        }
    }

    private void CloseLines()
    {
        foreach (SiLiaoChatPreProxy pre in mChatPres)
        {
            pre.OnClose();
        }
    }

    public void SetBoxOpen()
    {
        mSiLaioPanelView._box.SetActive(true);
    }

    private void OnClickBox(GameObject go)
    {
        foreach (SiliaoPreProxy row in mRows)
        {
            // Calls SetDeleClose on every row, then repositions the grid and hides the box that
            // SetBoxOpen showed.
            row.SetDeleClose();
        }
        mSiLaioPanelView._gridList.Reposition();
        mSiLaioPanelView._box.SetActive(false);
    }

    private bool CanSend()
    {
        // The checks run in order, a chosen room first and then the cooldown, each with its own
        // tip.
        if (mRoomId == null)
        {
            TipsProxy.Instance.SetData(TextData.TipsNOSendPersonLab);
            return false;
        }
        if (!TimeSend)
        {
            TipsProxy.Instance.SetData(TextData.TipsBusy);
            return false;
        }
        return true;
    }

    private void Send(string content, string voiceId)
    {
        Singleton<NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_PERSONAL, content, mRoomId, voiceId, false);
        GcChatMessageReceive msg = new GcChatMessageReceive();
        msg.type = PsChatRoomType.CHAT_PERSONAL;
        msg.content = content;
        msg.roomId = mRoomId;
        msg.voiceId = voiceId;
        msg.senderInfo = MyData;
        msg.cardLevel = Singleton<PlayerInfoManager>.Instance.VipLv;
        // The room's list is created on its first line, so ShowLines then finds the sent line in
        // the store like a received one.
        if (!GlobalMessageHandler.SiLiaoDic.ContainsKey(mRoomId))
        {
            GlobalMessageHandler.SiLiaoDic.Add(mRoomId, new List<GcChatMessageReceive>());
        }
        GlobalMessageHandler.SiLiaoDic[mRoomId].Add(msg);
        ShowLines();
        // The cooldown starts after every send, whether text, face or voice, and ChangeTimeSend
        // lifts it after 2 seconds.
        TimeSend = false;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2f, ChangeTimeSend);
    }

    private void ChangeTimeSend()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ChangeTimeSend);
        TimeSend = true;
    }

    private void OnClickSend(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        string text = mSiLaioPanelView._input.value;
        if (string.IsNullOrEmpty(text))
        {
            TipsProxy.Instance.SetData(TextData.TipsNoLab);
            return;
        }
        // Over-long text is refused before the room and cooldown checks, with its own tip; e.g. 31
        // characters is refused and 30 passes.
        if (text.Length > 30)
        {
            TipsProxy.Instance.SetData(TextData.TipsCanLab);
            return;
        }
        if (!CanSend())
        {
            return;
        }
        Send(text, string.Empty);
        // The input is cleared only after the text is sent, so refused text stays in the box for
        // editing.
        mSiLaioPanelView._input.value = string.Empty;
    }

    public void SendFace(Emotion data)
    {
        if (!CanSend())
        {
            return;
        }
        // A face is sent as text built as id_Assert_face_InitFrame; e.g. id 3, Assert a and frame
        // 0 give 3_a_face_0.
        Send(data.id + "_" + data.Assert + "_face_" + data.InitFrame, string.Empty);
    }

    private void OnClickFace(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_OpenFace, mSiLaioPanelView._thisSvpanel.depth);
    }

    private void OnPressVoice(GameObject go, bool press)
    {
        if (press)
        {
            // A press refused here leaves CanVoice true, so the matching release only hides the
            // background and stops nothing.
            if (!CanSend())
            {
                return;
            }
            mSiLaioPanelView._voiceBG.SetActive(true);
            CanVoice = false;
            SingletonExtendMono<GCVoiceManager>.Instance.StartRecording();
        }
        else
        {
            mSiLaioPanelView._voiceBG.SetActive(false);
            if (CanVoice)
            {
                return;
            }
            CanVoice = true;
            // The recorded file id comes back through SendVoice, which sends it as a line with
            // empty text.
            SingletonExtendMono<GCVoiceManager>.Instance.StopRecording(SendVoice, GCVoiceSendType.WorldChat);
        }
    }

    private void SendVoice(string fileid)
    {
        // The room may have been deleted while recording, so a voice that finishes with no chosen
        // room is dropped.
        if (mRoomId != null)
        {
            Send(string.Empty, fileid);
        }
    }

    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ChangeTimeSend);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the cooldown timer is dropped before the listeners go and the row
        // and line views are destroyed.
        OnClose();
        mSiLaioPanelViewData.UnRegistMessageHandler();
        EventManager events = Singleton<EventManager>.Instance;
        events.RemoveEventListener(GameEventDefine.Action_TransmitRoomID, OnRoomId);
        events.RemoveEventListener(GameEventDefine.Action_TransmitSiLiaoPre, OnSelect);
        events.RemoveEventListener(GameEventDefine.Action_TransmitSiLiaoContent, OnLine);
        events.RemoveEventListener(GameEventDefine.Action_TransmitDeletRoomid, OnDelete);
        foreach (SiliaoPreProxy row in mRows)
        {
            row.OnDestroy();
        }
        foreach (SiLiaoChatPreProxy pre in mChatPres)
        {
            pre.OnDestroy();
        }
        base.OnDestroy();
        mSiLaioPanelView = null;
        Instance = null;
    }
}
