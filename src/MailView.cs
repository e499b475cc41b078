using UnityEngine;

/// <summary>
/// Mail: the mail rows (each with its own skin: _title, _sender, _new), the empty notice, and the
/// opened mail with its goods, take and delete buttons.
/// </summary>
public class MailView : BaseScriptView
{
    public UISprite _bg;
    public GameObject _exit;
    public UIGrid _grid;
    public UILabel _empty;
    public GameObject _detail;
    public UILabel _detailTitle;
    public UILabel _detailContent;
    public UILabel _detailGoods;
    public GameObject _getBtn;
    public GameObject _delBtn;
    public GameObject _closeDetail;

    public MailView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _empty = _viewSkin.GetSingleProperty("_empty") as UILabel;
        _detail = _viewSkin.GetSingleProperty("_detail") as GameObject;
        _detailTitle = _viewSkin.GetSingleProperty("_detailTitle") as UILabel;
        _detailContent = _viewSkin.GetSingleProperty("_detailContent") as UILabel;
        _detailGoods = _viewSkin.GetSingleProperty("_detailGoods") as UILabel;
        _getBtn = _viewSkin.GetSingleProperty("_getBtn") as GameObject;
        _delBtn = _viewSkin.GetSingleProperty("_delBtn") as GameObject;
        _closeDetail = _viewSkin.GetSingleProperty("_closeDetail") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
