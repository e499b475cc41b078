/*
 * Turns two server replies into game events without reading them. The message object is forwarded
 * unchanged to whoever listens for the matching event.
 */
using FrameBase;

/// <summary>
/// Passes the buy (1604) and sell (1612) replies on as the events RuneProxy listens for.
/// </summary>
public class RuneViewData : IMessageHandler, IUIData
{
    /// <summary>
    /// Both ids must be registered before replies arrive, and UnRegistMessageHandler removes the
    /// same two ids.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1604, this);
        CommunicationCenter.Instance.RegistMessageHandler(1612, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1604, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1612, this);
    }

    public void HandleMessage(object message, int id)
    {
        if (id == 1604)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RuneGetRune, message);
        }
        else if (id == 1612)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RuneSellRune, message);
        }
    }
}
