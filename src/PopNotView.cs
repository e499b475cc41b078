/*
 * Looks up each widget of the notice pop-up skin by field name through _viewSkin.GetSingleProperty
 * and stores it in a public field for PopNotProxy. Each value is cast with 'as', so a null result
 * or one of another type leaves that field null. The proxy resizes _bg, re-depths _panel and moves
 * the _money sprites.
 */
using UnityEngine;
using FrameBase;


public class PopNotView : BaseScriptView
{
    public GameObject _waitBtn;
    public GameObject _payBtn;
    public UILabel _waitLab;
    public UILabel _payLab;
    public UILabel _desLab;
    public GameObject _sureBtn;
    public UILabel _sureLab;
    public UISprite _bg;
    public UIPanel _panel;
    public UILabel _des1;
    public UILabel _des2;
    /// <summary>
    /// Only _money1 and _money2 are ever positioned. _money3 is only ever hidden.
    /// </summary>
    public UISprite _money1;
    public UISprite _money2;
    public UISprite _money3;
    public PopNotView(GameObject viewObj)
        : base(viewObj)
    {
        _waitBtn = _viewSkin.GetSingleProperty("_waitBtn") as GameObject;
        _payBtn = _viewSkin.GetSingleProperty("_payBtn") as GameObject;
        _waitLab = _viewSkin.GetSingleProperty("_waitLab") as UILabel;
        _payLab = _viewSkin.GetSingleProperty("_payLab") as UILabel;
        _desLab = _viewSkin.GetSingleProperty("_desLab") as UILabel;
        _sureBtn = _viewSkin.GetSingleProperty("_sureBtn") as GameObject;
        _sureLab = _viewSkin.GetSingleProperty("_sureLab") as UILabel;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _panel = _viewSkin.GetSingleProperty("_panel") as UIPanel;
        _des1 = _viewSkin.GetSingleProperty("_des1") as UILabel;
        _des2 = _viewSkin.GetSingleProperty("_des2") as UILabel;
        _money1 = _viewSkin.GetSingleProperty("_money1") as UISprite;
        _money2 = _viewSkin.GetSingleProperty("_money2") as UISprite;
        _money3 = _viewSkin.GetSingleProperty("_money3") as UISprite;
    }

    /// <summary>
    /// Dispose only calls the base class, and the fields keep their widget references.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
