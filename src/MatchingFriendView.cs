/*
 * MatchingFriendView looks up the friend list's parts from the view skin by name: the wrap, six
 * row objects, the scroll view, the friend tab sprite and label, and the invite-all button. Each
 * lookup uses as, so a missing or wrongly typed entry leaves its field null instead of throwing.
 * MatchingFriendViewData implements the message and UI data interfaces with empty methods.
 */
using UnityEngine;


public class MatchingFriendView : BaseScriptView
{
    public MatchingFriendWrap _wrap;
    /// <summary>
    /// These six objects back the six row proxies that MatchingFriendProxy builds in OnInit.
    /// </summary>
    public GameObject         _item0;
    public GameObject         _item1;
    public GameObject         _item2;
    public GameObject         _item3;
    public GameObject         _item4;
    public GameObject         _item5;
    public UIScrollView       _scrollView;

    public UISprite _FriendBtn;
    public UILabel  _FriendLab;
    public GameObject _IvitAll;
    public MatchingFriendView(GameObject viewObj)
        : base(viewObj)
    {
        _wrap         = _viewSkin.GetSingleProperty("_wrap") as MatchingFriendWrap;
        _item0        = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1        = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2        = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3        = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4        = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _item5        = _viewSkin.GetSingleProperty("_item5") as GameObject;
        _scrollView   = _viewSkin.GetSingleProperty("_scrollView") as UIScrollView;
        _FriendBtn    = _viewSkin.GetSingleProperty("_FriendBtn") as UISprite;
        _FriendLab    = _viewSkin.GetSingleProperty("_FriendLab") as UILabel;
        _IvitAll = _viewSkin.GetSingleProperty("_IvitAll") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class MatchingFriendViewData : IMessageHandler, IUIData
{
    public MatchingFriendViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }
}
