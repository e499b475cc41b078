/*
 * Builds the view and the message hookup for a ranking panel. RankPanelView looks up each widget
 * by a string key in the skin that the base class holds, and keeps them in public fields for other
 * code to use. RankPanelViewData subscribes to network message 1302 through CommunicationCenter
 * and passes every such message on as the Action_RankList game event. RegistMessageHandler must
 * run before any 1302 message can reach the panel, and UnRegistMessageHandler should follow with
 * the same instance.
 */
using UnityEngine;



/// <summary>
/// Holds references to the panel's widgets and has no logic of its own; the widgets come from the
/// skin, so each key string below must match a name that _viewSkin can resolve.
/// </summary>
public class RankPanelView : BaseScriptView
{

    /// <summary>
    /// 功勋按钮
    /// </summary>
    public UISprite ScoreBtn;
    /// <summary>
    /// Each button in this class is a sprite with a label field next to it, so code that styles a
    /// button can change its sprite and its text separately.
    /// </summary>
    public UILabel ScoreLab;
    /// <summary>
    /// 击杀按钮.
    /// </summary>
    public UISprite KillBtn;
    public UILabel KillLab;
	public GameObject KillSeclet;
	/// <summary>
	///id 1 排位 
	/// </summary>
	public UISprite PWBtnSpr;
	public UILabel PWBtnLab;
	/// <summary>
	///id 2 段位按钮
	/// </summary>
	public UISprite DZbtnSpr;
	public UILabel DZbtnLab;
	/// <summary>
	/// id3 赏金榜按钮
	/// </summary>
	public UISprite XSbtnSpr;
	public UILabel XSbtnLab;
	/// <summary>
	/// id4 讨伐榜按钮
	/// </summary>
	public UISprite OCbtnSpr;
	public UILabel OCbtnLab;
    /// <summary>
    /// 长度按钮
    /// </summary>
    public UISprite LengthBtn;
    public UILabel LengthLab;
	
    /// <summary>
    /// 鲜花接收按钮
    /// </summary>
    public UISprite FlowerBtn;
    public UILabel FlowerLab;

	
	
    /// <summary>
    /// 符文按钮
    /// </summary>
    public UISprite RuneBtn;
    public UILabel RuneLab;
	
    /// <summary>
    /// 今日数据
    /// </summary>
    public UISprite NowBtn;
    public UILabel NowLab;

    /// <summary>
    /// 日历按钮
    /// </summary>
    public UISprite HistoryBtn;
    public UILabel HistoryLab;

    /// <summary>
    /// 前日数据
    /// </summary>
    public UISprite LastBtn;
    public UILabel LastLab;

    /// <summary>
    ///  本周数据
    /// </summary>
    public UISprite ThisBtn;
    public UILabel ThisLab;

    /// <summary>
    ///  列表table
    /// </summary>
    public UITable Table;
    /// <summary>
    /// 选中标识
    /// </summary>
    public UISprite SelectDay;

    public UIScrollView _scroll;
	

    /// <summary>
    /// 退出按钮
    /// </summary>
    public GameObject _exitBtn;
    /// <summary>
    ///  pvp数据显示
    /// </summary>
    public UILabel _DataLab;

    /// <summary>
    /// 动画
    /// </summary>
    public TweenPosition _TweenPos;


    public GameObject ScoreBtnSpr;

    public GameObject KillBtnSpr;

    public GameObject LengthBtnSpr;

    public GameObject FlowerBtnSpr;

    public GameObject RuneBtnSpr;
    /// <summary>
    /// 背景
    /// </summary>
    public UITexture _bg;
    public TweenAlpha _bgtween;

    public UISprite OceanBtn;
    public UILabel OceanLab;
    public GameObject OceanBtnSpr;
	public GameObject flowerseclet;

	public UISprite pouflower;
	public UILabel pouLab;

	public UISprite giveflower;
	public UILabel givelab;
	public UIScrollView _BtnSv;

    /// <summary>
    /// Fills every field from _viewSkin, which the base constructor sets up from viewObj, so the
    /// fields are ready only after this constructor returns.
    /// </summary>
    public RankPanelView(GameObject viewObj)
        : base(viewObj)
    {
        // The as cast gives null instead of throwing when the object returned for a key is not of
        // the field's type, so a renamed or retyped skin entry only shows up later as a null
        // field.
        ScoreBtn = _viewSkin.GetSingleProperty("ScoreBtn") as UISprite;
        ScoreLab = _viewSkin.GetSingleProperty("ScoreLab") as UILabel;
        KillBtn = _viewSkin.GetSingleProperty("KillBtn") as UISprite;
        KillLab = _viewSkin.GetSingleProperty("KillLab") as UILabel;
		KillSeclet = _viewSkin.GetSingleProperty("KillSeclet") as GameObject;
		FlowerBtn = _viewSkin.GetSingleProperty("FlowerBtn") as UISprite;
        FlowerLab = _viewSkin.GetSingleProperty("FlowerLab") as UILabel;
		// OceanLab and OceanBtnSpr are looked up here, while OceanBtn is looked up further down;
		// the order of lookups does not matter because none of them reads another field.
		OceanLab = _viewSkin.GetSingleProperty("OceanLab") as UILabel;
        OceanBtnSpr = _viewSkin.GetSingleProperty("OceanBtnSpr") as GameObject;

        LengthBtn = _viewSkin.GetSingleProperty("LengthBtn") as UISprite;
        LengthLab = _viewSkin.GetSingleProperty("LengthLab") as UILabel;
		
        RuneBtn = _viewSkin.GetSingleProperty("RuneBtn") as UISprite;
        RuneLab = _viewSkin.GetSingleProperty("RuneLab") as UILabel;

		PWBtnSpr = _viewSkin.GetSingleProperty("PWBtnSpr") as UISprite;
		PWBtnLab = _viewSkin.GetSingleProperty("PWBtnLab") as UILabel;

		DZbtnSpr = _viewSkin.GetSingleProperty("DZbtnSpr") as UISprite;
		DZbtnLab = _viewSkin.GetSingleProperty("DZbtnLab") as UILabel;

		XSbtnSpr = _viewSkin.GetSingleProperty("XSbtnSpr") as UISprite;
		XSbtnLab = _viewSkin.GetSingleProperty("XSbtnLab") as UILabel;

		OCbtnSpr = _viewSkin.GetSingleProperty("OCbtnSpr") as UISprite;
		OCbtnLab = _viewSkin.GetSingleProperty("OCbtnLab") as UILabel;
        NowBtn = _viewSkin.GetSingleProperty("NowBtn") as UISprite;
        NowLab = _viewSkin.GetSingleProperty("NowLab") as UILabel;

        HistoryBtn = _viewSkin.GetSingleProperty("HistoryBtn") as UISprite;
        HistoryLab = _viewSkin.GetSingleProperty("HistoryLab") as UILabel;

        LastBtn = _viewSkin.GetSingleProperty("LastBtn") as UISprite;
        LastLab = _viewSkin.GetSingleProperty("LastLab") as UILabel;

        ThisBtn = _viewSkin.GetSingleProperty("ThisBtn") as UISprite;
        ThisLab = _viewSkin.GetSingleProperty("ThisLab") as UILabel;

        Table = _viewSkin.GetSingleProperty("Table") as UITable;
        SelectDay = _viewSkin.GetSingleProperty("SelectDay") as UISprite;
        _scroll = _viewSkin.GetSingleProperty("_scroll") as UIScrollView;

        _exitBtn = _viewSkin.GetSingleProperty("_exitBtn") as GameObject;
        _DataLab = _viewSkin.GetSingleProperty("_DataLab") as UILabel;

        _TweenPos = _viewSkin.GetSingleProperty("_TweenPos") as TweenPosition;

        ScoreBtnSpr = _viewSkin.GetSingleProperty("ScoreBtnSpr") as GameObject;

        KillBtnSpr = _viewSkin.GetSingleProperty("KillBtnSpr") as GameObject;

        LengthBtnSpr = _viewSkin.GetSingleProperty("LengthBtnSpr") as GameObject;


        FlowerBtnSpr = _viewSkin.GetSingleProperty("FlowerBtnSpr") as GameObject;

        RuneBtnSpr = _viewSkin.GetSingleProperty("RuneBtnSpr") as GameObject;

        _bg = _viewSkin.GetSingleProperty("_bg") as UITexture;
        _bgtween = _viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;



        OceanBtn = _viewSkin.GetSingleProperty("OceanBtn") as UISprite;

		pouflower = _viewSkin.GetSingleProperty("pouflower") as UISprite;
		pouLab = _viewSkin.GetSingleProperty("pouLab") as UILabel;

		giveflower = _viewSkin.GetSingleProperty("giveflower") as UISprite;
		givelab = _viewSkin.GetSingleProperty("givelab") as UILabel;
		_BtnSv = _viewSkin.GetSingleProperty("_BtnSv") as UIScrollView;

		flowerseclet = _viewSkin.GetSingleProperty("flowerseclet") as GameObject;
    }

    /// <summary>
    /// Only calls the base Dispose and clears none of the fields here, so the widget references
    /// stay set after disposal.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }


}

/// <summary>
/// Connects the panel to the network layer; it holds no state, and the payload is passed on without
/// being read.
/// </summary>
public class RankPanelViewData:IMessageHandler,IUIData
{
    /// <summary>
    /// Passes this instance to the communication center, so the same object must later be passed to
    /// UnRegistMessageHandler to remove it.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1302, this);
    }
    /// <summary>
    /// Without this call the center keeps a reference to this object and keeps sending 1302
    /// messages to it after the panel is gone.
    /// </summary>
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1302, this);
    }

    /// <summary>
    /// Receives messages routed by id, so the id is checked again here before dispatching.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        // Ignores any other id, since only 1302 is registered above.
        if (id == 1302)
        {
            // Hands the message object to the event manager unchanged, so any listener for
            // Action_RankList must cast it to the type the network layer sends for id 1302.
            FrameBase.Singleton<FrameBase.EventManager>.Instance.DispachEvent(GameEventDefine.Action_RankList,message);

        }
    }

   
}
