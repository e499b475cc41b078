/*
 * Binds the rune screen's skin widgets by name. These are the background, exit and tab buttons,
 * the two tab content roots, the panel whose depth the sub-panels copy, and the diamond and
 * essence labels with their add buttons.
 */
using UnityEngine;

public class RunePanelView : BaseScriptView
{
	public UITexture _bg;

	public GameObject _Exit;

	public UISprite _FabricationBtn;

	public UISprite _MakeBtn;

	public GameObject _FabricationBG;

	public GameObject _MakeBG;

	public UIPanel _Panel;

	public UILabel _Rmb;

	public GameObject _AddRmb;

	public UILabel _essence;

	public GameObject _AddEssence;

	/// <summary>
	/// Each field uses an as cast, so a missing or differently typed property leaves it null.
	/// </summary>
	public RunePanelView(GameObject viewObj)
		: base(viewObj)
	{
		_bg = (this._viewSkin.GetSingleProperty("_bg") as UITexture);
		_Exit = (this._viewSkin.GetSingleProperty("_Exit") as GameObject);
		_FabricationBtn = (this._viewSkin.GetSingleProperty("_FabricationBtn") as UISprite);
		_MakeBtn = (this._viewSkin.GetSingleProperty("_MakeBtn") as UISprite);
		_FabricationBG = (this._viewSkin.GetSingleProperty("_FabricationBG") as GameObject);
		_MakeBG = (this._viewSkin.GetSingleProperty("_MakeBG") as GameObject);
		_Panel = (this._viewSkin.GetSingleProperty("_Panel") as UIPanel);
		_Rmb = (this._viewSkin.GetSingleProperty("_Rmb") as UILabel);
		_AddRmb = (this._viewSkin.GetSingleProperty("_AddRmb") as GameObject);
		_essence = (this._viewSkin.GetSingleProperty("_essence") as UILabel);
		_AddEssence = (this._viewSkin.GetSingleProperty("_AddEssence") as GameObject);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
