/*
 * Implements the message-handler and UI-data interfaces with empty bodies, so registering or
 * handling messages does nothing.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class SiLiaoChatPreViewData : IMessageHandler, IUIData
{
    public SiLiaoChatPreViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }
}
