/*
 * All members are empty, so no message ids are registered and every message is ignored.
 */
using UnityEngine;

public class NewShowDataViewData : IMessageHandler, IUIData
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
