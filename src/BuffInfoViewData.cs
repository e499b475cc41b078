/*
 * Message handler and UI data object for the buff info view, whose registration and handling
 * methods all do nothing.
 */
using UnityEngine;
using FrameBase;

public class BuffInfoViewData : IMessageHandler, IUIData
{
    public BuffInfoViewData()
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
