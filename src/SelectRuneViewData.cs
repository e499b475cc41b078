/*
 * Implements the message and UI-data interfaces with empty bodies, so every call does nothing.
 */
using Communication;
public class SelectRuneViewData : IMessageHandler,IUIData
{
    public SelectRuneViewData()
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
