/*
 * The constructor looks up the chat preview's name label, content label, voice object, channel
 * sprite and face sprite by name in the view skin. The paired data class implements the message
 * handler and UI data interfaces with empty bodies, so it registers for no messages and handles
 * none.
 */
using UnityEngine;
using FrameBase;

public class MenuChatPreView : BaseScriptView
{
	public UILabel NameLab;
	public UILabel ContentLab;
	public GameObject Voice;
	public UISprite _sprite;
	public UISprite _face;

	public MenuChatPreView(GameObject viewObj):base(viewObj)
	{
		NameLab = _viewSkin.GetSingleProperty("NameLab") as UILabel;
		ContentLab =_viewSkin.GetSingleProperty("ContentLab") as UILabel;
		Voice = _viewSkin.GetSingleProperty ("Voice") as GameObject;
		_sprite = _viewSkin.GetSingleProperty ("_sprite") as UISprite;
		_face = _viewSkin.GetSingleProperty ("_face") as UISprite;
		
	}
	
	public override void Dispose()
	{
		base.Dispose ();
	}
}

public class MenuChatPreViewData: FrameBase.IMessageHandler, FrameBase.IUIData
{

	public MenuChatPreViewData() 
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
