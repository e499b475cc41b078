/*
 * Holds the private chat panel's widgets, each fetched by name from the view skin in the
 * constructor, and a data class that listens for one network message. While registered,
 * SiLaioPanelViewData receives chat room creation results. For personal rooms it broadcasts the
 * room ID as a game event, and it ignores every other room type. Registering and unregistering use
 * the same message ID, so the second call undoes the first.
 */
using UnityEngine;
using FrameBase;

public class SiLaioPanelView : BaseScriptView
{

	public UIScrollView _scrollViewList;
	public UIGrid _gridList;
	public UIScrollView _scrollViewContent;
	public UIGrid _gridContent;
	public UIInput _input;
	public GameObject _sendBtn;
	public Transform _ChatPreContainer;
	public GameObject _VoiceBtn;
	public GameObject _box;
	public GameObject _voiceBG;
	public GameObject _FriendItem;
	public SiLiaoWrap _contentwrap;
	public UIPanel _thisSvpanel;

    public GameObject _facebtn;
	
	public SiLaioPanelView(GameObject viewObj):base(viewObj)
	{ 
		// If a property has a different type, the as cast leaves that field null instead of
		// throwing.
		_scrollViewList = _viewSkin.GetSingleProperty("_scrollViewList") as UIScrollView;
		_gridList = _viewSkin.GetSingleProperty("_gridList") as UIGrid;
		_scrollViewContent = _viewSkin.GetSingleProperty("_scrollViewContent") as UIScrollView;
		_gridContent = _viewSkin.GetSingleProperty("_gridContent") as UIGrid;
		_input =  _viewSkin.GetSingleProperty("_input") as UIInput;
		_sendBtn = _viewSkin.GetSingleProperty("_sendBtn") as GameObject;
		_ChatPreContainer = _viewSkin.GetSingleProperty("_ChatPreContainer") as Transform;
		_VoiceBtn = _viewSkin.GetSingleProperty ("_VoiceBtn") as GameObject;
		_box = _viewSkin.GetSingleProperty("_box") as GameObject;
		_voiceBG = _viewSkin.GetSingleProperty("_voiceBG") as GameObject;
		_FriendItem = _viewSkin.GetSingleProperty("_FriendItem") as GameObject;
		_contentwrap = _viewSkin.GetSingleProperty("_contentwrap") as SiLiaoWrap;
		_thisSvpanel = _viewSkin.GetSingleProperty("_thisSvpanel") as UIPanel;
        _facebtn = _viewSkin.GetSingleProperty("_facebtn") as GameObject;

    }
	
	public override void Dispose()
	{
		base.Dispose ();
	}
} 

public class SiLaioPanelViewData : FrameBase.IMessageHandler, FrameBase.IUIData
{

	public SiLaioPanelViewData() 
	{
	}

	public void RegistMessageHandler()
	{
		CommunicationCenter.Instance.RegistMessageHandler((int)MsgID2.MsgIDChatRoomCreateGC, this);
	
	}

	public void UnRegistMessageHandler()
	{
		CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgID2.MsgIDChatRoomCreateGC, this);

	}


	public void HandleMessage(object message, int id)
	{
		switch (id)
		{
		case (int)MsgID2.MsgIDChatRoomCreateGC:
		{
				// This case runs only for the creation message ID registered above, and the
				// message is cast to the room creation type.
				var tempre =message as Protocol.GcChatRoomCreate;
				
				if(tempre.room.type == Protocol.PsChatRoomType.CHAT_PERSONAL)
				{
					// Listeners to Action_TransmitRoomID receive the new personal room's ID.
					EventManager.Instance.DispachEvent(GameEventDefine.Action_TransmitRoomID,tempre.room.id);
					
				}
				

			}
				break;
		}
	}


}
