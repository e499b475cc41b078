/*
 * Binds the count label, scroll view and grid transform of the stat list skin by property name.
 */
using UnityEngine;

public class NewShowDataView : BaseScriptView
{
	public UILabel _Num;

	public UIScrollView _sv;

	public Transform _grid;

	public NewShowDataView(GameObject viewObj)
		: base(viewObj)
	{
		_Num = (this._viewSkin.GetSingleProperty("_Num") as UILabel);
		_sv = (this._viewSkin.GetSingleProperty("_sv") as UIScrollView);
		_grid = (this._viewSkin.GetSingleProperty("_grid") as Transform);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
