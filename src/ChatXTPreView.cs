/*
 * Wraps one XT row, taking its label and two sprites from the view skin by property name.
 */
using UnityEngine;
using FrameBase;

public class ChatXTPreView : BaseScriptView
{
	public UILabel _Lab;
	public UISprite _Spr1;
	public UISprite _Spr2;

	public ChatXTPreView(GameObject viewObj)
		: base(viewObj)
	{
		_Lab = _viewSkin.GetSingleProperty("_Lab") as UILabel;
		_Spr1 = _viewSkin.GetSingleProperty("_Spr1") as UISprite;
		_Spr2 = _viewSkin.GetSingleProperty("_Spr2") as UISprite;
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
