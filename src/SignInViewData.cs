/*
 * Listens for three server messages about sign-in rewards, daily activity and activity box
 * results, and re-raises each one as a game event through EventManager. The message object is
 * passed on as the event payload unchanged.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;
using Communication;
using Protocol;
using SDK;

public class SignInViewData : IMessageHandler, IUIData
{
    public SignInViewData() { }

    /// <summary>
    /// Must be paired with UnRegistMessageHandler, or this object keeps receiving the three
    /// messages.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler((int)MessageId.GcSignReward, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MessageId.GcRewardActivity, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)MessageId.GcActivityRewardResult, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MessageId.GcSignReward, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MessageId.GcRewardActivity, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MessageId.GcActivityRewardResult, this);
    }

    /// <summary>
    /// Ids other than the three registered ones fall through and are ignored.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case (int)MessageId.GcSignReward:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_receiveSignRwa, message);
                break;
            case (int)MessageId.GcRewardActivity:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveDayHyd, message);
                break;
            case (int)MessageId.GcActivityRewardResult:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveActivityBox, message);
                break;
            default:
                break;
        }
    }
}
