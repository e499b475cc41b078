/*
 * Looks up a team chat preview row's name label, content label, emotion sprite and voice object by
 * name in the view skin, for TeamChatPreProxy to fill.
 */
using UnityEngine;

public class TeamChatPreView : BaseScriptView
{
	public UILabel _content;

	public UILabel _name;

	public GameObject _voice;

	public UISprite _face;

	public TeamChatPreView(GameObject viewObj) : base(viewObj)
	{
		this._content = (this._viewSkin.GetSingleProperty("_content") as UILabel);
		this._name = (this._viewSkin.GetSingleProperty("_name") as UILabel);
		this._voice = (this._viewSkin.GetSingleProperty("_voice") as GameObject);
		this._face = (this._viewSkin.GetSingleProperty("_face") as UISprite);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
