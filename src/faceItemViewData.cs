/// <summary>
/// Empty handler for face items: registers nothing and ignores all messages.
/// </summary>
public class faceItemViewData : IMessageHandler, IUIData
{
	public faceItemViewData()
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
