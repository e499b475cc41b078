/*
 * Binds one season grade award row's skin widgets by name: its sprites and labels, three icon
 * sprites each with a count label, and its panel.
 */
using UnityEngine;

public class SeasonGradeAwardPreView : BaseScriptView
{
	public UISprite _this;

	public GameObject _now;

	public UISprite _grade;

	public UISprite _iconleft;

	public UILabel _iconleftnum;

	public UISprite _iconright;

	public UILabel _iconrightnum;

	public UILabel _gradelab;

	public UISprite _iconmid;

	public UILabel _iconmidnum;

	public UIPanel _pabel;

	/// <summary>
	/// All lookups use as casts, so a missing property leaves its field null.
	/// </summary>
	public SeasonGradeAwardPreView(GameObject viewObj)
		: base(viewObj)
	{
		_this = (this._viewSkin.GetSingleProperty("_this") as UISprite);
		_now = (this._viewSkin.GetSingleProperty("_now") as GameObject);
		_grade = (this._viewSkin.GetSingleProperty("_grade") as UISprite);
		_iconleft = (this._viewSkin.GetSingleProperty("_iconleft") as UISprite);
		_iconleftnum = (this._viewSkin.GetSingleProperty("_iconleftnum") as UILabel);
		_iconright = (this._viewSkin.GetSingleProperty("_iconright") as UISprite);
		_iconrightnum = (this._viewSkin.GetSingleProperty("_iconrightnum") as UILabel);
		_gradelab = (this._viewSkin.GetSingleProperty("_gradelab") as UILabel);
		_iconmid = (this._viewSkin.GetSingleProperty("_iconmid") as UISprite);
		_iconmidnum = (this._viewSkin.GetSingleProperty("_iconmidnum") as UILabel);
		_pabel = (this._viewSkin.GetSingleProperty("_pabel") as UIPanel);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
