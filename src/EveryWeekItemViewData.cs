/*
 * Message handler and UI data object for a list row, whose registration and handling methods all
 * do nothing.
 */
using UnityEngine;
using FrameBase;

public class EveryWeekItemViewData : IMessageHandler, IUIData
{
    public EveryWeekItemViewData()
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
