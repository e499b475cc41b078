/*
 * Binds one friend row's widgets. The constructor looks each one up in the view skin by its
 * field's own name and casts it with as, so a missing entry, or one of another type, leaves that
 * field null instead of throwing. There is no logic beyond these lookups.
 */
using UnityEngine;
using FrameBase;

/// <summary>One friend row of the matching screen's invite list.</summary>
public class MatchingFriendItemView : BaseScriptView
{
    public UILabel _name;
    public UISprite _icon;
    public UISprite _ftamespr;
    public UISprite _sex;
    public UISprite _vip;
    public UISprite _gradspr;
    public UILabel _gradelab;
    public UILabel _state;
    public GameObject _inviteBtn;

    public MatchingFriendItemView(GameObject viewObj)
        : base(viewObj)
    {
        // Every key must match its entry in the skin exactly. Renaming a field here without
        // renaming the entry leaves the field null.
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _ftamespr = _viewSkin.GetSingleProperty("_ftamespr") as UISprite;
        _sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
        _vip = _viewSkin.GetSingleProperty("_vip") as UISprite;
        _gradspr = _viewSkin.GetSingleProperty("_gradspr") as UISprite;
        _gradelab = _viewSkin.GetSingleProperty("_gradelab") as UILabel;
        _state = _viewSkin.GetSingleProperty("_state") as UILabel;
        _inviteBtn = _viewSkin.GetSingleProperty("_inviteBtn") as GameObject;
    }
}
