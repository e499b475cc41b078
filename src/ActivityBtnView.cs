/*
 * Binds the _spr sprite, _lab label and _red object of an activity button view from its skin by
 * key. Dispose only defers to the base view.
 */
using UnityEngine;
using FrameBase;

public class ActivityBtnView : BaseScriptView
{
    public UISprite _spr;
    public UILabel _lab;
    public GameObject _red;
    public ActivityBtnView(GameObject viewObj) : base(viewObj)
	{
       _spr = _viewSkin.GetSingleProperty ("_spr") as UISprite;
       _lab = _viewSkin.GetSingleProperty ("_lab") as UILabel;
       _red = _viewSkin.GetSingleProperty ("_red") as GameObject;
	}
    

    public override void Dispose()
    {
        base.Dispose();
    }
}
