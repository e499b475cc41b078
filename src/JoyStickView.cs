/*
 * Finds the joystick's ball, background, arrow and arrow sprite on the skin by key. JoyStickProxy
 * only holds this view, so code that reads these widgets lives in other classes.
 */
using UnityEngine;

public class JoyStickView : BaseScriptView
{
    public GameObject _ball;

    public GameObject _bg;

    public GameObject _arrow;

    public UISprite _arrowItem;

    public JoyStickView(GameObject viewObj) : base(viewObj)
    {
        this._ball = (this._viewSkin.GetSingleProperty("_ball") as GameObject);
        this._bg = (this._viewSkin.GetSingleProperty("_bg") as GameObject);
        this._arrow = (this._viewSkin.GetSingleProperty("_arrow") as GameObject);
        this._arrowItem = (this._viewSkin.GetSingleProperty("_arrowItem") as UISprite);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
