/*
 * Binds the widgets of one rune-page row from the skin by key: the mode name, the current-page
 * label, the dropdown toggle, its background, and four entry sprites with their labels.
 */
using UnityEngine;

public class RuneDeployItemView : BaseScriptView 
{
	public UILabel _name;
	public UILabel _slect;
	/// <summary>
	/// Clicking this object opens and closes the dropdown.
	/// </summary>
	public GameObject _Xl;
	public UISprite _XlBG;

	/// <summary>
	/// The four entry sprites hold the highlight state. The proxy indexes them 0 to 3.
	/// </summary>
	public UISprite _slect1;
	public UISprite _slect2;
	public UISprite _slect3;
	public UISprite _slect4;

	/// <summary>
	/// Text labels of the four entries, in the same order as the sprites.
	/// </summary>
	public UILabel _slect1Lab;
	public UILabel _slect2Lab;
	public UILabel _slect3Lab;
	public UILabel _slect4Lab;
	
	public RuneDeployItemView(GameObject viewObj)
		:base(viewObj)
	{
		_name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_slect  = _viewSkin.GetSingleProperty("_slect") as UILabel;
		_Xl = _viewSkin.GetSingleProperty("_Xl") as GameObject;
		_XlBG = _viewSkin.GetSingleProperty("_XlBG") as UISprite;

		_slect1 = _viewSkin.GetSingleProperty("_slect1") as UISprite;
		_slect2 = _viewSkin.GetSingleProperty("_slect2") as UISprite;
		_slect3 = _viewSkin.GetSingleProperty("_slect3") as UISprite;
		_slect4 = _viewSkin.GetSingleProperty("_slect4") as UISprite;
		
		_slect1Lab = _viewSkin.GetSingleProperty("_slect1Lab") as UILabel;
		_slect2Lab = _viewSkin.GetSingleProperty("_slect2Lab") as UILabel;
		_slect3Lab = _viewSkin.GetSingleProperty("_slect3Lab") as UILabel;
		_slect4Lab = _viewSkin.GetSingleProperty("_slect4Lab") as UILabel;
	}
	
	public override void Dispose()
	{
		base.Dispose();
	}
	
}


/// <summary>
/// Registers no handlers and ignores all messages.
/// </summary>
public class RuneDeployItemViewData:IMessageHandler , IUIData
{
	public RuneDeployItemViewData(){}
	
	public void RegistMessageHandler()
	{
	}
	
	public void UnRegistMessageHandler()
	{
	}
	
	public void HandleMessage(object message , int id)
	{
	}
}
