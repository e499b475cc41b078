/*
 * Binds the main menu's widgets from its skin and routes the server messages that drive the menu.
 * MenuView pulls every widget out of the skin by a string key equal to its field name.
 * MenuViewData subscribes to a set of server message ids through CommunicationCenter and turns
 * each reply into an EventManager event, a UIManager call, or a state change on MenuViewProxy and
 * PayPopPanelProxy. RegistMessageHandler must run before replies can arrive, and
 * UnRegistMessageHandler has to remove the same ids. The watch-TV branches form a loop: a reward
 * reply always sends a new CG_WATCHTV request.
 */
using FrameBase;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds references to the menu's widgets so other menu code can reach them without searching the
/// scene; it adds no behaviour beyond the base view.
/// </summary>
public class MenuView : BaseScriptView
{
    public UISprite PlayerInfoBtn;//人物信息按钮
    public UISprite HeadFrameSpr;//头像框
    public GameObject Black;//挪位用物体
    public UILabel NameLab;//名字
    public UISprite _expSlider;//经验条
    public TweenScale RankBtn;//排位
    public UILabel GradeLab;//段位
    public UILabel LevelLab;//等级
    public GameObject MailBtn;//邮件
    public GameObject NewMailSpr;//邮件新红点
    public GameObject SetGameBtn;//设置
    public GameObject _WordChat;//聊天面板
    public GameObject _WordChat1;//聊天面板
    public GameObject FriendsBtn;//好友
    public GameObject _Pop0;//弹出文字背景
    public GameObject _Pop0Exit;     //弹出文字关闭
    public UIScrollBar ChatScrollBar;//聊天信息滚动条
    public UITable ChatTable;//聊天信息表格
    public UIScrollView ChatScrollview;//聊天信息拖动组件
    public GameObject ChatNotice;//聊天信息提示
    public TweenScale FightBtn;//对战按钮
    public TweenScale ShopBtn;//商店按钮
    public TweenScale HappyBtn;//奇遇按钮
    public TweenScale AwardBtn;//开宝箱按钮
    public UIPanel _AwardPanel;//点击开宝箱按钮第二个panel
    public TweenPosition _TweenEatOpen;//点击开宝箱按钮第二个panelpanel
    public TweenAlpha _TweenEatColor;//新手指南
    public GameObject LuckCJBtn;//幸运抽奖
    public GameObject luckcjredSpr;//红点提示
    public GameObject SignBtn;//每日签到
    public GameObject FightInBG;//战斗界面门背景按钮
    public TweenPosition FightInBtn;//匹配动效
    public TweenPosition PiPeiInBtn;//排位动效
    public GameObject PayBtn;//充值商城
    public GameObject FirstNtn;//首充礼包
    public GameObject cardRed;//领取提示
    public GameObject CardBtn;//励志卡    
    public TweenPosition TweenTopLeft;//左上角动画
    public GameObject TweenTopRight;//右上角动画
    public TweenPosition TweenBottomLeft;//左下角动画
    public TweenPosition TweenBottomRight;//右下角动画
    public TweenPosition TweenBottomLeftChat;//左下角动画
    public GameObject RichangRed;//左下角每日活动红点
    public UILabel shadowOpen;//阴影显示状态
    public UILabel shadowQuality;//阴影精度显示状态
    public GameObject WareHouseBox;// 宝箱仓库按钮
    public GameObject Question;//问卷调查
    public GameObject WeekBtn;// 新增周俱乐部。按钮
    public GameObject LoginDay;//累计登录领取
    public GameObject LoginDayRed;//累计登录领取
    /// <summary>
    /// These two transforms are assigned from skin keys of the same names in the constructor, like
    /// the other fields.
    /// </summary>
    public Transform _loginDaySpr1, _loginDaySpr2;
    public UITexture Bg2, Bg3;
    public GameObject GongGaoLabel;//公告
    public GameObject RuneBtn;//符文按钮
    public GameObject runeredSpr;//符文红点
    public TweenAlpha _fightbgtween;//白光
    public GameObject _showMovie;
    public GameObject _center;
    public GameObject _Flower1;
    public GameObject _Flower2;
    public GameObject _Flower3;
    public UISprite _Xialabtn;//下拉登陆开宝箱按钮
    public UISprite _Xialabg;
    public GameObject _Xialared;
    public GameObject _boxSpr;
    public UISprite _boxbg;
    public GameObject _activityBtn;//元旦排名活动

    public TweenAlpha _RCTween1;//每日活动动效
    public TweenAlpha _RCTween2;
    public GameObject _ActivityRed;
    public UITexture _BottonTex;

    public GameObject _ShareBtn;//邀请分享
    public UITexture _Pop;//提示图片
    public UIPanel _PopPanel;
    public UIPanel _GonggaoPanel;
    public UISprite _Figer;  //对战红点提示
    public GameObject _FightTiShi;
    public GameObject _FightTiShiClose;
    public GameObject _FightNotTishi;
    public GameObject _FightTiShiPoint;
    public UITexture _FightTiShiTexture;
    public UISprite _vip;//vip红点
    public GameObject _SeasonBtn;//version2版本 排位赛季红点

    public UITexture _ActiveTexture;//拼图活动
    public TweenScale _ActiveTextureScale;
    public GameObject _ActiveTextureClose;
    public GameObject _ActiveTextureGo;

    public UISprite _GGBtn;
    public UILabel _GGLab;
    public GameObject _GGSpr;
    /// <summary>
    /// The base constructor runs first, so _viewSkin is available here. Each field is read through
    /// GetSingleProperty with its own name as the key and cast with `as`. An entry of the wrong
    /// component type leaves the field null instead of throwing, so the error only shows later when
    /// the field is used. Renaming a field means renaming its key string too.
    /// </summary>
    public MenuView(GameObject viewObj) : base(viewObj)
    {
        PlayerInfoBtn = _viewSkin.GetSingleProperty("PlayerInfoBtn") as UISprite;
        HeadFrameSpr = _viewSkin.GetSingleProperty("HeadFrameSpr") as UISprite;
        Black = _viewSkin.GetSingleProperty("Black") as GameObject;
        NameLab = _viewSkin.GetSingleProperty("NameLab") as UILabel;
        _expSlider = _viewSkin.GetSingleProperty("_expSlider") as UISprite;
        RankBtn = _viewSkin.GetSingleProperty("RankBtn") as TweenScale;
        GradeLab = _viewSkin.GetSingleProperty("GradeLab") as UILabel;
        LevelLab = _viewSkin.GetSingleProperty("LevelLab") as UILabel;
        MailBtn = _viewSkin.GetSingleProperty("MailBtn") as GameObject;
        NewMailSpr = _viewSkin.GetSingleProperty("NewMailSpr") as GameObject;
        SetGameBtn = _viewSkin.GetSingleProperty("SetGameBtn") as GameObject;
        _WordChat = _viewSkin.GetSingleProperty("_WordChat") as GameObject;
        _WordChat1 = _viewSkin.GetSingleProperty("_WordChat1") as GameObject;
        FriendsBtn = _viewSkin.GetSingleProperty("FriendsBtn") as GameObject;
        _Pop0 = _viewSkin.GetSingleProperty("_Pop0") as GameObject;
        _Pop0Exit = _viewSkin.GetSingleProperty("_Pop0Exit") as GameObject; 
        ChatScrollBar = _viewSkin.GetSingleProperty("ChatScrollBar") as UIScrollBar;
        ChatTable = _viewSkin.GetSingleProperty("ChatTable") as UITable;
        ChatScrollview = _viewSkin.GetSingleProperty("ChatScrollview") as UIScrollView;
        ChatNotice = _viewSkin.GetSingleProperty("ChatNotice") as GameObject;
        FightBtn = _viewSkin.GetSingleProperty("FightBtn") as TweenScale;
        ShopBtn = _viewSkin.GetSingleProperty("ShopBtn") as TweenScale;
        HappyBtn = _viewSkin.GetSingleProperty("HappyBtn") as TweenScale;
        AwardBtn = _viewSkin.GetSingleProperty("AwardBtn") as TweenScale;
        _AwardPanel = _viewSkin.GetSingleProperty("_AwardPanel") as UIPanel;
        _TweenEatOpen = _viewSkin.GetSingleProperty("_TweenEatOpen") as TweenPosition;
        _TweenEatColor = _viewSkin.GetSingleProperty("_TweenEatColor") as TweenAlpha;
        LuckCJBtn = _viewSkin.GetSingleProperty("LuckCJBtn") as GameObject;
        luckcjredSpr = _viewSkin.GetSingleProperty("luckcjredSpr") as GameObject;
        SignBtn = _viewSkin.GetSingleProperty("SignBtn") as GameObject;
        FightInBG = _viewSkin.GetSingleProperty("FightInBG") as GameObject;
        FightInBtn = _viewSkin.GetSingleProperty("FightInBtn") as TweenPosition;
        PiPeiInBtn = _viewSkin.GetSingleProperty("PiPeiInBtn") as TweenPosition;
        PayBtn = _viewSkin.GetSingleProperty("PayBtn") as GameObject;
        FirstNtn = _viewSkin.GetSingleProperty("FirstNtn") as GameObject;
        cardRed = _viewSkin.GetSingleProperty("cardRed") as GameObject;
        CardBtn = _viewSkin.GetSingleProperty("CardBtn") as GameObject;       
        TweenTopLeft = _viewSkin.GetSingleProperty("TweenTopLeft") as TweenPosition;
        // Unlike the other corner fields, this one is fetched as a GameObject rather than a
        // TweenPosition, so callers get no tween component through it.
        TweenTopRight = _viewSkin.GetSingleProperty("TweenTopRight") as GameObject;
        TweenBottomLeft = _viewSkin.GetSingleProperty("TweenBottomLeft") as TweenPosition;
        TweenBottomRight = _viewSkin.GetSingleProperty("TweenBottomRight") as TweenPosition;
        TweenBottomLeftChat = _viewSkin.GetSingleProperty("TweenBottomLeftChat") as TweenPosition;
        RichangRed = _viewSkin.GetSingleProperty("RichangRed") as GameObject;
        shadowOpen = _viewSkin.GetSingleProperty("shadowOpen") as UILabel;
        shadowQuality = _viewSkin.GetSingleProperty("shadowQuality") as UILabel;
        WareHouseBox = _viewSkin.GetSingleProperty("WareHouseBox") as GameObject;
        Question = _viewSkin.GetSingleProperty("Question") as GameObject;
        WeekBtn = _viewSkin.GetSingleProperty("WeekBtn") as GameObject;
        LoginDay = _viewSkin.GetSingleProperty("LoginDay") as GameObject;
        LoginDayRed = _viewSkin.GetSingleProperty("LoginDayRed") as GameObject;
        _loginDaySpr1 = _viewSkin.GetSingleProperty("_loginDaySpr1") as Transform;
        _loginDaySpr2 = _viewSkin.GetSingleProperty("_loginDaySpr2") as Transform;
        Bg2 = _viewSkin.GetSingleProperty("Bg2")as UITexture;
        Bg3 = _viewSkin.GetSingleProperty("Bg3")as UITexture;
        GongGaoLabel = _viewSkin.GetSingleProperty("GongGaoLabel") as GameObject;
        RuneBtn = _viewSkin.GetSingleProperty("RuneBtn") as GameObject;
        runeredSpr = _viewSkin.GetSingleProperty("runeredSpr") as GameObject;
        _fightbgtween = _viewSkin.GetSingleProperty("_fightbgtween") as TweenAlpha;
        _showMovie = _viewSkin.GetSingleProperty("_showMovie") as GameObject;
        _center = _viewSkin.GetSingleProperty("_center") as GameObject;
        _Flower1 = _viewSkin.GetSingleProperty("_Flower1") as GameObject;
        _Flower2 = _viewSkin.GetSingleProperty("_Flower2") as GameObject;
        _Flower3 = _viewSkin.GetSingleProperty("_Flower3") as GameObject;
        _Xialabtn = _viewSkin.GetSingleProperty("_Xialabtn") as UISprite;
        _Xialabg = _viewSkin.GetSingleProperty("_Xialabg") as UISprite; 
        _Xialared = _viewSkin.GetSingleProperty("_Xialared") as GameObject;
        _boxSpr = _viewSkin.GetSingleProperty("_boxSpr") as GameObject; 
        _boxbg = _viewSkin.GetSingleProperty("_boxbg") as UISprite;
        _activityBtn = _viewSkin.GetSingleProperty("_activityBtn") as GameObject;
        _RCTween1 = _viewSkin.GetSingleProperty("_RCTween1") as TweenAlpha;
        _RCTween2 = _viewSkin.GetSingleProperty("_RCTween2") as TweenAlpha;
        _ActivityRed = _viewSkin.GetSingleProperty("_ActivityRed") as GameObject;
        _BottonTex = _viewSkin.GetSingleProperty("_BottonTex") as UITexture;
        _ShareBtn = _viewSkin.GetSingleProperty("_ShareBtn") as GameObject;
        _Pop = _viewSkin.GetSingleProperty("_Pop") as UITexture;
        _PopPanel = _viewSkin.GetSingleProperty("_PopPanel") as UIPanel;
        _GonggaoPanel = _viewSkin.GetSingleProperty("_GonggaoPanel") as UIPanel;
        _Figer = _viewSkin.GetSingleProperty("_Figer") as UISprite;
        _FightTiShi = _viewSkin.GetSingleProperty("_FightTiShi") as GameObject;
        _FightTiShiClose = _viewSkin.GetSingleProperty("_FightTiShiClose") as GameObject;
        _FightNotTishi = _viewSkin.GetSingleProperty("_FightNotTishi") as GameObject;
        _FightTiShiPoint = _viewSkin.GetSingleProperty("_FightTiShiPoint") as GameObject;
        _FightTiShiTexture = _viewSkin.GetSingleProperty("_FightTiShiTexture") as UITexture;
        _vip = _viewSkin.GetSingleProperty("_vip") as UISprite;
        _SeasonBtn = _viewSkin.GetSingleProperty("_SeasonBtn") as GameObject;

        _ActiveTexture = _viewSkin.GetSingleProperty("_ActiveTexture") as UITexture;
        _ActiveTextureScale = _viewSkin.GetSingleProperty("_ActiveTextureScale") as TweenScale;
        _ActiveTextureClose = _viewSkin.GetSingleProperty("_ActiveTextureClose") as GameObject;
        _ActiveTextureGo = _viewSkin.GetSingleProperty("_ActiveTextureGo") as GameObject;

        _GGBtn = _viewSkin.GetSingleProperty("_GGBtn")as UISprite;
        _GGLab = _viewSkin.GetSingleProperty("_GGLab") as UILabel ; 
        _GGSpr = _viewSkin.GetSingleProperty("_GGSpr") as GameObject;
    }

    /// <summary>
    /// Only defers to the base view; none of the widget fields are cleared here.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}

public class MenuViewData : IMessageHandler, IUIData
{
    /// <summary>
    /// One reusable list passed to PayPopPanelProxy.SetSure. It is cleared and refilled on each
    /// successful reward, so anything holding the same reference sees its contents change.
    /// </summary>
    List<GetPayGoods> PopDes = new List<GetPayGoods>();
    public MenuViewData()
    {

    }

    /// <summary>
    /// Subscribes this instance to six server ids. UnRegistMessageHandler below removes exactly the
    /// same six, so any id added here must be added there too, or the handler stays registered
    /// after the menu goes away.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler((int)ServerMessageDefine.GC_ROLE_INFO, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)ServerMessageDefine.GC_LOGIN, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)ServerMessageDefine.GC_ENTER_COUNTDOWNS, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)ServerMessageDefine.GC_SINGLE_INFO, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)ServerMessageDefine.GC_WATCHTV, this);
        CommunicationCenter.Instance.RegistMessageHandler((int)ServerMessageDefine.GC_GET_WATCHTV_REWARD, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler((int)ServerMessageDefine.GC_ROLE_INFO, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)ServerMessageDefine.GC_LOGIN, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)ServerMessageDefine.GC_ENTER_COUNTDOWNS, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)ServerMessageDefine.GC_SINGLE_INFO, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)ServerMessageDefine.GC_WATCHTV, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)ServerMessageDefine.GC_GET_WATCHTV_REWARD, this);
    }

    /// <summary>
    /// Routes by id. Payloads are cast with `as`, so a payload of an unexpected type becomes null,
    /// and the branches that read its fields would then throw a NullReferenceException. Ids with no
    /// matching branch fall through and do nothing.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        if (id == (int)ServerMessageDefine.GC_ROLE_INFO)
        {
            Protocol.GcRoleInfo recv = message as Protocol.GcRoleInfo;
            // Role info for other roles is ignored. Only the local role, whose id matches
            // GameConfig.roleId, closes the receive panel and updates the player info.
            if (recv.roleInfo.roleId == GameConfig.roleId)
            {
                // The panel is closed before the event is raised, so listeners of
                // Action_PlayerInfo run after it has gone.
                FrameBase.SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ReceivePanle);
                FrameBase.Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_PlayerInfo, message);
            }
        }
        else if (id == (int)ServerMessageDefine.GC_ENTER_COUNTDOWNS)
        {
            // The payload is not forwarded; listeners get only the signal to enter battle, with
            // null data.
            FrameBase.Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_EnterBattle, null);
        }
        else if (id == (int)ServerMessageDefine.GC_SINGLE_INFO)
        {
            // The raw message object is passed on unchanged, so the matching panel does its own
            // cast.
            FrameBase.Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_OpenMatchingPanel, message);
        }
        else if (id == (int)ServerMessageDefine.GC_WATCHTV)
        {
            Protocol.GcWatchTV recv = message as Protocol.GcWatchTV;
            // The latest result is stored on the proxy in every case, before the branches below
            // decide what else to do.
            MenuViewProxy.Instance.IntGGType = recv.result;
            // ClickGGBtn is reset as soon as a reply arrives, so one click leads to at most one
            // PlayAd call. A later reply, for example the re-request sent after a reward, takes
            // the else path.
            if (MenuViewProxy.Instance.ClickGGBtn)
            {
                MenuViewProxy.Instance.ClickGGBtn = false;
                // Only result 1 starts the ad. Any other result after a click just clears the flag
                // and falls through to the refresh.
                if (recv.result == 1)
                {
                    Debug.Log("打开广告");
                    AndroidPlatform._intance.PlayAd();
                }
            }
            else
            {
                // Without a click, only result 2 records endTime on the proxy. Other results leave
                // the previous GGEndTime untouched.
                if (recv.result == 2)
                { 
                    MenuViewProxy.Instance.GGEndTime = recv.endTime; 
                }
            }
           
            // Runs after IntGGType, ClickGGBtn and GGEndTime have been updated, so the check sees
            // this reply's values whichever branch was taken.
            MenuViewProxy.Instance.ChectGG();
        }
        else if (id == (int)ServerMessageDefine.GC_GET_WATCHTV_REWARD)
        {
            Protocol.GcGetWatchTVReward recv = message as Protocol.GcGetWatchTVReward;
            // A result of 1 shows the rewards in a popup. Any other result only logs an error, but
            // the re-request at the end of this branch still goes out.
            if (recv.result == 1)
            {
                if (PopDes != null)
                {
                    PopDes.Clear();
                }
                // GetPopGoods0 is the proxy's own shared object, changed in place rather than
                // copied. The list therefore holds that same instance, and a later reward
                // overwrites the Type and goods shown by an earlier popup if it is still open.
                PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
                PayPopPanelProxy.Instance.GetPopGoods0.mgoods = recv.rewards;
                PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
                // Exactly one entry is passed here, because the list was cleared just before the
                // add.
                PayPopPanelProxy.Instance.SetSure(PopDes, null);
            }
            else
            {
                Debug.LogError("观看广告返回失败");
            }
            // Sent whether or not the reward succeeded, so the ad state is asked for again after
            // every reward reply. Because ClickGGBtn was already reset, a GC_WATCHTV answer takes
            // the no-click path above. There it only records the end time when the result is 2,
            // then calls ChectGG.
            FrameBase.Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgWatchTV>((int)ClientMessageDefine.CG_WATCHTV, false);
        }
    }
}
