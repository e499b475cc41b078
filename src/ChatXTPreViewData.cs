/*
 * Fills the message-handler and UI-data interfaces with empty bodies, so it registers and handles
 * nothing.
 */
using UnityEngine; 
using FrameBase;

public class ChatXTPreViewData : IMessageHandler, IUIData
{
	public ChatXTPreViewData()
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
