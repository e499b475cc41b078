/*
 * Runs the game's main menu screen. OnInit builds the view, wires every button, sizes full-screen
 * widgets to the scaled screen, starts async effect loads whose callbacks attach each effect under
 * the transform passed as data[0], and sends the first requests. OnOpen subscribes to EventManager
 * events and recomputes the red-dot indicators from GlobalMessageHandler, GlobalBagManager and
 * PlayerInfoManager; OnClose removes those listeners and timers, and OnDestroy also unregisters
 * the message handlers and clears Instance. Most feature buttons share the CanBtn latch: a click
 * clears it, slides the menu out with AniPlayReverse and opens another UI, and AniPlayForward sets
 * it again. Startup popups run as a chain: battle-reply notice, season popup, or ChectUpLv, then
 * SendLiveReward, then guides or the announcement, then activity images, and back to
 * SendLiveReward.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class MenuViewProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so it is null whenever no menu proxy is initialised.
    /// </summary>
    public static MenuViewProxy Instance;
    private MenuView mMenuView;
    private MenuViewData mMenuViewData;
    /// <summary>
    /// Becomes true once the bottom-left chat tween has played forward; AniPlayReverse reverses
    /// that tween only when this is true, so a chat strip that never slid in is not slid out.
    /// </summary>
    private bool HaveChat;
    /// <summary>
    /// Selects the state of the GG button: ChectGG and OnClickGGBtn handle 1, 2 and 3, and
    /// UpDateGGTime switches 2 to 1 when the countdown reaches GGEndTime. Any other value only
    /// produces a tip on click.
    /// </summary>
    public int IntGGType;
    public bool ClickGGBtn;
    /// <summary>
    /// Compared directly with GameManager.mNowTime and subtracted from it in SetGGData, so it must
    /// use the same time base as mNowTime.
    /// </summary>
    public long GGEndTime;
    /// <summary>
    /// Gates the countdown part of UpDateGGTime. Only ChectGG with IntGGType 2 sets it; it is
    /// cleared when the countdown ends and by types 1 and 3.
    /// </summary>
    private bool CanUpDataGG;
    /// <summary>
    /// Recomputed on each OnOpen: true when any mission or growth entry has status 1 or the
    /// liveness threshold is met, which turns on the RichangRed dot.
    /// </summary>
    private bool SignIsRed;
    private Vector3 mPos = new Vector3(-10f, -60f, 0f);
    private Camera ModleCamera;
    /// <summary>
    /// Counts chat lines received while the menu exists. Values 0, 1 and 2 fill the three chat
    /// slots in order; from 3 on, every new line scrolls the slots. It also tells AniInitPlay and
    /// AniPlayForward whether to slide the chat strip in.
    /// </summary>
    private int ChatNum;
    /// <summary>
    /// False from OnInit until SendLiveReward takes its non-reward path; CheckGuide and CheckGuide2
    /// do nothing while it is false, so tween-finished callbacks during the startup popups cannot
    /// advance a guide.
    /// </summary>
    private bool CanGuide;
    public bool InMenuOinit;
    private BoxCollider2D PopBoxCollider;
    /// <summary>
    /// offx and offy convert screen pixels to a 1920x1080 reference layout; OnInit sets them from
    /// the real screen size. A 960 pixel wide screen gives offx = 2.
    /// </summary>
    private float offx = 1f;
    private float offy = 1f;
    /// <summary>
    /// Reused buffer for the touch position computed in UpData, kept as a field so no Vector3 is
    /// built per touch.
    /// </summary>
    private Vector3 pos = CommonUtil.V3Zero;
    private GameObject GGEffect;
    private GameObject effectSp;
    /// <summary>
    /// Seconds accumulated by UpData; every time it reaches 10 it is reset and ChnageBoxRedStatus
    /// runs. OnOpen resets it to 0.
    /// </summary>
    private float timetemp;
    private GameObject AwardEffect;
    private GameObject HappyEffect;
    private GameObject ShopEffect;
    private GameObject RankEffect;
    private GameObject FightEffect;
    private GameObject BGEffect;
    /// <summary>
    /// Position in GlobalMessageHandler.ActivityList of the activity image currently shown by
    /// SetActiveInfo; OnClickActiveClose and icon-less entries advance it.
    /// </summary>
    private int ActivityIndex;
    /// <summary>
    /// One proxy per child of ChatTable, in child order. UpDatastr and UpDataWordData index slots
    /// 0, 1 and 2 directly, so the table needs at least three children.
    /// </summary>
    private MenuChatPreProxy[] mChatPres;
    private UITexture mActiveTexture;
    private TweenScale mActiveTweenScale;
    private Transform mActiveClose;
    private Transform mActiveBtn;
    /// <summary>
    /// Click latch shared by most feature buttons: a handler runs only while it is true and clears
    /// it before opening its UI. OnOpen and AniPlayForward set it back, so a second tap during the
    /// slide-out is ignored.
    /// </summary>
    private bool CanBtn;
    /// <summary>
    /// OnInit replaces this with GlobalMessageHandler.mData, so both names refer to the same list
    /// object.
    /// </summary>
    private List<Protocol.GcChatMessageReceive> mMenuData = new List<Protocol.GcChatMessageReceive>();
    private SiLiaoInfoMsg SiLiaomsg = new SiLiaoInfoMsg();
    private GcRoomTeamCreate mTeamData;
    /// <summary>
    /// One TweenPosition per child of TweenTopRight, at the same index as the child;
    /// AniTopRightInitPlay and AniPlayForward rewrite their from and to values.
    /// </summary>
    private TweenPosition[] TweenPos;
    /// <summary>
    /// Vx, VxInit, VyInit and VyFromInit lay out the visible top-right buttons: the n-th visible
    /// button (n from 0) rests at x = VxInit + Vx * n, y = VyInit, and starts its slide from y =
    /// VyFromInit. The third visible button rests at x = -80 + -150 * 2 = -380.
    /// </summary>
    private int Vx = -150;
    private int VxInit = -80;
    private int VyInit = -100;
    private int VyFromInit = 200;
    /// <summary>
    /// PlayNum counts visible top-right buttons during layout and then counts down as
    /// OpenUpdataTopRight plays them; TmpPlayNum keeps the total and counts down in
    /// CloseUpdataTopRight.
    /// </summary>
    private int PlayNum;
    private int TmpPlayNum;
    /// <summary>
    /// Tweens of the top-right buttons that were visible at the last layout, in left-to-right
    /// layout order; the staggered open and close play through this list, and SetActivity uses its
    /// count as the next free slot.
    /// </summary>
    private List<TweenPosition> TmpTween = new List<TweenPosition>();
    /// <summary>
    /// True from OnInit until the first OnOpen finishes; that first OnOpen skips AniPlayForward and
    /// the IsOpen early return.
    /// </summary>
    private bool isFirst;
    private GameObject FrameEffect;
    /// <summary>
    /// Reused by ChnageBoxRedStatus; cleared on every call and refilled with the box items
    /// currently in the bag.
    /// </summary>
    private List<Protocol.PsGoodsInfo> BoxInfo = new List<Protocol.PsGoodsInfo>();

    #region 初次游戏，判断是否引导玩家进行对局操作,检测是否有开宝箱的引导
    /// <summary>
    /// Shows the notice popup and lets InitBattleReplyNotice fill it when it has loaded, the same
    /// path OnInit takes for a pending battle reply.
    /// </summary>
    public void BattlePeply()
    {
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitBattleReplyNotice);
    }
    /// <summary>
    /// Opens at most one guide, checked in priority order: MatchGuide from level 3, then
    /// MatchRealGuide once MatchGuide is done, then OpenBox when the player has any experience,
    /// then OpenCJRune from level 5. A level 5 player with MatchGuide unfinished gets MatchGuide,
    /// even if OpenBox is also pending. _boxbg is hidden first in every case.
    /// </summary>
    public void EveryChectGuide()
    {
        mMenuView._boxbg.gameObject.SetActive(false);
        if (GuideDefine.CheckGuideIsDone(GuideType.MatchGuide) == false && Singleton<PlayerInfoManager>.Instance.Level >= 3)
        {
            GuideDefine.OpenGuide(GuideType.MatchGuide);
        }
        else if (GuideDefine.CheckGuideIsDone(GuideType.MatchGuide) && GuideDefine.CheckGuideIsDone(GuideType.MatchRealGuide) == false)
        {
            GuideDefine.OpenGuide(GuideType.MatchRealGuide);
        }
        else if (!GuideDefine.CheckGuideIsDone(GuideType.OpenBox) && Singleton<PlayerInfoManager>.Instance.Exp > 0)
        {

            // A recorded OpenBox step of 0 is replaced with 5 through SetGuideRecode before
            // OpenGuide runs; any other recorded step is kept.
            int step = GuideDefine.GetGuideStep(GuideType.OpenBox);
           
            if (step == 0)
            {
                GuideDefine.SetGuideRecode(GuideType.OpenBox, 5);
            }
            GuideDefine.OpenGuide(GuideType.OpenBox);
        }else if (!GuideDefine.CheckGuideIsDone(GuideType.OpenCJRune) && Singleton<PlayerInfoManager>.Instance.Level >= 5)
        {
            GuideDefine.OpenGuide(GuideType.OpenCJRune);
        }
    }


    /// <summary>
    /// Next step of the startup chain, reached 0.5 s after ChectUpLv and again whenever the
    /// announcement or activity sequence ends. It removes its own timer first so it runs once per
    /// schedule. If PlayerInfoManager.LivChange is set it only sends the level-reward request and
    /// stops. Otherwise it enables guides, runs all three guide checks, and when no guide is queued
    /// either recreates the previous team (MainScene.SetAgain) or shows the announcement.
    /// </summary>
    public void SendLiveReward()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendLiveReward);
        // Puts the popup panel 5 above the chat scroll view, which is also above the +1 and +2
        // panels set in OnInit, so announcement and activity images cover them.
        mMenuView._PopPanel.depth = mMenuView.ChatScrollview.GetComponent<UIPanel>().depth + 5;
        if(Singleton<PlayerInfoManager>.Instance.LivChange)
        {
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgLevelReward>(1143, false);
        }else
        {
            mMenuView._boxbg.gameObject.SetActive(false);
            CanGuide = true;
            EveryChectGuide();
            CheckGuide2();
            CheckGuide();

            // GuideType.None in sReadlyRun means no guide is waiting to start; the team and
            // announcement steps only run then, so they never overlap a guide.
            if (GuideDefine.sReadlyRun == GuideType.None)
            {
                if (MainScene.SetAgain)
                {
                    Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);
                    MainScene.SetAgain = false;
                }
                else
                {
                    // GameGongGao and OnClickPop0Exit clear IsTongGao before they call back into
                    // this method, which keeps the chain from showing the announcement a second
                    // time.
                    if (Singleton<PlayerInfoManager>.Instance.IsTongGao)
                    {
                        mMenuView._boxbg.gameObject.SetActive(true);
                        GameGongGao();
                    }
                }

            }
              
        }
        
    }
    /// <summary>
    /// Shows the full-screen _boxbg and calls SendLiveReward after 0.5 s; SendLiveReward hides
    /// _boxbg again unless the reward path or announcement keeps it.
    /// </summary>
    public void ChectUpLv()
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, SendLiveReward);
        mMenuView._boxbg.gameObject.SetActive(true);
    }
    #endregion
    #region 初始化
    /// <summary>
    /// Order matters: the view and MenuViewData exist and Instance is set before any handler is
    /// registered, and OnOpen is called last so that the first open sees the fully wired view.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
        mView = new MenuView(obj);
        mMenuViewData = new MenuViewData();
        mMenuView = this.mView as MenuView;
        Instance = this;
        mMenuViewData.RegistMessageHandler();
        CanGuide = false;
        InMenuOinit = true;
        // Wraps each ChatTable child in its own MenuChatPreProxy, keeping child order as slot
        // order.
        int num = mMenuView.ChatTable.transform.childCount;
        mChatPres = new MenuChatPreProxy[num];
        for (int i = 0; i < num; i++)
        {
            MenuChatPreProxy mMenuChatPreProxy = new MenuChatPreProxy();
            mMenuChatPreProxy.OnInit(mMenuView.ChatTable.transform.GetChild(i).gameObject);
            mChatPres[i] = mMenuChatPreProxy;
        }
        // A pending battle reply is shown only when no guide is waiting; otherwise it is dropped.
        // In that else branch a new-season flag shows the season popup, and only without it does
        // ChectUpLv start the startup chain.
        if (GuideDefine.sReadlyRun == GuideType.None && GlobalMessageHandler.BattleReply != null)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, InitBattleReplyNotice);
        }
        else
        {
            if (GlobalMessageHandler.BattleReply != null)
            {
                GlobalMessageHandler.BattleReply = null;
            }
            if (GlobalMessageHandler.IsNewSeason)
            {
                //新赛季弹框
                GlobalMessageHandler.IsNewSeason = false;
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopSeasonProxy>(UI_SkinID.UI_PopSeason, null);
            }
            else
            {
                ChectUpLv();
            }
        }
        mMenuData = GlobalMessageHandler.mData;
        int TweenTopCount = mMenuView.TweenTopRight.transform.childCount;
        TweenPos = new TweenPosition[TweenTopCount];
        for (int i = 0; i < TweenTopCount; i++)
        {
            TweenPos[i] = mMenuView.TweenTopRight.transform.GetChild(i).gameObject.GetComponent<TweenPosition>();
        }
        mMenuView._GonggaoPanel.GetComponent<UIScrollView>().ResetPosition();
        // num2 counts every child, active or not, so the dropdown height is 100 * childCount + 60;
        // with 4 children it is 460.
        int childCount = mMenuView._Xialabg.transform.childCount;
        int num2 = 0;
        for (int i = 0; i < childCount; i++)
        {
            num2++;
        }
        mMenuView._Xialabg.height = 100 * num2 + 60;
        Vector3 vector = CommonUtil.V3Zero;
        vector.y = -95f;
        // Each active child is placed at y = -95 * (index + 1); inactive children still take up an
        // index, so the child at index 2 sits at y = -285 whether or not index 1 is shown.
        for (int i = 0; i < childCount; i++)
        {
            Transform ChildChatTable = mMenuView._Xialabg.transform.GetChild(i);
            if (ChildChatTable.gameObject.activeInHierarchy)
            {
                ChildChatTable.localPosition = vector * (float)(i + 1);
            }
        }
        UIEventListener.Get(mMenuView._ShareBtn).onClick = OnClickShare;
        UIEventListener.Get(mMenuView._SeasonBtn).onClick = OnClickSeason;
        UIEventListener.Get(mMenuView.RankBtn.gameObject).onClick = OnClickRankBtn;
        UIEventListener.Get(mMenuView.CardBtn).onClick = OnClickCardBtn;
        UIEventListener.Get(mMenuView.PayBtn).onClick = OnClickPayBtn;
        UIEventListener.Get(mMenuView.FirstNtn).onClick = OnClicFirstBtn;
        UIEventListener.Get(mMenuView.WareHouseBox).onClick = OnClickWareHouseBoxBtn;
        UIEventListener.Get(mMenuView.AwardBtn.gameObject).onClick = OnClickLuckBoxBtn;
        UIEventListener.Get(mMenuView.WeekBtn).onClick = OnClickWeekBtnBtn;
        UIEventListener.Get(mMenuView.FightBtn.gameObject).onClick = OnClickDuiZhan;
        UIEventListener.Get(mMenuView.HappyBtn.gameObject).onClick = OnClickDaoJuModeBtn;
        UIEventListener.Get(mMenuView.ShopBtn.gameObject).onClick = OnClickShopBtn;
        UIEventListener.Get(mMenuView._Xialabtn.gameObject).onClick = OnClickXiaLaBtn;
        UIEventListener.Get(mMenuView.Question).onClick = OnClickQuestion;
        UIEventListener.Get(mMenuView.FightInBtn.gameObject).onClick = OnClickFightInBtn;
        UIEventListener.Get(mMenuView.PiPeiInBtn.gameObject).onClick = OnClickPiPeiInBtn;
        UIEventListener.Get(mMenuView.RuneBtn).onClick = OnClickRuneBtn;
        UIEventListener.Get(mMenuView.Bg3.gameObject).onClick = OnClickFightInBG;
        UIEventListener.Get(mMenuView.SignBtn).onClick = OnClickSign;
        UIEventListener.Get(mMenuView.FriendsBtn).onClick = OnClickFriendBtn;
        UIEventListener.Get(mMenuView.LuckCJBtn).onClick = OnClickLuckCJBtn;
        UIEventListener.Get(mMenuView.MailBtn.gameObject).onClick = OnClickMailBtn;
        UIEventListener.Get(mMenuView.PlayerInfoBtn.gameObject).onClick = OnClickPlayerInfoButton;
        UIEventListener.Get(mMenuView._Pop0Exit).onClick = OnClickPop0Exit;
        UIEventListener.Get(mMenuView.SetGameBtn).onClick = OnClickSetGameBtn;
        UIEventListener.Get(mMenuView._WordChat).onClick = OnClickWordChat;
        UIEventListener.Get(mMenuView._WordChat1).onClick = OnClickWordChat;

        UIEventListener.Get(mMenuView._showMovie).onClick = OnClickMovie;
        UIEventListener.Get(mMenuView._activityBtn).onClick = OnClickActivity;
        UIEventListener.Get(mMenuView.LoginDay).onClick = OnClickLoginDay;
        mMenuView._GGBtn.gameObject.SetActive(false);
        UIEventListener.Get(mMenuView._GGBtn.gameObject).onClick = OnClickGGBtn;
        #region 账号中心
        // The account-center button only gets a handler when GameConfig.isSupportAccountCenter is
        // set; otherwise it is hidden.
        if (GameConfig.isSupportAccountCenter)
        {
            UIEventListener.Get(mMenuView._center).onClick += OnClickCenter;   
        }else
        {
            mMenuView._center.SetActive(false);
        }
        #endregion
        // Screen size in pixels mapped to the 1920x1080 reference; UpData uses these ratios to
        // turn touch positions into local positions.
        offx = 1920f / Screen.width;
        offy = 1080f / Screen.height;
        //发送请求我的基本数据信息
        Singleton<NetMessageSendManager>.Instance.SendRoleInfo(Singleton<PlayerInfoManager>.Instance.RoleId);
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBagDressList>(1403, false);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_EnterScene, EnterScene);
        SingletonExtendMono<GCVoiceManager>.Instance.JoinWorldRoom();
        // Real UI size is screen pixels times the UIManager scale, rounded up; a 1280x720 screen
        // with scale 1.5 gives 1920x1080. Bg2, Bg3, _BottonTex (width only), _boxbg and _Pop are
        // sized to it with scale reset to one.
        float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        int widthReal = (int)Mathf.CeilToInt(Screen.width * scalePre);
        int hightReal = (int)Mathf.CeilToInt(Screen.height * scalePre);

        PopBoxCollider = mMenuView._Pop.gameObject.GetComponent<BoxCollider2D>();
        mMenuView.Bg2.height = hightReal;
        mMenuView.Bg2.width = widthReal;
        mMenuView.Bg2.transform.localScale = Vector3.one;

        mMenuView.Bg3.height = hightReal;
        mMenuView.Bg3.width = widthReal;
        mMenuView.Bg3.transform.localScale = Vector3.one;

        mMenuView._BottonTex.width = widthReal;
        mMenuView._BottonTex.transform.localScale = Vector3.one;

        mMenuView._boxbg.height = hightReal;
        mMenuView._boxbg.width = widthReal;
        mMenuView._boxbg.transform.localScale = Vector3.one;

        mMenuView._Pop.height = hightReal;
        mMenuView._Pop.width = widthReal;
        mMenuView._Pop.transform.localScale = Vector3.one;

        // The popup collider is centred and 10 units larger than the screen on each axis, written
        // through the shared CommonUtil.V2MenuAni buffer.
        if (PopBoxCollider != null)
        {
            PopBoxCollider.offset = CommonUtil.V2Zero;
            CommonUtil.V2MenuAni.x = widthReal+10;
            CommonUtil.V2MenuAni.y = hightReal+10;
            PopBoxCollider.size = CommonUtil.V2MenuAni;
        }

        // Panel depths are all relative to the chat scroll view: FightInBG and _FightTiShi at +2,
        // _AwardPanel at +1, and SendLiveReward later puts _PopPanel at +5.
        mMenuView.FightInBG.GetComponent<UIPanel>().depth = mMenuView.ChatScrollview.GetComponent<UIPanel>().depth + 2;
        mMenuView._AwardPanel.depth = mMenuView.ChatScrollview.GetComponent<UIPanel>().depth + 1;
        mMenuView._FightTiShi.GetComponent<UIPanel>().depth = mMenuView.ChatScrollview.GetComponent<UIPanel>().depth + 2;
        ResourceManager rm = SingletonExtendMono<ResourceManager>.Instance;
        // Every effect load passes its target transform and, where given, further values; the
        // callback receives them as data, with data[0] the parent, data[1] the render offset and
        // data[2] onward positions or scales. The GG effect uses a render offset of -1.
        rm.LoadEffect("Q_Effect096", LoadType.Type_UnFightEffect, LoadEffectGG, TextData.Asset_Prefab, mMenuView._GGBtn.transform,-1);
        rm.LoadEffect("Q_Effect056", LoadType.Type_UnFightEffect, LoadBtnAniBG, TextData.Asset_Prefab, mMenuView.Bg2.transform);
        rm.LoadEffect("Q_Effect083", LoadType.Type_UnFightEffect, LoadBtnAni, TextData.Asset_Prefab, mMenuView.CardBtn.transform);
        rm.LoadEffect("Q_Effect046", LoadType.Type_UnFightEffect, LoadBtnAni, TextData.Asset_Prefab, mMenuView.WeekBtn.transform);
        rm.LoadEffect("Q_Effect047", LoadType.Type_UnFightEffect, LoadBtnAni, TextData.Asset_Prefab, mMenuView.FirstNtn.transform);
        rm.LoadEffect("Q_Effect045", LoadType.Type_UnFightEffect, LoadBtnAni, TextData.Asset_Prefab, mMenuView.PayBtn.transform);
        // The FriendsBtn load goes through FirstLoadOver, which places the effect like LoadEffect
        // and may also start the finger hint for low-level players.
        rm.LoadEffect("100000003", LoadType.Type_UnFightEffect, FirstLoadOver, TextData.Asset_Prefab, mMenuView.FriendsBtn.gameObject.transform,1);
        rm.LoadEffect("100000003", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mMenuView.SignBtn.gameObject.transform,1);
        rm.LoadEffect("Q_Effect025", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mMenuView.FightInBtn.transform,1);
        rm.LoadEffect("Q_Effect025", LoadType.Type_UnFightEffect, LoadEffectNoScale, TextData.Asset_Prefab, mMenuView.PiPeiInBtn.transform,1);
        // vect is reused between calls: _Flower1 gets (160, 160), _Flower2 (-160, 160) and
        // _Flower3 the origin; the second set uses x of 230 and -230 with the same y.
        Vector3 vect = CommonUtil.V3Zero;
        vect.x = 160;
        vect.y = 160;
        rm.LoadEffect("Q_Effect048", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower1.transform, 1, vect,CommonUtil.V3One);
        vect.x = -160;
        rm.LoadEffect("Q_Effect048", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower2.transform, 1, vect, CommonUtil.V3One);
        rm.LoadEffect("Q_Effect048", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower3.transform, 1, CommonUtil.V3Zero, CommonUtil.V3One);
        vect.x = 230;
        vect.y = 160;
        rm.LoadEffect("Q_Effect049", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower1.transform, 1, vect, CommonUtil.V3One);
        vect.x = -230;
        rm.LoadEffect("Q_Effect049", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower2.transform, 1, vect, CommonUtil.V3One);
        rm.LoadEffect("Q_Effect049", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView._Flower3.transform, 1, CommonUtil.V3Zero, CommonUtil.V3One);
        rm.LoadEffect("Q_Effect050", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView.Bg2.transform, 1, CommonUtil.V3Zero, CommonUtil.V3One);
        rm.LoadEffect("Q_Effect051", LoadType.Type_UnFightEffect, LoadFlower, TextData.Asset_Prefab, mMenuView.Bg2.transform, 1, CommonUtil.V3Zero, CommonUtil.V3One);
        rm.LoadEffect("Q_Effect052", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.AwardBtn.transform,1);
        rm.LoadEffect("Q_Effect053", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.HappyBtn.transform,1);
        rm.LoadEffect("Q_Effect054", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.ShopBtn.transform,1);
        rm.LoadEffect("Q_Effect054", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.RankBtn.transform,1);
        rm.LoadEffect("Q_Effect055", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mMenuView.FightBtn.transform,1);
        rm.LoadEffect("Q_Effect075", LoadType.Type_UnFightEffect, LoadInitEffect, TextData.Asset_Prefab, mMenuView._loginDaySpr1, 1);
        rm.LoadEffect("Q_Effect075", LoadType.Type_UnFightEffect, LoadInitEffect, TextData.Asset_Prefab, mMenuView._loginDaySpr2, 1);
        rm.LoadEffect("Q_Effect081", LoadType.Type_UnFightEffect, LoadInitEffect, TextData.Asset_Prefab, mMenuView._vip.transform, 1);
        // This load goes to LoadEffect1, which creates the touch effect and only then installs
        // UpData as the view's update delegate.
        rm.LoadEffect("Q_Effect016", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mView.gameObject.transform);
        mMenuView._TweenEatOpen.enabled = false;

        mMenuView._TweenEatColor.enabled = false;
        isFirst = true;
        // Finished callbacks on these tweens advance guides: the bottom-right tween runs
        // CheckGuide2, and the PiPeiInBtn and FightBtn tweens run CheckGuide.
        mMenuView.TweenBottomRight.AddOnFinished(CheckGuide2);
        mMenuView.PiPeiInBtn.AddOnFinished(CheckGuide);
        mMenuView.FightBtn.AddOnFinished(CheckGuide);
        // UpDataRCEyes never removes itself, so it is called every 5 s until OnClose removes it,
        // the same repeating behaviour OpenUpdataTopRight relies on.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5f, UpDataRCEyes);
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.BlackAudio, "MenuBlack");
        ChangePlayerVip();
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgWatchTV>(1152, false);
        // Runs every second for the life of the proxy; only OnDestroy removes it, so the countdown
        // keeps running while other UIs cover the menu.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, UpDateGGTime);
        OnOpen();
    }
    /// <summary>
    /// Keeps the GG effect for ChectGG to show or hide. Each child gets a UIEffectQueue tied to the
    /// GG button widget with the render offset from data[1], so the particles sort relative to that
    /// widget.
    /// </summary>
    private void LoadEffectGG(GameObject obj, params object[] data)
    {
        if (obj == null || mView == null) return;
        if (data == null || data[0] == null) return;

        Transform mParent = data[0] as Transform;
        GGEffect = obj;
        GGEffect.transform.SetParent(mParent.transform);
        GGEffect.transform.localPosition = Vector3.zero;
        GGEffect.transform.localScale = CommonUtil.V3One;
        Transform childEffect;
        UIEffectQueue mUIEffectQueue;
        int num = GGEffect.transform.childCount;
        int renderOffset = (int)data[1];
        for (int i = 0; i < num; i++)
        {
            childEffect = GGEffect.transform.GetChild(i);
            mUIEffectQueue = childEffect.gameObject.AddComponent<UIEffectQueue>();
            mUIEffectQueue.basewidget = mParent.gameObject;
            mUIEffectQueue.rendererOffset = renderOffset;
        }
    }
    /// <summary>
    /// Shows the VIP badge only for VipLv 1 (month sprite) or 2 (long sprite); 0 and any other
    /// value hide it.
    /// </summary>
    public void ChangePlayerVip()
    {
        if (Singleton<PlayerInfoManager>.Instance.VipLv == 0)
        {
            mMenuView._vip.gameObject.SetActive(false);
        }else if(Singleton<PlayerInfoManager>.Instance.VipLv == 1)
        {
            mMenuView._vip.gameObject.SetActive(true);
            mMenuView._vip.spriteName = TextData.Vip_Month;
        }else if(Singleton<PlayerInfoManager>.Instance.VipLv == 2)
        {
            mMenuView._vip.gameObject.SetActive(true);
            mMenuView._vip.spriteName = TextData.Vip_Long;
        }else
        {
            mMenuView._vip.gameObject.SetActive(false);
        }
    }
    public void SetEatOpen(bool open)
    {
        // No-op when the requested state already matches; otherwise both tweens are reset to their
        // start before being enabled or disabled, so reopening always replays from the beginning.
        if (open == mMenuView._TweenEatOpen.isActiveAndEnabled) return;
        mMenuView._TweenEatOpen.ResetToBeginning();
        mMenuView._TweenEatColor.ResetToBeginning();
        mMenuView._TweenEatOpen.enabled = open;
        mMenuView._TweenEatColor.enabled = open;       
    }
    /// <summary>
    /// Configures the notice with a confirm action (NoticeBattleReplyCallBack) and a close action
    /// (NoticeBattleReplyCloseCallBack).
    /// </summary>
    private void InitBattleReplyNotice(UIInfo ui)
    {
        NoticeProxy mNoticeProxy = ui.m_ViewBaseProxy as NoticeProxy;
        mNoticeProxy.InitNoticeOne(TextData.BattleReply_Invite, TextData.BattleReply, NoticeBattleReplyCallBack, TextData.JoinIn, NoticeBattleReplyCloseCallBack, null);
    }
    // 邀请事件
    private void NoticeBattleReplyCallBack(object obj)
    {
        // Routes a pending battle reply by room type. ITEM goes through the receive panel and then
        // the loading screen. MATCH and FIGHT, and PUBG, read the fight server from serverInfo in
        // the form host:port; a value such as host:9000 gives the host string and port 9000. For
        // any other type nothing opens and _boxbg stays shown.
        mMenuView._boxbg.gameObject.SetActive(true);
        if (GlobalMessageHandler.BattleReply.type == Protocol.PsRoomType.ITEM)
        {
            FightSceneBase._FightType = PsRoomType.ITEM;
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle, LoadOverUI2);
        }
        else if (GlobalMessageHandler.BattleReply.type == Protocol.PsRoomType.MATCH || GlobalMessageHandler.BattleReply.type == Protocol.PsRoomType.FIGHT)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle, null);
            FightSceneBase._FightType = GlobalMessageHandler.BattleReply.type;
            string[] array = GlobalMessageHandler.BattleReply.serverInfo.Split(':');
            GameConfig.fightServerIp = array[0];
            GameConfig.fightPort = int.Parse(array[1]);
            SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingRunningViewProxy>(UI_SkinID.UI_MatchRun, UIAnchorType.Center, false, true, LoadMatchingRunningOver);
        }
        else if (GlobalMessageHandler.BattleReply.type == Protocol.PsRoomType.PUBG)
        {
            FightSceneBase._FightType = GlobalMessageHandler.BattleReply.type;
            string[] array = GlobalMessageHandler.BattleReply.serverInfo.Split(':');
            GameConfig.fightServerIp = array[0];
            GameConfig.fightPort = int.Parse(array[1]);
            SingletonExtendMono<UIManager>.Instance.ShowUI<EatChinkenProxy>(UI_SkinID.UI_EatChicken, UIAnchorType.Center, false, true, LoadPubgRunningOver);
        }
    }
    /// <summary>
    /// Hides _boxbg once the matching-running UI has loaded.
    /// </summary>
    private void LoadMatchingRunningOver(UIInfo info)
    {
        mMenuView._boxbg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Lets the battle UI restore the player into the running battle as soon as it has loaded.
    /// </summary>
    private void LoadPubgRunningOver(UIInfo info)
    {
        EatChinkenProxy mProxy = info.m_ViewBaseProxy as EatChinkenProxy;
        mProxy.InitBackBattle();
    }
    private void NoticeBattleReplyCloseCallBack(object obj)
    {
        // Clearing the reply keeps OnInit and FirstLoadOver from treating it as pending again.
        GlobalMessageHandler.BattleReply = null;
    }
    /// <summary>
    /// Unlike the other callbacks, this one instantiates the loaded asset itself. Each child
    /// renderer's material gets render queue 4000 and the effect starts hidden. Installing UpData
    /// only here means the touch effect and the periodic box check start once this asset has
    /// loaded.
    /// </summary>
    private void LoadEffect1(UnityEngine.Object obj, params object[] data)
    {

        if (obj == null || mView == null) return;
        if (data == null || data[0] == null) return;
        effectSp = Instantiate(obj) as GameObject;
        Transform mParent = data[0] as Transform;
        effectSp.transform.SetParent(mParent);
        effectSp.transform.localPosition = Vector3.zero;
        Transform childEffect;
        for (int i = 0, num = effectSp.transform.childCount; i < num; i++)
        {
            childEffect = effectSp.transform.GetChild(i);
            childEffect.GetComponent<Renderer>().material.renderQueue = 4000;
        }
        effectSp.SetActive(false);
        mView.SetUpdateDelegate(UpData);
    }
    /// <summary>
    /// While a countdown is active, refreshes the label until GameManager.mNowTime reaches
    /// GGEndTime, then switches to type 1 and shows the GG sprite instead of the label.
    /// </summary>
    private void UpDateGGTime()
    {
        if (CanUpDataGG)
        {
            if (GameManager.mNowTime < GGEndTime)
            {
                SetGGData();
            }
            else
            {
                CanUpDataGG = false;
                IntGGType = 1;
                mMenuView._GGSpr.SetActive(true);
                mMenuView._GGLab.gameObject.SetActive(false);

            }
        }
        // The remainder by one day of milliseconds is below 2000 only in the first 2 s after a day
        // boundary of mNowTime; with a 1 s timer that window is hit at least once. For example
        // 86,401,500 % 86,400,000 = 1,500 triggers the request.
        if (GameManager.mNowTime % (1000 * 3600 * 24) < 2000)
        {
            Debug.Log("发送广告重置");
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgWatchTV>(1152, false);
        }
    }
    /// <summary>
    /// Per-frame delegate. Every 10 s it refreshes the box red dot; then for each touch that began
    /// this frame it moves effectSp to the touch and hides and reshows it so the effect restarts
    /// there.
    /// </summary>
    private void UpData()
    {
        #region 抢宝箱
        timetemp = timetemp + Time.deltaTime;
        if (timetemp >= 10f)
        {
            timetemp = 0f;
            ChnageBoxRedStatus();
        }
        if (effectSp == null) return;
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                effectSp.SetActive(false);
                Touch mtouch = Input.GetTouch(i);
                // Converts to coordinates centred on the screen in 1920x1080 units. On a 1280x720
                // screen offx is 1.5, so a touch at x = 640 gives 960 - 960 = 0 and a touch at x =
                // 1280 gives 1920 - 960 = 960. Screen.width / 2 is integer division.
                pos.x = mtouch.position.x * offx - Screen.width / 2 * offx;
                pos.y = mtouch.position.y * offy - Screen.height / 2 * offy;
                effectSp.transform.localPosition = pos;
                effectSp.SetActive(true);
            }
        }
        #endregion
    }
    /// <summary>
    /// Remaining time is GGEndTime minus now, formatted by ConverTime for the label.
    /// </summary>
    private void SetGGData()
    {

        long lessNow = GGEndTime - GameManager.mNowTime;
        mMenuView._GGLab.text = ConverTime.Intance.GetRemineTime(lessNow);
    }
    /// <summary>
    /// Restarts both tweens from the start each time the repeating 5 s timer fires; the null check
    /// covers a timer call after the view was released.
    /// </summary>
    private void UpDataRCEyes()
    {
        if (mMenuView == null) return;
        mMenuView._RCTween1.ResetToBeginning();
        mMenuView._RCTween2.ResetToBeginning();
        mMenuView._RCTween1.PlayForward();
        mMenuView._RCTween2.PlayForward();
    }
    /// <summary>
    /// Only registered when GameConfig.isSupportAccountCenter is set; it opens the Android platform
    /// account center.
    /// </summary>
    private void OnClickCenter(GameObject obj)
    {
        AndroidPlatform._intance.ShowAccountCenter();
    }
    private void OnClickMovie(GameObject obj)
    {
        // 显示广告
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<MoviePanelProxy>(UI_SkinID.UI_Movie, null);
    }
    /// <summary>
    /// Follows the shared latch pattern: clear CanBtn, slide the menu out, play the button sound,
    /// open the target UI.
    /// </summary>
    private void OnClickActivity(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            AniPlayReverse();
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            SingletonExtendMono<UIManager>.Instance.ShowUI<ActivityPanelProxy>(UI_SkinID.UI_Activity, UIAnchorType.Center, false, false, null);
        }
    }
    private void OnClickLoginDay(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            AniPlayReverse();
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            SingletonExtendMono<UIManager>.Instance.ShowUI<LoginMoreDayProxy>(UI_SkinID.UI_LoginMordDay, UIAnchorType.Center, false, true, null);
        }
    }
    /// <summary>
    /// Requires CanBtn but never clears it, so the button can be tapped repeatedly. Type 1 sets
    /// ClickGGBtn and sends the request; types 2 and 3 only show tips.
    /// </summary>
    private void OnClickGGBtn(GameObject obj)
    {
        if (CanBtn)
        {
            if (IntGGType == 1)
            {
                ClickGGBtn = true;
                Debug.Log("点击广告");
                Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
                Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgWatchTV>(1152, false);
            }
            else if (IntGGType == 2)
            {
                TipsProxy.Instance.SetData("时间未到,请等候");
            }else if(IntGGType == 3)
            {
                TipsProxy.Instance.SetData("今日观看次数已用尽");
            }else
            {
                TipsProxy.Instance.SetData(IntGGType+"新的类型");
                }
           
        }
    }
    //  检测是否有广告
    public void ChectGG()
    {
        // Maps IntGGType to the GG button visuals. Type 1 shows the sprite and effect, type 2
        // shows the countdown label and starts the countdown, type 3 hides both; other values
        // change nothing.
        if (IntGGType == 1)
        {
            CanUpDataGG = false;
            mMenuView._GGSpr.SetActive(true);
            mMenuView._GGLab.gameObject.SetActive(false);
            if (GGEffect != null) { GGEffect.SetActive(true); }
        }
        else if (IntGGType == 2)
        {
            mMenuView._GGSpr.SetActive(false);
            mMenuView._GGLab.gameObject.SetActive(true);
            CanUpDataGG = true;
            // Called at once so the label shows the remaining time without waiting for the next 1
            // s tick.
            UpDateGGTime();
            if (GGEffect != null) { GGEffect.SetActive(false); }

        }
        else if (IntGGType == 3)
        {
            CanUpDataGG = false;
            mMenuView._GGSpr.SetActive(false);
            mMenuView._GGLab.gameObject.SetActive(false);
            if (GGEffect != null) { GGEffect.SetActive(false); }
        }

    }

    // 检测是否引导新手战队赛引导，进行伪操作

    public void CheckGuide()
    {
        // Runs from SendLiveReward and when the PiPeiInBtn or FightBtn tween finishes. With a
        // GuideProxy it advances a match guide sitting at step 0 or 2. Without one, a queued match
        // guide is set to start at step 1 so it continues past the step these tweens would have
        // advanced.
        if (CanGuide)
        {
            if (GuideProxy.Instance != null)
            {
                if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchRealGuide, 0))
                {
                    GuideProxy.Instance.NextStep();
                }
                else if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 0))
                {
                    GuideProxy.Instance.NextStep();
                }
                else if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 2) || GuideProxy.Instance.GuideCheckStep(GuideType.MatchRealGuide, 2))
                {
                    GuideProxy.Instance.NextStep();
                }
            }
            else
            {
                if (GuideDefine.sReadlyRun == GuideType.MatchGuide || GuideDefine.sReadlyRun == GuideType.MatchRealGuide)
                {
                    GuideDefine.sReadlyStep = 1;
                }
            }
        }
    }
    public void CheckGuide2()
    {
        // Advances OpenCJRune at step 0 or 7, or OpenBox at step 4, when the bottom-right tween
        // finishes or SendLiveReward calls it; it needs both a live GuideProxy and CanGuide.
        if (GuideProxy.Instance!=null && CanGuide)
        {
            if (GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 0))
            {
                GuideProxy.Instance.NextStep();
            }
            else if (GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 7))
            {
                GuideProxy.Instance.NextStep();
            }else if (GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 4))
            {
                GuideProxy.Instance.NextStep();
            }
        }
    }
    
    #endregion
    #region 对战动画
    /// <summary>
    /// One callback serves five loads, so the effect is identified by its asset name. Q_Effect054
    /// is loaded for both ShopBtn and RankBtn, so the parent name containing "Shop" decides which
    /// field it fills. The stored effects are what SetEffectStatus shows and hides.
    /// </summary>
    private void LoadBtnCenter(GameObject obj, params object[] data)
    {
        // A missing parent destroys the loaded object at once, so nothing is left unparented in
        // the scene.
        if (data[0] == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform mparent = data[0] as Transform;
        if (mparent == null)
        {
            DestroyImmediate(obj);
            return;
        }

        Transform myTranform = obj.transform;
        if (obj.name.Contains("Q_Effect052"))
        {
            AwardEffect = obj;
        }else if (obj.name.Contains("Q_Effect053"))
        {
            HappyEffect = obj;
        }else if (obj.name.Contains("Q_Effect054"))
        {
            if(mparent.name.Contains("Shop"))
            {
                ShopEffect = obj;
            }
            else
            {
                RankEffect = obj;
            }
        }else if (obj.name.Contains("Q_Effect055"))
        {
            FightEffect = obj;
        }
        myTranform.SetParent(mparent.transform);
        myTranform.localPosition = Vector3.zero;
        // The root is scaled ten times before each child gets a UIEffectQueue tied to the button
        // widget with the render offset from data[1].
        myTranform.localScale = CommonUtil.V3One*10;
        Transform childTtan;
        UIEffectQueue mqueue;
        int num = myTranform.childCount;
        int renderQ = (int)data[1];
        for (int i = 0; i < num; i++)
        {
            childTtan = myTranform.GetChild(i);
            mqueue = childTtan.gameObject.AddComponent<UIEffectQueue>();
            mqueue.basewidget = mparent.gameObject;
            mqueue.rendererOffset = renderQ;
        }
    }
    /// <summary>
    /// Holds the background effect and then calls AniPlayForward, so the first slide-in of the menu
    /// starts when this asset finishes loading rather than from OnOpen.
    /// </summary>
    private void LoadBtnAniBG(GameObject obj, params object[] data)
    {
        BGEffect = obj;
        Transform mparent = data[0] as Transform;
        Transform myTranform = obj.transform;
        myTranform.SetParent(mparent.transform);
        myTranform.localPosition = Vector3.zero;
        myTranform.localScale = Vector3.one;
        AniPlayForward();
    }
    /// <summary>
    /// Only parents the effect at the origin with unit scale; no render-order component is added.
    /// </summary>
    private void LoadBtnAni(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform mparent = data[0] as Transform;
        if (mparent == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform myTranform = obj.transform;
        myTranform.SetParent(mparent.transform);
        myTranform.localPosition = Vector3.zero;
        myTranform.localScale = Vector3.one;
    }
    /// <summary>
    /// Positions the effect at data[2] and applies data[3] to each child only when it differs from
    /// Vector3.one; every caller in OnInit passes CommonUtil.V3One, so children keep their own
    /// scale.
    /// </summary>
    private void LoadFlower(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            Destroy(obj);
            return;
        }
        Transform mparent = data[0] as Transform;
        if (mparent == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform myTranform = obj.transform;
        myTranform.SetParent(mparent.transform);
        Vector3 haha = (Vector3)data[2];
        Vector3 ss = (Vector3)data[3];
        myTranform.localPosition = haha;
        myTranform.localScale = Vector3.one;
        Transform childTtan;
        UIEffectQueue mqueue;
        int num = myTranform.childCount;
        int renderQ = (int)data[1];
        bool need = true;
        if (ss == Vector3.one)
        {
            need = false;
        }
        for (int i = 0; i < num; i++)
        {
            childTtan = myTranform.GetChild(i);

            if (need)
            {
                childTtan.localScale = ss;
            }
            mqueue = childTtan.gameObject.AddComponent<UIEffectQueue>();
            mqueue.basewidget = mparent.gameObject;
            mqueue.rendererOffset = renderQ;
        }

    }

    /// <summary>
    /// Sets the root scale to 550 on every axis, then attaches UIEffectQueue components like the
    /// other loaders. EnterBattle reuses this callback when a battle button has lost its effect.
    /// </summary>
    private void LoadEffectNoScale(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform mparent = data[0] as Transform;
        if (mparent == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform myTranform = obj.transform;
        myTranform.SetParent(mparent.transform);
        myTranform.localPosition = Vector3.zero;
        myTranform.localScale = new Vector3(550,550,550);
        Transform childTtan;
        UIEffectQueue mqueue;
        int num = myTranform.childCount;
        int renderQ = (int)data[1];
        for (int i = 0; i < num; i++)
        {
            childTtan = myTranform.GetChild(i);
            mqueue = childTtan.gameObject.AddComponent<UIEffectQueue>();
            mqueue.basewidget = mparent.gameObject;
            mqueue.rendererOffset = renderQ;
        }
    }
    /// <summary>
    /// Places the FriendsBtn effect through LoadEffect, then, only for players below level 2 with
    /// no guide running and no pending battle reply, shows the animated finger and loads one more
    /// effect under it.
    /// </summary>
    private void FirstLoadOver(GameObject obj, params object[] data)
    {
        LoadEffect(obj, data);
        if (Singleton<PlayerInfoManager>.Instance.Level >= 2)
        {
            return;
        }
        if (GuideProxy.Instance == null || !GuideProxy.Instance.GuideRunning(GuideType.None))
        {
            if (GlobalMessageHandler.BattleReply != null)
            {
                return;
            }
            mMenuView._Figer.gameObject.SetActive(true);
            Figer mFiger = mMenuView._Figer.gameObject.AddComponent<Figer>();
            mFiger.Init(mMenuView._Figer);
            mFiger.StartAnim(TextData.Guide_Figer, 0.5f);
            Vector3 pp = CommonUtil.V3Zero;
            pp.x = -89f;
            pp.y = 20f;
            // The extra position (-89, 20) arrives in LoadEffect as data[2] and is applied after
            // the default origin placement.
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12044", LoadType.Type_FightEffect, LoadEffect, TextData.Asset_Prefab, mMenuView._Figer.transform,1,pp);
            return;
        }
    }
    /// <summary>
    /// Parents at the origin with unit scale and ties each child's sorting to the parent widget
    /// using data[1].
    /// </summary>
    private void LoadInitEffect(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform mParent = data[0] as Transform;
        if (mParent == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform myTranform = obj.transform;
        myTranform.SetParent(mParent.transform);
        myTranform.localPosition = CommonUtil.V3Zero;
        myTranform.localScale = CommonUtil.V3One;
        Transform childTtan;
        UIEffectQueue mqueue;
        int num = myTranform.childCount;
        int renderQ = (int)data[1];
        for (int i = 0; i < num; i++)
        {
            childTtan = myTranform.GetChild(i);
            mqueue = childTtan.gameObject.AddComponent<UIEffectQueue>();
            mqueue.basewidget = mParent.gameObject;
            mqueue.rendererOffset = renderQ;
        }
    }
    /// <summary>
    /// Generic loader: parent at the origin with unit scale, UIEffectQueue on each child, and an
    /// optional data[2] position that overrides the origin.
    /// </summary>
    private void LoadEffect(GameObject obj, params object[] data)
    {
        if (data[0] == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform mParent = data[0] as Transform;
        if (mParent == null)
        {
            DestroyImmediate(obj);
            return;
        }
        Transform myTranform = obj.transform;
        myTranform.SetParent(mParent.transform);
        myTranform.localPosition = CommonUtil.V3Zero;
        myTranform.localScale = CommonUtil.V3One;
        Transform childTtan;
        UIEffectQueue mqueue;
        int num = myTranform.childCount;
        int renderQ = (int)data[1];
        for (int i = 0; i < num; i++)
        {
            childTtan = myTranform.GetChild(i);
            mqueue = childTtan.gameObject.AddComponent<UIEffectQueue>();
            mqueue.basewidget = mParent.gameObject;
            mqueue.rendererOffset = renderQ;
        }
        if(data.Length>2)
        {
            myTranform.localPosition = (Vector3)data[2];
        }
    }
    #endregion

    /// <summary>
    /// Plays the button sound and shows a not-open tip; nothing in OnInit assigns it to a button.
    /// </summary>
    private void OnClickWJInBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        TipsProxy.Instance.SetData("未开放");
    }
    private void OnClickQuestion(GameObject go)
    {
        if(CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<QuestionProxy>(UI_SkinID.UI_Question, UIAnchorType.Center, false, true, null);
        }
        
    }
    /// <summary>
    /// Toggles the dropdown. Closing it re-evaluates the mail red dots and moves the GG button back
    /// to y = -130. Opening it clears the dropdown dot and moves the GG button below the list: with
    /// 4 children the height is 460, so y = -530.
    /// </summary>
    private void OnClickXiaLaBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (mMenuView._Xialabg.gameObject.activeInHierarchy)
        {
            #region 小红点
            if (Singleton<PlayerInfoManager>.Instance.NewMailNum > 0)
            {
                mMenuView._Xialared.SetActive(true);
                mMenuView.NewMailSpr.SetActive(true);
            }
            else
            {
                mMenuView._Xialared.SetActive(false);
                mMenuView.NewMailSpr.SetActive(false);
            }
            #endregion
            mMenuView._Xialabg.gameObject.SetActive(false);
            Vector3 ggBtnPos = CommonUtil.V3Zero;
            ggBtnPos.y = -130;
            mMenuView._GGBtn.transform.localPosition = ggBtnPos;
            mMenuView._Xialabtn.spriteName = TextData.MenuXiaLaDown;
        }
        else
        {
            mMenuView._Xialared.SetActive(false);
            mMenuView._Xialabg.gameObject.SetActive(true);
            mMenuView._Xialabtn.spriteName = TextData.MenuXiaLaUp;
            Vector3 ggBtnPos = CommonUtil.V3Zero;
            ggBtnPos.y = -mMenuView._Xialabg.height-70;
            mMenuView._GGBtn.transform.localPosition = ggBtnPos;
        }
    }
    private void OnClickFightInBtn(GameObject go)
    {
        // The level gate comes from RightManager entry "2" parsed as an int. On success the shared
        // FightSceneBase._FightType is set before the battle check is sent, since EnterBattle
        // branches on that value.
        if (Singleton<PlayerInfoManager>.Instance.Level >= int.Parse(Singleton<RightManager>.Instance.GetLevel("2")))
        {
            FightSceneBase._FightType = PsRoomType.MATCH;
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBattleCheck>(1122, false);
        }
        else
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            TipsProxy.Instance.SetData(Singleton<RightManager>.Instance.GetNotice("2"));
            return; 
        }
    }
    /// <summary>
    /// The button sound plays on any tap while CanBtn is set, but the latch is cleared and the menu
    /// slides out only when the level gate "3" passes.
    /// </summary>
    private void OnClickRuneBtn(GameObject go)
    {
        if (CanBtn)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            if (Singleton<PlayerInfoManager>.Instance.Level >= int.Parse(Singleton<RightManager>.Instance.GetLevel("3")))
            {
                CanBtn = false;
                AniPlayReverse();
                SingletonExtendMono<UIManager>.Instance.ShowUI<RunePanelProxy>
                    (UI_SkinID.UI_Rune, UIAnchorType.Center, false, true, null);
            }
            else
            {
                TipsProxy.Instance.SetData(Singleton<RightManager>.Instance.GetNotice("3"));
            }
        }
        
    }
    /// <summary>
    /// Toggles the do-not-show-again mark and stores it as PlayerPrefs "FightNotice" (1 shown, 0
    /// hidden); OnClickDuiZhan skips the guide image when the stored value is not 0.
    /// </summary>
    private void OnClickFightNoGuide(GameObject obj)
    {
        if (mMenuView._FightTiShiPoint.gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("FightNotice", 0);
            mMenuView._FightTiShiPoint.gameObject.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("FightNotice", 1);
            mMenuView._FightTiShiPoint.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Closing the fight guide opens the fight panel with the same tween restarts as
    /// OnClickDuiZhan.
    /// </summary>
    private void OnClickFightGuideClose(GameObject obj)
    {
        mMenuView._FightTiShi.gameObject.SetActive(false);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mMenuView.FightInBG.SetActive(true);
        mMenuView.FightInBtn.ResetToBeginning();
        mMenuView.FightInBtn.PlayForward();
        mMenuView.PiPeiInBtn.ResetToBeginning();
        mMenuView.PiPeiInBtn.PlayForward();
    }
    private void OpenFightGuide()
    {
        UIEventListener.Get(mMenuView._FightNotTishi).onClick = OnClickFightNoGuide;
        UIEventListener.Get(mMenuView._FightTiShiClose).onClick = OnClickFightGuideClose;
        // Uses the PNG in the asset folder when it exists, otherwise the copy bundled under
        // Resources/ActivityTexture.
        string path = CommonUtil.AssetsPath + "/Assetbundle/" + "3v3_yindao" + ".png";
        if (!File.Exists(path))
        {
            mMenuView._FightTiShiTexture.mainTexture = Resources.Load("ActivityTexture/" + "3v3_yindao") as Texture2D;
        }
        else
        {
            mMenuView._FightTiShiTexture.mainTexture = CommonUtil.GetTexture(path, 1024, 512);
        }
        mMenuView._FightTiShi.gameObject.SetActive(true);
    }
    /// <summary>
    /// Same flow as OnClickFightInBtn but with level gate "1" and room type FIGHT.
    /// </summary>
    private void OnClickPiPeiInBtn(GameObject go)
    {
        if (Singleton<PlayerInfoManager>.Instance.Level >= int.Parse(Singleton<RightManager>.Instance.GetLevel("1")))
        {
            FightSceneBase._FightType = PsRoomType.FIGHT;
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBattleCheck>(1122, false);
        }
        else
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            TipsProxy.Instance.SetData(Singleton<RightManager>.Instance.GetNotice("1"));
            return;
        }
    }
    private void OnClickFightInBG(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mMenuView.FightInBG.SetActive(false);
    }
    private void OnClickSign(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SignInProxy>(UI_SkinID.UI_SignIn, UIAnchorType.Center, false, true, null);
        }
    }

    /// <summary>
    /// Shows the announcement at most once per role per day. The PlayerPrefs key RoleId + "GongGao"
    /// stores RoleId + the current day string; when it already matches, the announcement is skipped
    /// and the activity images run at once. On the first call of a day the key is written and _Pop0
    /// shows the loaded text, and OnClickPop0Exit continues the chain.
    /// </summary>
    private void GameGongGao()
    {
        #region 公告图片
        ActivityIndex = 0;
        mMenuView._GonggaoPanel.depth = mMenuView._PopPanel.GetComponent<UIPanel>().depth + 1;
        mMenuView._PopPanel.gameObject.SetActive(true);
        mMenuView._boxbg.gameObject.SetActive(false);
        string gongggaoRoleId = PlayerPrefs.GetString(Singleton<PlayerInfoManager>.Instance.RoleId+"GongGao");

        bool isAcook = false;
        string nowDate = ConverTime.Intance.GetDayTime(GameManager.mNowTime.ToString());
        if (gongggaoRoleId == Singleton<PlayerInfoManager>.Instance.RoleId+nowDate)
        {
            isAcook = false;
        }
        else
        {
            isAcook = true;
            PlayerPrefs.SetString(Singleton<PlayerInfoManager>.Instance.RoleId+"GongGao", Singleton<PlayerInfoManager>.Instance.RoleId+nowDate);
        }

        if (isAcook)
        {
            string str = SingletonExtendMono<ResourceManager>.Instance.LoadGongGao();
            mMenuView._Pop0.SetActive(true);
            // An empty or null announcement keeps whatever text the label already has.
            if (str != null && str.Length > 0)
            {
                mMenuView.GongGaoLabel.GetComponent<UILabel>().text = str;
            }
        }
        else
        {
            Singleton<PlayerInfoManager>.Instance.IsTongGao = false;
            int activiCount = GlobalMessageHandler.ActivityList.Count;
            // With no activities the popup closes and the chain returns to SendLiveReward, which
            // finds IsTongGao cleared and stops.
            if (activiCount == 0)
            {
                mMenuView._PopPanel.gameObject.SetActive(false);
                SendLiveReward();
                return;
            }
            mMenuView._Pop0.SetActive(false);
            ActivityIndex = 0;
            LoadActiveOver();
        }
        #endregion
    }
    #region 留言板
    /// <summary>
    /// Receives a system chat string and feeds the three-slot chat strip. While the menu is the
    /// current UI the strip slides in once. The first line opens slot 0 and closes slots 1 and 2;
    /// the second and third open slots 1 and 2. From the fourth line the slots scroll up: after A,
    /// B, C, D they hold B, C, D.
    /// </summary>
    private void UpDatastr(object obj)
    {
        if (SingletonExtendMono<UIManager>.Instance.mCurUI.m_SkinID == UI_SkinID.UI_Menu)
        {
            if (!HaveChat)
            {
                HaveChat = true;
                mMenuView.TweenBottomLeftChat.ResetToBeginning();
                mMenuView.TweenBottomLeftChat.PlayForward();
            }
        }
        string strChat = obj.ToString();
        if (ChatNum == 0)
        {
            mChatPres[0].OnOpen();
            mChatPres[0].SetmData(strChat);
            mChatPres[1].OnClose();
            mChatPres[2].OnClose();
        }
        else if (ChatNum == 1)
        {
            mChatPres[1].OnOpen();
            mChatPres[1].SetmData(strChat);
        }
        else if (ChatNum == 2)
        {
            mChatPres[2].OnOpen();
            mChatPres[2].SetmData(strChat);
        }
        else
        {
            // A slot holding a plain string has null mData, so its mStr is copied instead; text
            // and protocol messages can be mixed in the strip.
            if (mChatPres[1].mData == null)
            {
                mChatPres[0].SetmData(mChatPres[1].mStr);
            }
            else
            {
                mChatPres[0].SetmData(mChatPres[1].mData);
            }
            if (mChatPres[2].mData == null)
            {
                mChatPres[1].SetmData(mChatPres[2].mStr);
            }
            else
            {
                mChatPres[1].SetmData(mChatPres[2].mData);
            }
            mChatPres[2].SetmData(strChat);
        }
        ChatNum++;
        mMenuView.ChatTable.repositionNow = true;
        // The table repositions this frame, and Sort runs 0.1 s later to scroll the view to the
        // newest line.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, Sort);
    }
    /// <summary>
    /// Same slot logic as UpDatastr, but for protocol chat messages.
    /// </summary>
    private void UpDataWordData(object obj)
    {
        if (SingletonExtendMono<UIManager>.Instance.mCurUI.m_SkinID == UI_SkinID.UI_Menu)
        {
            if (!HaveChat)
            {
                HaveChat = true;
                mMenuView.TweenBottomLeftChat.ResetToBeginning();
                mMenuView.TweenBottomLeftChat.PlayForward();
            }
        }
        Protocol.GcChatMessageReceive data = obj as Protocol.GcChatMessageReceive;
        if (ChatNum == 0)
        {
            mChatPres[0].OnOpen();
            mChatPres[0].SetmData(data);
            mChatPres[1].OnClose();
            mChatPres[2].OnClose();
        }
        else if (ChatNum == 1)
        {
            mChatPres[1].OnOpen();
            mChatPres[1].SetmData(data);
        }
        else if (ChatNum == 2)
        {
            mChatPres[2].OnOpen();
            mChatPres[2].SetmData(data);
        }
        else
        {
            if (mChatPres[1].mData == null)
            {
                mChatPres[0].SetmData(mChatPres[1].mStr);
            }
            else
            {
                mChatPres[0].SetmData(mChatPres[1].mData);
            }
            if (mChatPres[2].mData == null)
            {
                mChatPres[1].SetmData(mChatPres[2].mStr);
            }
            else
            {
                mChatPres[1].SetmData(mChatPres[2].mData);
            }
            mChatPres[2].SetmData(data);
        }
        ChatNum++;
        mMenuView.ChatTable.repositionNow = true;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, Sort);
    }

    /// <summary>
    /// Removes its own timer so it runs once. Setting the bar to 0 and then 1 makes the final
    /// assignment a real change even when the bar already sat at 1.
    /// </summary>
    private void Sort()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(Sort);
        mMenuView.ChatScrollview.ResetPosition();
        mMenuView.ChatScrollBar.value = 0f;
        mMenuView.ChatScrollBar.value = 1f;
    }
    private void OnClickWordChat(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            // Type 1 with no role and no friend info; InitBtnspr hands this object to the chat UI
            // once it has loaded.
            SiLiaomsg.type = 1;
            SiLiaomsg.roleInfo = null;
            SiLiaomsg.friendInfo = null;
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<ChatProxy>(UI_SkinID.UI_Chat, UIAnchorType.Center, false, true, InitBtnspr);
        }
    }
    private void InitBtnspr(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(SiLiaomsg);
    }
    /// <summary>
    /// Passes the chat list shared with GlobalMessageHandler.mData to a loaded UI.
    /// </summary>
    private void WordChatInfo(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(mMenuData);
    }

    #endregion
    //声音测试
    private void OnClickBG(GameObject obj)
    {
        // Plays the BG_other sound immediately.
        Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "BG_other");
    }


    /// <summary>
    /// Same continuation as the repeat-day branch of GameGongGao: clear IsTongGao, then either end
    /// the chain when there are no activities or start the activity images from index 0.
    /// </summary>
    private void OnClickPop0Exit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<PlayerInfoManager>.Instance.IsTongGao = false;
        int activiCount = GlobalMessageHandler.ActivityList.Count;
        if (activiCount == 0)
        {
            mMenuView._PopPanel.gameObject.SetActive(false);
            SendLiveReward();
            return;
        }
        mMenuView._Pop0.SetActive(false);
        ActivityIndex = 0;
        LoadActiveOver();
    }
    /// <summary>
    /// Caches the activity widgets and assigns their click handlers on the first call only; later
    /// calls go straight to SetActiveInfo.
    /// </summary>
    private void LoadActiveOver()
    {
        if (mActiveTexture == null)
        {
            mActiveTexture = mMenuView._ActiveTexture;
        }
        if (mActiveTweenScale == null)
        {
            mActiveTweenScale = mMenuView._ActiveTextureScale;
        }
        if (mActiveClose == null)
        {
            mActiveClose = mMenuView._ActiveTextureClose.transform;
            UIEventListener.Get(mMenuView._ActiveTextureClose).onClick = OnClickActiveClose;
        }
        if (mActiveBtn == null)
        {
            mActiveBtn = mMenuView._ActiveTextureGo.transform;
            UIEventListener.Get(mMenuView._ActiveTextureGo).onClick = OnClickActiveBtn;

        }
        SetActiveInfo();
    }
    private void SetActiveInfo()
    {
        
        // An activity the ActivityManager does not know makes the method return, leaving the popup
        // as it is.
        Activity Temp = Singleton<ActivityManager>.Instance.GetActivity(GlobalMessageHandler.ActivityList[ActivityIndex].activityId);
        if (Temp == null) return;
        // Activities without an icon are skipped; after the last entry the popup closes and the
        // chain returns to SendLiveReward.
        if (Temp.icon == null || Temp.icon.Length == 0)
        {
            ActivityIndex++;
            if (ActivityIndex >= GlobalMessageHandler.ActivityList.Count)
            {
                mActiveTweenScale.gameObject.SetActive(false);
                mMenuView._PopPanel.gameObject.SetActive(false);
                SendLiveReward();
            }
            else
            {
                SetActiveInfo();
            }
            return;
        }
        // pngSize is width*height, so "600*400" gives a 600x400 texture and widget.
        string[] mArray = Temp.pngSize.Split('*');
        int mW = int.Parse(mArray[0]);
        int mH = int.Parse(mArray[1]);
        // A downloaded PNG in the asset folder wins; otherwise the icon is loaded from
        // Resources/ActivityTexture.
        string path = CommonUtil.AssetsPath + "/Assetbundle/" + Temp.icon +".png";
        if (!File.Exists(path))
        {
            mActiveTexture.mainTexture = Resources.Load("ActivityTexture/" + Temp.icon) as Texture2D;
        }else
        {
            mActiveTexture.mainTexture = CommonUtil.GetTexture(path, mW, mH);
        }
        mActiveTexture.width = mW;
        mActiveTexture.height = mH;
        Vector3 mPos = CommonUtil.V3Zero;
        // Positions are either x|y or x|y|fx|fy, where a flag of 1 negates that axis: "120|80|1|0"
        // gives (-120, 80). The close and go buttons below are parsed the same way.
        mArray = Temp.rootPos.Split('|');
        if (mArray.Length == 2)
        {
            mPos.x = float.Parse(mArray[0]);
            mPos.y = float.Parse(mArray[1]);
        }
        else
        {
            if (int.Parse(mArray[2]) == 1)
            {
                mPos.x = float.Parse(mArray[0]) * -1;
            }
            else
            {
                mPos.x = float.Parse(mArray[0]);
            }
            if (int.Parse(mArray[3]) == 1)
            {
                mPos.y = float.Parse(mArray[1]) * -1;
            }
            else
            {
                mPos.y = float.Parse(mArray[1]);
            }
        }
        mActiveTexture.transform.localPosition = mPos;

        mArray = Temp.closePos.Split('|');
        if (mArray.Length == 2)
        {
            mPos.x = float.Parse(mArray[0]);
            mPos.y = float.Parse(mArray[1]);
        }
        else
        {
            if (int.Parse(mArray[2]) == 1)
            {
                mPos.x = float.Parse(mArray[0]) * -1;
            }
            else
            {
                mPos.x = float.Parse(mArray[0]);
            }
            if (int.Parse(mArray[3]) == 1)
            {
                mPos.y = float.Parse(mArray[1]) * -1;
            }
            else
            {
                mPos.y = float.Parse(mArray[1]);
            }
        }
        mActiveClose.localPosition = mPos;
        mArray = Temp.btnPos.Split('|');
        if (mArray.Length == 2)
        {
            mPos.x = float.Parse(mArray[0]);
            mPos.y = float.Parse(mArray[1]);
        }
        else
        {
            if (int.Parse(mArray[2]) == 1)
            {
                mPos.x = float.Parse(mArray[0]) * -1;
            }
            else
            {
                mPos.x = float.Parse(mArray[0]);
            }
            if (int.Parse(mArray[3]) == 1)
            {
                mPos.y = float.Parse(mArray[1]) * -1;
            }
            else
            {
                mPos.y = float.Parse(mArray[1]);
            }
        }
        mActiveBtn.localPosition = mPos;
        // Turning the texture off and on and restarting the scale tween replays the pop-in for
        // each new activity.
        mActiveTexture.gameObject.SetActive(false);
        mActiveTexture.gameObject.SetActive(true);
        mActiveTweenScale.ResetToBeginning();
        mActiveTweenScale.PlayForward();
    }
    /// <summary>
    /// Closes the popup and opens the UI whose id is the activity's showUI value; SendLiveReward is
    /// not called, so the remaining activities are not shown.
    /// </summary>
    private void OnClickActiveBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mActiveTweenScale.gameObject.SetActive(false);
        mMenuView._PopPanel.gameObject.SetActive(false);
        AniPlayReverse();
        int showId = int.Parse(Singleton<ActivityManager>.Instance.GetActivity(GlobalMessageHandler.ActivityList[ActivityIndex].activityId).showUI);
        CommonUtil.OpenOtherUI(showId);
    }
    /// <summary>
    /// Moves to the next activity, or ends the sequence and returns to SendLiveReward after the
    /// last one.
    /// </summary>
    private void OnClickActiveClose(GameObject obj)
    {
        ActivityIndex++;
        if (ActivityIndex >= GlobalMessageHandler.ActivityList.Count)
        {
            mActiveTweenScale.gameObject.SetActive(false);
            mMenuView._PopPanel.gameObject.SetActive(false);
            SendLiveReward();
        }else
        {
            SetActiveInfo();
        }
    }
    #region 邮箱
    /// <summary>
    /// A count of "0" hides the mail sprite; any other value leaves it as it is.
    /// </summary>
    private void ChnageNewMailNumber(object obj)
    {
        string str = obj.ToString();
        if (str == "0")
        {
            mMenuView.NewMailSpr.SetActive(false);
        }
        else
        {

        }
    }
    private void ChangeredSpr(object obj)
    {
    }
    /// <summary>
    /// Same rule as ChnageNewMailNumber, reading the count from a GcEmailNum message.
    /// </summary>
    private void GetNewMailNum(object obj)
    {
        Protocol.GcEmailNum data = obj as Protocol.GcEmailNum;
        if (data.num.ToString() == "0")
        {
            mMenuView.NewMailSpr.SetActive(false);
        }
    }


    #endregion

    #region 按钮点击事件
    private void OnClickWareHouseBoxBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // A recorded OpenBox step of 0 opens the warehouse only while the OpenBox guide is
        // running, and then without checking or clearing CanBtn; with no guide running it shows a
        // tip. Any other step uses the normal latch.
        if (GuideDefine.GetGuideStep(GuideType.OpenBox) == 0)
        {
            if (GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning(GuideType.OpenBox))
            {
                AniPlayReverse();
                SingletonExtendMono<UIManager>.Instance.ShowUI<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox, UIAnchorType.Center, false, true, null);
            }
            else
            {
                TipsProxy.Instance.SetData(TextData.PlayTools);
            }
        }
        else
        {
            if (CanBtn)
            {
                CanBtn = false;
                AniPlayReverse();
                SingletonExtendMono<UIManager>.Instance.ShowUI<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox, UIAnchorType.Center, false, true, null);
            }
        }
        
    }
    private void OnClickWeekBtnBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<EveryWeekBoxProxy>(UI_SkinID.UI_EveryWeekBox, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickLuckBoxBtn(GameObject go)
    {
        // Blocked while a matching panel is minimised; the mini panel is told to highlight
        // instead.
        if (MatchingProxy.Instance != null && MatchingProxy.Instance.mBackToMini)
        {
            TipsProxy.Instance.SetData("匹配状态下不能进行该操作");
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MiniShowLight, null);
            return;
        }
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            // Room type PUBG is set before the battle check so EnterBattle creates the right team.
            FightSceneBase._FightType = PsRoomType.PUBG;
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBattleCheck>(1122, false);
        }
    }

    private void OnClickLuckCJBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The level gate "4" comes from RightManager; below it only the tip is shown, whatever
        // CanBtn is.
        if (Singleton<PlayerInfoManager>.Instance.Level >= int.Parse(Singleton<RightManager>.Instance.GetLevel("4")))
        {
            if (CanBtn)
            {
                CanBtn = false;
                AniPlayReverse();
                SingletonExtendMono<UIManager>.Instance.ShowUI<RuneCjProxy>(UI_SkinID.UI_LuckyCJ, UIAnchorType.Center, false, true, null);
            }
        }
        else
        {
            TipsProxy.Instance.SetData(Singleton<RightManager>.Instance.GetNotice("4"));
        }
            
    }

    private void OnClickShopBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<ShopProxy>(UI_SkinID.UI_Shop, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickCardBtn(GameObject go)
    {
        if (CanBtn)
        { 
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<AllCardProxy>(UI_SkinID.UI_AllCard, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickPayBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClicFirstBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            // Opens the first-charge UI with a different fourth ShowUI argument from most other
            // buttons here.
            SingletonExtendMono<UIManager>.Instance.ShowUI<FirstChargeProxy>(UI_SkinID.UI_FirstChargeInfo, UIAnchorType.Center, false, false, null);
        }
    }
    private void OnClickRankBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<RankPanelProxy>(UI_SkinID.UI_RankList, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickShare(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SharePanelProxy>(UI_SkinID.UI_SharePanel, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickSeason(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SeasonPanelProxy>(UI_SkinID.UI_SeasonPanel, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickMailBtn(GameObject go)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<MailProxy>(UI_SkinID.UI_Mail, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickSetGameBtn(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SetGameProxy>(UI_SkinID.UI_SetGame, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickFriendBtn(GameObject obj)
    {
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<SocialProxy>(UI_SkinID.UI_SocialPanel, UIAnchorType.Center, false, true, null);
        }
    }
    private void OnClickjiChuModeBtn(GameObject obj)
    {
        // Creates a FIGHT team directly, without the battle check the other mode buttons send.
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FightSceneBase._FightType = PsRoomType.FIGHT;
        Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);
    }
    private void OnClickDaoJuModeBtn(GameObject obj)
    {
        // Same minimised-matching block as OnClickLuckBoxBtn; otherwise the room type is ITEM and
        // the battle check is sent without using CanBtn.
        if (MatchingProxy.Instance != null && MatchingProxy.Instance.mBackToMini)
        {
            TipsProxy.Instance.SetData("匹配状态下不能进行该操作");
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MiniShowLight, null);
            return;
        }

        FightSceneBase._FightType = PsRoomType.ITEM;
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBattleCheck>(1122, false);
    }

    /// <summary>
    /// Enters the time-limit flow at once if background loading has finished, otherwise hands
    /// EnterTimeLimit to BackstageLoading to call when it finishes.
    /// </summary>
    private void LoadOverUI2(UIInfo info)
    {
        if (SingletonExtendMono<BackstageLoading>.Instance.m_LoadingBaseOver)
        {
            EnterTimeLimit();
        }
        else
        {
            SingletonExtendMono<BackstageLoading>.Instance.mLoadingOverCallBack = EnterTimeLimit;
        }
    }
    /// <summary>
    /// Runs when the loading popup has loaded: hides _boxbg, loads TimeLimitScene as a single scene
    /// and sets the loading text.
    /// </summary>
    private void LoadOverUI(UIInfo info)
    {
        mMenuView._boxbg.gameObject.SetActive(false);
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<TimeLimitScene>("TimeLimitScene", null, false, UnityEngine.SceneManagement.LoadSceneMode.Single);
        ItemLoadingProxy mLoading = info.m_ViewBaseProxy as ItemLoadingProxy;
        mLoading.SetInfo("加载中");
    }
    /// <summary>
    /// Closes the receive panel and opens the loading popup, whose load callback starts the scene
    /// change.
    /// </summary>
    private void EnterTimeLimit()
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<ItemLoadingProxy>(UI_SkinID.UI_Loading, LoadOverUI);
    }
    private void OnClickDuiZhan(GameObject obj)
    {
        // Opens the fight panel with its two button tweens restarted. While a guide runs it opens
        // directly. Otherwise a stored "FightNotice" of 0 (also the default when the key was never
        // saved) shows the guide image for players up to level 10, and opens directly above level
        // 10.
        if (MatchingProxy.Instance != null && MatchingProxy.Instance.mBackToMini)
        {
            TipsProxy.Instance.SetData("匹配状态下不能进行该操作");
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MiniShowLight, null);
            return;
        }
        //检查是不是引导状态
        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideRunning(GuideType.None))
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            mMenuView.FightInBG.SetActive(true);
            mMenuView.FightInBtn.ResetToBeginning();
            mMenuView.FightInBtn.PlayForward();
            mMenuView.PiPeiInBtn.ResetToBeginning();
            mMenuView.PiPeiInBtn.PlayForward();
        }
        else
        {
            //检查是不是第一次进入对战菜单，是不是已经点击过不再提示按钮
            if (PlayerPrefs.GetInt("FightNotice") == 0)
            {
                //检查是不是大于精英1级
                if (Singleton<PlayerInfoManager>.Instance.Level > 10)
                {
                    Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
                    mMenuView.FightInBG.SetActive(true);
                    mMenuView.FightInBtn.ResetToBeginning();
                    mMenuView.FightInBtn.PlayForward();
                    mMenuView.PiPeiInBtn.ResetToBeginning();
                    mMenuView.PiPeiInBtn.PlayForward();
                }
                else
                {
                    OpenFightGuide();
                }
            }
            else
            {
                Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
                mMenuView.FightInBG.SetActive(true);
                mMenuView.FightInBtn.ResetToBeginning();
                mMenuView.FightInBtn.PlayForward();
                mMenuView.PiPeiInBtn.ResetToBeginning();
                mMenuView.PiPeiInBtn.PlayForward();
            }
        }
        
        
    }
    /// <summary>
    /// Public way to open the fight panel with its two button tweens restarted from the start.
    /// </summary>
    public void OpenDuiZhan()
    {
        mMenuView.FightInBG.SetActive(true);
        mMenuView.FightInBtn.ResetToBeginning();
        mMenuView.FightInBtn.PlayForward();
        mMenuView.PiPeiInBtn.ResetToBeginning();
        mMenuView.PiPeiInBtn.PlayForward();
    }
    #endregion

    /////////////////////////////匹配面板事件处理//////////////////////////////////////
    private void ChangeToMatchingPanel(object obj)
    {
        // Team data waits in mTeamData until the matching UI has loaded and OpenMatchingUI
        // consumes and clears it. Nothing opens while a guide is running; a null teamInfo only
        // logs an error.
        mTeamData = obj as GcRoomTeamCreate;
        if (mTeamData.teamInfo != null)
        {
            if (GuideProxy.Instance == null || !GuideProxy.Instance.GuideRunning(GuideType.None))
            {
                if (FightSceneBase._FightType != PsRoomType.PUBG)
                {
                    SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingProxy>(UI_SkinID.UI_Matching, UIAnchorType.Center, false, true, OpenMatchingUI);
                }
                else
                {
                    SingletonExtendMono<UIManager>.Instance.ShowUI<EatChinkenProxy>(UI_SkinID.UI_EatChicken, UIAnchorType.Center, false, true, null);
                }
                
            }
        }
        else
        {
            GameDebug.LogError(TextData.CreateError);
        }
    }
    private void OpenMatchingUI(UIInfo info)
    {
        MatchingProxy mProxy = info.m_ViewBaseProxy as MatchingProxy;
        mProxy.UpdateMember(mTeamData.teamInfo);
        mTeamData = null;
    }

    /////////////////////////////匹配面板事件处理//////////////////////////////////////
    private void OnClickPlayerInfoButton(GameObject obj)
    {
        // Opens the player info UI, and InitBtnspr2 passes it the current RoleId once loaded.
        if (CanBtn)
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            SingletonExtendMono<UIManager>.Instance.ShowUI<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo, UIAnchorType.Center, false, false, InitBtnspr2);
        }
    }
    private void InitBtnspr2(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(Singleton<PlayerInfoManager>.Instance.RoleId);
    }
    private void EnterScene(object obj)
    {
    }
    private void GetNewFriendsNotice(object obj)
    {
        // Only increments the new-friends counter in PlayerInfoManager; no menu widget changes
        // here.
        Singleton<PlayerInfoManager>.Instance.IsnewFriends++;
    }
    private void UpdateMoneyDiamond(object obj)
    {
    }
    private void ChnageMenuInfo(object obj)
    {
        // Face is "icon,frame"; with fewer than two parts a random face is used, so face[1] always
        // exists. "a,b" gives icon a and frame b.
        mMenuView.NameLab.text = Singleton<PlayerInfoManager>.Instance.Name;
        string[] face = Singleton<PlayerInfoManager>.Instance.Face.Split(',');
        if (face == null || face.Length < 2) face = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        mMenuView.PlayerInfoBtn.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[0]);
        mMenuView.HeadFrameSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[1]);
        mMenuView.Black.SetActive(false);
    }
    /// <summary>
    /// Instantiates the head-frame effect and applies the float in data[2] as a uniform scale to
    /// every child; InspectEffect passes 0.5.
    /// </summary>
    private void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform mparent = data[0] as Transform;
        FrameEffect = Instantiate(obj) as GameObject;
        Transform myTranform = FrameEffect.transform;
        myTranform.SetParent(mparent.transform);
        myTranform.localPosition = CommonUtil.V3Zero;
        myTranform.localScale = CommonUtil.V3One;
        Transform childTtan;
        int num = myTranform.childCount;
        float ss = (float)data[2];
        Vector3 mvect = new Vector3(ss, ss, ss);
        UIEffectQueue mqueue;
        int renderQ = (int)data[1];
        for (int i = 0; i < num; i++)
        {
            childTtan = myTranform.GetChild(i);
            childTtan.transform.localScale = mvect;
            mqueue = childTtan.gameObject.AddComponent<UIEffectQueue>();
            mqueue.basewidget = mparent.gameObject;
            mqueue.rendererOffset = renderQ;
        }
    }
    /// <summary>
    /// 验证特效
    /// </summary>
    /// <param name="id"></param>
    private void InspectEffect(string id)
    {
        // An existing effect whose name contains the effect for this id is restarted by toggling
        // it; a different one is destroyed at once and the new one loaded; with none present the
        // new one is loaded.
        if (FrameEffect != null)
        {
            if (FrameEffect.name.Contains(Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
#region 验证通过
                DestroyImmediate(FrameEffect);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mMenuView.HeadFrameSpr.transform,1,0.5f);
#endregion
            }
        }
        else
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mMenuView.HeadFrameSpr.transform, 1, 0.5f);
        }
    }
    private void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            DestroyImmediate(FrameEffect);
        }
    }

    //月签到红点
    private void SetLogginDat()
    {
        // The login-day button hides once GetTimes reaches 8; below that its red dot shows while
        // GetTimes is less than LoginTimes, so GetTimes 3 and LoginTimes 5 shows the dot.
        if (GlobalMessageHandler.GetTimes >= 8)
        {
            mMenuView.LoginDay.SetActive(false);

        }
        else
        {
            mMenuView.LoginDay.SetActive(true);
            if (GlobalMessageHandler.GetTimes < GlobalMessageHandler.LoginTimes)
            {
                mMenuView.LoginDayRed.SetActive(true);
            }
            else
            {
                mMenuView.LoginDayRed.SetActive(false);
            }
        }
    }
    private void SetQuesState()
    {
        mMenuView.Question.SetActive(GlobalMessageHandler.HaveQues);
    }
    #region 检测时间戳
    /// <summary>
    /// Milliseconds between dt and the fixed start moment built here; a dt equal to that moment
    /// gives 0. OnOpen compares the result with the lottery times.
    /// </summary>
    private long GetTimeStamp(DateTime dt)
    {
        DateTime startTime = new DateTime(1970, 1, 1, 8, 0, 0);
        long timeStamp = Convert.ToInt64((dt - startTime).TotalMilliseconds);
        return timeStamp;
    }
    #endregion
    public override void OnOpen()
    {
        // Each open starts the 10 s box timer from zero and reopens the click latch.
        timetemp = 0;
        CanBtn = true;

        SetQuesState();
        SetLogginDat();
        mMenuView.FightInBG.SetActive(false);
        // Listeners are added on every open; OnClose removes the same set, so an open must always
        // be paired with a close to avoid double handlers.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_WordChat, UpDataWordData);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_XTWordChat, UpDatastr);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_OpenMatchingPanel, ChangeToMatchingPanel);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_PlayerInfo, getInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangeNewMailNumber, ChnageNewMailNumber);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetNewFriendsNotice, GetNewFriendsNotice);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChnageMenuInfo, ChnageMenuInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetNewMailNum, GetNewMailNum);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CloseFirst, CloseFirst);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitSlNotice, SetChatNotice);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_InfoChangeInfo, InfoChangeInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_EnterBattle, EnterBattle);
    

        // Time sync request on each open. The chat notice dot after it follows whether any
        // private-chat notices are queued.
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgSyncTime>(1050, false);
        //聊天框红点检测
        if (GlobalMessageHandler.SLChatNotices.Count == 0 || GlobalMessageHandler.SLChatNotices == null)
        {
            mMenuView.ChatNotice.SetActive(false);
        }
        else
        {
            mMenuView.ChatNotice.SetActive(true);
        }

        JudgeEmailNum();
        //可装备符文红点
        if (Singleton<PlayerInfoManager>.Instance.Level >= 5)
        {
            // Rune and lottery dots apply from level 5 only. The lottery dot shows when the local
            // timestamp has reached either lottery time.
            if (!string.IsNullOrEmpty(GlobalBagManager.MyRuneIDPos))
            {
                ChangeRuneRedStatus();
            }
            mMenuView.luckcjredSpr.SetActive(false);
            long serverNow = GetTimeStamp(DateTime.Now);
            if (serverNow >= GlobalMessageHandler.TenLotteryDataTime || serverNow >= GlobalMessageHandler.OneLotteryDataTime)
            {
                mMenuView.luckcjredSpr.SetActive(true);
            }
            
        }
        JudgeActivityRed();
        #region 首充红点

        mMenuView.FirstNtn.SetActive(true);
        // The first-charge button stays visible unless the charge info reports rechargeFirst as 2.
        if (GlobalMessageHandler.ChargeInfoInit != null && GlobalMessageHandler.ChargeInfoInit.rechargeFirst == 2)
        {
            mMenuView.FirstNtn.SetActive(false);
        }
        #endregion
        #region 大小月卡
        SetCareRed();
        #endregion
        //宝箱按钮红点检测
        ChnageBoxRedStatus();
        #region 日常里程界面
        mMenuView.RichangRed.gameObject.SetActive(false);
        if (!GlobalMessageHandler.IsCheckData)
        {
            mMenuView.RichangRed.gameObject.SetActive(true);
        }
        #endregion
        #region 检测隐藏日常红点
        // When the mission list is null the method returns here, so the guide advance, the
        // slide-in and base.OnOpen below are all skipped.
        if (GlobalMessageHandler.mPsMissionList == null) return;
        SignIsRed = false;
        for (int i = 0; i < GlobalMessageHandler.mPsMissionList.Count; i++)
        {
            if (GlobalMessageHandler.mPsMissionList[i].status == 1)
            {
                SignIsRed = true;
                break;
            }
        }
        //活跃度
        if (GlobalMessageHandler.DayActivityData >= Singleton<LivenessManager>.Instance.GetOpneBoxNeed(GlobalMessageHandler.RewardActivityData))
        {
            // Liveness counts when today's value reaches the amount GetOpneBoxNeed returns for the
            // current reward level.
            SignIsRed = true;
        }
        foreach (string id in GlobalMessageHandler.DicGrowUp.Keys)
        {
            if (GlobalMessageHandler.DicGrowUp[id].status == 1)
            {
                SignIsRed = true;
                break;
            }
        }
        if (SignIsRed)
        {
            mMenuView.RichangRed.gameObject.SetActive(true);
        }
#endregion
        // Returning to the menu at OpenCJRune step 9 advances the guide.
        if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 9))
        {
            GuideProxy.Instance.NextStep();
        }
        // The first open gets its slide-in from LoadBtnAniBG; later opens slide in here when the
        // role has a creation time.
        if (Singleton<PlayerInfoManager>.Instance.CreatTime > 0 && !isFirst)
        {
            AniPlayForward();
        }
        // On later opens, an already open view returns before the dropdown reset and base.OnOpen.
        if (isFirst)
        {
            isFirst = false;

        }else
        {
            if (mMenuView.IsOpen()) return;
        }
        mMenuView._Xialabg.gameObject.SetActive(false);
        mMenuView._Xialabtn.spriteName = TextData.MenuXiaLaDown;
        base.OnOpen();
    }
    private void OpenAnimation()
    {
        // Refreshes only the activity, first-charge and card indicators; getInfo calls it when the
        // menu is the current UI.
        JudgeActivityRed();
        #region 首充红点

        mMenuView.FirstNtn.SetActive(true);
        if (GlobalMessageHandler.ChargeInfoInit != null && GlobalMessageHandler.ChargeInfoInit.rechargeFirst == 2)
        {
            mMenuView.FirstNtn.SetActive(false);
        }
        #endregion
        #region 大小月卡
        SetCareRed();
        #endregion
    }

    public void SetCareRed()
    {
        mMenuView.cardRed.SetActive(false);
        if (GlobalMessageHandler.ChargeInfoInit != null)
        {
            // The card dot shows when a month card exists (end time not 0) with its reward not
            // collected (flag 0), or a long card exists (begin time not 0) with its reward not
            // collected.
            if ((GlobalMessageHandler.ChargeInfoInit.monthEndTime != 0 && GlobalMessageHandler.ChargeInfoInit.monthGetFlg == 0) || (GlobalMessageHandler.ChargeInfoInit.longBeginTime != 0 && GlobalMessageHandler.ChargeInfoInit.longGetFlg == 0))
            {
                mMenuView.cardRed.SetActive(true);
            }
        }
    }

    public void JudgeActivityRed()
    {
        for (int i = 0; i < GlobalMessageHandler.ActivityList.Count; i++)
        {
            // Expired activities are removed in place; i is stepped back so the element moved into
            // this index is checked too. With [expired a, b], a is removed at 0 and b is checked
            // next at index 0.
            if (GlobalMessageHandler.ActivityList[i].endTime < GameManager.mNowTime)
            {
                GlobalMessageHandler.ActivityList.RemoveAt(i);
                i--;
            }
        }
        // With no activities left the button state is not changed here. Otherwise the red dot
        // shows when any DicActivity entry has status 1.
        if (GlobalMessageHandler.ActivityList.Count > 0)
        {
            mMenuView._activityBtn.SetActive(true);
            int num = GlobalMessageHandler.DicActivity.Count;

            bool isHaveCj = false;
            foreach (string id in GlobalMessageHandler.DicActivity.Keys)
            {
                if (GlobalMessageHandler.DicActivity[id].status == 1)
                {
                    isHaveCj = true;
                    break;
                }
            }
            if (isHaveCj)
            {
                mMenuView._ActivityRed.SetActive(true);
            }
            else
            {
                mMenuView._ActivityRed.SetActive(false);
            }
        }
    }
    public void JudgeEmailNum()
    {

        // The dropdown dot and mail sprite both follow whether PlayerInfoManager reports any new
        // mail.
        if (Singleton<PlayerInfoManager>.Instance.NewMailNum > 0)
        {
            mMenuView._Xialared.SetActive(true);
            mMenuView.NewMailSpr.SetActive(true);
        }
        else
        {
            mMenuView._Xialared.SetActive(false);
            mMenuView.NewMailSpr.SetActive(false);
        }
    }

    public void SetBoxFal()
    {
        mMenuView._boxbg.gameObject.SetActive(false);
    }
    #region 活动btn1检测开启
    /// <summary>
    /// Places the activity button at the next free slot of the top-right row. It uses the
    /// TmpTween count of visible buttons from the last layout.
    /// </summary>
    public void SetActivity()
    {
        if (mMenuView._activityBtn.activeInHierarchy == false)
        {
            // Uses the count of buttons laid out last time as the next slot: with 3 visible
            // buttons x = -80 + -150 * 3 = -530.
            int xp = VxInit + Vx * TmpTween.Count;
            mMenuView._activityBtn.transform.localPosition = new Vector3(xp, VyInit, 0);
            mMenuView._activityBtn.SetActive(true);
            mMenuView._ActivityRed.SetActive(true);
        }
    }
    #endregion
    #region 动效
    public void AniInitPlay()
    {
        // Slides the main groups and centre buttons in, without relaying the top-right buttons and
        // without touching CanBtn.
        mMenuView.TweenTopLeft.PlayForward();
        mMenuView.TweenBottomLeft.PlayForward();
        mMenuView.TweenBottomRight.PlayForward();
        if(ChatNum>0)
        {
            HaveChat = true;
            mMenuView.TweenBottomLeftChat.ResetToBeginning();
            mMenuView.TweenBottomLeftChat.PlayForward();
        }
        mMenuView.RankBtn.PlayForward();
        mMenuView.HappyBtn.PlayForward();
        mMenuView.ShopBtn.PlayForward();
        mMenuView.FightBtn.PlayForward();
        mMenuView.AwardBtn.PlayForward();
        SetEffectStatus(true);
    }

    /// <summary>
    /// Lays out the visible top-right buttons left to right, skipping inactive ones: with child 0
    /// hidden and children 1 and 2 shown, they rest at x = -80 and x = -230. Each starts at y = 200
    /// and slides to y = -100. Vector3 is a struct, so reusing CommonUtil.V3MenuAni for to and from
    /// copies the values. Their tweens are then played one by one by OpenUpdataTopRight every 0.1
    /// s.
    /// </summary>
    public void AniTopRightInitPlay()
    {
        int TweenTopCount = mMenuView.TweenTopRight.transform.childCount;
        PlayNum = 0;
        if (TmpTween != null) TmpTween.Clear();
        for (int i = 0; i < TweenTopCount; i++)
        {
            if (mMenuView.TweenTopRight.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                if (i == 0)
                {
                    int xp = VxInit;
                    CommonUtil.V3MenuAni.x = xp;
                    CommonUtil.V3MenuAni.y = VyInit;
                    CommonUtil.V3MenuAni.z = 0f;
                    TweenPos[i].to = CommonUtil.V3MenuAni;
                    CommonUtil.V3MenuAni.x = xp;
                    CommonUtil.V3MenuAni.y = VyFromInit;
                    CommonUtil.V3MenuAni.z = 0f;
                    TweenPos[i].from = CommonUtil.V3MenuAni;
                    // Index 0 always uses VxInit, which equals the general formula because PlayNum
                    // is still 0 there.
                    mMenuView.TweenTopRight.transform.GetChild(i).transform.position = CommonUtil.V3MenuAni;
                }
                else
                {
                    int xp = VxInit + Vx * PlayNum;
                    CommonUtil.V3MenuAni.x = xp;
                    CommonUtil.V3MenuAni.y = VyInit;
                    CommonUtil.V3MenuAni.z = 0f;
                    TweenPos[i].to = CommonUtil.V3MenuAni;
                    CommonUtil.V3MenuAni.x = xp;
                    CommonUtil.V3MenuAni.y = VyFromInit;
                    CommonUtil.V3MenuAni.z = 0f;
                    TweenPos[i].from = CommonUtil.V3MenuAni;
                    mMenuView.TweenTopRight.transform.GetChild(i).transform.position = new Vector3(xp, VyFromInit, 0);
                }

                TmpTween.Add(TweenPos[i]);
                PlayNum++;
            }
        }
        TmpPlayNum = PlayNum;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, OpenUpdataTopRight);

    }

    public void AniPlayForward()
    {
       // Reopens the click latch, slides every group back in, relays and replays the top-right
       // buttons, and shows the centre button effects.
       CanBtn = true;
        mMenuView.TweenTopLeft.PlayForward();
        mMenuView.TweenBottomLeft.PlayForward();
        mMenuView.TweenBottomRight.PlayForward();
        int TweenTopCount = mMenuView.TweenTopRight.transform.childCount;
        PlayNum = 0;
        if (TmpTween != null) TmpTween.Clear();
        // The chat strip slides in only when at least one chat line has arrived.
        if (ChatNum > 0)
        {
            HaveChat = true;
            mMenuView.TweenBottomLeftChat.ResetToBeginning();
            mMenuView.TweenBottomLeftChat.PlayForward();
        }
        for (int i = 0; i < TweenTopCount; i++)
        {
            if(mMenuView.TweenTopRight.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                if (i == 0)
                {
                    int xp = VxInit;
                    CommonUtil.V3MenuAni.x = xp;
                    CommonUtil.V3MenuAni.y = VyInit;
                    CommonUtil.V3MenuAni.z = 0f;
                    TweenPos[i].to = CommonUtil.V3MenuAni;
                    CommonUtil.V3MenuAni.x = xp;
                    CommonUtil.V3MenuAni.y = VyFromInit;
                    CommonUtil.V3MenuAni.z = 0f;
                    TweenPos[i].from = CommonUtil.V3MenuAni;
                    mMenuView.TweenTopRight.transform.GetChild(i).transform.position = CommonUtil.V3MenuAni;
                }
                else
                {
                    int xp = VxInit + Vx * PlayNum;
                    CommonUtil.V3MenuAni.x = xp;
                    CommonUtil.V3MenuAni.y = VyInit;
                    CommonUtil.V3MenuAni.z = 0f;
                    TweenPos[i].to = CommonUtil.V3MenuAni;
                    CommonUtil.V3MenuAni.x = xp;
                    CommonUtil.V3MenuAni.y = VyFromInit;
                    CommonUtil.V3MenuAni.z = 0f;
                    TweenPos[i].from = CommonUtil.V3MenuAni;
                    mMenuView.TweenTopRight.transform.GetChild(i).transform.position = new Vector3(xp, VyFromInit, 0);
                }
                TmpTween.Add(TweenPos[i]);
                PlayNum++;
            }
           
        }
        TmpPlayNum = PlayNum;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, OpenUpdataTopRight);
        mMenuView.RankBtn.PlayForward();
        mMenuView.HappyBtn.PlayForward();
        mMenuView.ShopBtn.PlayForward();
        mMenuView.FightBtn.PlayForward();
        mMenuView.AwardBtn.PlayForward();
        SetEffectStatus(true);
    }

    /// <summary>
    /// Shows or hides the five centre-button effects; any not yet loaded are skipped.
    /// </summary>
    private void SetEffectStatus(bool status)
    {
        if (AwardEffect != null)
        {
            AwardEffect.SetActive(status);
        }
        if (HappyEffect != null)
        {
            HappyEffect.SetActive(status);
        }
        if (ShopEffect != null)
        {
            ShopEffect.SetActive(status);
        }
        if (RankEffect != null)
        {
            RankEffect.SetActive(status);
        }
        if (FightEffect != null)
        {
            FightEffect.SetActive(status);
        }
    }

    /// <summary>
    /// Each tick plays TmpTween[TmpPlayNum - PlayNum] and then decrements PlayNum. With 3 visible
    /// buttons the ticks play indices 0, 1 and 2 at 0.1 s steps, and the fourth tick finds PlayNum
    /// at 0 and removes the timer.
    /// </summary>
    private void OpenUpdataTopRight()
    {
        if (TmpPlayNum > TmpTween.Count)
        {
            Debug.LogError("替代品超出动画数量");
        }
        if (PlayNum > 0)
        {
            int iU = TmpPlayNum - PlayNum;
            if (iU >= 0&& iU< TmpTween.Count)
            {
                if (TmpTween[TmpPlayNum - PlayNum] != null)
                {
                    TmpTween[TmpPlayNum - PlayNum].PlayForward();
                }
            }else
            {
                SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenUpdataTopRight);
            }
        }
        else
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenUpdataTopRight);
        }
        PlayNum--;
    }


    /// <summary>
    /// Slides every group out and hides the centre effects; it leaves CanBtn alone, so callers
    /// clear the latch themselves. The dropdown is closed and the GG button returns to y = -130.
    /// </summary>
    public void AniPlayReverse()
    {
        mMenuView.TweenTopLeft.PlayReverse();
        mMenuView.TweenBottomLeft.PlayReverse();
        mMenuView.TweenBottomRight.PlayReverse();
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, CloseUpdataTopRight);
        mMenuView.RankBtn.PlayReverse();
        mMenuView.HappyBtn.PlayReverse();
        mMenuView.ShopBtn.PlayReverse();
        mMenuView.FightBtn.PlayReverse();
        mMenuView.AwardBtn.PlayReverse();
        if (HaveChat)
        {
            mMenuView.TweenBottomLeftChat.PlayReverse();
        }
        mMenuView._Xialabg.gameObject.SetActive(false);
        Vector3 ggBtnPos = CommonUtil.V3Zero;
        ggBtnPos.y = -130;
        mMenuView._GGBtn.transform.localPosition = ggBtnPos;
        mMenuView._Xialabtn.spriteName = TextData.MenuXiaLaDown;
        SetEffectStatus(false);
    }
    /// <summary>
    /// Reverses the top-right buttons from the last to the first, one per 0.1 s tick: with 3
    /// buttons it plays indices 2, 1, 0, and the tick that takes TmpPlayNum to -1 removes the
    /// timer. AniPlayForward and AniTopRightInitPlay set TmpPlayNum again.
    /// </summary>
    private void CloseUpdataTopRight()
    {
        if (TmpPlayNum > TmpTween.Count)
        {
            Debug.LogError("替代品超出动画数量");
        }
        TmpPlayNum--;
        if (TmpPlayNum < 0)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseUpdataTopRight);
        }
        else
        {
            TmpTween[TmpPlayNum].PlayReverse();
        }
    }

    #endregion
    #region 检测宝箱红点显示
    private void ChnageBoxRedStatus()
    {
        mMenuView._boxSpr.SetActive(false);
        // Collects bag items of goods type 5 with a positive count.
        BoxInfo.Clear();
        int BagOtherNum = GlobalBagManager.BagOther.Count;
        for (int i = 0; i < BagOtherNum; i++)
        {
            if (Singleton<GoodsDataManager>.Instance.GetGoodsType(GlobalBagManager.BagOther[i].goodsId) == 5 && GlobalBagManager.BagOther[i].goodsCount > 0)
            {
                BoxInfo.Add(GlobalBagManager.BagOther[i]);
            }
        }
        for (int i = 0, c = BoxInfo.Count; i < c; i++)
        {
            bool isbreak = false;
            string[] mPar = Singleton<GoodsDataManager>.Instance.GetGoodParam0(BoxInfo[i].goodsId);
            string[] mPar2 = Singleton<GoodsDataManager>.Instance.GetGoodParam5(BoxInfo[i].goodsId);
            // The box dot shows for the first box that needs nothing (no param0 and no param5),
            // has a param5 and an openTime already passed, or whose param0 pair id and count is
            // met by the bag: param0 {"X", "2"} needs an item X with at least 2 in the bag. The
            // first match ends the scan.
            if (mPar == null || mPar.Length <= 0)
            {
                if (mPar2 == null || mPar2.Length <= 0)
                {
                    isbreak = true;
                    mMenuView._boxSpr.SetActive(true);
                    break;
                }
            }
            if (mPar2 != null && mPar2.Length > 0 && BoxInfo[i].openTime > 0 && GameManager.mNowTime > BoxInfo[i].openTime)
            {
                isbreak = true;
                mMenuView._boxSpr.SetActive(true);
                break;
            }
            if (mPar == null || mPar.Length <= 0) continue;
            string id = mPar[0];
            string num = mPar[1];
            for (int j = 0; j < BagOtherNum; j++)
            {
                if (GlobalBagManager.BagOther[j].goodsId == id && GlobalBagManager.BagOther[j].goodsCount >= int.Parse(num))
                {
                    mMenuView._boxSpr.SetActive(true);
                    isbreak = true;
                    break;
                }
            }
            if (isbreak) break;
        }
    }
    #endregion
    public void ChangeRuneRedStatus()
    {
        mMenuView.runeredSpr.SetActive(false);
        bool caveboxSpecial = false;
        bool caveboxHigh = false;
        bool caveboxMiddle = false;
            
            // Records which subtypes 1, 2 and 3 have at least one rune not listed in
            // DressingRuneList.
            for (int i=0,c=GlobalBagManager.BagRune.Count;i<c;i++)
            {
                if(Singleton<GoodsDataManager>.Instance.GetGoodSubType(GlobalBagManager.BagRune[i].goodsId)== 1 &&
                    GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id)==false )
                {
                    caveboxSpecial = true;
                }
                else if (Singleton<GoodsDataManager>.Instance.GetGoodSubType(GlobalBagManager.BagRune[i].goodsId) == 2 && 
                      GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id) == false)
                {
                    caveboxHigh = true;
                }
                else if (Singleton<GoodsDataManager>.Instance.GetGoodSubType(GlobalBagManager.BagRune[i].goodsId) == 3 && 
                      GlobalBagManager.DressingRuneList.Contains(GlobalBagManager.BagRune[i].id) == false)
                {
                    caveboxMiddle = true; 
                }
            }

        // For each empty slot of the first rune page, the rune dot shows when an unworn rune of
        // that slot's type exists; an empty type 2 slot and a free subtype 2 rune turn it on.
        if (!string.IsNullOrEmpty(GlobalBagManager.MyRuneIDPos))
        {
            foreach (string posid in GlobalBagManager.FirstRunePageInfo.Keys)
            {
                if(GlobalBagManager.FirstRunePageInfo[posid]==string.Empty)
                {
                    int posxtype = Singleton<RuneManager>.Instance.GetRuneType(posid);
                    if (posxtype == 1)
                    {
                        if (caveboxSpecial == true)
                        {
                            mMenuView.runeredSpr.SetActive(true);
                            break;
                        }
                    }
                    else if (posxtype == 2)
                    {
                        if (caveboxHigh == true)
                        {
                            mMenuView.runeredSpr.SetActive(true);
                            break;
                        }
                    }
                    else if (posxtype == 3)
                    {
                        if (caveboxMiddle == true)
                        {
                            mMenuView.runeredSpr.SetActive(true);
                            break;
                        }
                    }
                }
            }

        }
    }
    //刷新头像框
    private void InfoChangeInfo(object obj)
    {
        // Refreshes the avatar and frame with the same fallback to a random face as
        // ChnageMenuInfo.
        string[] face = Singleton<PlayerInfoManager>.Instance.Face.Split(',');
        if (face == null || face.Length < 2) face = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        mMenuView.PlayerInfoBtn.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[0]);
        mMenuView.HeadFrameSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[1]);
        mMenuView.Black.SetActive(false);
    }
    /// <summary>
    /// Hides the first-charge button and slides the menu back in, which also reopens CanBtn.
    /// </summary>
    private void CloseFirst(object obj)
    {
        mMenuView.FirstNtn.SetActive(false);
        AniPlayForward();
    }
    // 查看聊天发言通知
    private void SetChatNotice(object obj)
    {
        // Same notice-dot rule as OnOpen, rerun when a notice event arrives.
        if (GlobalMessageHandler.SLChatNotices.Count == 0 || GlobalMessageHandler.SLChatNotices == null)
        {
            mMenuView.ChatNotice.SetActive(false);
        }
        else
        {
            mMenuView.ChatNotice.SetActive(true);
        }
    }
    private void EnterBattle(object obj)
    {
        // Acts on the FightSceneBase._FightType chosen by the button that sent the battle check.
        // ITEM goes through the receive panel and loading screen. MATCH and FIGHT close the fight
        // panel, slide out and create the team; PUBG slides out and creates the team.
        if (FightSceneBase._FightType == PsRoomType.ITEM)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<LoadReceiveProxy>(UI_SkinID.UI_ReceivePanle, LoadOverUI2);
        }
        else if (FightSceneBase._FightType == PsRoomType.MATCH)
        {
            mMenuView.FightInBG.SetActive(false);
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            #region 优化预加载
            AniPlayReverse();
            Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);
            // A battle button with no children has lost its effect, so it is loaded again before
            // the next visit.
            if (mMenuView.FightInBtn.transform.childCount == 0)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect025", LoadType.Type_UnFightEffect,
                    LoadEffectNoScale, TextData.Asset_Prefab, mMenuView.FightInBtn.transform, 1);
            }
            if (mMenuView.PiPeiInBtn.transform.childCount == 0)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect025", LoadType.Type_UnFightEffect,
                    LoadEffectNoScale, TextData.Asset_Prefab, mMenuView.PiPeiInBtn.transform, 1);
            }
            #endregion
            // Sends an analytics event with the role id through TalkingDataGA each time a MATCH
            // team is created.
            CommonUtil.TalkingDataPointData.Clear();
            CommonUtil.TalkingDataPointData.Add("roleID", Singleton<PlayerInfoManager>.Instance.RoleId);
            TalkingDataGA.OnEvent("CreateTeam", CommonUtil.TalkingDataPointData);
        }
        else if (FightSceneBase._FightType == PsRoomType.FIGHT)
        {
            mMenuView.FightInBG.SetActive(false);
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            AniPlayReverse();
            Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);
        }else if (FightSceneBase._FightType == PsRoomType.PUBG)
        {
            AniPlayReverse();
            Singleton<NetMessageSendManager>.Instance.SendCreateTeam(FightSceneBase._FightType);
        }
    }
    private void getInfo(object obj)
    {
        Protocol.GcRoleInfo data = obj as Protocol.GcRoleInfo;
        Singleton<PlayerInfoManager>.Instance.UserID = data.roleInfo.userId;
        Singleton<PlayerInfoManager>.Instance.RoleId = data.roleInfo.roleId;
        Singleton<PlayerInfoManager>.Instance.Name = data.roleInfo.name;
        Singleton<PlayerInfoManager>.Instance.Face = data.roleInfo.face;
        Singleton<PlayerInfoManager>.Instance.Frame = data.roleInfo.frame;
        Singleton<PlayerInfoManager>.Instance.Sign = data.roleInfo.signature;
        Singleton<PlayerInfoManager>.Instance.Area = data.roleInfo.area;
        Singleton<PlayerInfoManager>.Instance.Sex = data.roleInfo.sex;
        Singleton<PlayerInfoManager>.Instance.CreatTime = data.roleInfo.createTime;
        Singleton<PlayerInfoManager>.Instance.Exp = (int)data.roleInfo.exp;
        Singleton<PlayerInfoManager>.Instance.Money = data.roleInfo.gold;
        Singleton<PlayerInfoManager>.Instance.Diamond = data.roleInfo.diamond;
        Singleton<PlayerInfoManager>.Instance.Love = data.roleInfo.love;
        Singleton<PlayerInfoManager>.Instance.Crystal = data.roleInfo.crystal;
        Singleton<PlayerInfoManager>.Instance.Essence = data.roleInfo.rune;
        // The exp fill below is current exp over the amount LevelManager gives for this level: 150
        // of 300 fills half.
        Singleton<PlayerInfoManager>.Instance.Level = data.roleInfo.level;
        Singleton<PlayerInfoManager>.Instance.PlayerGradeScore = data.roleInfo.score;
        Singleton<PlayerInfoManager>.Instance.Face = data.roleInfo.face;
        Singleton<PlayerInfoManager>.Instance.BestGradeScore = (int)data.roleInfo.detail.fightScore;
        //实例化经验条
        mMenuView._expSlider.fillAmount = (float)Singleton<PlayerInfoManager>.Instance.Exp / Singleton<LevelManager>.Instance.GetExp(Singleton<PlayerInfoManager>.Instance.Level);
        mMenuView.NameLab.text = Singleton<PlayerInfoManager>.Instance.Name;
        #region 头像及头像框
        string[] face = Singleton<PlayerInfoManager>.Instance.Face.Split(',');
        if (face == null || face.Length < 2) face = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        mMenuView.PlayerInfoBtn.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[0]);
        mMenuView.HeadFrameSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[1]);
        #endregion
        mMenuView.Black.SetActive(false);
        mMenuView.LevelLab.text = Singleton<PlayerInfoManager>.Instance.Level.ToString("");
        #region 战队段位显示
        mMenuView.GradeLab.text = Singleton<BeltManager>.Instance.GetGradeName(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore);
        #endregion
        // Indicator refresh only runs when the menu is the current UI.
        if (SingletonExtendMono<UIManager>.Instance.mCurUI.m_SkinID == UI_SkinID.UI_Menu)
        {
            OpenAnimation();
        }
    }
    /// <summary>
    /// Instantiates a frame effect under data[0] and ties each child's sorting to the parent widget
    /// with offset data[1], without the child scaling LoadHeadEffect applies.
    /// </summary>
    private void LoadEffectFrame(UnityEngine.Object obj, params object[] data)
    {
        Transform mparent = data[0] as Transform;
        FrameEffect = Instantiate(obj) as GameObject;
        Transform myTranform = FrameEffect.transform;
        myTranform.SetParent(mparent.transform);
        myTranform.localPosition = CommonUtil.V3Zero;
        myTranform.localScale = CommonUtil.V3One;
        Transform childTtan;
        int num = myTranform.childCount;
        UIEffectQueue mqueue;
        int renderQ = (int)data[1];
        for (int i = 0; i < num; i++)
        {
            childTtan = myTranform.GetChild(i);
            mqueue = childTtan.gameObject.AddComponent<UIEffectQueue>();
            mqueue.basewidget = mparent.gameObject;
            mqueue.rendererOffset = renderQ;
        }
    }
    public override void OnClose()
    {
        // Removes the listeners added in OnOpen and the menu's timers; UpDateGGTime and
        // CloseUpdataTopRight stay until OnDestroy.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SendLiveReward);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenUpdataTopRight);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GameGongGao);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_InfoChangeInfo, InfoChangeInfo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_WordChat, UpDataWordData);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_XTWordChat, UpDatastr);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_OpenMatchingPanel, ChangeToMatchingPanel);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangeNewMailNumber, ChnageNewMailNumber);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetNewFriendsNotice, GetNewFriendsNotice);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChnageMenuInfo, ChnageMenuInfo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetNewMailNum, GetNewMailNum);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_PlayerInfo, getInfo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(Sort);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CloseFirst, CloseFirst);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitSlNotice, SetChatNotice);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_EnterBattle, EnterBattle);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataRCEyes);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // Stops the GG timer, runs OnClose, then stops the top-right close timer and unregisters
        // the message handlers before clearing Instance. The view and data references are cleared
        // after base.OnDestroy, so the base teardown still sees them.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDateGGTime);
        OnClose();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseUpdataTopRight);
        mMenuViewData.UnRegistMessageHandler();
        Instance = null;
        base.OnDestroy();
        mMenuView = null;
        mMenuViewData = null;
    }
}
