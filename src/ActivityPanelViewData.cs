/*
 * Bridges network message 1863 to the event system. While registered with CommunicationCenter,
 * each such message is re-dispatched unchanged as an Action_GetGoods event. Register and
 * unregister calls must be paired.
 */
using FrameBase;

public class ActivityPanelViewData : IMessageHandler, IUIData
{
    public ActivityPanelViewData()
    {
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1863, this);//获取活动物品信息
      
    }
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1863, this);
    }
    public void HandleMessage(object message, int id)
    {
        if (id == 1863)
        {
            EventManager.Instance.DispachEvent(GameEventDefine.Action_GetGoods, message);
        }
    }
}
