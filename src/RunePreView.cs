/*
 * Binds the widgets of one rune slot from the skin by key: the click background, rune icon, grade
 * sprite, lock sprite and lock label. Its data class registers no handlers and ignores all
 * messages.
 */
using UnityEngine;

public class RunePresView : BaseScriptView 
{
	public GameObject _bg;
	public UISprite _runespr;
	public UISprite _lv;
	public UISprite _close;
	public UILabel _closeLab;
	public RunePresView(GameObject viewObj)
		:base(viewObj)
	{
		_bg = _viewSkin.GetSingleProperty("_bg") as GameObject;
		_runespr = _viewSkin.GetSingleProperty("_runespr") as UISprite;
		_lv = _viewSkin.GetSingleProperty("_lv") as UISprite;
		_close = _viewSkin.GetSingleProperty("_close") as UISprite;
		_closeLab = _viewSkin.GetSingleProperty("_closeLab") as UILabel;
	}
	
	public override void Dispose()
	{
		base.Dispose();
	}
	
}


public class RunePresViewData:IMessageHandler , IUIData
{
	public RunePresViewData(){}
	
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
