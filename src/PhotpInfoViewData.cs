using FrameBase;

/// <summary>
/// Handles no messages; the photo replies go through PlayerInfoNewViewData.
/// </summary>
public class PhotpInfoViewData : IMessageHandler, IUIData
{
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
