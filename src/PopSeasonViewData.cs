/*
 * Relays network message 1302 to EventManager as Action_SeasonRnak, so PopSeasonProxy.SetRankData
 * receives it while the handler is registered, from OnInit until OnClose.
 */
using UnityEngine;
using Communication;
using FrameBase;

public class PopSeasonViewData : IMessageHandler,IUIData
{
	public PopSeasonViewData()
	{

	}
	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler(1302, this);
	}

	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler(1302, this);
	}
	
	public void HandleMessage(object message, int id)
	{
		if (id == 1302)
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SeasonRnak, message);
		}
	}
}
