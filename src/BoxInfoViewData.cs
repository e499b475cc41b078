/*
 * Relays server message 1706 to the event system. After it is registered, each matching message is
 * dispatched as Action_ReceiveAward, and other ids are ignored.
 */
using FrameBase;

public class BoxInfoViewData : IMessageHandler, IUIData
{
    private const int RetGetBoxAwardId = 1706;

    public BoxInfoViewData()
    {
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(RetGetBoxAwardId, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(RetGetBoxAwardId, this);
    }

    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case RetGetBoxAwardId:
                // The raw message object is forwarded without being parsed.
                EventManager.Instance.DispachEvent(GameEventDefine.Action_ReceiveAward, message);
                break;

            default:
                break;
        }
    }
}
