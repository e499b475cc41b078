/*
 * Empty message handler and UI data for the reward slot view. It registers for no messages.
 */
using FrameBase;

public class ActivityGoodPreViewData : IMessageHandler, IUIData
{
    public ActivityGoodPreViewData()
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
