/*
 * Message handler and UI data object for the buff panel, whose registration and handling methods
 * all do nothing.
 */
using UnityEngine;
using FrameBase;

public class BuffPanelViewData : IMessageHandler, IUIData
{
    public BuffPanelViewData()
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
