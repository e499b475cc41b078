using UnityEngine;

/// <summary>
/// Friends screen: the friend rows (each with its own skin: _name, _state, _chat, _del, _info),
/// the role id to add and the add button.
/// </summary>
public class SocialView : BaseScriptView
{
    public UISprite _bg;
    public GameObject _exit;
    public UIGrid _grid;
    public UIInput _searchInput;
    public GameObject _addBtn;
    public UILabel _countLab;

    public SocialView(GameObject viewObj)
        : base(viewObj)
    {
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
        _grid = _viewSkin.GetSingleProperty("_grid") as UIGrid;
        _searchInput = _viewSkin.GetSingleProperty("_searchInput") as UIInput;
        _addBtn = _viewSkin.GetSingleProperty("_addBtn") as GameObject;
        _countLab = _viewSkin.GetSingleProperty("_countLab") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
