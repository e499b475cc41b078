using FrameBase;
using Protocol;

/// <summary>
/// Watches the login-day counts (1147): when the claimed count grows, the claim went through and
/// the screen shows the reward.
/// </summary>
public class LoginMoreDayViewData : IMessageHandler, IUIData
{
    private const int LoginRewardId = 1147;
    private int mGetTimes;

    public void RegistMessageHandler()
    {
        mGetTimes = GlobalMessageHandler.GetTimes;
        CommunicationCenter.Instance.RegistMessageHandler(LoginRewardId, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(LoginRewardId, this);
    }

    public void HandleMessage(object message, int id)
    {
        GcLoginReward reward = message as GcLoginReward;
        if (id != LoginRewardId || reward == null)
        {
            return;
        }
        bool claimed = reward.getTimes > mGetTimes;
        mGetTimes = reward.getTimes;
        if (claimed && LoginMoreDayProxy.Instance != null)
        {
            LoginMoreDayProxy.Instance.SuccessGetAward();
        }
    }
}
