using FrameBase;

/// <summary>
/// The loadout is sent without awaiting a reply, so this handles no messages.
/// </summary>
public class DeployRuneViewData : IMessageHandler, IUIData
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
