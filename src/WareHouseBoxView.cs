/*
 * Binds the warehouse window's widgets by name. The constructor looks up each field with
 * _viewSkin.GetSingleProperty and casts it with `as`. A missing name or the wrong widget type
 * therefore leaves that field null rather than throwing. WareHouseBoxProxy reads these fields for
 * the eight slot roots, the three key icons with their counts, the slide and fade tweens, the
 * background and the diamond display.
 */
using UnityEngine;

public class WareHouseBoxView : BaseScriptView
{
	public UILabel _key1value;

	public UILabel _key2value;

	public UILabel _key3value;

	public UISprite _key1;

	public UISprite _key2;

	public UISprite _key3;

	public GameObject _exitw;

	/// <summary>
	/// Slot roots 0 to 7, one for each entry of WareHouseBoxProxy's slot array.
	/// </summary>
	public GameObject _item0;

	public GameObject _item1;

	public GameObject _item2;

	public GameObject _item3;

	public GameObject _item4;

	public GameObject _item5;

	public GameObject _item6;

	public GameObject _item7;

	public TweenPosition _twenPos;

	public UITexture _bg;

	public TweenAlpha _bgtween;

	public UILabel _diamond;
    public GameObject _adddia;




	public WareHouseBoxView(GameObject viewObj) : base( viewObj)
	{
		// Each key string must match a property name in the skin exactly.
		_key1value = (_viewSkin.GetSingleProperty("_key1value") as UILabel);
		_key2value = (_viewSkin.GetSingleProperty("_key2value") as UILabel);
		_key3value = (_viewSkin.GetSingleProperty("_key3value") as UILabel);
		_key1 = (_viewSkin.GetSingleProperty("_key1") as UISprite);
		_key2 = (_viewSkin.GetSingleProperty("_key2") as UISprite);
		_key3 = (_viewSkin.GetSingleProperty("_key3") as UISprite);
		_exitw = (_viewSkin.GetSingleProperty("_exitw") as GameObject);
		_item0 = (_viewSkin.GetSingleProperty("_item0") as GameObject);
		_item1 = (_viewSkin.GetSingleProperty("_item1") as GameObject);
		_item2 = (_viewSkin.GetSingleProperty("_item2") as GameObject);
		_item3 = (_viewSkin.GetSingleProperty("_item3") as GameObject);
		_item4 = (_viewSkin.GetSingleProperty("_item4") as GameObject);
		_item5 = (_viewSkin.GetSingleProperty("_item5") as GameObject);
		_item6 = (_viewSkin.GetSingleProperty("_item6") as GameObject);
		_item7 = (_viewSkin.GetSingleProperty("_item7") as GameObject);
		_twenPos = (_viewSkin.GetSingleProperty("_twenPos") as TweenPosition);
		_bg = (_viewSkin.GetSingleProperty("_bg") as UITexture);
		_bgtween = (_viewSkin.GetSingleProperty("_bgtween") as TweenAlpha);
		_diamond = (_viewSkin.GetSingleProperty("_diamond") as UILabel);
        _adddia = (_viewSkin.GetSingleProperty("_adddia") as GameObject);
	}

    /// <summary>
    /// Adds nothing beyond the base disposal.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

    

}
