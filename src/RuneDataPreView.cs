/*
 * Binds the preview's name and description labels from the skin by key. Its data class registers
 * no handlers and ignores all messages.
 */
using UnityEngine;

public class RuneDataPreView : BaseScriptView 
{
	public UILabel _name;
	public UILabel _des;
	public RuneDataPreView(GameObject viewObj)
		:base(viewObj)
	{
		_name = _viewSkin.GetSingleProperty("_name") as UILabel;
		_des = _viewSkin.GetSingleProperty("_des") as UILabel;
	}
	
	public override void Dispose()
	{
		base.Dispose();
	}
	
}


public class RuneDataPreViewData:IMessageHandler , IUIData
{
	public RuneDataPreViewData(){}
	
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
