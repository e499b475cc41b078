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
        mSocialView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mSocialView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        Transform grid = mSocialView._grid.transform;
        mRows = new BaseScriptView[grid.childCount];
        for (int i = 0; i < mRows.Length; i++)
        {
            int index = i;
            mRows[i] = new BaseScriptView(grid.GetChild(i).gameObject);
            UIEventListener.Get(Row(i, "_info")).onClick += delegate { EveryInfoPanelProxy.Instance.SetData(mFriends[index].roleId); };
            UIEventListener.Get(Row(i, "_chat")).onClick += delegate { OpenChat(mFriends[index]); };
            UIEventListener.Get(Row(i, "_del")).onClick += delegate { Delete(mFriends[index]); };
        }
        UIEventListener.Get(mSocialView._exit).onClick += OnClickExit;
        UIEventListener.Get(mSocialView._addBtn).onClick += OnClickAdd;
        OnOpen();
    }

    private GameObject Row(int i, string name)
    {
        return mRows[i]._viewSkin.GetSingleProperty(name) as GameObject;
    }

    private UILabel RowLab(int i, string name)
    {
        return mRows[i]._viewSkin.GetSingleProperty(name) as UILabel;
    }

    public override void OnOpen()
    {
        RegistMessageHandler();
        Refresh();
        base.OnOpen();
    }

    private void Refresh()
    {
        Singleton<NetMessageSendManager>.Instance.SendFriendFocusList(false, 0, 19);
    }

    private void ShowFriends()
    {
        for (int i = 0; i < mRows.Length; i++)
        {
            bool show = i < mFriends.Count;
            mRows[i].gameObject.SetActive(show);
            if (!show) continue;
            PsFriendInfo friend = mFriends[i];
            RowLab(i, "_name").text = friend.name;
            RowLab(i, "_state").text = friend.state == PsStateType.STATE_ONLINE ? TextData.OnLine
                : friend.state == PsStateType.STATE_FIGHTING ? TextData.Fighting : TextData.OffLine;
        }
        mSocialView._countLab.text = mFriends.Count.ToString();
        mSocialView._grid.Reposition();
    }

    private void OpenChat(PsFriendInfo friend)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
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
        mFriends.Remove(friend);
        ShowFriends();
    }

    private void OnClickAdd(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        string id = mSocialView._searchInput.value;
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
        Singleton<NetMessageSendManager>.Instance.SendAddFriends(Singleton<PlayerInfoManager>.Instance.RoleId, new List<string> { id });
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
        if (id == 1582)
        {
            mFriends.Clear();
            mFriends.AddRange((message as GcFriendMyFocus).focuses);
            ShowFriends();
            return;
        }
        int error = (message as GcFriendAdd).errorCode;
        TipsProxy.Instance.SetData(error == 0 ? TextData.AddSucessful : error == 1 ? TextData.OneKeyGZ
            : error == 2 ? TextData.AddError1 : error == 3 ? TextData.AddError2 : TextData.NoPlayer);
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
        OnClose();
        base.OnDestroy();
        mSocialView = null;
    }
}
