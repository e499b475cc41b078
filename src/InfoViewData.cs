/*
 * Implements the message-handler and UI-data interfaces with empty members, so it handles no
 * messages.
 */
using UnityEngine;
using Communication;

public class InfoViewData : IMessageHandler ,IUIData 
{
	public InfoViewData()
	{
	}
	public void RegistMessageHandler ()
	{
	}

	public void UnRegistMessageHandler ()
	{
	}

	public void HandleMessage (object message, int id)
	{
	}
}
