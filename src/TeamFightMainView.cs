/*
 * Binds the widgets of a team-fight screen. The constructor looks up each public field's object in
 * the base view's _viewSkin, using the field's own name as the key, and casts it to the field's
 * type. Other code then reads and drives the widgets through these fields. The class holds no
 * other state, and Dispose only defers to the base class.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// Team fight主界面
/// </summary>


public class TeamFightMainView : BaseScriptView {

	/// <summary>
	/// Like every field below, this one is public, is set once in the constructor from the skin
	/// entry with the same name, and stays null if that lookup fails.
	/// </summary>
	public UILabel _time;

	public UISprite _speed;

	public UISprite _speedSpr;

	public GameObject _mapPanel;

	public GameObject _rankPanel;

	public GameObject _bullet;

	public UILabel _bulletCount;

	public UISprite _bulletCD;


	public UISprite _Gun;
	public UISprite _Gunbg;

	public GameObject _rankBtn;


	public GameObject _buffPanel;

	public UISprite _hsspr;

	public UISprite _zsspr;

	public UILabel _zskillLab;

	public UILabel _hskillLab;

	public UILabel _hsRemainBlood;

	public UILabel _zsRemainBlood;

	public UILabel _remaintime;

	public GameObject _Remaintimebg;

	public UISprite _landmine;

	public UILabel _landCount;

	public UILabel _nowLength;

	public UILabel _Deathlab;

	public UILabel _KillLab;

	public GameObject _hudPanel;

	public UISprite _sendVoice;

	public UISprite _receiveVoice;

	public GameObject _radarPanel;

	public GameObject _JiheBtn;

	public GameObject _FangYuBtn;

	public UITexture _hit;

	public GameObject _this;

	public UISprite _bg;

	public UITexture _map;

	public GameObject _quickChatPanel;

	public GameObject _chatBtn;

    /// <summary>
    /// The Transform fields are cast to Transform rather than GameObject, so their skin entries
    /// must hold the Transform component itself for the lookup to succeed.
    /// </summary>
    public Transform _bulletRoot;

    public GameObject _templent;

    public UISprite _hsDenSpr;

    public UILabel _hsValue;

    public UISprite _zsDenSpr;

    public UILabel _zsValue;

	/// <summary>
	/// The four TweenAlpha fields below are also component casts, so each skin entry must hold that
	/// tween component and not its GameObject.
	/// </summary>
	public GameObject _SetBtn;
	public TweenAlpha _hshit;
	public TweenAlpha _zshit;
	public TweenAlpha _hsdenhit;
	public TweenAlpha _zsdenhit;

	public UISprite _wifiIcon;
	public Transform _BottomLeftRoot;


	public TweenAlpha _RedWifiTween;
	 public GameObject _RedWifiTweenBG;
	public GameObject _GetItem;

	public UILabel _killnum;

	public GameObject _wudibg;
	public UISprite _wudiSlider;
	
	/// <summary>
	/// The base constructor runs before this body. Each string key matches its field name, so
	/// renaming a field also needs the key, and the skin entry it names, to change with it.
	/// </summary>
	public TeamFightMainView(UnityEngine.GameObject viewObj) : base(viewObj) {
		// `as` yields null rather than throwing when the looked-up object is missing or of another
		// type. A bad key or a wrong skin entry therefore only surfaces later, when some caller
		// uses the null field.
		_time = (object)this._viewSkin.GetSingleProperty("_time") as UILabel;
		_speed = (object)this._viewSkin.GetSingleProperty("_speed") as UISprite;
		_speedSpr = (object)this._viewSkin.GetSingleProperty("_speedSpr") as UISprite;
		_mapPanel = (object)this._viewSkin.GetSingleProperty("_mapPanel") as UnityEngine.GameObject;
		_rankPanel = (object)this._viewSkin.GetSingleProperty("_rankPanel") as UnityEngine.GameObject;
		_bullet = (object)this._viewSkin.GetSingleProperty("_bullet") as UnityEngine.GameObject;
		_bulletCount = (object)this._viewSkin.GetSingleProperty("_bulletCount") as UILabel;
		_bulletCD = (object)this._viewSkin.GetSingleProperty("_bulletCD") as UISprite;
		_Gun = (object)this._viewSkin.GetSingleProperty("_Gun") as UISprite;
		_Gunbg = (object)this._viewSkin.GetSingleProperty("_Gunbg") as UISprite;
		_rankBtn = (object)this._viewSkin.GetSingleProperty("_rankBtn") as UnityEngine.GameObject;
		_buffPanel = (object)this._viewSkin.GetSingleProperty("_buffPanel") as UnityEngine.GameObject;
		_hsspr = (object)this._viewSkin.GetSingleProperty("_hsspr") as UISprite;
		_zsspr = (object)this._viewSkin.GetSingleProperty("_zsspr") as UISprite;
		_zskillLab = (object)this._viewSkin.GetSingleProperty("_zskillLab") as UILabel;
		_hskillLab = (object)this._viewSkin.GetSingleProperty("_hskillLab") as UILabel;
		_hsRemainBlood = (object)this._viewSkin.GetSingleProperty("_hsRemainBlood") as UILabel;
		_zsRemainBlood = (object)this._viewSkin.GetSingleProperty("_zsRemainBlood") as UILabel;
		_remaintime = (object)this._viewSkin.GetSingleProperty("_remaintime") as UILabel;
		_Remaintimebg = (object)this._viewSkin.GetSingleProperty("_Remaintimebg") as UnityEngine.GameObject;
		_landmine = (object)this._viewSkin.GetSingleProperty("_landmine") as UISprite;
		_landCount = (object)this._viewSkin.GetSingleProperty("_landCount") as UILabel;
		_nowLength = (object)this._viewSkin.GetSingleProperty("_nowLength") as UILabel;
		_Deathlab = (object)this._viewSkin.GetSingleProperty("_Deathlab") as UILabel;
		_KillLab = (object)this._viewSkin.GetSingleProperty("_KillLab") as UILabel;
		_hudPanel = (object)this._viewSkin.GetSingleProperty("_hudPanel") as UnityEngine.GameObject;
		_sendVoice = (object)this._viewSkin.GetSingleProperty("_sendVoice") as UISprite;
		_receiveVoice = (object)this._viewSkin.GetSingleProperty("_receiveVoice") as UISprite;
		_radarPanel = (object)this._viewSkin.GetSingleProperty("_radarPanel") as UnityEngine.GameObject;
		_JiheBtn = (object)this._viewSkin.GetSingleProperty("_JiheBtn") as UnityEngine.GameObject;
		_FangYuBtn = (object)this._viewSkin.GetSingleProperty("_FangYuBtn") as UnityEngine.GameObject;
		_hit = (object)this._viewSkin.GetSingleProperty("_hit") as UITexture;
		_this = (object)this._viewSkin.GetSingleProperty("_this") as UnityEngine.GameObject;
		_bg = (object)this._viewSkin.GetSingleProperty("_bg") as UISprite;
		_map = (object)this._viewSkin.GetSingleProperty("_map") as UITexture;
		_quickChatPanel = (object)this._viewSkin.GetSingleProperty("_quickChatPanel") as UnityEngine.GameObject;
		_chatBtn = (object)this._viewSkin.GetSingleProperty("_chatBtn") as UnityEngine.GameObject;
		_bulletRoot = (object)this._viewSkin.GetSingleProperty("_bulletRoot") as UnityEngine.Transform;
		_templent = (object)this._viewSkin.GetSingleProperty("_templent") as UnityEngine.GameObject;
		_hsDenSpr = (object)this._viewSkin.GetSingleProperty("_hsDenSpr") as UISprite;
		_hsValue = (object)this._viewSkin.GetSingleProperty("_hsValue") as UILabel;
		_zsDenSpr = (object)this._viewSkin.GetSingleProperty("_zsDenSpr") as UISprite;
		_zsValue = (object)this._viewSkin.GetSingleProperty("_zsValue") as UILabel;
		_SetBtn = (object)this._viewSkin.GetSingleProperty("_SetBtn") as UnityEngine.GameObject;
		// Which tween these hold depends on the skin, so swapping a tween component in the skin
		// without changing the field type leaves the field null.
		_hshit = (object)this._viewSkin.GetSingleProperty("_hshit") as TweenAlpha;
		_zshit = (object)this._viewSkin.GetSingleProperty("_zshit") as TweenAlpha;
		_hsdenhit = (object)this._viewSkin.GetSingleProperty("_hsdenhit") as TweenAlpha;
		_zsdenhit = (object)this._viewSkin.GetSingleProperty("_zsdenhit") as TweenAlpha;
		_wifiIcon = (object)this._viewSkin.GetSingleProperty("_wifiIcon") as UISprite;
		_BottomLeftRoot = (object)this._viewSkin.GetSingleProperty("_BottomLeftRoot") as UnityEngine.Transform;
		_RedWifiTween = (object)this._viewSkin.GetSingleProperty("_RedWifiTween") as TweenAlpha;
		_RedWifiTweenBG = (object)this._viewSkin.GetSingleProperty("_RedWifiTweenBG") as UnityEngine.GameObject;
		_GetItem = (object)this._viewSkin.GetSingleProperty("_GetItem") as UnityEngine.GameObject;
		_killnum = (object)this._viewSkin.GetSingleProperty("_killnum") as UILabel;
		_wudibg = (object)this._viewSkin.GetSingleProperty("_wudibg") as UnityEngine.GameObject;
		_wudiSlider = (object)this._viewSkin.GetSingleProperty("_wudiSlider") as UISprite;
	}
	/// <summary>
	/// Adds no cleanup of its own; the widget fields are not cleared here and keep their references
	/// until this view object is released.
	/// </summary>
	public override void Dispose() {
		base.Dispose();
	}
}
