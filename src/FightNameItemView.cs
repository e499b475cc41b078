/*
 * Finds the name tag's six widgets on the skin by key. Each `as` cast yields null if the entry is
 * missing or of a different type.
 */
using UnityEngine;

public class FightNameItemView : BaseScriptView
{
    public UILabel _name;

    public UISprite _bar;

    public UILabel _hp;

    /// <summary>
    /// Container for the HP label and bar; the proxy shows it in place of the sex icon.
    /// </summary>
    public GameObject _snakeInfo;

    public UISprite _sex;

    public UILabel _local;

    public FightNameItemView(GameObject viewObj) : base(viewObj)
    {
        this._name = (this._viewSkin.GetSingleProperty("_name") as UILabel);
        this._bar = (this._viewSkin.GetSingleProperty("_bar") as UISprite);
        this._hp = (this._viewSkin.GetSingleProperty("_hp") as UILabel);
        this._snakeInfo = (this._viewSkin.GetSingleProperty("_snakeInfo") as GameObject);
        this._sex = (this._viewSkin.GetSingleProperty("_sex") as UISprite);
        this._local = (this._viewSkin.GetSingleProperty("_local") as UILabel);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
