/*
 * Settings screen message handler whose three interface methods are empty, so it handles nothing.
 */
using FrameBase;

public class SetGameViewData : IMessageHandler, IUIData
{
    public SetGameViewData()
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
