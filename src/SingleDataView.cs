/*
 * Binds the name and value labels of one stat row by property name; a missing label stays null.
 */
using UnityEngine;

public class SingleDataView : BaseScriptView
{
	public UILabel _name;

	public UILabel _value;

	public SingleDataView(GameObject viewObj)
		: base(viewObj)
	{
		_name = (this._viewSkin.GetSingleProperty("_name") as UILabel);
		_value = (this._viewSkin.GetSingleProperty("_value") as UILabel);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
