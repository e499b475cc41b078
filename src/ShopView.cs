/*
 * Holds the on-screen parts of the shop screen, found by name in the skin of the view object the
 * constructor is given. The constructor runs once and fills every public field with the skin entry
 * whose key matches the field name, cast to the field's type. After that, other code reads and
 * drives these widgets directly: tab buttons, item grid, rank display, buy and dress buttons and
 * tweens. Dispose adds nothing to the base class's cleanup.
 */
using UnityEngine;
using DG.Tweening;

public class ShopView : BaseScriptView {
public UnityEngine.GameObject ExitShopBtn;
public UIScrollView ScrollView;
public UIGrid Grid;
public UILabel DiamondLab;
public UnityEngine.GameObject AddDiamondBtn;
/// <summary>
/// The five tab buttons below pair by name with the five _SkinSpr to _PendantSpr sprites that
/// follow Body. No code here links a button to its sprite.
/// </summary>
public UnityEngine.GameObject SkinBtn;
public UnityEngine.GameObject WingBtn;
public UnityEngine.GameObject SpeedBtn;
public UnityEngine.GameObject BulletBtn;
public UnityEngine.GameObject PendantBtn;
public UnityEngine.GameObject Body;
public UISprite _SkinSpr;
public UISprite _WingSpr;
public UISprite _SpeedSpr;
public UISprite _BulletSpr;
public UISprite _PendantSpr;
public UISprite _BodySpr;
public UISprite _longbtn;
public UILabel _longlabel;
public UISprite _limitbtn;
public UILabel _limitlab;
public UISprite _myhave;
public UITexture _bg;
/// <summary>
/// _allCanSpNum and _AddallCanSpNum sit next to DiamondLab and AddDiamondBtn in the same
/// label-plus-add-button layout, but they are looked up separately.
/// </summary>
public UILabel _allCanSpNum;
public UnityEngine.GameObject _AddallCanSpNum;
public UIPanel _exchange;
public UITexture _Texture;
public UILabel _name;
public UnityEngine.GameObject _skillbg;
public UILabel _skillname;
public UnityEngine.GameObject _pressskill;
public UISprite _skillTipbg;
public UILabel _skillDes;
public UnityEngine.GameObject _RankBG;
/// <summary>
/// Five rank sprites, with labels and lock/ok object pairs only for ranks 1, 3 and 5. Code that
/// fills ranks 2 and 4 has only the sprites and their connecting lines to work with.
/// </summary>
public UISprite _Rank1;
public UISprite _Rank2;
public UISprite _Rank3;
public UISprite _Rank4;
public UISprite _Rank5;
public UILabel _Rank1Lab;
public UILabel _Rank3Lab;
public UILabel _Rank5Lab;
/// <summary>
/// One line sprite for each adjacent pair of the five rank sprites, so four in all.
/// </summary>
public UISprite _Rank12Line;
public UISprite _Rank23Line;
public UISprite _Rank34Line;
public UISprite _Rank45Line;
public UnityEngine.GameObject _DressBtn;
public UILabel _DressLab;
public UISprite _BuyBtn;
public UILabel _BuyMidLab;
public UISprite _BuySpr;
public UILabel _BuySprLab;
public UnityEngine.GameObject _Rank5lock;
public UnityEngine.GameObject _Rank5ok;
public UnityEngine.GameObject _Rank3lock;
public UnityEngine.GameObject _Rank3ok;
public UnityEngine.GameObject _Rank1lock;
public UnityEngine.GameObject _Rank1ok;
public UIPanel _PopPanel;
public UnityEngine.GameObject _NoRank;
public UnityEngine.GameObject _UpBtn;
/// <summary>
/// These are NGUI tween components taken from the skin. They are not DOTween tweens, even though
/// DG.Tweening is imported.
/// </summary>
public TweenPosition _ExitTween;
public TweenPosition _ShopTween;
public TweenPosition _ValueTween;
public TweenAlpha _bgTween;
public UnityEngine.GameObject _addLove;
public UILabel _loveLab;
public UILabel _ObType3Lab;
public TweenPosition _TabTween;
public UnityEngine.MeshRenderer _BG;
/// <summary>
/// The base constructor runs before this body, so whatever it sets up from viewObj is in place
/// before the lookups below.
/// </summary>
public ShopView(GameObject viewObj)
     : base(viewObj)
 {
// Each key string must match the skin entry's name exactly. The "as" cast leaves a field null when
// the entry is not of the declared type. A renamed field therefore needs its key and skin entry
// renamed too, or it will be null at first use.
ExitShopBtn=_viewSkin.GetSingleProperty("ExitShopBtn") as UnityEngine.GameObject;
ScrollView=_viewSkin.GetSingleProperty("ScrollView") as UIScrollView;
Grid=_viewSkin.GetSingleProperty("Grid") as UIGrid;
DiamondLab=_viewSkin.GetSingleProperty("DiamondLab") as UILabel;
AddDiamondBtn=_viewSkin.GetSingleProperty("AddDiamondBtn") as UnityEngine.GameObject;
SkinBtn=_viewSkin.GetSingleProperty("SkinBtn") as UnityEngine.GameObject;
WingBtn=_viewSkin.GetSingleProperty("WingBtn") as UnityEngine.GameObject;
SpeedBtn=_viewSkin.GetSingleProperty("SpeedBtn") as UnityEngine.GameObject;
BulletBtn=_viewSkin.GetSingleProperty("BulletBtn") as UnityEngine.GameObject;
PendantBtn=_viewSkin.GetSingleProperty("PendantBtn") as UnityEngine.GameObject;
Body=_viewSkin.GetSingleProperty("Body") as UnityEngine.GameObject;
_SkinSpr=_viewSkin.GetSingleProperty("_SkinSpr") as UISprite;
_WingSpr=_viewSkin.GetSingleProperty("_WingSpr") as UISprite;
_SpeedSpr=_viewSkin.GetSingleProperty("_SpeedSpr") as UISprite;
_BulletSpr=_viewSkin.GetSingleProperty("_BulletSpr") as UISprite;
_PendantSpr=_viewSkin.GetSingleProperty("_PendantSpr") as UISprite;
_BodySpr=_viewSkin.GetSingleProperty("_BodySpr") as UISprite;
_longbtn=_viewSkin.GetSingleProperty("_longbtn") as UISprite;
_longlabel=_viewSkin.GetSingleProperty("_longlabel") as UILabel;
_limitbtn=_viewSkin.GetSingleProperty("_limitbtn") as UISprite;
_limitlab=_viewSkin.GetSingleProperty("_limitlab") as UILabel;
_myhave=_viewSkin.GetSingleProperty("_myhave") as UISprite;
_bg=_viewSkin.GetSingleProperty("_bg") as UITexture;
_allCanSpNum=_viewSkin.GetSingleProperty("_allCanSpNum") as UILabel;
_AddallCanSpNum=_viewSkin.GetSingleProperty("_AddallCanSpNum") as UnityEngine.GameObject;
_exchange=_viewSkin.GetSingleProperty("_exchange") as UIPanel;
_Texture=_viewSkin.GetSingleProperty("_Texture") as UITexture;
_name=_viewSkin.GetSingleProperty("_name") as UILabel;
_skillbg=_viewSkin.GetSingleProperty("_skillbg") as UnityEngine.GameObject;
_skillname=_viewSkin.GetSingleProperty("_skillname") as UILabel;
_pressskill=_viewSkin.GetSingleProperty("_pressskill") as UnityEngine.GameObject;
_skillTipbg=_viewSkin.GetSingleProperty("_skillTipbg") as UISprite;
_skillDes=_viewSkin.GetSingleProperty("_skillDes") as UILabel;
_RankBG=_viewSkin.GetSingleProperty("_RankBG") as UnityEngine.GameObject;
_Rank1=_viewSkin.GetSingleProperty("_Rank1") as UISprite;
_Rank2=_viewSkin.GetSingleProperty("_Rank2") as UISprite;
_Rank3=_viewSkin.GetSingleProperty("_Rank3") as UISprite;
_Rank4=_viewSkin.GetSingleProperty("_Rank4") as UISprite;
_Rank5=_viewSkin.GetSingleProperty("_Rank5") as UISprite;
_Rank1Lab=_viewSkin.GetSingleProperty("_Rank1Lab") as UILabel;
_Rank3Lab=_viewSkin.GetSingleProperty("_Rank3Lab") as UILabel;
_Rank5Lab=_viewSkin.GetSingleProperty("_Rank5Lab") as UILabel;
_Rank12Line=_viewSkin.GetSingleProperty("_Rank12Line") as UISprite;
_Rank23Line=_viewSkin.GetSingleProperty("_Rank23Line") as UISprite;
_Rank34Line=_viewSkin.GetSingleProperty("_Rank34Line") as UISprite;
_Rank45Line=_viewSkin.GetSingleProperty("_Rank45Line") as UISprite;
_DressBtn=_viewSkin.GetSingleProperty("_DressBtn") as UnityEngine.GameObject;
_DressLab=_viewSkin.GetSingleProperty("_DressLab") as UILabel;
_BuyBtn=_viewSkin.GetSingleProperty("_BuyBtn") as UISprite;
_BuyMidLab=_viewSkin.GetSingleProperty("_BuyMidLab") as UILabel;
_BuySpr=_viewSkin.GetSingleProperty("_BuySpr") as UISprite;
_BuySprLab=_viewSkin.GetSingleProperty("_BuySprLab") as UILabel;
_Rank5lock=_viewSkin.GetSingleProperty("_Rank5lock") as UnityEngine.GameObject;
_Rank5ok=_viewSkin.GetSingleProperty("_Rank5ok") as UnityEngine.GameObject;
_Rank3lock=_viewSkin.GetSingleProperty("_Rank3lock") as UnityEngine.GameObject;
_Rank3ok=_viewSkin.GetSingleProperty("_Rank3ok") as UnityEngine.GameObject;
_Rank1lock=_viewSkin.GetSingleProperty("_Rank1lock") as UnityEngine.GameObject;
_Rank1ok=_viewSkin.GetSingleProperty("_Rank1ok") as UnityEngine.GameObject;
_PopPanel=_viewSkin.GetSingleProperty("_PopPanel") as UIPanel;
_NoRank=_viewSkin.GetSingleProperty("_NoRank") as UnityEngine.GameObject;
_UpBtn=_viewSkin.GetSingleProperty("_UpBtn") as UnityEngine.GameObject;
_ExitTween=_viewSkin.GetSingleProperty("_ExitTween") as TweenPosition;
_ShopTween=_viewSkin.GetSingleProperty("_ShopTween") as TweenPosition;
_ValueTween=_viewSkin.GetSingleProperty("_ValueTween") as TweenPosition;
_bgTween=_viewSkin.GetSingleProperty("_bgTween") as TweenAlpha;
_addLove=_viewSkin.GetSingleProperty("_addLove") as UnityEngine.GameObject;
_loveLab=_viewSkin.GetSingleProperty("_loveLab") as UILabel;
_ObType3Lab=_viewSkin.GetSingleProperty("_ObType3Lab") as UILabel;
_TabTween=_viewSkin.GetSingleProperty("_TabTween") as TweenPosition;
_BG=_viewSkin.GetSingleProperty("_BG") as UnityEngine.MeshRenderer;
 }
   /// <summary>
   /// Only defers to the base class. The widget references in these fields are not cleared here.
   /// </summary>
   public override void Dispose() {
          base.Dispose();
     } 
 }
