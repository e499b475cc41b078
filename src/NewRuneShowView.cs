/*
 * Binds the named widgets of one rune slot's skin to typed fields through GetSingleProperty. The
 * proxy uses them to toggle the lock, empty, icon and rank parts and the click highlight.
 */
using UnityEngine;

public class NewRuneShowView : BaseScriptView
{
	public GameObject _Click;

	public GameObject _LevelInfo;

	public UILabel _locklab;

	public UILabel _qianghua;

	public UISprite _lock;

	public UISprite _No;

	public UISprite _iconbg;

	public UISprite _icon;

	public UISprite _rank;

	public GameObject _anim;

	public GameObject _touming;

	/// <summary>
	/// Each lookup uses an as cast, so a missing property, or one of another type, leaves its field
	/// null instead of throwing.
	/// </summary>
	public NewRuneShowView(GameObject viewObj)
		: base(viewObj)
	{
		_Click = (this._viewSkin.GetSingleProperty("_Click") as GameObject);
		_LevelInfo = (this._viewSkin.GetSingleProperty("_LevelInfo") as GameObject);
		_locklab = (this._viewSkin.GetSingleProperty("_locklab") as UILabel);
		_qianghua = (this._viewSkin.GetSingleProperty("_qianghua") as UILabel);
		_lock = (this._viewSkin.GetSingleProperty("_lock") as UISprite);
		_No = (this._viewSkin.GetSingleProperty("_No") as UISprite);
		_iconbg = (this._viewSkin.GetSingleProperty("_iconbg") as UISprite);
		_icon = (this._viewSkin.GetSingleProperty("_icon") as UISprite);
		_rank = (this._viewSkin.GetSingleProperty("_rank") as UISprite);
		_anim = (this._viewSkin.GetSingleProperty("_anim") as GameObject);
		_touming = (this._viewSkin.GetSingleProperty("_touming") as GameObject);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
