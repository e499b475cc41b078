/*
 * Forwards server messages to the screen as events: the box list (1704) goes out as
 * Action_ReceiveBox and a box's rewards (1706) as Action_ReceiveAward, each carrying the message
 * object as it came. The two ids are registered and unregistered together.
 */
using FrameBase;

/// <summary>
/// Passes the weekly box list (1704) and a box's rewards (1706) on to the screen as events.
/// </summary>
public class EveryWeekBoxViewData : IMessageHandler, IUIData
{
    private const int BoxListId = 1704;
    private const int BoxRewardId = 1706;

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(BoxListId, this);
        CommunicationCenter.Instance.RegistMessageHandler(BoxRewardId, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(BoxListId, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(BoxRewardId, this);
    }

    public void HandleMessage(object message, int id)
    {
        // Any other id is ignored.
        if (id == BoxListId)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveBox, message);
        }
        else if (id == BoxRewardId)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveAward, message);
        }
    }
}
