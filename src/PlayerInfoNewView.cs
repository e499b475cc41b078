/*
 * Holds the widget references of the player profile panel, which proxies read directly. The
 * constructor looks up each field by name from the view skin and casts it with as, so a wrongly
 * typed entry leaves that field null instead of failing here. The fields cover tab buttons with
 * their labels and sprites, head and name widgets, the sign input, counters, four picture objects,
 * five item objects, the _WX and _Phone labels, and two panels.
 */
using UnityEngine;
using DG.Tweening;
using FrameBase;
public class PlayerInfoNewView : BaseScriptView
{
    public GameObject _BasicInfoBtn;// 基本信息按钮
    public GameObject _MyInfoBtn;//个人信息按钮
    public UILabel _BasicLab;
    public GameObject _BasicSpr;
    public UILabel _MyInfoLab;
    public GameObject _MyInfoSpr;
    public GameObject _ExitBtn;
    public GameObject _DressBG;
    public GameObject _MyInfoBG;
    public GameObject _BasicInfoBG;
    public UISprite _HeadFranSpr;//头像衣服
    public UISprite _HeadSpr;//头像
    public GameObject _HeadBlack;//头像黑色底
    public UILabel _NameLab;
    public UISprite _SexSpr;
    public UILabel _LocalLab;//地区
    public UILabel _IDlab;
    public UIInput _Sign;
    public UILabel _FenSiLab;//粉丝
    public UILabel _LevelLab;//等级
    public UILabel _PopularLab;//人气
    public GameObject _ChangeNameBtn;//改名按钮
    public GameObject _ChangeHeadBtn;//改头像按钮
    public GameObject _ScrollViewFlowerSpr;
    public UILabel _ScrollViewFlowerLab;
    public TweenPosition _TweenPos;

    /// <summary>
    /// Four picture objects, numbered 0 to 3.
    /// </summary>
    public GameObject _Picture0;
    public GameObject _Picture1;
    public GameObject _Picture2;
    public GameObject _Picture3;
    /// <summary>
    /// _bg is kept as a UITexture, unlike the GameObject fields around it, so callers can set its
    /// size and texture without a component lookup.
    /// </summary>
    public UITexture _bg;
    public TweenAlpha _tweenAlpha;

    /// <summary>
    /// Five item objects, _item0 to _item4, one more than the picture objects.
    /// </summary>
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _item4;
    public UILabel _WX;
    public UILabel _Phone;
    /// <summary>
    /// _photoinfo and _TipPanel are held as UIPanel components rather than GameObjects.
    /// </summary>
    public UIPanel _photoinfo;
    public UIPanel _TipPanel;
    public GameObject _PhoneBtn;
    public GameObject _ExitTipPanel;
    public UISprite _tipbg;

    public PlayerInfoNewView(GameObject viewObj) :
        base(viewObj)
    {
        // Each lookup key is the field's own name, so renaming a field without renaming its skin
        // entry leaves the field null.
        _BasicInfoBtn = _viewSkin.GetSingleProperty("_BasicInfoBtn") as GameObject;
        _MyInfoBtn = _viewSkin.GetSingleProperty("_MyInfoBtn") as GameObject;
        _BasicLab = _viewSkin.GetSingleProperty("_BasicLab") as UILabel;
        _BasicSpr = _viewSkin.GetSingleProperty("_BasicSpr") as GameObject;
        _MyInfoLab = _viewSkin.GetSingleProperty("_MyInfoLab") as UILabel;
        _MyInfoSpr = _viewSkin.GetSingleProperty("_MyInfoSpr") as GameObject;
        _ExitBtn = _viewSkin.GetSingleProperty("_ExitBtn") as GameObject;
        _DressBG = _viewSkin.GetSingleProperty("_DressBG") as GameObject;
        _MyInfoBG = _viewSkin.GetSingleProperty("_MyInfoBG") as GameObject;
        _BasicInfoBG = _viewSkin.GetSingleProperty("_BasicInfoBG") as GameObject;
        _HeadFranSpr = _viewSkin.GetSingleProperty("_HeadFranSpr") as UISprite;
        _HeadSpr = _viewSkin.GetSingleProperty("_HeadSpr") as UISprite;
        _HeadBlack = _viewSkin.GetSingleProperty("_HeadBlack") as GameObject;
        _NameLab = _viewSkin.GetSingleProperty("_NameLab") as UILabel;
        _SexSpr = _viewSkin.GetSingleProperty("_SexSpr") as UISprite;
        _LocalLab = _viewSkin.GetSingleProperty("_LocalLab") as UILabel;
        _IDlab = _viewSkin.GetSingleProperty("_IDlab") as UILabel;
        _Sign = _viewSkin.GetSingleProperty("_Sign") as UIInput;
        _FenSiLab = _viewSkin.GetSingleProperty("_FenSiLab") as UILabel;
        _LevelLab = _viewSkin.GetSingleProperty("_LevelLab") as UILabel;
        _PopularLab = _viewSkin.GetSingleProperty("_PopularLab") as UILabel;
        _ChangeNameBtn = _viewSkin.GetSingleProperty("_ChangeNameBtn") as GameObject;
        _ChangeHeadBtn = _viewSkin.GetSingleProperty("_ChangeHeadBtn") as GameObject;

        // The flower label and sprite and the position tween are looked up the same way and can be
        // null on a type mismatch.
        _ScrollViewFlowerSpr = _viewSkin.GetSingleProperty("_ScrollViewFlowerSpr") as GameObject;
        _ScrollViewFlowerLab = _viewSkin.GetSingleProperty("_ScrollViewFlowerLab") as UILabel;
        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;

        _Picture0 = _viewSkin.GetSingleProperty("_Picture0") as GameObject;
        _Picture1 = _viewSkin.GetSingleProperty("_Picture1") as GameObject;
        _Picture2 = _viewSkin.GetSingleProperty("_Picture2") as GameObject;
        _Picture3 = _viewSkin.GetSingleProperty("_Picture3") as GameObject;
        // _bg is cast to UITexture, and _tweenAlpha to TweenAlpha, the NGUI tween type.
        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _tweenAlpha = _viewSkin.GetSingleProperty("_tweenAlpha") as TweenAlpha;
        _item0 = _viewSkin.GetSingleProperty("_item0") as GameObject;
        _item1 = _viewSkin.GetSingleProperty("_item1") as GameObject;
        _item2 = _viewSkin.GetSingleProperty("_item2") as GameObject;
        _item3 = _viewSkin.GetSingleProperty("_item3") as GameObject;
        _item4 = _viewSkin.GetSingleProperty("_item4") as GameObject;
        _WX = _viewSkin.GetSingleProperty("_WX") as UILabel;
        _Phone = _viewSkin.GetSingleProperty("_Phone") as UILabel;
        // The two panels are cast to UIPanel; an entry that is a plain GameObject would come back
        // null.
        _photoinfo = _viewSkin.GetSingleProperty("_photoinfo") as UIPanel;
        _TipPanel = _viewSkin.GetSingleProperty("_TipPanel") as UIPanel;
        _PhoneBtn = _viewSkin.GetSingleProperty("_PhoneBtn") as GameObject;
        _ExitTipPanel = _viewSkin.GetSingleProperty("_ExitTipPanel") as GameObject;
        _tipbg = _viewSkin.GetSingleProperty("_tipbg") as UISprite;

    }

    public override void Dispose()
    {
        // Dispose adds no cleanup of its own, and the widget fields are not nulled here.
        base.Dispose();
    }
}
