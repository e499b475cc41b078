/*
 * Looks up each widget of the key pop-up skin by its field name through
 * _viewSkin.GetSingleProperty and exposes it as a public field for the proxy. Each lookup uses an
 * 'as' cast, so if GetSingleProperty returns null or an object of another type, the field stays
 * null instead of throwing. The proxy in turn relies on _tyweensca, _leftbtn and _rightbtn being
 * non-null.
 */
using UnityEngine;
using FrameBase;
public class PopKeyView : BaseScriptView
{
    public TweenScale _tyweensca;
    public GameObject _rightbtn;
    public GameObject _leftbtn;
    public UILabel _rightLab;
    public UILabel _leftlab;
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public UILabel _item0Lab;
    public UILabel _item1Lab;
    public UILabel _item2Lab;
    public UILabel _item3Lab;
    public UILabel _Des;
    public UILabel _Title;

    public PopKeyView(GameObject viewObj) : base(viewObj)
    {
        // Each key string equals its field name, so renaming a field here without the matching
        // skin property leaves that field null.
        _tyweensca = _viewSkin.GetSingleProperty("_tyweensca") as  TweenScale;
        _rightbtn = _viewSkin.GetSingleProperty("_rightbtn") as  GameObject;
        _leftbtn = _viewSkin.GetSingleProperty("_leftbtn") as  GameObject;
        _rightLab = _viewSkin.GetSingleProperty("_rightLab") as  UILabel;
        _leftlab = _viewSkin.GetSingleProperty("_leftlab") as  UILabel;
        _item0 = _viewSkin.GetSingleProperty("_item0") as  GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as  GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as  GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as  GameObject;
        _item0Lab = _viewSkin.GetSingleProperty("_item0Lab") as  UILabel;
        _item1Lab = _viewSkin.GetSingleProperty("_item1Lab") as  UILabel;
        _item2Lab = _viewSkin.GetSingleProperty("_item2Lab") as  UILabel;
        _item3Lab = _viewSkin.GetSingleProperty("_item3Lab") as  UILabel;
        _Des = _viewSkin.GetSingleProperty("_Des") as  UILabel;
        _Title = _viewSkin.GetSingleProperty("_Title") as  UILabel;
    }

    /// <summary>
    /// Dispose only calls the base class, and the widget fields keep their references.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
