/*
 * Implements the message-handler and UI-data interfaces for the name tag with empty bodies, so it
 * registers and handles no messages.
 */
using Communication;
using FrameBase;
using UnityEngine;

public class FightNameItemViewData : IMessageHandler, IUIData
{
    public FightNameItemViewData()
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
