/*
 * Turns two server message ids into local effects. 1810 carries chat messages, which are
 * re-dispatched as game events by room type. 1562 carries friend-add replies, which show a tip
 * chosen by error code. RegistMessageHandler and UnRegistMessageHandler cover the same two ids.
 */
using FrameBase;
using Protocol;

public class ChatViewData : IMessageHandler, IUIData
{
	public ChatViewData()
	{
	}

	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler(1810, this);
		CommunicationCenter.Instance.RegistMessageHandler(1562, this);
	}

	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler(1810, this);
		CommunicationCenter.Instance.UnRegistMessageHandler(1562, this);
	}

	public void HandleMessage(object message, int id)
	{
		if (id == 1810)
		{
			GcChatMessageReceive gcChatMessageReceive = message as GcChatMessageReceive;
			// Rooms other than world and personal are dropped without an event.
			if (gcChatMessageReceive.type == PsChatRoomType.CHAT_WORLD)
			{
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_WordChat2, gcChatMessageReceive);
			}
			else if (gcChatMessageReceive.type == PsChatRoomType.CHAT_PERSONAL)
			{
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitSiLiaoContent, gcChatMessageReceive);
			}
		}
		else if (id == 1562)
		{
			GcFriendAdd gcFriendAdd = message as GcFriendAdd;
			// Only codes 1, 2 and 3 show a tip; any other code passes silently.
			if (gcFriendAdd.errorCode == 1)
			{
				TipsProxy.Instance.SetData(TextData.OneKeyGZ);
			}
			else if (gcFriendAdd.errorCode == 2)
			{
				TipsProxy.Instance.SetData(TextData.GZQues1);
			}
			else if (gcFriendAdd.errorCode == 3)
			{
				TipsProxy.Instance.SetData(TextData.GZQues2);
			}
		}
	}
}
