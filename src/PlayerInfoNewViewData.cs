/*
 * Routes six network message ids for the profile panel. Three are forwarded unchanged as game
 * events, one result is handed to the live PlayerInfoNewProxy, and two only log.
 * RegistMessageHandler and UnRegistMessageHandler must list the same ids so that no subscription
 * outlives the panel.
 */
using Protocol;
public class PlayerInfoNewViewData : IMessageHandler, IUIData
{
    public PlayerInfoNewViewData()
    {
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1006, this);
        CommunicationCenter.Instance.RegistMessageHandler(1016, this);
        CommunicationCenter.Instance.RegistMessageHandler(1304, this);
        CommunicationCenter.Instance.RegistMessageHandler(1878, this);
        CommunicationCenter.Instance.RegistMessageHandler(1874, this);
        CommunicationCenter.Instance.RegistMessageHandler(1876, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1006, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1016, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1304, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1878, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1874, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1876, this);
    }

    public void HandleMessage(object message, int id)
    {
        // Each id matches at most one branch, and ids not listed here are ignored.
        if(id==1006)//接收玩家信息
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveRoleInfo, message);
        }
        else if (id == 1016)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveSignChange, message);
        }
        else if (id == 1304)
        {
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveFlowerRank,message);
        }
        else if (id == 1878)//获取申请照片返回信息
        {
            // The as cast yields null for any other message type.
            GcGetPhoto gc = message as GcGetPhoto;
            // Skipped when no proxy is alive, so a reply that arrives after the panel is gone is
            // dropped.
            if (PlayerInfoNewProxy.Instance != null)
            {
                PlayerInfoNewProxy.Instance.FirstSetPhone(gc);
            }
        }
        else if (id == 1874)//保存成功
        {
            UnityEngine.Debug.Log("收到保存");
        }
        else if (id == 1876)//删除成功
        {
            UnityEngine.Debug.Log("收到删除");
        }

    }
}
