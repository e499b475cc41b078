/*
 * Empty message handler and UI data; it registers nothing and ignores every message.
 */
using FrameBase;
using Protocol;

public class WareHouseBoxViewData : IMessageHandler, IUIData
{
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
