/*
 * Bridges server message 1062 to the game event system, re-dispatching the message as
 * Action_ReceiveRechargeGet.
 */
using UnityEngine;
using FrameBase;

public class AllCardViewData : IMessageHandler, IUIData
{
    public AllCardViewData()
    {

    }


    public void RegistMessageHandler()
    {
        // Register and unregister use the same id and instance, so they must be called in pairs.
        CommunicationCenter.Instance.RegistMessageHandler(1062, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1062, this);
    }

    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case 1062:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveRechargeGet, message);
                break;
        }
    }
}
