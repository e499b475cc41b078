/*
 * Holds references to the widgets of one screen: labels, sprites, textures, panels, tweens, a mesh
 * renderer and a transform. The constructor fills each field once by asking the inherited
 * _viewSkin for the entry stored under that field's own name, and other code then reads and writes
 * these public fields directly. Each lookup uses an as cast, so an entry that is missing or has
 * another type leaves its field null instead of throwing. That failure only shows when the field
 * is first used. Dispose adds nothing to the base teardown.
 */
using UnityEngine;
public class FightEatView : BaseScriptView
{
    public UILabel _topdes;
    public GameObject _mapPanel;
    public GameObject _buffPanel;
    public UISprite _Gun;
    public UISprite _Gunbg;
    public UILabel _kill;
    public UILabel _live;
    public UISprite _wifiIcon;
    public UILabel _wifi;
    public UISprite _speed;
    public UISprite _bullet;
    public UILabel _bulletcount;
    public UISprite _landmine;
    public UILabel _landmineCount;
    public UITexture _hit; 
    public UISprite _bg;
    public GameObject _hudPanel;
    public GameObject _bulletRoot;
    public MeshRenderer _map;
    public GameObject _templent;
    public UILabel _Length;
    public TweenScale _liveTween;
    public GameObject _livePar;
    public UISprite _miniMapInner;
    public UISprite _miniMapOutter;
    public Transform _BottomLeftRoot;
    public GameObject _SetBtn;
    public TweenAlpha _RedWifiTween;
    public GameObject _RedWifiTweenBG;
    public GameObject _GetItem;
    public UILabel _killnum;
    public GameObject _wudibg;
    public UISprite _wudiSlider;
    /// <summary>
    /// Each string key must match the name stored in the skin exactly. Renaming a field without
    /// renaming its key, or the reverse, quietly turns that field into null. The lookups are
    /// independent of each other, so their order does not matter.
    /// </summary>
    public FightEatView(GameObject viewObj) : base(viewObj)
    {
        _topdes = _viewSkin.GetSingleProperty("_topdes") as UILabel;
        _mapPanel = _viewSkin.GetSingleProperty("_mapPanel") as GameObject;
        _buffPanel = _viewSkin.GetSingleProperty("_buffPanel") as GameObject;
        _Gun = _viewSkin.GetSingleProperty("_Gun") as UISprite;
        _Gunbg = _viewSkin.GetSingleProperty("_Gunbg") as UISprite;
        _kill = _viewSkin.GetSingleProperty("_kill") as UILabel;
        _live = _viewSkin.GetSingleProperty("_live") as UILabel;
        _wifiIcon = _viewSkin.GetSingleProperty("_wifiIcon") as UISprite;
        _wifi = _viewSkin.GetSingleProperty("_wifi") as UILabel;
        _speed = _viewSkin.GetSingleProperty("_speed") as UISprite;
        _bullet = _viewSkin.GetSingleProperty("_bullet") as UISprite;
        _bulletcount = _viewSkin.GetSingleProperty("_bulletcount") as UILabel;
        _landmine = _viewSkin.GetSingleProperty("_landmine") as UISprite;
        _landmineCount = _viewSkin.GetSingleProperty("_landmineCount") as UILabel;
        _hit = _viewSkin.GetSingleProperty("_hit") as UITexture;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _hudPanel = _viewSkin.GetSingleProperty("_hudPanel") as GameObject;
        _bulletRoot = _viewSkin.GetSingleProperty("_bulletRoot") as GameObject;
        _map = _viewSkin.GetSingleProperty("_map") as MeshRenderer;
        _templent = _viewSkin.GetSingleProperty("_templent") as GameObject;
        _Length = _viewSkin.GetSingleProperty("_Length") as UILabel;
        _liveTween = _viewSkin.GetSingleProperty("_liveTween") as TweenScale;
        _livePar = _viewSkin.GetSingleProperty("_livePar") as GameObject;
        _miniMapInner = _viewSkin.GetSingleProperty("_miniMapInner") as UISprite;
        _miniMapOutter = _viewSkin.GetSingleProperty("_miniMapOutter") as UISprite;
        _BottomLeftRoot = _viewSkin.GetSingleProperty("_BottomLeftRoot") as Transform;
        _SetBtn = _viewSkin.GetSingleProperty("_SetBtn") as GameObject;
        _RedWifiTween = _viewSkin.GetSingleProperty("_RedWifiTween") as TweenAlpha;
        _RedWifiTweenBG = _viewSkin.GetSingleProperty("_RedWifiTweenBG") as GameObject;
        _GetItem = _viewSkin.GetSingleProperty("_GetItem") as GameObject;
        _killnum = _viewSkin.GetSingleProperty("_killnum") as UILabel;
        _wudibg = _viewSkin.GetSingleProperty("_wudibg") as GameObject;
        _wudiSlider = _viewSkin.GetSingleProperty("_wudiSlider") as UISprite;
    }

    /// <summary>
    /// Nothing of its own is released and the fields are not cleared. They keep their references
    /// until this object is dropped, so all teardown is left to BaseScriptView.Dispose.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
