/*
 * Holds the rank board's eleven row objects and its settings button, each found on the skin by
 * key. FightRankProxy wraps _item0 through _item9 as the top-ten rows and _item10 as the player's
 * own row, so these keys must match that layout.
 */
using UnityEngine;

public class FightRankView : BaseScriptView
{
    public GameObject _item0;

    public GameObject _item1;

    public GameObject _item2;

    public GameObject _item3;

    public GameObject _item4;

    public GameObject _item5;

    public GameObject _item6;

    public GameObject _item7;

    public GameObject _item8;

    public GameObject _item9;

    /// <summary>
    /// The row FightRankProxy fills with the local player's snake and its 1-based rank.
    /// </summary>
    public GameObject _item10;

    /// <summary>
    /// Button whose click opens the settings pop-up UI.
    /// </summary>
    public GameObject Setting;

    public FightRankView(GameObject viewObj) : base(viewObj)
    {
        this._item0 = (this._viewSkin.GetSingleProperty("_item0") as GameObject);
        this._item1 = (this._viewSkin.GetSingleProperty("_item1") as GameObject);
        this._item2 = (this._viewSkin.GetSingleProperty("_item2") as GameObject);
        this._item3 = (this._viewSkin.GetSingleProperty("_item3") as GameObject);
        this._item4 = (this._viewSkin.GetSingleProperty("_item4") as GameObject);
        this._item5 = (this._viewSkin.GetSingleProperty("_item5") as GameObject);
        this._item6 = (this._viewSkin.GetSingleProperty("_item6") as GameObject);
        this._item7 = (this._viewSkin.GetSingleProperty("_item7") as GameObject);
        this._item8 = (this._viewSkin.GetSingleProperty("_item8") as GameObject);
        this._item9 = (this._viewSkin.GetSingleProperty("_item9") as GameObject);
        this._item10 = (this._viewSkin.GetSingleProperty("_item10") as GameObject);
        this.Setting = (this._viewSkin.GetSingleProperty("Setting") as GameObject);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
