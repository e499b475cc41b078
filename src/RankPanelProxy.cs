/*
 * Drives a leaderboard panel where six category buttons, sub-buttons under two categories and up
 * to four period buttons select one of 37 cached lists, each named by a RankData value. Selection
 * handlers set CurrentMineBtn, CurrentBtn and CurrentSysBtn and call SetOne, which restyles the
 * buttons, writes mRankData and either gives cached rows to the RankSvProxy scroll list or calls
 * SendRankList. RankTakeInMas receives replies through the Action_RankList event, pairs each with
 * the next queued RankData, stores the own-rank record and appends the rows through KeepData.
 * OnInit wires the view and ends in OnOpen; OnClose empties every cache and the queue, so each
 * opening fetches again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protocol;
using FrameBase;
/// <summary>
/// Controller for the leaderboard panel. It keeps one cached list and one own-rank record per
/// category and period, asks the server only when the selected cache is empty, and files each reply
/// under the category it was asked for, while that category is still the one selected.
/// </summary>
public class RankPanelProxy : BaseViewProxy
{
    /// <summary>
    /// Scroll-list proxy created in OnInit on the view's _scroll object. SetOne clears it with
    /// CloseAllPre on every applied selection change, and both the cache path of SetOne and the
    /// reply path of RankTakeInMas give it rows through SetData and the player's own row through
    /// SetSelftData, each tagged with the current mRankData.
    /// </summary>
    private RankSvProxy mransv;
    private RankPanelView mRankPanelView;
    /// <summary>
    /// Message-handler holder for the panel: registered in OnInit right after the view is built and
    /// unregistered in OnDestroy, so its lifetime spans the whole proxy rather than one open and
    /// close cycle.
    /// </summary>
    private RankPanelViewData mRankPanelViewData;
    /// <summary>
    /// The list now selected. SetOne writes it before it may call SendRankList, because
    /// SendRankList queues this value as the list the request is for. RankTakeInMas compares
    /// replies against it and picks the cache by it, and KeepData passes it on to the scroll list.
    /// OnInit leaves it at NONE, which has no case in the reply switch.
    /// </summary>
    private RankData mRankData;
    // The lists of the requests still unanswered, in the order asked; the replies come in that order.
    private Queue<RankData> mAskedRankData = new Queue<RankData>();

    //All Data NONE 表示还没有拿到数据
    List<PsRoleRankInfo> mDWNowRank = new List<PsRoleRankInfo>();
    /// <summary>
    /// Like mDWNowRank, every category keeps caches named Now, History, ThisSeason and LastSeason.
    /// SetOne fills them from period buttons 1, 2, 3 and 4 by asking with group RANK_DAY, RANK_ALL,
    /// RANK_CURRENT and RANK_LAST respectively, and reads a cache only while it holds at least one
    /// row.
    /// </summary>
    List<PsRoleRankInfo> mDWHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mDWThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mDWLastSeasonRank = new List<PsRoleRankInfo>();

    /// <summary>
    /// The JSPW, JSDZ, JSXS and JSOC groups are the four sub-lists of category 2, picked by
    /// CurrentBtn 1 to 4 through the PW, DZ, XS and OC buttons and asked with rank types
    /// RANK_BATTLE55_WIN, RANK_BATTLE33_WIN, RANK_LIMITED_WIN and RANK_PUBG_WIN.
    /// </summary>
    List<PsRoleRankInfo> mJSPWNowRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSPWHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSPWThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSPWLastSeasonRank = new List<PsRoleRankInfo>();

    List<PsRoleRankInfo> mJSDZNowRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSDZHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSDZThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSDZLastSeasonRank = new List<PsRoleRankInfo>();

    List<PsRoleRankInfo> mJSXSNowRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSXSHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSXSThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSXSLastSeasonRank = new List<PsRoleRankInfo>();

    List<PsRoleRankInfo> mJSOCNowRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSOCHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSOCThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mJSOCLastSeasonRank = new List<PsRoleRankInfo>();

    /// <summary>
    /// Category 3, opened by the Ocean button; its requests use rank type RANK_PUBG_COUNT.
    /// </summary>
    List<PsRoleRankInfo> mOceanNowRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mOceanHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mOceanThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mOceanLastSeasonRank = new List<PsRoleRankInfo>();

    /// <summary>
    /// Category 4, sub-button 1 (pouflower); its requests use rank type RANK_FLOWER.
    /// </summary>
    List<PsRoleRankInfo> mPOPULARYNowRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mPOPULARYHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mPOPULARYThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mPOPULARYLastSeasonRank = new List<PsRoleRankInfo>();

    /// <summary>
    /// Category 4, sub-button 2 (giveflower); its requests use rank type RANK_SEND_GIFT.
    /// </summary>
    List<PsRoleRankInfo> mGiveFlowerNowRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mGiveFlowerHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mGiveFlowerThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mGiveFlowerLastSeasonRank = new List<PsRoleRankInfo>();

    /// <summary>
    /// Category 5 has this single cache: SetOne asks for it only with RANK_ALL and RANK_RUNE_LEVEL
    /// and ignores the period button, so there is no Now, ThisSeason or LastSeason rune list.
    /// </summary>
    List<PsRoleRankInfo> mRUNEHistoryRank = new List<PsRoleRankInfo>();

    /// <summary>
    /// Category 6, opened by the Length button; its requests use rank type RANK_LIMITED_LENGTH.
    /// </summary>
    List<PsRoleRankInfo> mlENGTHNowRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mlENGTHHistoryRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mlENGTHThisSeasonRank = new List<PsRoleRankInfo>();
    List<PsRoleRankInfo> mlENGTHLastSeasonRank = new List<PsRoleRankInfo>();

    /// <summary>
    /// Own-rank records, one per cache above and named after it. RankTakeInMas sets selfInfo and
    /// rank from each stored reply, SetOne's cache path passes both to SetSelftData, and OnClose
    /// nulls selfInfo while leaving rank as it was. A record is read only after its list has rows,
    /// which is also when RankTakeInMas wrote it.
    /// </summary>
    MySlefRank MyDataDWNowRank;
    MySlefRank MyDataDWHistoryRank;
    MySlefRank MyDataDWThisSeasonRank;
    MySlefRank MyDataDWLastSeasonRank;

    MySlefRank MyDataJSPWNowRank;
    MySlefRank MyDataJSPWHistoryRank;
    MySlefRank MyDataJSPWThisSeasonRank;
    MySlefRank MyDataJSPWLastSeasonRank;

    MySlefRank MyDataJSDZNowRank;
    MySlefRank MyDataJSDZHistoryRank;
    MySlefRank MyDataJSDZThisSeasonRank;
    MySlefRank MyDataJSDZLastSeasonRank;

    MySlefRank MyDataJSXSNowRank;
    MySlefRank MyDataJSXSHistoryRank;
    MySlefRank MyDataJSXSThisSeasonRank;
    MySlefRank MyDataJSXSLastSeasonRank;

    MySlefRank MyDataJSOCNowRank;
    MySlefRank MyDataJSOCHistoryRank;
    MySlefRank MyDataJSOCThisSeasonRank;
    MySlefRank MyDataJSOCLastSeasonRank;

    MySlefRank MyDataOceanNowRank;
    MySlefRank MyDataOceanHistoryRank;
    MySlefRank MyDataOceanThisSeasonRank;
    MySlefRank MyDataOceanLastSeasonRank;

    MySlefRank MyDataPOPULARYNowRank;
    MySlefRank MyDataPOPULARYHistoryRank;
    MySlefRank MyDataPOPULARYThisSeasonRank;
    MySlefRank MyDataPOPULARYLastSeasonRank;

    MySlefRank MyDataGiveFlowerNowRank;
    MySlefRank MyDataGiveFlowerHistoryRank;
    MySlefRank MyDataGiveFlowerThisSeasonRank;
    MySlefRank MyDataGiveFlowerLastSeasonRank;

    /// <summary>
    /// Own-rank record for the single rune list, set and read the same way as the four-period
    /// records above.
    /// </summary>
    MySlefRank MyDataRUNEHistoryRank;

    MySlefRank MyDatalENGTHNowRank;
    MySlefRank MyDatalENGTHHistoryRank;
    MySlefRank MyDatalENGTHThisSeasonRank;
    MySlefRank MyDatalENGTHLastSeasonRank;

    //上边
    private UISprite[] FourBtnSpr = new UISprite[4];
    /// <summary>
    /// FourBtnSpr and FourBtnLab are filled in OnInit in the order Now, History, This, Last, so
    /// slot i is period button i+1. SetFourBtn walks both arrays with the same index and takes its
    /// loop count from FourBtnLab, so the two must keep equal length.
    /// </summary>
    private UILabel[] FourBtnLab = new UILabel[4];

    /// <summary>
    /// Lets the first OnOpen run even if the view already reports itself open. OnInit sets it true
    /// just before calling OnOpen, and OnOpen sets it false, so a later OnOpen while the view is
    /// open returns at once and neither adds the event listener a second time nor resets the
    /// selection.
    /// </summary>
    bool IsOpenSwitch;

    /// <summary>
    /// Selected category, 1 to 6: Score, Kill, Ocean, Flower, Rune and Length in that order, as the
    /// click handlers set it. It holds what the user asked for; the Const fields below hold what
    /// SetOne last applied.
    /// </summary>
    int CurrentMineBtn;
    /// <summary>
    /// Selected sub-button within the category: 1 to 4 for the PW, DZ, XS and OC buttons of
    /// category 2, 1 or 2 for pouflower and giveflower of category 4, and 0 for categories without
    /// sub-buttons.
    /// </summary>
    int CurrentBtn;
    /// <summary>
    /// Selected period button, 1 to 4 for Now, History, This and Last. Category changes keep it, so
    /// a user on History who switches category lands on that category's History list; only the Rune
    /// button resets it, to 1.
    /// </summary>
    int CurrentSysBtn;

    /// <summary>
    /// The triple SetOne last applied. SetOne returns early when called again with the same three
    /// values, and OnOpen sets all three to 0 so that its own SetOne call, with category 1, can
    /// never match and always rebuilds the panel.
    /// </summary>
    int ConstCurrentMineBtn;
    int ConstCurrentBtn;
    int ConstCurrentSysBtn;

    public RankPanelProxy()
    {

    }

    /// <summary>
    /// Builds the view and its data holder, sizes the background to the screen, creates the
    /// scroll-list proxy, fills the period-button arrays and hooks every button, then runs OnOpen.
    /// The proxy and arrays must exist before OnOpen, because OnOpen's SetOne calls CloseAllPre on
    /// the proxy and SetFourBtn indexes the arrays.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new RankPanelView(obj);
        mRankPanelView = mView as RankPanelView;
        mRankPanelViewData = new RankPanelViewData();
        mRankPanelViewData.RegistMessageHandler();
        // The background is sized in UI units: screen pixels times the UI manager's scale factor,
        // rounded up. With a 1080-pixel-high screen and a factor of 1.25, height is
        // CeilToInt(1350.0) = 1350; a product of 1349.2 would also give 1350, so rounding never
        // leaves the background short of the screen.
        float num = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mRankPanelView._bg.height = Mathf.CeilToInt(Screen.height * num);
        mRankPanelView._bg.width = Mathf.CeilToInt(Screen.width * num);
        mRankPanelView._bg.transform.localScale = Vector3.one;
        this.mRankData = RankData.DWNOW;
        this.mRankData = RankData.NONE;


        // The scroll-list proxy is bound to the view's scroll object here and lives until
        // OnDestroy, across every open and close.
        this.mransv = new RankSvProxy();
        this.mransv.OnInit(this.mRankPanelView._scroll.gameObject);

        // Slot order here fixes the period mapping: SetFourBtn(nindex - 1) highlights slot 0 for
        // Now, 1 for History, 2 for This and 3 for Last.
        this.FourBtnSpr[0] = mRankPanelView.NowBtn;
        this.FourBtnLab[0] = mRankPanelView.NowLab;
        this.FourBtnSpr[1] = mRankPanelView.HistoryBtn;
        this.FourBtnLab[1] = mRankPanelView.HistoryLab;
        this.FourBtnSpr[2] = mRankPanelView.ThisBtn;
        this.FourBtnLab[2] = mRankPanelView.ThisLab;
        this.FourBtnSpr[3] = mRankPanelView.LastBtn;
        this.FourBtnLab[3] = mRankPanelView.LastLab;
        // Set true right before the OnOpen call below so that OnOpen's guard cannot stop this
        // first opening.
        IsOpenSwitch = true;
        // Category buttons map to CurrentMineBtn: Score 1, Kill 2, Ocean 3, Flower 4, Rune 5,
        // Length 6. PW, DZ, XS and OC pick sub-buttons 1 to 4 of category 2; pouflower and
        // giveflower pick sub-buttons 1 and 2 of category 4. Each handler is assigned with =, so
        // it replaces any earlier onClick delegate on that object.
        UIEventListener.Get(mRankPanelView.ScoreBtn.gameObject).onClick = OnClickScoreBtn;
        UIEventListener.Get(mRankPanelView.KillBtn.gameObject).onClick = OnClickKillBtn;
        UIEventListener.Get(mRankPanelView.PWBtnSpr.gameObject).onClick = OnClickPWbtn;
        UIEventListener.Get(mRankPanelView.DZbtnSpr.gameObject).onClick = OnClickDZbtn;
        UIEventListener.Get(mRankPanelView.XSbtnSpr.gameObject).onClick = OnClickXSbtn;
        UIEventListener.Get(mRankPanelView.OCbtnSpr.gameObject).onClick = OnClickOCbtn;
        UIEventListener.Get(mRankPanelView.OceanBtn.gameObject).onClick = OnClickOceanBtn;
        UIEventListener.Get(mRankPanelView.FlowerBtn.gameObject).onClick = OnClickFlowerBtn;
        UIEventListener.Get(mRankPanelView.pouflower.gameObject).onClick = OnClickPouFlowerBtn;
        UIEventListener.Get(mRankPanelView.giveflower.gameObject).onClick = OnClickGiveFlowerBtn;
        UIEventListener.Get(mRankPanelView.RuneBtn.gameObject).onClick = OnClickRuneBtn;
        UIEventListener.Get(mRankPanelView.LengthBtn.gameObject).onClick = OnClickLengthBtn;
        // Period buttons change only CurrentSysBtn and keep the category and sub-button.
        UIEventListener.Get(mRankPanelView.NowBtn.gameObject).onClick = OnCLickNowBtn;
        UIEventListener.Get(mRankPanelView.HistoryBtn.gameObject).onClick = OnClickHistoryBtn;
        UIEventListener.Get(mRankPanelView.ThisBtn.gameObject).onClick = OnCLickThisBtn;
        UIEventListener.Get(mRankPanelView.LastBtn.gameObject).onClick = OnCLickLastBtn;
        UIEventListener.Get(mRankPanelView._exitBtn).onClick = OnClickExitBtn;
        this.OnOpen();
    }

    /// <summary>
    /// Opens category 4 on its first sub-button (pouflower). The check against 4 makes a click
    /// while category 4 is already shown do nothing at all, so it neither plays the sound nor moves
    /// a user on giveflower back to pouflower; the pouflower button itself handles that move.
    /// </summary>
    void OnClickFlowerBtn(GameObject go)
    {
        if (CurrentMineBtn != 4)
        {

            AudioManager.Instance.PlayUIAudio("ButtonMusic");
            this.CurrentMineBtn = 4;
            this.CurrentBtn = 1;
           this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
        }
    }

    /// <summary>
    /// Load callback: obj is the loaded prefab, data[0] must be the Transform to parent it under
    /// and data[1] a boxed int render offset. A data[1] of another type makes the cast throw, and a
    /// data[0] that is not a Transform yields null, so m_parent.transform throws.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        var m_parent = data[0] as Transform;
        // The instance is parented first, then given zero local position and unit local scale so
        // it sits on the parent's origin at the parent's scale.
        GameObject effect_obj = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform m_transform = effect_obj.transform;
        m_transform.SetParent(m_parent.transform);
        m_transform.localPosition = CommonUtil.V3Zero;
        m_transform.localScale = CommonUtil.V3One;
        // Only direct children get a UIEffectQueue; deeper descendants are not visited. Each one
        // points back at the parent widget and gets the same offset, e.g. data[1] = 2 gives every
        // direct child rendererOffset 2.
        int rendererChildCount = m_transform.childCount;
        Transform trans;
        UIEffectQueue mEffectQueue;
        int layer = (int)data[1];
        for (int i = 0; i < rendererChildCount; i++)
        {
            trans = m_transform.GetChild(i);
            mEffectQueue = trans.gameObject.AddComponent<UIEffectQueue>();
            mEffectQueue.basewidget = m_parent.gameObject;
            mEffectQueue.rendererOffset = layer;
        }
    }

    /// <summary>
    /// Highlights one period button and resets the rest. btn is a 0-based slot, so SetOne passes
    /// nindex - 1: nindex 3 gives slot 2, the This button, drawn 260 by 80 with font 45 in white,
    /// while the other three go to 240 by 75 with font 40. A btn outside 0 to 3, such as -1 from
    /// nindex 0, matches no slot and leaves all four unhighlighted.
    /// </summary>
    void SetFourBtn(int btn)
    {
        int leng = FourBtnLab.Length;
        for (int i = 0; i < leng; i++)
        {
            if (i == btn)
            {
                FourBtnSpr[i].width = 260;
                FourBtnSpr[i].height = 80;
                FourBtnSpr[i].spriteName = TextData.PlayerinfoBtnDownSpr;
                FourBtnLab[i].fontSize = 45;
                FourBtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            }
            else
            {
                FourBtnSpr[i].width = 240;
                FourBtnSpr[i].height = 75;
                FourBtnSpr[i].spriteName = TextData.PlayerinfoBtnUpSpr;
                FourBtnLab[i].fontSize = 40;
                FourBtnLab[i].color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);
            }
        }
    }

    /// <summary>
    /// Shows the period buttons a category uses and labels them. State 1 shows all four, state 2
    /// hides Last, state 0 keeps only Now and relabels it for the rune list; any other value
    /// changes nothing. States 1 and 2 rewrite the Now label, which undoes the rune label that
    /// state 0 leaves behind.
    /// </summary>
    void SetFourStateContent(int state)
    {

        if (state == 1)
        {
            mRankPanelView.NowBtn.gameObject.SetActive(true);
            mRankPanelView.HistoryBtn.gameObject.SetActive(true);
            mRankPanelView.ThisBtn.gameObject.SetActive(true);
            mRankPanelView.LastBtn.gameObject.SetActive(true);
            mRankPanelView.NowLab.text = TextData.RankNowLab;
            mRankPanelView.HistoryLab.text = TextData.RankHistoryLab;
            mRankPanelView.ThisLab.text = TextData.RankThisLab;
            mRankPanelView.LastLab.text = TextData.RankLastLab;
            // History and Last trade places between states: in state 1 History sits at x 569 and
            // Last at 319, while state 2 moves History to 319, into the slot the hidden Last
            // button leaves. State 0 sets no position, so History keeps whichever of the two it
            // last had.
            mRankPanelView.HistoryBtn.transform.localPosition = new Vector3(569f, 276f, 0f);
            mRankPanelView.LastBtn.transform.localPosition = new Vector3(319f, 276f, 0f);
        }
        else if (state == 0)
        {
            // Only the Now button stays, since the rune list has a single period; its label is
            // swapped for the rune one.
            mRankPanelView.NowBtn.gameObject.SetActive(true);
            mRankPanelView.HistoryBtn.gameObject.SetActive(false);
            mRankPanelView.ThisBtn.gameObject.SetActive(false);
            mRankPanelView.LastBtn.gameObject.SetActive(false);
            mRankPanelView.NowLab.text = TextData.RankRuneHisTory;
        }
        else if (state == 2)
        {
            // Three buttons: Last is hidden, and History is moved left to fill its place.
            mRankPanelView.NowBtn.gameObject.SetActive(true);
            mRankPanelView.HistoryBtn.gameObject.SetActive(true);
            mRankPanelView.ThisBtn.gameObject.SetActive(true);
            mRankPanelView.LastBtn.gameObject.SetActive(false);
            mRankPanelView.NowLab.text = TextData.RankNowLab;
            mRankPanelView.HistoryLab.text = TextData.RankHistoryLab;
            mRankPanelView.ThisLab.text = TextData.RankThisLab;
            mRankPanelView.HistoryBtn.transform.localPosition = new Vector3(319f, 276f, 0f);
        }
    }

    /// <summary>
    /// 设置品类
    /// </summary>
    void SetOne(int index, int mindex = 0, int nindex = 0)
    {
        // Repeat selections stop here before any work, so clicking the button already shown
        // neither clears the scroll list nor sends a second request. The comparison is against the
        // Const copies, not the Current fields, because the handlers have already written the
        // Current fields with the new values before calling.
        if (ConstCurrentMineBtn == index && mindex == ConstCurrentBtn && nindex == ConstCurrentSysBtn)
            return;
        // The scroll list is cleared first, so whether the rows then come from a cache or from a
        // later reply, nothing from the previous selection stays on screen.
        this.mransv.CloseAllPre();
        // The Const copies are updated before the branches run, so even a combination that ends in
        // the error log below counts as applied and an identical repeat of it returns early.
        this.ConstCurrentSysBtn = nindex;
        this.ConstCurrentMineBtn = index;
        this.ConstCurrentBtn = mindex;
        // The highlight comes from nindex alone, for every category. For category 5 the Rune
        // handler has set nindex to 1, so the single Now slot is the highlighted one.
        this.SetFourBtn(nindex - 1);
        // Each category branch follows the same pattern: show only its own marker sprite, draw its
        // button in the down sprite with a white label and every other category button in the up
        // sprite and colour, pick the period layout, set the data label, then choose the list from
        // the sub-button and period.
        if (index == 1)
        {
            mRankPanelView.ScoreBtnSpr.SetActive(true);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.OceanBtnSpr.SetActive(false);
            mRankPanelView.FlowerBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(false);

            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnDownSpr;
            mRankPanelView.ScoreLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillSeclet.SetActive(false);

            mRankPanelView.OceanBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.OceanLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.FlowerBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.FlowerLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.flowerseclet.SetActive(false);

            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            // A SeasonID of 1 uses state 2, which hides the Last button; any other SeasonID shows
            // all four periods. The same test recurs in categories 2, 3, 4 and 6.
            if (Singleton<PlayerInfoManager>.Instance.SeasonID == 1)
            {
                this.SetFourStateContent(2);
            }
            else
            {
                this.SetFourStateContent(1);
            }
            mRankPanelView._DataLab.text = TextData.RankDWData;
            // mRankData is set before the cache test on purpose: SendRankList queues the current
            // mRankData as the list being asked for, and the cache path tags the shown rows with
            // it. Swapping these two steps would file the reply under the previous selection.
            // param 0 and the range 0 to 19 are the same in every request this method sends.
            if (nindex == 1)
            {
                this.mRankData = RankData.DWNOW;
                // Each list is reused whenever it is non-empty.
                if (mDWNowRank == null || mDWNowRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_LADDER, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mDWNowRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDataDWNowRank.selfInfo, MyDataDWNowRank.rank, this.mRankData);
                }
            }
            else if (nindex == 2)
            {
                this.mRankData = RankData.DWHISTORY;
                if (mDWHistoryRank == null || mDWHistoryRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_LADDER, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mDWHistoryRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDataDWHistoryRank.selfInfo, MyDataDWHistoryRank.rank, this.mRankData);
                }
            }
            else if (nindex == 3)
            {
                this.mRankData = RankData.DWTHIS;
                if (mDWThisSeasonRank == null || mDWThisSeasonRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_LADDER, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mDWThisSeasonRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDataDWThisSeasonRank.selfInfo, MyDataDWThisSeasonRank.rank, this.mRankData);
                }
            }
            else if (nindex == 4)
            {
                this.mRankData = RankData.DWLAST;
                if (mDWLastSeasonRank == null || mDWLastSeasonRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_LAST, Protocol.PsRankType.RANK_LADDER, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mDWLastSeasonRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDataDWLastSeasonRank.selfInfo, MyDataDWLastSeasonRank.rank, this.mRankData);
                }
            }
            else
            {
                // A period outside 1 to 4 only logs: mRankData keeps its previous value and
                // nothing is loaded, though the scroll list has already been cleared above.
                UnityEngine.Debug.LogError("没有每日/历史");
            }

        }
        else if (index == 2)
        {
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(true);
            mRankPanelView.OceanBtnSpr.SetActive(false);
            mRankPanelView.FlowerBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(false);

            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mRankPanelView.KillSeclet.SetActive(true);

            mRankPanelView.OceanBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.OceanLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.FlowerBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.FlowerLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.flowerseclet.SetActive(false);

            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            if (Singleton<PlayerInfoManager>.Instance.SeasonID == 1)
            {
                this.SetFourStateContent(2);
            }
            else
            {
                this.SetFourStateContent(1);
            }
            mRankPanelView._DataLab.text = TextData.RankJSDataLab;
            // Category 2 first chooses its sub-button from mindex, restyling the PW, DZ, XS and OC
            // buttons so the chosen one is down and white and the rest up, then chooses the
            // period. An mindex outside 1 to 4 restyles none of them and loads nothing.
            if (mindex == 1)
            {

                mRankPanelView.PWBtnSpr.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.PWBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                mRankPanelView.DZbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.DZbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.XSbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.XSbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.OCbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.OCbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                if (nindex == 1)
                {
                    this.mRankData = RankData.JSPWNOW;
                    if (mJSPWNowRank == null || mJSPWNowRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_BATTLE55_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSPWNowRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSPWNowRank.selfInfo, MyDataJSPWNowRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    this.mRankData = RankData.JSPWHISTORY;
                    if (mJSPWHistoryRank == null || mJSPWHistoryRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_BATTLE55_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSPWHistoryRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSPWHistoryRank.selfInfo, MyDataJSPWHistoryRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 3)
                {
                    this.mRankData = RankData.JSPWTHIS;
                    if (mJSPWThisSeasonRank == null || mJSPWThisSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_BATTLE55_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSPWThisSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSPWThisSeasonRank.selfInfo, MyDataJSPWThisSeasonRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 4)
                {
                    this.mRankData = RankData.JSPWLAST;
                    if (mJSPWLastSeasonRank == null || mJSPWLastSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_LAST, Protocol.PsRankType.RANK_BATTLE55_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSPWLastSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSPWLastSeasonRank.selfInfo, MyDataJSPWLastSeasonRank.rank, this.mRankData);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("没有每日/历史");
                }
            }
            else if (mindex == 2)
            {
                mRankPanelView.PWBtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.PWBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.DZbtnSpr.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.DZbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                mRankPanelView.XSbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.XSbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.OCbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.OCbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                if (nindex == 1)
                {
                    this.mRankData = RankData.JSDZNOW;
                    if (mJSDZNowRank == null || mJSDZNowRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_BATTLE33_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSDZNowRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSDZNowRank.selfInfo, MyDataJSDZNowRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    this.mRankData = RankData.JSDZHISTORY;
                    if (mJSDZHistoryRank == null || mJSDZHistoryRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_BATTLE33_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSDZHistoryRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSDZHistoryRank.selfInfo, MyDataJSDZHistoryRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 3)
                {
                    // Worked case: the DZ button with This selected arrives here as mindex 2 and
                    // nindex 3, so mRankData becomes JSDZTHIS and, while mJSDZThisSeasonRank is
                    // empty, the request goes out with RANK_CURRENT and RANK_BATTLE33_WIN.
                    this.mRankData = RankData.JSDZTHIS;
                    if (mJSDZThisSeasonRank == null || mJSDZThisSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_BATTLE33_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSDZThisSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSDZThisSeasonRank.selfInfo, MyDataJSDZThisSeasonRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 4)
                {
                    this.mRankData = RankData.JSDZLAST;
                    if (mJSDZLastSeasonRank == null || mJSDZLastSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_LAST,Protocol.PsRankType.RANK_BATTLE33_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSDZLastSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSDZLastSeasonRank.selfInfo, MyDataJSDZLastSeasonRank.rank, this.mRankData);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("没有每日/历史");
                }
            }
            else if (mindex == 3)
            {
                mRankPanelView.PWBtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.PWBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.DZbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.DZbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.XSbtnSpr.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.XSbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                mRankPanelView.OCbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.OCbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                if (nindex == 1)
                {
                    this.mRankData = RankData.JSXSNOW;
                    if (mJSXSNowRank == null || mJSXSNowRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_LIMITED_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSXSNowRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSXSNowRank.selfInfo, MyDataJSXSNowRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    this.mRankData = RankData.JSXSHISTORY;
                    if (mJSXSHistoryRank == null || mJSXSHistoryRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_LIMITED_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSXSHistoryRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSXSHistoryRank.selfInfo, MyDataJSXSHistoryRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 3)
                {
                    this.mRankData = RankData.JSXSTHIS;
                    if (mJSXSThisSeasonRank == null || mJSXSThisSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_LIMITED_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSXSThisSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSXSThisSeasonRank.selfInfo, MyDataJSXSThisSeasonRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 4)
                {
                    this.mRankData = RankData.JSXSLAST;
                    if (mJSXSLastSeasonRank == null || mJSXSLastSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_LAST, Protocol.PsRankType.RANK_LIMITED_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSXSLastSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSXSLastSeasonRank.selfInfo, MyDataJSXSLastSeasonRank.rank, this.mRankData);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("没有每日/历史");
                }
            }
            else if (mindex == 4)
            {
                mRankPanelView.PWBtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.PWBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.DZbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.DZbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.XSbtnSpr.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.XSbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.OCbtnSpr.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.OCbtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                if (nindex == 1)
                {
                    this.mRankData = RankData.JSOCNOW;
                    if (mJSOCNowRank == null || mJSOCNowRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_PUBG_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSOCNowRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSOCNowRank.selfInfo, MyDataJSOCNowRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    this.mRankData = RankData.JSOCHISTORY;
                    if (mJSOCHistoryRank == null || mJSOCHistoryRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_PUBG_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSOCHistoryRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSOCHistoryRank.selfInfo, MyDataJSOCHistoryRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 3)
                {
                    this.mRankData = RankData.JSOCTHIS;
                    if (mJSOCThisSeasonRank == null || mJSOCThisSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_PUBG_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSOCThisSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSOCThisSeasonRank.selfInfo, MyDataJSOCThisSeasonRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 4)
                {
                    this.mRankData = RankData.JSOCLAST;
                    if (mJSOCLastSeasonRank == null || mJSOCLastSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_LAST, Protocol.PsRankType.RANK_PUBG_WIN, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mJSOCLastSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataJSOCLastSeasonRank.selfInfo, MyDataJSOCLastSeasonRank.rank, this.mRankData);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("没有每日/历史");
                }
            }
        }
        else if (index == 3)
        {
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.OceanBtnSpr.SetActive(true);
            mRankPanelView.FlowerBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(false);

            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillSeclet.SetActive(false);

            mRankPanelView.OceanBtn.spriteName = TextData.RankMineBtnDownSpr;
            mRankPanelView.OceanLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mRankPanelView.FlowerBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.FlowerLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.flowerseclet.SetActive(false);

            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);


            if (Singleton<PlayerInfoManager>.Instance.SeasonID == 1)
            {
                this.SetFourStateContent(2);
            }
            else
            {
                this.SetFourStateContent(1);
            }
            mRankPanelView._DataLab.text = TextData.RankOceanDataLab;
            // Category 3 has no sub-buttons, so mindex is ignored and the period alone picks one
            // of the four Ocean caches, all asked with RANK_PUBG_COUNT.
            if (nindex == 1)
            {
                this.mRankData = RankData.OCEANNOW;
                if (mOceanNowRank == null || mOceanNowRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_PUBG_COUNT, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mOceanNowRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDataOceanNowRank.selfInfo, MyDataOceanNowRank.rank, this.mRankData);
                }
            }
            else if (nindex == 2)
            {
                this.mRankData = RankData.OCEANHISTORY;
                if (mOceanHistoryRank == null || mOceanHistoryRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_PUBG_COUNT, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mOceanHistoryRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDataOceanHistoryRank.selfInfo, MyDataOceanHistoryRank.rank, this.mRankData);
                }
            }
            else if (nindex == 3)
            {
                this.mRankData = RankData.OCEANTHIS;
                if (mOceanThisSeasonRank == null || mOceanThisSeasonRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_PUBG_COUNT, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mOceanThisSeasonRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDataOceanThisSeasonRank.selfInfo, MyDataOceanThisSeasonRank.rank, this.mRankData);
                }
            }
            else if (nindex == 4)
            {
                this.mRankData = RankData.OCEANLAST;
                if (mOceanLastSeasonRank == null || mOceanLastSeasonRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_LAST, Protocol.PsRankType.RANK_PUBG_COUNT, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mOceanLastSeasonRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDataOceanLastSeasonRank.selfInfo, MyDataOceanLastSeasonRank.rank, this.mRankData);
                }
            }
            else
            {
                UnityEngine.Debug.LogError("没有每日/历史");
            }

        }
        else if (index == 4)
        {
            // Category 4 resets the same markers as the others, but its data label depends on the
            // sub-button, so _DataLab is set inside the mindex branches below rather than before
            // them.
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.OceanBtnSpr.SetActive(false);
            mRankPanelView.FlowerBtnSpr.SetActive(true);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(false);

            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillSeclet.SetActive(false);

            mRankPanelView.OceanBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.OceanLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.FlowerBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.FlowerLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRankPanelView.flowerseclet.SetActive(true);
            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            if (Singleton<PlayerInfoManager>.Instance.SeasonID == 1)
            {
                this.SetFourStateContent(2);
            }
            else
            {
                this.SetFourStateContent(1);
            }
            // mindex 1 (pouflower) reads the POPULARY caches with RANK_FLOWER, mindex 2
            // (giveflower) the GiveFlower caches with RANK_SEND_GIFT, and the two sub-buttons swap
            // down and up sprites to match. Any other mindex leaves the data label unchanged and
            // loads nothing.
            if (mindex == 1)
            {
                mRankPanelView._DataLab.text = TextData.RankPopularDataLab;
                mRankPanelView.pouflower.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.pouLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                mRankPanelView.giveflower.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.givelab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                if (nindex == 1)
                {
                    this.mRankData = RankData.POPULARYNOW;
                    if (mPOPULARYNowRank == null || mPOPULARYNowRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_FLOWER, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mPOPULARYNowRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataPOPULARYNowRank.selfInfo, MyDataPOPULARYNowRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    this.mRankData = RankData.POPULARYHISTORY;
                    if (mPOPULARYHistoryRank == null || mPOPULARYHistoryRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_FLOWER, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mPOPULARYHistoryRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataPOPULARYHistoryRank.selfInfo, MyDataPOPULARYHistoryRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 3)
                {
                    this.mRankData = RankData.POPULARYTHIS;
                    if (mPOPULARYThisSeasonRank == null || mPOPULARYThisSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_FLOWER, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mPOPULARYThisSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataPOPULARYThisSeasonRank.selfInfo, MyDataPOPULARYThisSeasonRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 4)
                {
                    this.mRankData = RankData.POPULARYLAST;
                    if (mPOPULARYLastSeasonRank == null || mPOPULARYLastSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_LAST, Protocol.PsRankType.RANK_FLOWER, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mPOPULARYLastSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataPOPULARYLastSeasonRank.selfInfo, MyDataPOPULARYLastSeasonRank.rank, this.mRankData);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("没有每日/历史");
                }
            }
            else if (mindex == 2)
            {
                mRankPanelView._DataLab.text = TextData.RankGiveDataLab;
                mRankPanelView.pouflower.spriteName = TextData.RankBtnUpSpr;
                mRankPanelView.pouLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
                mRankPanelView.giveflower.spriteName = TextData.RankBtnDownSpr;
                mRankPanelView.givelab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                if (nindex == 1)
                {
                    this.mRankData = RankData.GIVEGLOWERNOW;
                    if (mGiveFlowerNowRank == null || mGiveFlowerNowRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_SEND_GIFT, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mGiveFlowerNowRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataGiveFlowerNowRank.selfInfo, MyDataGiveFlowerNowRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 2)
                {
                    this.mRankData = RankData.GIVEFLOWERHISTORY;
                    if (mGiveFlowerHistoryRank == null || mGiveFlowerHistoryRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_SEND_GIFT, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mGiveFlowerHistoryRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataGiveFlowerHistoryRank.selfInfo, MyDataGiveFlowerHistoryRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 3)
                {
                    this.mRankData = RankData.GIVEFLOWERTHIS;
                    if (mGiveFlowerThisSeasonRank == null || mGiveFlowerThisSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_SEND_GIFT, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mGiveFlowerThisSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataGiveFlowerThisSeasonRank.selfInfo, MyDataGiveFlowerThisSeasonRank.rank, this.mRankData);
                    }
                }
                else if (nindex == 4)
                {
                    this.mRankData = RankData.GIVEFLOWERLAST;
                    if (mGiveFlowerLastSeasonRank == null || mGiveFlowerLastSeasonRank.Count == 0)
                        this.SendRankList(Protocol.PsRankGroup.RANK_LAST, Protocol.PsRankType.RANK_SEND_GIFT, 0, 0, 19);
                    else
                    {
                        this.mransv.SetData(this.mGiveFlowerLastSeasonRank, this.mRankData, true);
                        this.mransv.SetSelftData(MyDataGiveFlowerLastSeasonRank.selfInfo, MyDataGiveFlowerLastSeasonRank.rank, this.mRankData);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("没有每日/历史");
                }
            }
        }
        else if (index == 5)
        {
            // Category 5, the rune list. Unlike the others it never reads nindex: it always
            // selects RUNEHISTORY and asks with RANK_ALL, and it forces the one-button layout
            // instead of checking SeasonID.
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.OceanBtnSpr.SetActive(false);
            mRankPanelView.FlowerBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(true);
            mRankPanelView.LengthBtnSpr.SetActive(false);

            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillSeclet.SetActive(false);

            mRankPanelView.OceanBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.OceanLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.FlowerBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.FlowerLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.flowerseclet.SetActive(false);

            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnDownSpr;
            mRankPanelView.RuneLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.LengthLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            this.SetFourStateContent(0);

            mRankPanelView._DataLab.text = TextData.RankRuneDes;
            // SetFourBtn has already highlighted slot 0, since the Rune handler sets CurrentSysBtn
            // to 1, and SetFourStateContent(0) has just relabelled that slot.
            this.mRankData = RankData.RUNEHISTORY;
            if (mRUNEHistoryRank == null || mRUNEHistoryRank.Count == 0)
                this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_RUNE_LEVEL, 0, 0, 19);
            else
            {
                this.mransv.SetData(this.mRUNEHistoryRank, this.mRankData, true);
                this.mransv.SetSelftData(MyDataRUNEHistoryRank.selfInfo, MyDataRUNEHistoryRank.rank, this.mRankData);
            }
        }
        else if (index == 6)
        {
            // Category 6 follows the same four-period pattern as category 3, using the lENGTH
            // caches and rank type RANK_LIMITED_LENGTH.
            mRankPanelView.ScoreBtnSpr.SetActive(false);
            mRankPanelView.KillBtnSpr.SetActive(false);
            mRankPanelView.OceanBtnSpr.SetActive(false);
            mRankPanelView.FlowerBtnSpr.SetActive(false);
            mRankPanelView.RuneBtnSpr.SetActive(false);
            mRankPanelView.LengthBtnSpr.SetActive(true);

            mRankPanelView.ScoreBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.ScoreLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.KillLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.KillSeclet.SetActive(false);

            mRankPanelView.OceanBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.OceanLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.FlowerBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.FlowerLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);
            mRankPanelView.flowerseclet.SetActive(false);

            mRankPanelView.RuneBtn.spriteName = TextData.RankMineBtnUpSpr;
            mRankPanelView.RuneLab.color = ColorConvertTool.Intance.HexToColor(TextData.RankBtnUpCor);

            mRankPanelView.LengthBtn.spriteName = TextData.RankMineBtnDownSpr;
            mRankPanelView.LengthLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            if (Singleton<PlayerInfoManager>.Instance.SeasonID == 1)
            {
                this.SetFourStateContent(2);
            }
            else
            {
                this.SetFourStateContent(1);
            }
            mRankPanelView._DataLab.text = TextData.RankLengthDataLab;
            if (nindex == 1)
            {
                this.mRankData = RankData.lENGTHNOW;
                if (mlENGTHNowRank == null || mlENGTHNowRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_DAY, Protocol.PsRankType.RANK_LIMITED_LENGTH, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mlENGTHNowRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDatalENGTHNowRank.selfInfo, MyDatalENGTHNowRank.rank, this.mRankData);

                }
            }
            else if (nindex == 2)
            {
                this.mRankData = RankData.lENGTHHISTORY;
                if (mlENGTHHistoryRank == null || mlENGTHHistoryRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_ALL, Protocol.PsRankType.RANK_LIMITED_LENGTH, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mlENGTHHistoryRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDatalENGTHHistoryRank.selfInfo, MyDatalENGTHHistoryRank.rank, this.mRankData);
                }
            }
            else if (nindex == 3)
            {
                this.mRankData = RankData.lENGTHTHIS;
                if (mlENGTHThisSeasonRank == null || mlENGTHThisSeasonRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_CURRENT, Protocol.PsRankType.RANK_LIMITED_LENGTH, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mlENGTHThisSeasonRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDatalENGTHThisSeasonRank.selfInfo, MyDatalENGTHThisSeasonRank.rank, this.mRankData);
                }
            }
            else if (nindex == 4)
            {
                this.mRankData = RankData.lENGTHLAST;
                if (mlENGTHLastSeasonRank == null || mlENGTHLastSeasonRank.Count == 0)
                    this.SendRankList(Protocol.PsRankGroup.RANK_LAST, Protocol.PsRankType.RANK_LIMITED_LENGTH, 0, 0, 19);
                else
                {
                    this.mransv.SetData(this.mlENGTHLastSeasonRank, this.mRankData, true);
                    this.mransv.SetSelftData(MyDatalENGTHLastSeasonRank.selfInfo, MyDatalENGTHLastSeasonRank.rank, this.mRankData);
                }
            }
            else
            {
                UnityEngine.Debug.LogError("没有每日/历史");
            }
        }
        // Runs after every branch, including those that only log, so the button table is laid out
        // again and its scroll view returns to its start position on each applied selection.
        mRankPanelView.Table.repositionNow = true;
        this.mRankPanelView._BtnSv.ResetPosition();
    }

    /// <summary>
    /// The four period handlers only change CurrentSysBtn; SetOne then rebuilds the current
    /// category with the new period, or returns early when that period is already shown.
    /// </summary>
    void OnCLickNowBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentSysBtn = 1;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    void OnClickHistoryBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentSysBtn = 2;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    void OnCLickThisBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentSysBtn = 3;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    void OnCLickLastBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentSysBtn = 4;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    /// <summary>
    /// Closes the panel through the UI manager by its UI_SkinID.
    /// </summary>
    void OnClickExitBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_RankList);
    }

    /// <summary>
    /// Score and the other categories without sub-buttons set CurrentBtn to 0 and keep
    /// CurrentSysBtn, so the period chosen before carries over to the new category.
    /// </summary>
    void OnClickScoreBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 1;
        this.CurrentBtn = 0;
        this.SetOne(this.CurrentMineBtn,this.CurrentBtn, this.CurrentSysBtn);
    }

    /// <summary>
    /// Opens category 2 on PW (sub-button 1). Like the Flower button, it does nothing while
    /// category 2 is already shown, so a user on DZ, XS or OC is not sent back to PW; the PW button
    /// itself handles a return to PW.
    /// </summary>
    void OnClickKillBtn(GameObject go)
    {
        if (CurrentMineBtn != 2)
        {
            AudioManager.Instance.PlayUIAudio("ButtonMusic");
            this.CurrentMineBtn = 2;
            this.CurrentBtn = 1;
            this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
        }
    }

    /// <summary>
    /// Category 6 without a sub-button; the period is kept.
    /// </summary>
    void OnClickLengthBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 6;
        this.CurrentBtn = 0;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    /// <summary>
    /// Category 3 without a sub-button; the period is kept.
    /// </summary>
    void OnClickOceanBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 3;
        this.CurrentBtn = 0;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    /// <summary>
    /// Selects giveflower (sub-button 2) of category 4 directly, from any category, keeping the
    /// period.
    /// </summary>
    void OnClickGiveFlowerBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 4;
        this.CurrentBtn = 2;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    /// <summary>
    /// Selects pouflower (sub-button 1). Unlike OnClickFlowerBtn it has no guard, so it plays the
    /// sound even when nothing changes and SetOne then returns early.
    /// </summary>
    void OnClickPouFlowerBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 4;
        this.CurrentBtn = 1;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    /// <summary>
    /// Rune also resets the period to 1, matching the single Now slot that category 5 shows, so
    /// going to another category afterwards opens its Now list.
    /// </summary>
    void OnClickRuneBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 5;
        this.CurrentBtn = 0;
        this.CurrentSysBtn = 1;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    /// <summary>
    /// PW, DZ, XS and OC set category 2 together with their sub-button, so each works from any
    /// category; all four keep the period.
    /// </summary>
    void OnClickPWbtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 2;
        this.CurrentBtn = 1;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    void OnClickDZbtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 2;
        this.CurrentBtn = 2;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    void OnClickXSbtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 2;
        this.CurrentBtn = 3;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    void OnClickOCbtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        this.CurrentMineBtn = 2;
        this.CurrentBtn = 4;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
    }

    /// <summary>
    /// Resets the panel to category 1, no sub-button, Now period, and starts the opening tweens.
    /// The listener is added before SetOne so the reply to any request SetOne sends finds
    /// RankTakeInMas already registered, and the Const fields are zeroed first so SetOne cannot
    /// take its early return.
    /// </summary>
    public override void OnOpen()
    {
        // Returns at once when the view is already open and this is not the first opening, so
        // repeated OnOpen calls neither register RankTakeInMas twice nor throw away the current
        // selection.
        if (mRankPanelView.IsOpen() == true && IsOpenSwitch == false)
        {
            return;
        }
        IsOpenSwitch = false;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RankList, RankTakeInMas);
        this.ConstCurrentMineBtn = 0;
        this.ConstCurrentBtn = 0;
        this.ConstCurrentSysBtn = 0;
        // CurrentBtn 0 with CurrentMineBtn 1 is what the Score handler sets, so opening lands on
        // the same state as clicking Score and then Now.
        this.CurrentBtn = 0;
        this.CurrentMineBtn = 1;
        this.CurrentSysBtn = 1;
        this.SetOne(this.CurrentMineBtn, this.CurrentBtn, this.CurrentSysBtn);
        // Both tweens restart from their first frame on every opening; base.OnOpen runs last,
        // after the panel content is in place.
        this.mRankPanelView._bgtween.ResetToBeginning();
        this.mRankPanelView._bgtween.PlayForward();
        this.mRankPanelView._TweenPos.ResetToBeginning();
        this.mRankPanelView._TweenPos.PlayForward();
        base.OnOpen();
    }

    /// <summary>
    /// Appends a reply's rows to a cache in their received order and shows the whole cache.
    /// switchone is true only when the cache was empty before the append: 0 rows before and 20
    /// received gives 20 rows and true, while 20 appended to a cache of 20 would give 40 and false.
    /// </summary>
    void KeepData(List<PsRoleRankInfo> mrepeatdata, List<PsRoleRankInfo> mlistdata)
    {
        bool switchone = false;
        int repeatdatacount = mrepeatdata.Count;
        if (mlistdata.Count == 0)
            switchone = true;
        for (int i=0; i<repeatdatacount; i++)
        {
            mlistdata.Add(mrepeatdata[i]);
        }
        // SetData gets the cache itself and the current mRankData, which RankTakeInMas has just
        // confirmed to be the list this reply was asked for.
        this.mransv.SetData(mlistdata, this.mRankData, switchone);
    }

    /// <summary>
    /// Asks for a list and keeps mRankData, the list it is asked for, until its reply comes.
    /// </summary>
    void SendRankList(PsRankGroup group, PsRankType type, int param, int start, int end)
    {
        // Queueing comes before sending, so the entry is in place however soon the reply arrives.
        // Each call adds exactly one entry and each reply handled while entries remain removes
        // exactly one, which keeps entries and replies paired in order.
        this.mAskedRankData.Enqueue(this.mRankData);
        // Arguments pass through unchanged; in this file every call uses param 0 and the range 0
        // to 19.
        Singleton<NetMessageSendManager>.Instance.SendRankList(group, type, param, start, end);
    }

    /// <summary>
    /// Handles a rank-list reply. The reply carries no category, so it is stored under the current
    /// mRankData only when that is the list it was asked for and not asked for again since; else
    /// it is dropped, and that list, still empty, is asked for on its next visit.
    /// </summary>
    void RankTakeInMas(object obj)
    {
        GcRankGet RankMessage;
        RankMessage = obj as GcRankGet;
        // No queued entry means this panel has no request outstanding, e.g. after OnClose cleared
        // the queue, so the reply is ignored without touching any cache.
        if (this.mAskedRankData.Count == 0)
        {
            return;
        }
        // Worked case: select the DW Now list (queue DWNOW), switch to History (DWNOW, DWHISTORY),
        // switch back before any reply; Now is still empty, so it is asked again (DWNOW,
        // DWHISTORY, DWNOW). Reply one dequeues DWNOW, matches mRankData, but another DWNOW waits,
        // so it is dropped; reply two dequeues DWHISTORY, not selected, dropped; reply three
        // dequeues DWNOW with none left queued and is stored.
        RankData asked = this.mAskedRankData.Dequeue();
        if (asked != this.mRankData || this.mAskedRankData.Contains(asked))
        {
            return;
        }
        // A reply with no member list is logged and dropped; the cache stays empty and the
        // own-rank record unchanged, so the next visit asks again.
        if (RankMessage.members == null)
        {
            GameDebug.Log("没有数据");
            return;
        }
        // An empty member list stores nothing, so the cache stays empty and the next visit asks
        // again. When the reply's own rank is negative, the own row is reset through the
        // argument-less SetSelftData; with a rank of 0 or more no SetSelftData call is made.
        if (RankMessage.members.Count == 0)
        {
            GameDebug.Log("数据0");
            if (RankMessage.selfRank < 0)
            {
                this.mransv.SetSelftData();
            }
            return;
        }
        // Each RankData value that SetOne can set has a case here, each writing the own-rank
        // record of that list, showing it and appending the rows to the matching cache. A value
        // without a case, such as NONE, matches nothing and stores nothing.
        switch (this.mRankData)
        {
            case RankData.DWNOW:
                // The own row is stored with the rows, so a later visit shows both from the cache.
                this.MyDataDWNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDataDWNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataDWNowRank.selfInfo, MyDataDWNowRank.rank, this.mRankData);
                // SetSelftData is given the record fields just written, so the own row shown now
                // and the one the cache path shows on a later visit carry the same values.
                KeepData(RankMessage.members, mDWNowRank);
                break;
            case RankData.DWHISTORY:
                this.MyDataDWHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataDWHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataDWHistoryRank.selfInfo, MyDataDWHistoryRank.rank, this.mRankData);
         
                KeepData(RankMessage.members, mDWHistoryRank);
                break;
            case RankData.DWTHIS:
                this.MyDataDWThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataDWThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataDWThisSeasonRank.selfInfo, MyDataDWThisSeasonRank.rank, this.mRankData);
         
                KeepData(RankMessage.members, mDWThisSeasonRank);
                break;
            case RankData.DWLAST:
                this.MyDataDWLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataDWLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataDWLastSeasonRank.selfInfo, MyDataDWLastSeasonRank.rank, this.mRankData);
              
                KeepData(RankMessage.members, mDWLastSeasonRank);
                break;



            case RankData.JSPWNOW:
                this.MyDataJSPWNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSPWNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSPWNowRank.selfInfo, MyDataJSPWNowRank.rank, this.mRankData);
              
                KeepData(RankMessage.members, mJSPWNowRank);
                break;
            case RankData.JSPWHISTORY:
                this.MyDataJSPWHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSPWHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSPWHistoryRank.selfInfo, MyDataJSPWHistoryRank.rank, this.mRankData);
        
                KeepData(RankMessage.members, mJSPWHistoryRank);
                break;
            case RankData.JSPWTHIS:
                this.MyDataJSPWThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSPWThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSPWThisSeasonRank.selfInfo, MyDataJSPWThisSeasonRank.rank, this.mRankData);
         
                KeepData(RankMessage.members, mJSPWThisSeasonRank);
                break;
            case RankData.JSPWLAST:
                this.MyDataJSPWLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSPWLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSPWLastSeasonRank.selfInfo, MyDataJSPWLastSeasonRank.rank, this.mRankData);
            
                KeepData(RankMessage.members, mJSPWLastSeasonRank);
                break;


            case RankData.JSDZNOW:
                this.MyDataJSDZNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSDZNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSDZNowRank.selfInfo, MyDataJSDZNowRank.rank, this.mRankData);
       
                KeepData(RankMessage.members, mJSDZNowRank);
                break;
            case RankData.JSDZHISTORY:
                this.MyDataJSDZHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSDZHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSDZHistoryRank.selfInfo, MyDataJSDZHistoryRank.rank, this.mRankData);
         
                KeepData(RankMessage.members, mJSDZHistoryRank);
                break;
            case RankData.JSDZTHIS:
                this.MyDataJSDZThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSDZThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSDZThisSeasonRank.selfInfo, MyDataJSDZThisSeasonRank.rank, this.mRankData);
          
                KeepData(RankMessage.members, mJSDZThisSeasonRank);
                break;
            case RankData.JSDZLAST:
                this.MyDataJSDZLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSDZLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSDZLastSeasonRank.selfInfo, MyDataJSDZLastSeasonRank.rank, this.mRankData);
 
                KeepData(RankMessage.members, mJSDZLastSeasonRank);
                break;


            case RankData.JSXSNOW:
                this.MyDataJSXSNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSXSNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSXSNowRank.selfInfo, MyDataJSXSNowRank.rank, this.mRankData);
      
                KeepData(RankMessage.members, mJSXSNowRank);
                break;
            case RankData.JSXSHISTORY:
                this.MyDataJSXSHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSXSHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSXSHistoryRank.selfInfo, MyDataJSXSHistoryRank.rank, this.mRankData);
     
                KeepData(RankMessage.members, mJSXSHistoryRank);
                break;
            case RankData.JSXSTHIS:
                this.MyDataJSXSThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSXSThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSXSThisSeasonRank.selfInfo, MyDataJSXSThisSeasonRank.rank, this.mRankData);
            
                KeepData(RankMessage.members, mJSXSThisSeasonRank);
                break;
            case RankData.JSXSLAST:
                this.MyDataJSXSLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSXSLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSXSLastSeasonRank.selfInfo, MyDataJSXSLastSeasonRank.rank, this.mRankData);
     
                KeepData(RankMessage.members, mJSXSLastSeasonRank);
                break;



            case RankData.JSOCNOW:
                this.MyDataJSOCNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSOCNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSOCNowRank.selfInfo, MyDataJSOCNowRank.rank, this.mRankData);
          
                KeepData(RankMessage.members, mJSOCNowRank);
                break;
            case RankData.JSOCHISTORY:
                this.MyDataJSOCHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSOCHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSOCHistoryRank.selfInfo, MyDataJSOCHistoryRank.rank, this.mRankData);
       
                KeepData(RankMessage.members, mJSOCHistoryRank);
                break;
            case RankData.JSOCTHIS:
                this.MyDataJSOCThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSOCThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSOCThisSeasonRank.selfInfo, MyDataJSOCThisSeasonRank.rank, this.mRankData);
              
                KeepData(RankMessage.members, mJSOCThisSeasonRank);
                break;
            case RankData.JSOCLAST:
                this.MyDataJSOCLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataJSOCLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataJSOCLastSeasonRank.selfInfo, MyDataJSOCLastSeasonRank.rank, this.mRankData);
                
                KeepData(RankMessage.members, mJSOCLastSeasonRank);
                break;

            case RankData.lENGTHNOW:
                this.MyDatalENGTHNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDatalENGTHNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDatalENGTHNowRank.selfInfo, MyDatalENGTHNowRank.rank, this.mRankData);
                KeepData(RankMessage.members, mlENGTHNowRank);
                break;

            case RankData.lENGTHHISTORY:
                this.MyDatalENGTHHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDatalENGTHHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDatalENGTHHistoryRank.selfInfo, MyDatalENGTHHistoryRank.rank, this.mRankData);
                KeepData(RankMessage.members, mlENGTHHistoryRank);
                break;
            case RankData.lENGTHTHIS:
                this.MyDatalENGTHThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDatalENGTHThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDatalENGTHThisSeasonRank.selfInfo, MyDatalENGTHThisSeasonRank.rank, this.mRankData);
     
                KeepData(RankMessage.members, mlENGTHThisSeasonRank);
                break;
            case RankData.lENGTHLAST:
                this.MyDatalENGTHLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDatalENGTHLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDatalENGTHLastSeasonRank.selfInfo, MyDatalENGTHLastSeasonRank.rank, this.mRankData);
                KeepData(RankMessage.members, mlENGTHLastSeasonRank);
                break;



            case RankData.POPULARYNOW:
                this.MyDataPOPULARYNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDataPOPULARYNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataPOPULARYNowRank.selfInfo, MyDataPOPULARYNowRank.rank, this.mRankData);
                KeepData(RankMessage.members, mPOPULARYNowRank);
                break;
            case RankData.POPULARYHISTORY:
                this.MyDataPOPULARYHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataPOPULARYHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataPOPULARYHistoryRank.selfInfo, MyDataPOPULARYHistoryRank.rank, this.mRankData);
             
                KeepData(RankMessage.members, mPOPULARYHistoryRank);
                break;
            case RankData.POPULARYTHIS:
                this.MyDataPOPULARYThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataPOPULARYThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataPOPULARYThisSeasonRank.selfInfo, MyDataPOPULARYThisSeasonRank.rank, this.mRankData);
             
                KeepData(RankMessage.members, mPOPULARYThisSeasonRank);
                break;
            case RankData.POPULARYLAST:
                this.MyDataPOPULARYLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataPOPULARYLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataPOPULARYLastSeasonRank.selfInfo, MyDataPOPULARYLastSeasonRank.rank, this.mRankData);
                KeepData(RankMessage.members, mPOPULARYLastSeasonRank);
                break;



            case RankData.GIVEGLOWERNOW:
                this.MyDataGiveFlowerNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDataGiveFlowerNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataGiveFlowerNowRank.selfInfo, MyDataGiveFlowerNowRank.rank, this.mRankData);
                KeepData(RankMessage.members, mGiveFlowerNowRank);
                break;
            case RankData.GIVEFLOWERHISTORY:
                this.MyDataGiveFlowerHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataGiveFlowerHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataGiveFlowerHistoryRank.selfInfo, MyDataGiveFlowerHistoryRank.rank, this.mRankData);
                KeepData(RankMessage.members, mGiveFlowerHistoryRank);
                break;
            case RankData.GIVEFLOWERTHIS:
                this.MyDataGiveFlowerThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataGiveFlowerThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataGiveFlowerThisSeasonRank.selfInfo, MyDataGiveFlowerThisSeasonRank.rank, this.mRankData);
                KeepData(RankMessage.members, mGiveFlowerThisSeasonRank);
                break;
            case RankData.GIVEFLOWERLAST:
                this.MyDataGiveFlowerLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataGiveFlowerLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataGiveFlowerLastSeasonRank.selfInfo, MyDataGiveFlowerLastSeasonRank.rank, this.mRankData);
                KeepData(RankMessage.members, mGiveFlowerLastSeasonRank);
                break;


            // The rune reply goes to the single rune cache; category 5 has no other period to file
            // it under.
            case RankData.RUNEHISTORY:
                this.MyDataRUNEHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataRUNEHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataRUNEHistoryRank.selfInfo, MyDataRUNEHistoryRank.rank, this.mRankData);
                KeepData(RankMessage.members, mRUNEHistoryRank);
                break;


            case RankData.OCEANNOW:
                this.MyDataOceanNowRank.selfInfo = RankMessage.selfInfo;
                this.MyDataOceanNowRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataOceanNowRank.selfInfo, MyDataOceanNowRank.rank, this.mRankData);
                KeepData(RankMessage.members, mOceanNowRank);
                break;
            case RankData.OCEANHISTORY:
                this.MyDataOceanHistoryRank.selfInfo = RankMessage.selfInfo;
                this.MyDataOceanHistoryRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataOceanHistoryRank.selfInfo, MyDataOceanHistoryRank.rank, this.mRankData);

                KeepData(RankMessage.members, mOceanHistoryRank);
                break;
            case RankData.OCEANTHIS:
                this.MyDataOceanThisSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataOceanThisSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataOceanThisSeasonRank.selfInfo, MyDataOceanThisSeasonRank.rank, this.mRankData);

                KeepData(RankMessage.members, mOceanThisSeasonRank);
                break;
            case RankData.OCEANLAST:
                this.MyDataOceanLastSeasonRank.selfInfo = RankMessage.selfInfo;
                this.MyDataOceanLastSeasonRank.rank = RankMessage.selfRank;
                this.mransv.SetSelftData(MyDataOceanLastSeasonRank.selfInfo, MyDataOceanLastSeasonRank.rank, this.mRankData);
                KeepData(RankMessage.members, mOceanLastSeasonRank);
                break;
        }
    }

    /// <summary>
    /// Empties every cache so the next opening asks the server again for each list it visits, nulls
    /// each own-row selfInfo and removes the reply listener before base.OnClose. The selection
    /// fields are not reset here; OnOpen resets them.
    /// </summary>
    public override void OnClose()
    {
        this.mDWNowRank.Clear();
        this.mDWHistoryRank.Clear();
        this.mDWThisSeasonRank.Clear();
        this.mDWLastSeasonRank.Clear();
        // Replies still due are not handled once closed.
        this.mAskedRankData.Clear();

        this.mJSPWNowRank.Clear();
        this.mJSPWHistoryRank.Clear();
        this.mJSPWThisSeasonRank.Clear();
        this.mJSPWLastSeasonRank.Clear();

        this.mJSDZNowRank.Clear();
        this.mJSDZHistoryRank.Clear();
        this.mJSDZThisSeasonRank.Clear();
        this.mJSDZLastSeasonRank.Clear();

        this.mJSXSNowRank.Clear();
        this.mJSXSHistoryRank.Clear();
        this.mJSXSThisSeasonRank.Clear();
        this.mJSXSLastSeasonRank.Clear();

        this.mJSOCNowRank.Clear();
        this.mJSOCHistoryRank.Clear();
        this.mJSOCThisSeasonRank.Clear();
        this.mJSOCLastSeasonRank.Clear();

        this.mOceanNowRank.Clear();
        this.mOceanHistoryRank.Clear();
        this.mOceanThisSeasonRank.Clear();
        this.mOceanLastSeasonRank.Clear();

        this.mPOPULARYNowRank.Clear();
        this.mPOPULARYHistoryRank.Clear();
        this.mPOPULARYThisSeasonRank.Clear();
        this.mPOPULARYLastSeasonRank.Clear();

        this.mGiveFlowerNowRank.Clear();
        this.mGiveFlowerHistoryRank.Clear();
        this.mGiveFlowerThisSeasonRank.Clear();
        this.mGiveFlowerLastSeasonRank.Clear();

        this.mRUNEHistoryRank.Clear();

        this.mlENGTHNowRank.Clear();
        this.mlENGTHHistoryRank.Clear();
        this.mlENGTHThisSeasonRank.Clear();
        this.mlENGTHLastSeasonRank.Clear();

        // selfInfo is nulled but rank keeps its old value; both are written afresh by the next
        // stored reply before SetOne's cache path can read them, since that path needs the list to
        // hold rows again.
        MyDataDWNowRank.selfInfo = null;
        MyDataDWHistoryRank.selfInfo = null;
        MyDataDWThisSeasonRank.selfInfo = null;
        MyDataDWLastSeasonRank.selfInfo = null;

        MyDataJSPWNowRank.selfInfo = null;
        MyDataJSPWHistoryRank.selfInfo = null;
        MyDataJSPWThisSeasonRank.selfInfo = null;
        MyDataJSPWLastSeasonRank.selfInfo = null;

        MyDataJSDZNowRank.selfInfo = null;
        MyDataJSDZHistoryRank.selfInfo = null;
        MyDataJSDZThisSeasonRank.selfInfo = null;
        MyDataJSDZLastSeasonRank.selfInfo = null;

        MyDataJSXSNowRank.selfInfo = null;
        MyDataJSXSHistoryRank.selfInfo = null;
        MyDataJSXSThisSeasonRank.selfInfo = null;
        MyDataJSXSLastSeasonRank.selfInfo = null;

        MyDataJSOCNowRank.selfInfo = null;
        MyDataJSOCHistoryRank.selfInfo = null;
        MyDataJSOCThisSeasonRank.selfInfo = null;
        MyDataJSOCLastSeasonRank.selfInfo = null;

        MyDataOceanNowRank.selfInfo = null;
        MyDataOceanHistoryRank.selfInfo = null;
        MyDataOceanThisSeasonRank.selfInfo = null;
        MyDataOceanLastSeasonRank.selfInfo = null;

        MyDataPOPULARYNowRank.selfInfo = null;
        MyDataPOPULARYHistoryRank.selfInfo = null;
        MyDataPOPULARYThisSeasonRank.selfInfo = null;
        MyDataPOPULARYLastSeasonRank.selfInfo = null;

        MyDataGiveFlowerNowRank.selfInfo = null;
        MyDataGiveFlowerHistoryRank.selfInfo = null;
        MyDataGiveFlowerThisSeasonRank.selfInfo = null;
        MyDataGiveFlowerLastSeasonRank.selfInfo = null;

        MyDataRUNEHistoryRank.selfInfo = null;

        MyDatalENGTHNowRank.selfInfo = null;
        MyDatalENGTHHistoryRank.selfInfo = null;
        MyDatalENGTHThisSeasonRank.selfInfo = null;
        MyDatalENGTHLastSeasonRank.selfInfo = null;

        // Removing the listener pairs with the AddEventListener in OnOpen; together with the
        // cleared queue it keeps late replies from reaching the caches of a closed panel.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RankList, RankTakeInMas);
        base.OnClose();
    }

    /// <summary>
    /// Runs OnClose first, whether or not the panel was closed before, then unregisters the view
    /// data's handlers, destroys the scroll-list proxy and calls base.OnDestroy. The view reference
    /// is nulled last, after every step that might use it.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mRankPanelViewData.UnRegistMessageHandler();
        this.mransv.OnDestroy();
        base.OnDestroy();
        mRankPanelView = null;
    }
}
