/*
 * Holds references to the chat window's widgets and exposes them as public fields. The constructor
 * looks each one up once from the view skin by a string key. Nothing here wires events or changes
 * widget state. Dispose only hands off to the base view.
 */
using UnityEngine;

public class ChatView : BaseScriptView
{
	public GameObject ExitChatBtn;

	public GameObject EmptyBtn;

	public UIScrollView WordScrollView;

	public GameObject WordTable;

	public GameObject SendBtn;

	public UIInput SendInput;

	public GameObject NoticeParent;

	public UISprite NoticeBox;

	/// <summary>
	/// The four tabs WordBtn, SiLiaoBtn, XTBtn and TeamBtn each pair a sprite with a label. Each
	/// tab also has a matching background object below: WordBG, SiLiaoBG, XTBG and TeamBG.
	/// </summary>
	public UISprite WordBtn;

	public UILabel WordBtnLab;

	public UISprite SiLiaoBtn;

	public UILabel SiLiaoBtnLab;

	public UISprite XTBtn;

	public UILabel XTBtnLab;

	public UISprite TeamBtn;

	public UILabel TeamBtnLab;

	public GameObject TeamBG;

	public GameObject WordBG;

	public GameObject SiLiaoBG;

	public GameObject XTBG;

	public GameObject WorldVoice;

	public TweenPosition TweenPos;

	public Transform Right;

	public Transform Left;

	public UIPanel ThisSVPanel;

	/// <summary>
	/// _bg comes with its own alpha tween, _bgtween, held next to it.
	/// </summary>
	public UITexture _bg;

	public TweenAlpha _bgtween;

	public GameObject _ScrollBG;

	public GameObject _ScrollBG1;

	public GameObject _SilChatRed;

	public UIPanel _voiceBG;

	public UILabel _LabSend;

	public UILabel _LabDes;

	/// <summary>
	/// The XT area has its own scroll view, table, parent transform, scroll bar, red marker and
	/// item prefab. These are separate from WordScrollView and WordTable above.
	/// </summary>
	public UIScrollView _XTSV;

	public UITable _XTTable;

	public Transform _XTparent;

	public UIScrollBar _XTSvBar;

	public GameObject _XTred;

	public GameObject _ChatXTPre;

	public ChatPreWrap _ChatPreWrap;

	/// <summary>
	/// The face group keeps its outer panel apart from its scroll-view panel, together with a
	/// background, an item template, a grid and the button beside it.
	/// </summary>
	public UIPanel _facePanel;

	public UIPanel _faceSVPanel;

	public GameObject _facebg;

	public GameObject _faceitem;

	public UIGrid _facegrid;

	public GameObject _ChatFaceBtn;

	/// <summary>
	/// Each field is fetched with GetSingleProperty and cast with as, so a stored object of another
	/// type becomes null instead of throwing. The string keys, not the field names, decide what is
	/// looked up, so renaming a field leaves its key unchanged.
	/// </summary>
	public ChatView(GameObject viewObj) : base(viewObj)
	{
		this.ExitChatBtn = (this._viewSkin.GetSingleProperty("ExitChatBtn") as GameObject);
		this.EmptyBtn = (this._viewSkin.GetSingleProperty("EmptyBtn") as GameObject);
		this.WordScrollView = (this._viewSkin.GetSingleProperty("WordScrollView") as UIScrollView);
		this.WordTable = (this._viewSkin.GetSingleProperty("WordTable") as GameObject);
		this.SendBtn = (this._viewSkin.GetSingleProperty("SendBtn") as GameObject);
		this.SendInput = (this._viewSkin.GetSingleProperty("SendInput") as UIInput);
		this.NoticeParent = (this._viewSkin.GetSingleProperty("NoticeParent") as GameObject);
		this.NoticeBox = (this._viewSkin.GetSingleProperty("NoticeBox") as UISprite);
		this.WordBtn = (this._viewSkin.GetSingleProperty("WordBtn") as UISprite);
		this.WordBtnLab = (this._viewSkin.GetSingleProperty("WordBtnLab") as UILabel);
		this.SiLiaoBtn = (this._viewSkin.GetSingleProperty("SiLiaoBtn") as UISprite);
		this.SiLiaoBtnLab = (this._viewSkin.GetSingleProperty("SiLiaoBtnLab") as UILabel);
		this.XTBtn = (this._viewSkin.GetSingleProperty("XTBtn") as UISprite);
		this.XTBtnLab = (this._viewSkin.GetSingleProperty("XTBtnLab") as UILabel);
		this.TeamBtn = (this._viewSkin.GetSingleProperty("TeamBtn") as UISprite);
		this.TeamBtnLab = (this._viewSkin.GetSingleProperty("TeamBtnLab") as UILabel);
		this.TeamBG = (this._viewSkin.GetSingleProperty("TeamBG") as GameObject);
		this.WordBG = (this._viewSkin.GetSingleProperty("WordBG") as GameObject);
		this.SiLiaoBG = (this._viewSkin.GetSingleProperty("SiLiaoBG") as GameObject);
		this.XTBG = (this._viewSkin.GetSingleProperty("XTBG") as GameObject);
		this.WorldVoice = (this._viewSkin.GetSingleProperty("WorldVoice") as GameObject);
		this.TweenPos = (this._viewSkin.GetSingleProperty("TweenPos") as TweenPosition);
		this.Right = (this._viewSkin.GetSingleProperty("Right") as Transform);
		this.Left = (this._viewSkin.GetSingleProperty("Left") as Transform);
		this.ThisSVPanel = (this._viewSkin.GetSingleProperty("ThisSVPanel") as UIPanel);
		this._bg = (this._viewSkin.GetSingleProperty("_bg") as UITexture);
		this._bgtween = (this._viewSkin.GetSingleProperty("_bgtween") as TweenAlpha);
		this._ScrollBG = (this._viewSkin.GetSingleProperty("_ScrollBG") as GameObject);
		this._ScrollBG1 = (this._viewSkin.GetSingleProperty("_ScrollBG1") as GameObject);
		this._SilChatRed = (this._viewSkin.GetSingleProperty("_SilChatRed") as GameObject);
		this._voiceBG = (this._viewSkin.GetSingleProperty("_voiceBG") as UIPanel);
		this._LabSend = (this._viewSkin.GetSingleProperty("_LabSend") as UILabel);
		this._LabDes = (this._viewSkin.GetSingleProperty("_LabDes") as UILabel);
		this._XTSV = (this._viewSkin.GetSingleProperty("_XTSV") as UIScrollView);
		this._XTTable = (this._viewSkin.GetSingleProperty("_XTTable") as UITable);
		this._XTparent = (this._viewSkin.GetSingleProperty("_XTparent") as Transform);
		this._XTSvBar = (this._viewSkin.GetSingleProperty("_XTSvBar") as UIScrollBar);
		this._XTred = (this._viewSkin.GetSingleProperty("_XTred") as GameObject);
		this._ChatXTPre = (this._viewSkin.GetSingleProperty("_ChatXTPre") as GameObject);
		this._ChatPreWrap = (this._viewSkin.GetSingleProperty("_ChatPreWrap") as ChatPreWrap);
		this._facePanel = (this._viewSkin.GetSingleProperty("_facePanel") as UIPanel);
		this._faceSVPanel = (this._viewSkin.GetSingleProperty("_faceSVPanel") as UIPanel);
		this._facebg = (this._viewSkin.GetSingleProperty("_facebg") as GameObject);
		this._faceitem = (this._viewSkin.GetSingleProperty("_faceitem") as GameObject);
		this._facegrid = (this._viewSkin.GetSingleProperty("_facegrid") as UIGrid);
		this._ChatFaceBtn = (this._viewSkin.GetSingleProperty("_ChatFaceBtn") as GameObject);
	}

	/// <summary>
	/// No widget references are cleared here; only the base view's cleanup runs.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
	}
}
