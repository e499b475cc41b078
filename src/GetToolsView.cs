/*
 * Finds the tool notice's animator, name label and icon sprite on the skin by key. Each is null if
 * the key is missing or has a different type.
 */
using UnityEngine;

public class GetToolsView : BaseScriptView
{
    public Animator _Animator;

    public UILabel _Label;

    public UISprite _Icon;

    public GetToolsView(GameObject viewObj) : base(viewObj)
    {
        this._Animator = (this._viewSkin.GetSingleProperty("_Animator") as Animator);
        this._Label = (this._viewSkin.GetSingleProperty("_Label") as UILabel);
        this._Icon = (this._viewSkin.GetSingleProperty("_Icon") as UISprite);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
