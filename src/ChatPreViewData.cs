/*
 * Meets the message-handler and UI-data interfaces with empty methods, registering and handling
 * nothing.
 */
using UnityEngine;

public class ChatPreViewData : IMessageHandler, IUIData
{
    public ChatPreViewData()
    {


    }
    public void RegistMessageHandler()
    {

    }
    public void UnRegistMessageHandler()
    {

    }
    public void HandleMessage(object message,int id)
    {

    }
}
