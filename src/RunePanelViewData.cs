/*
 * Turns rune server messages into game events. It registers itself for six message ids, and
 * HandleMessage raises the matching event with the raw message as payload for listeners such as
 * RunePanelProxy.
 */
using FrameBase;
using UnityEngine;

public class RunePanelViewData : IMessageHandler, IUIData
{
	/// <summary>
	/// Must be paired with UnRegistMessageHandler over the same ids; RunePanelProxy calls both, on
	/// init and destroy.
	/// </summary>
	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler(1604, this);
		CommunicationCenter.Instance.RegistMessageHandler(1612, this);
		CommunicationCenter.Instance.RegistMessageHandler(1616, this);
		CommunicationCenter.Instance.RegistMessageHandler(1614, this);
		CommunicationCenter.Instance.RegistMessageHandler(1623, this);
		CommunicationCenter.Instance.RegistMessageHandler(1625, this);
	}

	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler(1604, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1612, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1616, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1614, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1623, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1625, this);
	}

	/// <summary>
	/// 1604 becomes the buy event and 1612 the sell event that RunePanelProxy handles; ids not
	/// listed raise nothing.
	/// </summary>
	public void HandleMessage(object message, int id)
	{
		switch (id)
		{
		case 1604:
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RuneGetRune, message);
			break;
		case 1612:
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RuneSellRune, message);
			break;
		case 1616:
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RunePosDeblock, message);
			break;
		case 1614:
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RunePos, message);
			break;
		case 1623:
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RunePage, message);
			break;
		case 1625:
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_RuneName, message);
			break;
		}
	}
}
