/// <summary>
/// Empty handler for the team chat view: registers nothing and ignores every message.
/// </summary>
public class TeamChatViewData : IMessageHandler, IUIData
{
	public TeamChatViewData()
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
