using UnityEngine;

/// <summary>
/// One thumbnail of the photo viewer: the photo or an empty mark, and a frame on the chosen one.
/// </summary>
public class PhotoinfoPreProxy : FrameBase.BaseViewProxy
{
    public int Local = -1;
    UITexture _texture;
    GameObject _no;
    GameObject _click;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        _texture = mView._viewSkin.GetSingleProperty("_texture") as UITexture;
        _no = mView._viewSkin.GetSingleProperty("_no") as GameObject;
        _click = mView._viewSkin.GetSingleProperty("_click") as GameObject;
        UIEventListener.Get(obj).onClick = OnClickThis;
    }

    public void SetLocal(int local)
    {
        Local = local;
    }

    /// <summary>
    /// A null texture shows the empty mark; state is the review state, shown by the viewer itself.
    /// </summary>
    public void SetData(Texture2D tex, string state)
    {
        _no.SetActive(tex == null);
        _texture.gameObject.SetActive(tex != null);
        _texture.mainTexture = tex;
    }

    public void SetClick(int local)
    {
        _click.SetActive(local == Local);
    }

    public void OnClickThis(GameObject go)
    {
        PhotpInfoProxy.Instance.ClickThis(Local);
    }
}
