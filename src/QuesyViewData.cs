using FrameBase;

/// <summary>
/// The daily tasks' answers come through SignInViewData, whose screen holds them.
/// </summary>
public class QuesyViewData : IMessageHandler, IUIData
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
