/// <summary>
/// Looks up the slot's root object, empty placeholder and texture widget by name from the view
/// skin; a wrongly typed entry leaves its field null through the as cast.
/// </summary>
public class PicturePreView : BaseScriptView
{
    public UnityEngine.GameObject _this;
    public UnityEngine.GameObject _no;
    public UITexture _texture;

    public PicturePreView(UnityEngine.GameObject viewObj) :
        base(viewObj)
    {
        _this = _viewSkin.GetSingleProperty("_this") as UnityEngine.GameObject;
        _no = _viewSkin.GetSingleProperty("_no") as UnityEngine.GameObject;
        _texture = _viewSkin.GetSingleProperty("_texture") as UITexture;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
