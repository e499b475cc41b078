/*
 * Implements the message-handler and UI-data interfaces with empty bodies, so registering or
 * handling a message does nothing.
 */
using UnityEngine;
using Communication;
using FrameBase;

public class FightEatViewData : IMessageHandler, IUIData
{
    public FightEatViewData()
    {}
    public void RegistMessageHandler()
    { }
    public void UnRegistMessageHandler()
    {}
    public void HandleMessage(object message, int id)
    {}
}
