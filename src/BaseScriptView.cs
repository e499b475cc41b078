using FrameBase;
using UnityEngine;

/// <summary>
/// A screen's widgets: the view object and the skin its parts are read from.
/// </summary>
public class BaseScriptView
{
    public GameObject _this;
    public ViewSkin _viewSkin;

    public BaseScriptView(GameObject viewObj)
    {
        _this = viewObj;
        _viewSkin = viewObj.GetComponent<ViewSkin>();
    }

    public GameObject gameObject
    {
        get { return _this; }
    }

    public void Open()
    {
        if (_this != null)
        {
            _this.SetActive(true);
        }
    }

    public void Close()
    {
        if (_this != null)
        {
            _this.SetActive(false);
        }
    }

    public bool IsOpen()
    {
        return _this != null && _this.activeSelf;
    }

    /// <summary>
    /// Runs the update every frame while the view is shown; null stops it.
    /// </summary>
    public void SetUpdateDelegate(MonoBase.MonoUpdate update)
    {
        if (_this != null)
        {
            UpdateProxy.Set(_this, update);
        }
    }

    public virtual void Dispose()
    {
        if (_this != null)
        {
            UpdateProxy.Set(_this, null);
            Object.Destroy(_this);
        }
        _this = null;
        _viewSkin = null;
    }
}
