/*
 * Message handler for the season screen whose register, unregister and handle methods all do
 * nothing.
 */
using FrameBase;

public class SeasonPanelViewData : IMessageHandler, IUIData
{
    public SeasonPanelViewData()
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
