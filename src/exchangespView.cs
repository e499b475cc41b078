using UnityEngine;
using FrameBase;

/// <summary>The shop's exchange panel: how many universal fragments the spare fragments give.</summary>
public class exchangespView : BaseScriptView
{
    public UILabel _num;
    public GameObject _sureBtn;
    public GameObject _close;

    public exchangespView(GameObject viewObj)
        : base(viewObj)
    {
        _num = _viewSkin.GetSingleProperty("_num") as UILabel;
        _sureBtn = _viewSkin.GetSingleProperty("_sureBtn") as GameObject;
        _close = _viewSkin.GetSingleProperty("_close") as GameObject;
    }
}
