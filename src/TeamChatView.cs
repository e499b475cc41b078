/*
 * Binds the team chat panel's widgets by name from the view skin: input, scroll view, clip panel,
 * item grid, wrap content, buttons, voice overlay and notice elements. TeamChatProxy reads these
 * fields.
 */
using UnityEngine;

public class TeamChatView : BaseScriptView
{
	public UIInput _chatinput;

	public UIScrollView _ScrollView;

	/// <summary>
	/// Its child count fixes how many ChatPreProxy items TeamChatProxy creates.
	/// </summary>
	public UIGrid _table;

	public UILabel _NoticeName;

	public UISprite _NoticeSex;

	public UnityEngine.Transform _Right;

	public UnityEngine.Transform _Left;

	public UILabel _LabDes;

	public TeamChatWrap _Wrap;

	/// <summary>
	/// TeamChatProxy moves its clipOffset and local y together in opposite directions, and sends
	/// its depth with the face-picker event.
	/// </summary>
	public UIPanel _thisSvpanel;

	public GameObject _VoiceBtn;

	public GameObject _SendBtn;

	/// <summary>
	/// Hidden on every TeamChatProxy.OnOpen.
	/// </summary>
	public GameObject _Notice;

	public GameObject _AddFriendBtn;

	public GameObject _ChatFriendBtn;

	public GameObject _SendFlower;

	/// <summary>
	/// Shown while the voice button is held and hidden on release.
	/// </summary>
	public GameObject _voiceBG;

	public GameObject _faceBtn;

	public TeamChatView(GameObject viewObj) : base(viewObj)
	{
		this._VoiceBtn = (this._viewSkin.GetSingleProperty("_VoiceBtn") as GameObject);
		this._SendBtn = (this._viewSkin.GetSingleProperty("_SendBtn") as GameObject);
		this._chatinput = (this._viewSkin.GetSingleProperty("_chatinput") as UIInput);
		this._ScrollView = (this._viewSkin.GetSingleProperty("_ScrollView") as UIScrollView);
		this._table = (this._viewSkin.GetSingleProperty("_table") as UIGrid);
		this._Notice = (this._viewSkin.GetSingleProperty("_Notice") as GameObject);
		this._NoticeName = (this._viewSkin.GetSingleProperty("_NoticeName") as UILabel);
		this._NoticeSex = (this._viewSkin.GetSingleProperty("_NoticeSex") as UISprite);
		this._AddFriendBtn = (this._viewSkin.GetSingleProperty("_AddFriendBtn") as GameObject);
		this._ChatFriendBtn = (this._viewSkin.GetSingleProperty("_ChatFriendBtn") as GameObject);
		this._SendFlower = (this._viewSkin.GetSingleProperty("_SendFlower") as GameObject);
		this._Right = (this._viewSkin.GetSingleProperty("_Right") as UnityEngine.Transform);
		this._Left = (this._viewSkin.GetSingleProperty("_Left") as UnityEngine.Transform);
		this._voiceBG = (this._viewSkin.GetSingleProperty("_voiceBG") as GameObject);
		this._LabDes = (this._viewSkin.GetSingleProperty("_LabDes") as UILabel);
		this._Wrap = (this._viewSkin.GetSingleProperty("_Wrap") as TeamChatWrap);
		this._thisSvpanel = (this._viewSkin.GetSingleProperty("_thisSvpanel") as UIPanel);
		this._faceBtn = (this._viewSkin.GetSingleProperty("_faceBtn") as GameObject);
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
