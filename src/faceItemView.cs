/*
 * Fetches the single UISprite named _this from the view skin, for faceItemProxy.
 */
using UnityEngine;

public class faceItemView : BaseScriptView
{
	public UISprite _this;

	public faceItemView(GameObject viewObj) : base(viewObj)
	{
		this._this = (this._viewSkin.GetSingleProperty("_this") as UISprite);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
