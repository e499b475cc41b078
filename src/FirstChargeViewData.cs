/*
 * Listens for server message 1062 and passes its payload on, as it is, as the
 * Action_ReceiveRechargeGet game event.
 */
using UnityEngine;
using FrameBase;

using System;
public class FirstChargeViewData : IMessageHandler, IUIData
{
    public FirstChargeViewData()
    {

    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1062, this);
    }

    /// <summary>
    /// Must use the same id as registration, so that this instance stops receiving 1062.
    /// </summary>
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1062, this);
    }

    public void HandleMessage(System.Object message, int id)
    {
        switch (id)
        {
            case 1062:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveRechargeGet, message);
                break;
        }
    }
}
