/*
 * Runs the friends screen. OnInit wraps each grid child as a row, wires its info, chat and delete
 * buttons, and opens the screen; OnOpen registers for messages 1582 and 1562 and requests the
 * friend list. A 1582 reply replaces mFriends and redraws the rows, where row i shows mFriends[i];
 * a 1562 reply shows a tip for the add result and requests the list again. OnClose unregisters
 * both handlers, and OnDestroy goes through OnClose.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Friends (the roles the player follows, GcFriendMyFocus 1582): a row opens the friend's info, a
/// private chat, or removes the friend (CgFriendDelete); a typed role id is added (CgFriendAdd,
/// answered by 1562).
/// </summary>
public class SocialProxy : BaseViewProxy, IMessageHandler
{
    private SocialView mSocialView;
    private BaseScriptView[] mRows;
    private List<PsFriendInfo> mFriends = new List<PsFriendInfo>();
    private SiLiaoInfoMsg mChatMsg = new SiLiaoInfoMsg();

    public override void OnInit(GameObject obj)
    {
        mView = new SocialView(obj);
        mSocialView = mView as SocialView;
        float scale = UIManager.Instance.GetScalePre();
        // The background is sized to the screen in UI units by multiplying pixels by the UI scale.
        mSocialView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mSocialView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        Transform grid = mSocialView._grid.transform;
        // One row wrapper per grid child; the number of children is how many friends can show at
        // once.
        mRows = new BaseScriptView[grid.childCount];
        for (int i = 0; i < mRows.Length; i++)
        {
            mRows[i] = new BaseScriptView(grid.GetChild(i).gameObject);
            // Every row shares the same three handlers; RowFriend works out which row was tapped
            // by comparing the button object.
            UIEventListener.Get(Row(i, "_info")).onClick += OnClickInfo;
            UIEventListener.Get(Row(i, "_chat")).onClick += OnClickChat;
            UIEventListener.Get(Row(i, "_del")).onClick += OnClickDel;
        }
        UIEventListener.Get(mSocialView._exit).onClick += OnClickExit;
        UIEventListener.Get(mSocialView._addBtn).onClick += OnClickAdd;
        OnOpen();
    }

    private GameObject Row(int i, string name)
    {
        return mRows[i]._viewSkin.GetSingleProperty(name) as GameObject;
    }

    /// <summary>The friend of the row whose button name was tapped.</summary>
    private PsFriendInfo RowFriend(GameObject go, string name)
    {
        for (int i = 0; i < mRows.Length; i++)
        {
            if (Row(i, name) == go)
            {
                // Row i stands for mFriends[i] because ShowFriends fills the rows in list order.
                return mFriends[i];
            }
        }
        return null;
    }

    private void OnClickInfo(GameObject go)
    {
        EveryInfoPanelProxy.Instance.SetData(RowFriend(go, "_info").roleId);
    }

    private void OnClickChat(GameObject go)
    {
        OpenChat(RowFriend(go, "_chat"));
    }

    private void OnClickDel(GameObject go)
    {
        Delete(RowFriend(go, "_del"));
    }

    private UILabel RowLab(int i, string name)
    {
        return mRows[i]._viewSkin.GetSingleProperty(name) as UILabel;
    }

    public override void OnOpen()
    {
        // Handlers are registered before the list is requested, so the reply is caught.
        RegistMessageHandler();
        Refresh();
        base.OnOpen();
    }

    private void Refresh()
    {
        // The reply arrives as message 1582 and is handled in HandleMessage.
        Singleton<NetMessageSendManager>.Instance.SendFriendFocusList(false, 0, 19);
    }

    private void ShowFriends()
    {
        for (int i = 0; i < mRows.Length; i++)
        {
            // Rows beyond the number of friends are hidden, so stale rows never show.
            bool show = i < mFriends.Count;
            mRows[i].gameObject.SetActive(show);
            if (!show)
            {
                continue;
            }
            PsFriendInfo friend = mFriends[i];
            RowLab(i, "_name").text = friend.name;
            // Online and fighting have their own labels; every other state shows as offline.
            if (friend.state == PsStateType.STATE_ONLINE)
            {
                RowLab(i, "_state").text = TextData.OnLine;
            }
            else if (friend.state == PsStateType.STATE_FIGHTING)
            {
                RowLab(i, "_state").text = TextData.Fighting;
            }
            else
            {
                RowLab(i, "_state").text = TextData.OffLine;
            }
        }
        // Shows the size of the received list, which can exceed the number of rows.
        mSocialView._countLab.text = mFriends.Count.ToString();
        mSocialView._grid.Reposition();
    }

    private void OpenChat(PsFriendInfo friend)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The chat message is kept in a field because the chat screen loads later and gets it in
        // OnChatLoaded.
        mChatMsg.type = 2;
        mChatMsg.friendInfo = friend;
        mChatMsg.roleInfo = null;
        SingletonExtendMono<UIManager>.Instance.ShowUI<ChatProxy>(UI_SkinID.UI_Chat, UIAnchorType.Center, false, true, OnChatLoaded);
    }

    private void OnChatLoaded(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(mChatMsg);
    }

    private void Delete(PsFriendInfo friend)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<NetMessageSendManager>.Instance.SendFriendDelete(Singleton<PlayerInfoManager>.Instance.RoleId, friend.roleId);
        // The friend leaves the local list at once, without waiting for a server reply, and the
        // rows are redrawn.
        mFriends.Remove(friend);
        ShowFriends();
    }

    private void OnClickAdd(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        string id = mSocialView._searchInput.value;
        // An empty id and the player's own id each show a tip instead of sending.
        if (string.IsNullOrEmpty(id))
        {
            TipsProxy.Instance.SetData(TextData.SearchQue1);
            return;
        }
        if (id == Singleton<PlayerInfoManager>.Instance.RoleId)
        {
            TipsProxy.Instance.SetData(TextData.SearchQue2);
            return;
        }
        List<string> ids = new List<string>();
        ids.Add(id);
        Singleton<NetMessageSendManager>.Instance.SendAddFriends(Singleton<PlayerInfoManager>.Instance.RoleId, ids);
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1582, this);
        CommunicationCenter.Instance.RegistMessageHandler(1562, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1582, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1562, this);
    }

    public void HandleMessage(object message, int id)
    {
        // A 1582 message replaces the whole list; any other id reaching here is handled as the
        // 1562 add reply.
        if (id == 1582)
        {
            mFriends.Clear();
            mFriends.AddRange((message as GcFriendMyFocus).focuses);
            ShowFriends();
            return;
        }
        // Codes 0 to 3 each have their own tip; any other code shows the no-player tip.
        int error = (message as GcFriendAdd).errorCode;
        if (error == 0)
        {
            TipsProxy.Instance.SetData(TextData.AddSucessful);
        }
        else if (error == 1)
        {
            TipsProxy.Instance.SetData(TextData.OneKeyGZ);
        }
        else if (error == 2)
        {
            TipsProxy.Instance.SetData(TextData.AddError1);
        }
        else if (error == 3)
        {
            TipsProxy.Instance.SetData(TextData.AddError2);
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.NoPlayer);
        }
        // After any add result the input is cleared and the list is requested again.
        mSocialView._searchInput.value = string.Empty;
        Refresh();
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SocialPanel);
    }

    public override void OnClose()
    {
        UnRegistMessageHandler();
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Going through OnClose unregisters the message handlers before the view is torn down.
        OnClose();
        base.OnDestroy();
        mSocialView = null;
    }
}
