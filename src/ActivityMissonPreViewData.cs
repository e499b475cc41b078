/*
 * Empty message handler and UI data for the mission row view. None of its hooks does anything.
 */
using FrameBase;

public class ActivityMissonPreViewData : IMessageHandler, IUIData
{
    public ActivityMissonPreViewData()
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
