/*
 * Binds the reward popup's widgets by name from the view skin: background, box sprite, level
 * labels, confirm button and its label, panel fade tween, title and level-up groups, effect anchor
 * and box name. PopGoodsShowProxy drives all of these fields. PopGoodsShowViewData implements the
 * message-handler interface with empty methods.
 */
using UnityEngine;
using FrameBase;

public class PopGoodsShowView : BaseScriptView
{
    public UISprite _bg;
    public UISprite _box;
    public UILabel _NowLV;
    public UILabel _BeforeLV;
    public GameObject _SureBtn;
    public UILabel _SureLab;
    public TweenAlpha _TweenAlpha;
    public GameObject _Title;
    public GameObject _LvUp;
    /// <summary>
    /// Parent for the level-up effects; it is shown only in level-up mode.
    /// </summary>
    public GameObject _BoxT;
    public UILabel _BoxName;
    public PopGoodsShowView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _box = _viewSkin.GetSingleProperty("_box") as UISprite;
        _NowLV = _viewSkin.GetSingleProperty("_NowLV") as UILabel;
        _BeforeLV = _viewSkin.GetSingleProperty("_BeforeLV") as UILabel;
        _SureBtn = _viewSkin.GetSingleProperty("_SureBtn") as GameObject;
        _SureLab = _viewSkin.GetSingleProperty("_SureLab") as UILabel;
        _TweenAlpha = _viewSkin.GetSingleProperty("_TweenAlpha") as TweenAlpha;
        _Title = _viewSkin.GetSingleProperty("_Title") as GameObject;
        _LvUp = _viewSkin.GetSingleProperty("_LvUp") as GameObject;
        _BoxT = _viewSkin.GetSingleProperty("_BoxT") as GameObject;
        _BoxName = _viewSkin.GetSingleProperty("_BoxName") as UILabel;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
public class PopGoodsShowViewData : IMessageHandler, IUIData
{
    public PopGoodsShowViewData()
    {

    }

    #region IMessageHandler Members

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }

    #endregion
}
