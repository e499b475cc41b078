/*
 * SetData records the wanted role id and asks the server for that role. HandleMessage accepts a
 * 1006 answer only for that id, clears the id so a repeated answer is ignored, keeps the role info
 * and opens the info popup; OnInfoLoaded then passes the info to the popup's proxy. OnInit
 * registers the handler and closes the view at once, so it listens while hidden.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Opens another role's information from a chat row: asks the server for the role (1005) and,
/// when its answer (1006) comes, shows the info screen with it.
/// </summary>
public class EveryInfoPanelProxy : BaseViewProxy, IMessageHandler
{
    public static EveryInfoPanelProxy Instance;
    private string mRoleId;
    private PsRoleInfo mInfo;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        RegistMessageHandler();
        Instance = this;
        OnClose();
    }

    public void SetData(string roleId)
    {
        mRoleId = roleId;
        Singleton<NetMessageSendManager>.Instance.SendRoleInfo(roleId);
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1006, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1006, this);
    }

    public void HandleMessage(object message, int id)
    {
        GcRoleInfo info = message as GcRoleInfo;
        // Answers for other roles, and answers that arrive with no request pending, are dropped.
        if (mRoleId == null || info.roleInfo.roleId != mRoleId)
        {
            return;
        }
        mRoleId = null;
        mInfo = info.roleInfo;
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<InfoProxy>(UI_SkinID.UI_Info, OnInfoLoaded);
    }

    private void OnInfoLoaded(UIInfo ui)
    {
        ui.m_ViewBaseProxy.OnInitData(mInfo);
    }

    public override void OnDestroy()
    {
        UnRegistMessageHandler();
        base.OnDestroy();
        Instance = null;
    }
}
