/*
 * Empty message handler and UI data for the activity button view. Registration and handling do
 * nothing.
 */
using FrameBase;

public class ActivityBtnViewData : IMessageHandler, IUIData
{
    public ActivityBtnViewData()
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
