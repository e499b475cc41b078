/*
 * Binds the plate's fill sprite, name label and numeric health label by exact key. A missing entry
 * leaves its field null.
 */
using UnityEngine;
public class TowerNameView : BaseScriptView
{
    public UISprite _hp;
    public UILabel _name;
    public UILabel _hpLabel;
    public TowerNameView(GameObject viewObj)
        : base(viewObj)
    {
        _hp = _viewSkin.GetSingleProperty("_hp") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _hpLabel = _viewSkin.GetSingleProperty("_hpLabel") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
