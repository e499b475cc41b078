using FrameBase;
using Protocol;

/// <summary>
/// Takes the role-create answer (1002, GcRoleCreate): keeps the role's id in GameConfig, which the
/// menu and the name screen send and compare, and hands the answer on to the login screen as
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
            GameConfig.roleId = (message as GcRoleCreate).roleInfo.roleId;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_LoginSucessful, message);
        }
    }
}
