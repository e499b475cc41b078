using FrameBase;

/// <summary>
/// Hands the role-create answer (1002, GcRoleCreate) on to the login screen as
/// Action_LoginSucessful. Name answers (1008, 1010) go to ChangeNameViewData.
/// </summary>
public class LoginViewData : IMessageHandler, IUIData
{
    public LoginViewData()
    {
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1002, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1002, this);
    }

    public void HandleMessage(object message, int id)
    {
        if (id == 1002)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_LoginSucessful, message);
        }
    }
}
