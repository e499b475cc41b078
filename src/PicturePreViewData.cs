/// <summary>
/// Message handler for the photo slot view that registers no ids and ignores every message.
/// </summary>
public class PicturePreViewData : IMessageHandler, IUIData
{
    public PicturePreViewData()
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
