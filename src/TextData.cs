/// <summary>
/// 文本内容
/// </summary>
public class TextData
{
    /// <summary>
    /// 保存
    /// </summary>
    public static readonly string SaveTex = "保存成功";

    /// <summary>
    /// 复制
    /// </summary>
    public static readonly string CopyUrl = "复制成功";

    /// <summary>
    /// 邀请加入组队
    /// </summary>
    public static readonly string Invite_To_Join = "[AA7638FF]邀请您加入团战\n是否加入[-]";

    /// <summary>
    /// 账号在其他机器登录
    /// </summary>
    public static readonly string Account_Offsite_Login = "[FF0000FF]您的账号在另一台设备登陆，请注意账户安全[-]";

    /// <summary>
    /// 队伍已满
    /// </summary>
    public static readonly string Team_Full = "队伍已满!";

    /// <summary>
    /// 队伍已解散
    /// </summary>
    public static readonly string Team_Over = "队伍已解散!";

    /// <summary>
    /// 队员已存在
    /// </summary>
    public static readonly string Team_HaveThisOne = "该成员已在队伍中";

    /// <summary>
    /// 提示
    /// </summary>
    public static readonly string Notice = "提示";

    /// <summary>
    /// 确定
    /// </summary>
    public static readonly string Confirm = "确定";

    /// <summary>
    /// 取消
    /// </summary>
    public static readonly string Cancel = "取消";

    /// <summary>
    /// 同意
    /// </summary>
    public static readonly string Agree = "同意";

    /// <summary>
    /// 拒绝
    /// </summary>
    public static readonly string Refuse = "拒绝";

    /// <summary>
    /// 免费
    /// </summary>
    public static readonly string Free = "免 费";

    /// <summary>
    /// 组队邀请
    /// </summary>
    public static readonly string Team_Invite = "组队邀请";

    /// <summary>
    /// 重新连接
    /// </summary>
    public static readonly string BattleReply_Invite = "重新连接";

    /// <summary>
    /// 未完成比赛
    /// </summary>
    public static readonly string BattleReply = "您有一局比赛未完成，是否加入？";

    /// <summary>
    /// 重名
    /// </summary>
    public static readonly string Name_Repeate = "重名啦，新取一个吧!";

    /// <summary>
    /// 名字太长
    /// </summary>
    public static readonly string Name_To_Long = "名字太长哦！";

    /// <summary>
    /// 名字非法
    /// </summary>
    public static readonly string Name_To_NO = "不能含有敏感文字或名字为空哦！";

    /// <summary>
    /// 名字敏感
    /// </summary>
    public static readonly string Name_Forbidden_Character = "含有敏感文字";

    /// <summary>
    /// 免费
    /// </summary>
    public static readonly string Diamond_50 = "免费";

    /// <summary>
    /// 宝箱
    /// </summary>
    public static readonly string Box = "宝箱";

    /// <summary>
    /// 搜索
    /// </summary>
    public static readonly string Search = "请输入角色ID搜索";

    /// <summary>
    /// 工具提示
    /// </summary>
    public static readonly string PlayTools = "请完整打完一场自由战!";

    /// <summary>
    /// 购买
    /// </summary>
    public static readonly string Buy = "购买";

    /// <summary>
    /// 没有任何邮件
    /// </summary>
    public static readonly string NoMsg = "暂无数据";

    /// <summary>
    /// 删掉有奖励的邮件
    /// </summary>
    public static readonly string DeleteMailTips = "您还有奖励未领取，确认删除邮件吗？";

    /// <summary>
    /// 其他方充值
    /// </summary>
    public static readonly string Other = "其他";

    /// <summary>
    /// 钻石不足
    /// </summary>
    public static readonly string NoDiamond = "钻石不足，请及时充值";

    /// <summary>
    /// 赠送成功
    /// </summary>
    public static readonly string GiveFlowerSuccess = "赠送成功，你的心意已经传达~";
    /// <summary>
    /// 金币不足
    /// </summary>
    public static readonly string NoGold = "金币不足,是否去充值";
    /// <summary>
    /// RMB不足
    /// </summary>
    public static readonly string NoRMB = "点券不足";
    /// <summary>
    /// 爱心不足
    /// </summary>
    public static readonly string NoLove = "爱心不足,邀请好友获得爱心";

    /// <summary>
    /// Similar in meaning to NoRMB, but this version asks about going to recharge, so it suits a
    /// prompt with a confirm button. NoRMB is the bare notice.
    /// </summary>
    public static readonly string TipTextData = "点券不足是否前往充值";

    #region 配置表1

    #region 防御塔属性
    /// <summary>
    /// 防御塔
    /// </summary>
    public static readonly string TowerName = "防御塔";

    #endregion

    #region 商店装饰属性
    /// <summary>
    /// Romanised key for the equip state. The text shown to the player for this state is ShopPreCD.
    /// Keep this key and that text in step if either is renamed.
    /// </summary>
    public static readonly string GetCD = "chuandai";

    /// <summary>
    /// Romanised key for the unequip state. It pairs with the display text ShopPreXX.
    /// </summary>
    public static readonly string GetXX = "xiexia";

    /// <summary>
    /// Romanised key for the locked state. It pairs with the display text ShopPreWJS.
    /// </summary>
    public static readonly string GetWJS = "weijiesuo";

    /// <summary>
    /// Romanised key for the obtain state. It pairs with the display text ShopPreHD.
    /// </summary>
    public static readonly string GetHD = "huode";

    /// <summary>
    /// The GetMoney to GetRune ids are kept as strings, so they must be compared as strings, not
    /// parsed numbers. They are not in field order: GetLove sits between GetDiamond and GetRune but
    /// has a higher id.
    /// </summary>
    public static readonly string GetMoney = "300001";

    /// <summary>
    /// Same id family as GetMoney. Editing one entry does not shift the others.
    /// </summary>
    public static readonly string GetCry = "300002";

    /// <summary>
    /// Same id family as GetMoney.
    /// </summary>
    public static readonly string GetDiamond = "300003";

    /// <summary>
    /// This id breaks the run of the neighbouring ids, so do not fill in a missing id from the
    /// field order.
    /// </summary>
    public static readonly string GetLove = "300007";

    /// <summary>
    /// Same id family as GetMoney. It is lower than GetLove even though it is declared after it.
    /// </summary>
    public static readonly string GetRune = "300004";

    /// <summary>
    /// Romanised sprite name for shards. It is not one of the numeric ids above.
    /// </summary>
    public static readonly string GetSuiPian = "hy_hua";

    /// <summary>
    /// Sprite name for the monthly card badge. The matching notice text is WareHouseMonthVip.
    /// </summary>
    public static readonly string Vip_Month = "yk_yubiao";

    /// <summary>
    /// Sprite name for the supreme card badge. The matching notice text is WareHouseLongVip.
    /// </summary>
    public static readonly string Vip_Long = "yk_zun";

    /// <summary>
    /// The number in the field name and the string value do not match here or in the next three
    /// entries. Spr2 maps to "2", Spr3 to "1", Spr4 to "3" and Spr5 to "4". Look these up by field
    /// name and do not compute the value from the suffix.
    /// </summary>
    public static readonly string GetAwardFrameSpr2 = "2";

    /// <summary>
    /// Value "1" even though the field suffix is 3. See GetAwardFrameSpr2.
    /// </summary>
    public static readonly string GetAwardFrameSpr3 = "1";

    /// <summary>
    /// Value "3" even though the field suffix is 4.
    /// </summary>
    public static readonly string GetAwardFrameSpr4 = "3";

    /// <summary>
    /// Value "4" even though the field suffix is 5.
    /// </summary>
    public static readonly string GetAwardFrameSpr5 = "4";

    /// <summary>
    /// Same value as GradeLevel1. The two fields are separate, so changing one does not change the
    /// other.
    /// </summary>
    public static readonly string GetGradeNumSpr1 = "303101";

    /// <summary>
    /// Same value as GradeLevel11. Keep them in step by hand if both must follow the same asset.
    /// </summary>
    public static readonly string GetGradeNumSpr2 = "303102";

    /// <summary>
    /// Same value as GradeLevel111.
    /// </summary>
    public static readonly string GetGradeNumSpr3 = "303103";
    #endregion

    #region 游戏模式的描述

    /// <summary>
    /// 游戏模式
    /// </summary>
    public static readonly string MatchModeDes = "组队推塔";

    /// <summary>
    /// Mode description shown alongside MatchModeDes. The entries in this group are plain labels
    /// with no markup.
    /// </summary>
    public static readonly string RankModeDes = "段位提升";

    /// <summary>
    /// Mode description for the multi-player free-for-all mode.
    /// </summary>
    public static readonly string LimitModeDes = "多人混战";

    /// <summary>
    /// Placeholder description that marks the endless mode as not yet open.
    /// </summary>
    public static readonly string EndlissModeDes = "暂未开放";
    #endregion

    #region 游戏欢迎语

    /// <summary>
    /// 欢迎进入游戏
    /// </summary>
    public static readonly string WelComeToGame = "歡迎來到萌蛇聯盟";

    #endregion

    #region 引导语

    /// <summary>
    /// 引导语
    /// </summary>
    public static readonly string Guide_1 = "调整角度对准头部,再来一次!";

    /// <summary>
    /// Guide message shown after the player runs into an obstacle, telling them it cannot be passed
    /// through.
    /// </summary>
    public static readonly string Guide_2 = "障碍物不可穿出!";

    /// <summary>
    /// Two finger sprite names for the guide. Code that picks one by index depends on this order,
    /// so reordering the array swaps which sprite appears.
    /// </summary>
    public static readonly string[] Guide_Figer = new string[] { "shou2", "shou1" };

    /// <summary>
    /// Display name given to the enemy AI snake in the guide.
    /// </summary>
    public static readonly string Guide_AIName = "敌方小蛇";

    /// <summary>
    /// Display name given to the teammate AI in the guide.
    /// </summary>
    public static readonly string Guide_AIName2 = "不靠谱的队友";

    /// <summary>
    /// Single-character kill label. Kill2 holds the two-character form for places that need it.
    /// </summary>
    public static readonly string Kill = "杀";
    /// <summary>
    /// // 杀死
    /// </summary>
    public static readonly string BeKillName = "你被  [F7FFA8FF]x[-]  击杀";
    /// <summary>
    /// // 杀死
    /// </summary>
    public static readonly string BeKillName2 = "你已被击杀";

    /// <summary>
    /// Food pool id kept as a string. It shares the guide region but is not display text.
    /// </summary>
    public static readonly string FoodPoolID = "101";

    #endregion

    /// <summary>
    /// 领取失败
    /// </summary>
    public static readonly string ReceiveRechargeError = "领取失败";
    /// <summary>
    /// 暂不处理
    /// </summary>
    public static readonly string NoHandle = "不处理";

    /// <summary>
    /// 充值失败
    /// </summary>
    public static readonly string RechargeError = "充值失败";

    /// <summary>
    /// 充值
    /// </summary>
    public static readonly string Recharge = "充值";

    /// <summary>
    /// 前往
    /// </summary>
    public static readonly string FirstRecharge = "前往充值";

    /// <summary>
    /// 稍后
    /// </summary>
    public static readonly string Wating = "稍后";

    /// <summary>
    /// 领取
    /// </summary>
    public static readonly string LingQu = "领取";

    /// <summary>
    /// 关注人数上限
    /// </summary>
    public static readonly string GuanZhuRenShuShangXian = "关注人数上限";

    /// <summary>
    /// 红方
    /// </summary>
    public static readonly string Red = "红";

    /// <summary>
    /// 蓝方
    /// </summary>
    public static readonly string Blue = "蓝";

    /// <summary>
    /// 红方
    /// </summary>
    public static readonly string RedTeam = "红方";

    /// <summary>
    /// 蓝方
    /// </summary>
    public static readonly string BlueTeam = "蓝方";

    /// <summary>
    /// 砸下来的时候字段
    /// </summary>
    public static readonly string FightGainTip = "--天降奇缘，所有玩家子弹[EE0B0BFF]伤害提升[-]";


    #region 颜色相关

    /// <summary>
    /// 白色
    /// </summary>
    public static readonly string Initwhite = "FFFFFFFF";
    /// <summary>
    /// // 开箱等待的时间颜色
    /// </summary>
    public static readonly string OpenBoxTime = "FFFBC6FF";//开箱等待的时间颜色
    /// <summary>
    /// // 符文点击后的颜色
    /// </summary>
    public static readonly string RuneClick = "B7B7B7FF";//符文点击后的颜色
    /// <summary>
    /// // 白色半透明
    /// </summary>
    public static readonly string Inittranslucent = "FFFFFF78";//白色半透明
    /// <summary>
    /// // 白色透明
    /// </summary>
    public static readonly string InitTransparency = "FFFFFF0F";//白色透明

    /// <summary>
    /// // 个人信息按钮 - Camp - 成就
    /// </summary>
    public static readonly string PlayerinfoInfoBtnCor = "6A930AFF";//个人信息按钮 成就颜色
    /// <summary>
    /// // 个人信息按钮 - Camp - 穿搭
    /// </summary>
    public static readonly string PlayerinfoDreesBtnCor = "047BACFF";//个人信息按钮 穿搭颜色
    /// <summary>
    /// // 个人信息按钮 - Camp - 基础
    /// </summary>
    public static readonly string PlayerinfoBasicBtnCor = "BE6212FF";//个人信息按钮 基础颜色
    /// <summary>
    /// // 个人信息按钮 - Camp - 数据
    /// </summary>
    public static readonly string PlayerinfoNumberBtnCor = "A97637FF";//个人信息按钮 数据颜色
    /// <summary>
    /// // 排行榜按钮 Up颜色
    /// </summary>
    public static readonly string RankBtnUpCor = "C1690EFF";//排行榜按钮 Up颜色
    /// <summary>
    /// // 联机状态 - Color - 战斗中
    /// </summary>
    public static readonly string StateColorFight = "0AFF44FF";//联机状态 战斗中颜色
    /// <summary>
    /// // 联机状态 - Color - 在线
    /// </summary>
    public static readonly string StateColorOnLine = "FFFC12FF";//联机状态 在线颜色
    /// <summary>
    /// // 联机状态 - Color - 离线
    /// </summary>
    public static readonly string StateColorOffLine = "919191FF";//联机状态 离线颜色
    /// <summary>
    /// // 签到 - Color - 一周颜色
    /// </summary>
    public static readonly string SignDayColor = "295E7BFF";//签到 一周颜色
    /// <summary>
    /// // 签到 - Color - 今日颜色
    /// </summary>
    public static readonly string SignNowDayColor = "A67A46FF";//签到 今日颜色
    /// <summary>
    /// // 匹配按钮 - Color - Up
    /// </summary>
    public static readonly string MatchingBtnCor = "925A22FF";//匹配按钮红色颜色
    /// <summary>
    /// // 匹配按钮 - Color - Down
    /// </summary>
    public static readonly string MatchingNoBtnCor = "866C4CFF";//匹配按钮黄色颜色
    /// <summary>
    /// // 战斗 - Color - 战斗结果秒数
    /// </summary>
    public static readonly string FightResultSecond = "A57947FF";//战斗结果秒数
    /// <summary>
    /// // 战斗 - Color - 跑马灯队伍上标签蓝色
    /// </summary>
    public static readonly string RuningItemBlue = "3D6AECFF";//跑马灯队伍上标签蓝色
    /// <summary>
    /// // 战斗 - Color - 跑马灯队伍上标签红色
    /// </summary>
    public static readonly string RuningItemRed = "EC4545FF";//跑马灯队伍上标签红色
    /// <summary>
    /// // 商店按钮 - Up一级
    /// </summary>
    public static readonly string ShopBtnUp = "847317FF";//商店按钮Up颜色
    /// <summary>
    /// // 商店按钮 - Down一级
    /// </summary>
    public static readonly string ShopBtnDown = "97722BFF";//商店按钮Down颜色
    /// <summary>
    /// // 点击变装 - Color - Up
    /// </summary>
    public static readonly string ChangeFaceClickColor = "A5840BFF";//点击变装颜色
    /// <summary>
    /// // 已经解锁，未装备变装 - Color - Down
    /// </summary>
    public static readonly string ChangeFaceNoClickColor = "9E925FFF";//已经解锁，未装备变装
    /// <summary>
    /// // 商店按钮 - Up二级
    /// </summary>
    public static readonly string ShopBtnsecondUpColor = "734800FF";//商店按钮Up颜色
    /// <summary>
    /// // 商店按钮 - Down二级
    /// </summary>
    public static readonly string ShopBtnsecondDownColor = "8D6D1FFF";//商店按钮Down颜色
    /// <summary>
    /// // 商店名片框颜色 - 铜
    /// </summary>
    public static readonly string ShopPreFrameSpr2Cor = "108428FF";//商店名片框颜色铜
    /// <summary>
    /// // 商店 - Color - 名片框银颜色描边
    /// </summary>
    public static readonly string ShopPreFrameSpr3Cor = "1B68A7FF";//商店名片框颜色银
    /// <summary>
    /// // 商店 - Color - 名片框金颜色描边
    /// </summary>
    public static readonly string ShopPreFrameSpr4Cor = "B0069DFF";//商店名片框颜色金
    /// <summary>
    /// // 商店 - Color - 名片框钻颜色描边
    /// </summary>
    public static readonly string ShopPreFrameSpr5Cor = "9F6B05FF";//商店名片框颜色钻
    /// <summary>
    /// // 符文销毁 - Color - 描边蓝色
    /// </summary>
    public static readonly string SellRuneBlueColor = "1D84BAFF";//符文销毁 描边蓝色
    /// <summary>
    /// // 符文销毁 - Color - 描边灰色
    /// </summary>
    public static readonly string SellRuneGrayColor = "57595AFF";//符文销毁 描边灰色
    /// <summary>
    /// // 无减速
    /// </summary>
    public static readonly string NoSpeed = "FFFFFF32";//无减速
    /// <summary>
    /// // 食用亲亲
    /// </summary>
    public static readonly string EatCry = "FF0122FF";//食用亲亲
    /// <summary>
    /// // 发送者名字颜色
    /// </summary>
    public static readonly string SourceNameColor = "94DA2DFF";//发送者名字颜色
    /// <summary>
    /// // 发送者内容
    /// </summary>
    public static readonly string SourceLocalColor = "7ABA17FF";//发送者内容
    /// <summary>
    /// // 接收者名字颜色
    /// </summary>
    public static readonly string TargetNameColor = "E41A21FF";//接收者名字颜色
    /// <summary>
    /// // 接收者名字内容
    /// </summary>
    public static readonly string TargetLocalColor = "C31416FF";//接收者名字内容
    /// <summary>
    /// // 登陆签到 Up按键Down颜色 - 登陆天数颜色
    /// </summary>
    public static readonly string LoginDatClickDownColor = "D5782EFF";//登陆天数字体描边 点击下
    /// <summary>
    /// // 登陆签到 Up按键Down颜色 - 登陆天数框颜色
    /// </summary>
    public static readonly string LoginDatClickDownEffectColor = "AC1F66ff";//登陆天数框特效 点击下
    /// <summary>
    /// // 登陆签到 Up按键Down颜色 - 奖励天数描边颜色
    /// </summary>
    public static readonly string LoginDatClickUpColor = "0E909DFF";//奖励天数字体描边颜色 点击上
    /// <summary>
    /// // 登陆签到 Up按键Down颜色 - 奖励天数框特效
    /// </summary>
    public static readonly string LoginDatClickUpEffectColor = "9F5F3FFF";//奖励天数框特效 点击上
    /// <summary>
    /// // 登陆签到 Up按键Down颜色 - 领取按钮有字体描边
    /// </summary>
    public static readonly string LoginDatGetBtnCanColor = "A76E00FF";//领取按钮有字体描边
    /// <summary>
    /// // 登陆签到 Up按键Down颜色 - 领取按键没字体描边
    /// </summary>
    public static readonly string LoginDatGetBtnNoCanColor = "5B7270FF";//领取按键没字体描边

    #endregion

    #region 静态精灵

    /// <summary>
    /// // [关闭加速]
    /// </summary>
    public static readonly string NoSpeedSpr = "zd_jiasu2";

    /// <summary>
    /// // [开启加速]
    /// </summary>
    public static readonly string SpeedSpr = "zd_jiasu";

    /// <summary>
    /// // [领取未过]
    /// </summary>
    public static readonly string LoginDatGetBtnCan = "dl_anniu";

    /// <summary>
    /// // [领取通过]
    /// </summary>
    public static readonly string LoginDatGetBtnNoCan = "dl_anniu2";

    /// <summary>
    /// // [登陆签到] - Container
    /// </summary>
    public static readonly string LoginDatClickDown = "dl_biaoqian1";//按下选中

    /// <summary>
    /// // [登陆签到] - Container
    /// </summary>
    public static readonly string LoginDatClickUp = "dl_biaoqian2";//按下没选中

    /// <summary>
    /// // [主界面] - navigationBtn
    /// </summary>
    public static readonly string MenuXiaLaUp = "zjm_xiala";

    /// <summary>
    /// // [主界面] - navigationBtn
    /// </summary>
    public static readonly string MenuXiaLaDown = "zjm_xiala2";

    /// <summary>
    /// // [个人信息] - container
    /// </summary>
    public static readonly string PlayerinfoBtnDownSpr = "ty_biaoqian4";

    /// <summary>
    /// // [个人信息] - container
    /// </summary>
    public static readonly string PlayerinfoBtnUpSpr = "ty_biaoqian5";

    /// <summary>
    /// // [排行榜] - origin
    /// </summary>
    public static readonly string RankMineBtnDownSpr = "ty_bq1";

    /// <summary>
    /// // [排行榜] - origin
    /// </summary>
    public static readonly string RankMineBtnUpSpr = "ty_bq2";

    /// <summary>
    /// // [排行榜] - left
    /// </summary>
    public static readonly string RankBtnDownSpr = "ty_bq13";

    /// <summary>
    /// // [排行榜] - left
    /// </summary>
    public static readonly string RankBtnUpSpr = "ty_bq4";

    /// <summary>
    /// // [排行榜] - Container - 排名第一
    /// </summary>
    public static readonly string RankNumOnespr = "gr_diyi";

    /// <summary>
    /// // [排行榜] - Container - 排名第二
    /// </summary>
    public static readonly string RankNumTwospr = "ph_yin";

    /// <summary>
    /// // [排行榜] - Container - 排名第三
    /// </summary>
    public static readonly string RankNumThreespr = "ph_tong";

    /// <summary>
    /// // [排行榜] - Container - 排名第四
    /// </summary>
    public static readonly string RankNumspr = "ph_quan";

    /// <summary>
    /// // [排行榜] - Container - 排名第一底框
    /// </summary>
    public static readonly string RankNumOneBGspr = "ph_tiao1";

    /// <summary>
    /// // [排行榜] - Container - 排名第二底框
    /// </summary>
    public static readonly string RankNumTwoBGspr = "ph_tiao2";

    /// <summary>
    /// // [排行榜] - Container - 排名第三底框
    /// </summary>
    public static readonly string RankNumThreeBGspr = "ph_tiao3";

    /// <summary>
    /// // [排行榜] - Container - 排名第四
    /// </summary>
    public static readonly string RankNumBGspr = "ph_tiao4";

    /// <summary>
    /// // [匹配] - Way
    /// </summary>
    public static readonly string MatchingBtnSpr = "pp_biaoqian";

    /// <summary>
    /// // [匹配] - Way
    /// </summary>
    public static readonly string MatchingNoBtnSpr = "pp_biaoqian2";

    /// <summary>
    /// // [签到] - Container - 一周未领取日期
    /// </summary>
    public static readonly string SignNoNowLeft = "qd_t11";

    /// <summary>
    /// // [签到] - Container - 一周未领取日期
    /// </summary>
    public static readonly string SignNoNowCenter = "qd_t21";

    /// <summary>
    /// // [签到] - Container - 一周未领取日期
    /// </summary>
    public static readonly string SignNoNowRight = "qd_t31";

    /// <summary>
    /// // [签到] - Container - 一周已领取日期
    /// </summary>
    public static readonly string SignIsNowLeft = "qd_t111";

    /// <summary>
    /// // [签到] - Container - 一周已领取日期
    /// </summary>
    public static readonly string SignIsNowCenter = "qd_t211";

    /// <summary>
    /// // [签到] - Container - 一周已领取日期
    /// </summary>
    public static readonly string SignIsNowRight = "qd_t311";

    /// <summary>
    /// // [签到] - Container - 一周右侧背景
    /// </summary>
    public static readonly string SignbgRight = "qd_t32";

    /// <summary>
    /// // [签到] - Container - 一周左侧背景
    /// </summary>
    public static readonly string SignbgLeft = "qd_t12";

    /// <summary>
    /// // [签到] - Container - 一周中间背景
    /// </summary>
    public static readonly string SignbgCenter = "qd_t22";

    /// <summary>
    /// // [签到] - Container - 今天有领过右侧背景
    /// </summary>
    public static readonly string SignbgNowRight = "qd_t312";

    /// <summary>
    /// // [签到] - Container - 今天有领过左侧背景
    /// </summary>
    public static readonly string SignbgNowLeft = "qd_t112";

    /// <summary>
    /// // [签到] - Container - 今天有领过中间背景
    /// </summary>
    public static readonly string SignbgNowCenter = "qd_t212";

    /// <summary>
    /// // [签到] - Container - 活跃进度
    /// </summary>
    public static readonly string SignHydLv = "qd_jindu1";

    /// <summary>
    /// // [签到] - Container - 活跃进度底部背景
    /// </summary>
    public static readonly string SignHydHui = "qd_jddi1";

    /// <summary>
    /// // [签到] - Container - 领取按钮可领
    /// </summary>
    public static readonly string SignHydTastCanBtn = "qd_tiao2";

    /// <summary>
    /// // [签到] - Container - 领取按钮不可领
    /// </summary>
    public static readonly string SignHydTastNoBtn = "qd_tiao1";

    /// <summary>
    /// // [赛后] - Origin - 收藏未添加
    /// </summary>
    public static readonly string FightResultNoAddSpr = "sg_xin";

    /// <summary>
    /// // [赛后] - Origin - 收藏已添加
    /// </summary>
    public static readonly string FightResultAddSpr = "sg_xin2";

    /// <summary>
    /// // [赛后] - Container - item蓝色阵营
    /// </summary>
    public static readonly string FightResultItemCampBlue = "js_lanziji";

    /// <summary>
    /// // [赛后] - Container - item红色阵营
    /// </summary>
    public static readonly string FightResultItemCampRed = "js_hongziji";

    /// <summary>
    /// // [赛后] - Container - 第一盏灯有光
    /// </summary>
    public static readonly string FightResultLightOpen1 = "jf_deng1";

    /// <summary>
    /// // [赛后] - Container - 第二盏灯有光
    /// </summary>
    public static readonly string FightResultLightOpen2 = "jf_deng2";

    /// <summary>
    /// // [赛后] - Container - 第三盏灯有光
    /// </summary>
    public static readonly string FightResultLightOpen3 = "jf_deng3";

    /// <summary>
    /// // [赛后] - Container - 第一盏灯无光
    /// </summary>
    public static readonly string FightResultLightClose1 = "jf_deng11";

    /// <summary>
    /// // [赛后] - Container - 第二盏灯无光
    /// </summary>
    public static readonly string FightResultLightClose2 = "jf_deng22";

    /// <summary>
    /// // [赛后] - Container - 第三盏灯无光
    /// </summary>
    public static readonly string FightResultLightClose3 = "jf_deng33";

    /// <summary>
    /// // [符文销毁] - Container - ConSubBtn 可点击
    /// </summary>
    public static readonly string RuneSellCanSub = "fw_jian";

    /// <summary>
    /// // [符文销毁] - Container - ConSubBtn 不可点击
    /// </summary>
    public static readonly string RuneSellNoSub = "fw_jian2";

    /// <summary>
    /// // [符文销毁] - Container - ConAddBtn 可点击
    /// </summary>
    public static readonly string RuneSellCanAdd = "fw_jia";

    /// <summary>
    /// // [符文销毁] - Container - ConAddBtn 不可点击
    /// </summary>
    public static readonly string RuneSellNoAdd = "fw_jia22";

    /// <summary>
    /// // [符文销毁] - Container - ShopBtnsecondUp Up状态
    /// </summary>
    public static readonly string ShopClickRank = "fs_dengjidi3";

    /// <summary>
    /// // [符文销毁] - Container - ShopClickRank 拥有等级状态
    /// </summary>
    public static readonly string ShopHaveRank = "fs_dengjidi2";

    /// <summary>
    /// // [商店] - ShopClickRank - 无拥有状态
    /// </summary>
    public static readonly string ShopNoHaveRank = "fs_dengjidi1";

    /// <summary>
    /// // [商店] - Container - ShopBtnfirstUp 可点击状态
    /// </summary>
    public static readonly string ShopBtnfirstUp = "fs_biaodi2";

    /// <summary>
    /// // [商店] - Container - ShopBtnfirstDown 不可点击状态
    /// </summary>
    public static readonly string ShopBtnfirstDown = "fs_biaodi1";

    /// <summary>
    /// // [商店] - Container - ShopBtnsecondUp 可点击状态
    /// </summary>
    public static readonly string ShopBtnsecondUp = "fs_shangbiao2";

    /// <summary>
    /// // [商店] - Container - ShopBtnsecondDown 不可点击状态
    /// </summary>
    public static readonly string ShopBtnsecondDown = "fs_shangbiao1";

    /// <summary>
    /// // [商店] - ShopRight - ShopBtnMyHaveBtnUp 可点击状态
    /// </summary>
    public static readonly string ShopBtnMyHaveUp = "fs_yongyou1";

    /// <summary>
    /// // [商店] - ShopRight - ShopBtnMyHaveBtnDown 可点击状态
    /// </summary>
    public static readonly string ShopBtnMyHaveDown = "fs_yongyou2";

    /// <summary>
    /// // [商店] - ShopRight - 有物品
    /// </summary>
    public static readonly string ShopPreHaveThis = "fs_dizuo1";

    /// <summary>
    /// // [商店] - ShopRight - 有物品 选中
    /// </summary>
    public static readonly string ShopPreHaveThisSlider = "fs_dizuo3";

    /// <summary>
    /// // [商店] - ShopRight - 没有物品选中状态
    /// </summary>
    public static readonly string ShopPreNoThisSlider = "fs_dizuo2";

    /// <summary>
    /// // [商店] - ShopRight - 没有物品
    /// </summary>
    public static readonly string ShopPreNoThis = "fs_dizuo4";

    /// <summary>
    /// // [语音] - ListContent - 所有聊天的左侧
    /// </summary>
    public static readonly string Chatbgleft = "lt_dileft";

    /// <summary>
    /// // [语音] - ListContent - 所有聊天的右侧
    /// </summary>
    public static readonly string Chatbgright = "lt_diright";

    /// <summary>
    /// // [语音] - ListContent - 1级VIP聊天的左侧
    /// </summary>
    public static readonly string Chatbgvip1left = "lt_divip1left";

    /// <summary>
    /// // [语音] - ListContent - 1级VIP聊天的右侧
    /// </summary>
    public static readonly string Chatbgvip1right = "lt_divip1right";

    /// <summary>
    /// // [语音] - ListContent - 2级VIP聊天的左侧
    /// </summary>
    public static readonly string Chatbgvip2left = "lt_divip2left";

    /// <summary>
    /// // [语音] - ListContent - 2级VIP聊天的右侧
    /// </summary>
    public static readonly string Chatbgvip2right = "lt_divip2right";

    /// <summary>
    /// // [语音] - ListContent - 聊天初始名字颜色
    /// </summary>
    public static readonly string ChatNameInitColor = "8C8F91FF";

    /// <summary>
    /// // [语音] - ListContent - 聊天初始内容颜色
    /// </summary>
    public static readonly string ChatContentInitColor = "A77947FF";

    /// <summary>
    /// // [兑换界面] - Container - 白色边框特效
    /// </summary>
    public static readonly string ExchangeFrameSpr2 = "sp_di1";

    /// <summary>
    /// // [兑换界面] - Container - 蓝色边框特效
    /// </summary>
    public static readonly string ExchangeFrameSpr3 = "sp_di2";

    /// <summary>
    /// // [兑换界面] - Container - 紫色色边框特效
    /// </summary>
    public static readonly string ExchangeFrameSpr4 = "sp_di3";

    /// <summary>
    /// // [兑换界面] - Container - 金色边框特效
    /// </summary>
    public static readonly string ExchangeFrameSpr5 = "sp_di4";

    /// <summary>
    /// // [商店] - Container - 1级边框
    /// </summary>
    public static readonly string ShopPreFrameSpr2 = "fs_biao1";

    /// <summary>
    /// // [商店] - Container - 2级边框
    /// </summary>
    public static readonly string ShopPreFrameSpr3 = "fs_biao2";

    /// <summary>
    /// // [商店] - Container - 3级边框
    /// </summary>
    public static readonly string ShopPreFrameSpr4 = "fs_biao3";

    /// <summary>
    /// // [商店] - Container - 4级边框
    /// </summary>
    public static readonly string ShopPreFrameSpr5 = "fs_biao4";

    /// <summary>
    /// // [赛后] - Container - 分数为6万的时候 显示MVP
    /// </summary>
    public static readonly string FightResultMVP = "mvp";

    /// <summary>
    /// // [详细] - Container - 分数为4万的时候 显示徽章
    /// </summary>
    public static readonly string FightResultTitle = "chenghao";

    /// <summary>
    /// // 没得到
    /// </summary>
    public static readonly string ShopPreNoSpr = "sd_jiadi";//商店-底图-身体正常

    /// <summary>
    /// // 得到
    /// </summary>
    public static readonly string ShopPreHaveSpr = "sd_jiadi3";//商店-底图-身体遮罩

    /// <summary>
    /// // 得到
    /// </summary>
    public static readonly string ShopPreBodySpr = "sd_jiadi2";//商店-底图-身体

    /// <summary>
    /// // [宝箱] - Container - 钥匙
    /// </summary>
    public static readonly string OpenBoxKey1 = "sd_jiadi2";

    /// <summary>
    /// // [宝箱] - Container - 钥匙
    /// </summary>
    public static readonly string OpenBoxKey2 = "sd_jiadi2";

    /// <summary>
    /// // [宝箱] - Container - 钥匙
    /// </summary>
    public static readonly string OpenBoxKey3 = "204001";

    /// <summary>
    /// // [每周挑战] - Container - toBoxIco - 红色确定标志
    /// </summary>
    public static readonly string EveryWeekDownLight = "bx_jiantou2";

    /// <summary>
    /// // [每周挑战] - Container - toBoxIco - 白色确定标志
    /// </summary>
    public static readonly string EveryWeekDown = "bx_jiantou";

    /// <summary>
    /// // [设置] - Container - 选中状态
    /// </summary>
    public static readonly string SetGamePitchSpr = "sz_di2";

    /// <summary>
    /// // [设置] - Container - 非选中状态
    /// </summary>
    public static readonly string SetGameNoPitchSpr = "sz_di";

    /// <summary>
    /// // [问卷调查] - Container - 单选
    /// </summary>
    public static readonly string QuesIsSinggleSelect = "wj_yuan";

    /// <summary>
    /// // [问卷调查] - Container - 多选
    /// </summary>
    public static readonly string QuesIsMulSelect = "wj_fang";

    /// <summary>
    /// // 吃鸡背景图
    /// </summary>
    public static readonly string FightMap = "dt_ditu";

    /// <summary>
    /// // 3V 3 背景图
    /// </summary>
    public static readonly string MatchMap = "3v3ditu";

    /// <summary>
    /// // 道具 背景图
    /// </summary>
    public static readonly string ItemMap = "danrenditu";

    /// <summary>
    /// // 大逃杀背景图
    /// </summary>
    public static readonly string PubgMap = "danrenditu";

    /// <summary>
    /// // [宝箱] - ToBoxIco - BoxHaveNum
    /// </summary>
    public static readonly string EveryBoxHaveNum = "ty_anniu1";

    /// <summary>
    /// // [战斗战绩] - Container - Way
    /// </summary>
    public static readonly string LanBtn = "ty_lananniu1";

    /// <summary>
    /// // [宝箱] - ToBoxIco - BoxNoNum
    /// </summary>
    public static readonly string EveryBoxNoNum = "ty_xanniu11";

    /// <summary>
    /// // [符文升级] - Bg
    /// </summary>
    public static readonly string GradeLevel1 = "303101";

    /// <summary>
    /// // [符文升级] - Bg
    /// </summary>
    public static readonly string GradeLevel11 = "303102";

    /// <summary>
    /// // [符文升级] - Bg
    /// </summary>
    public static readonly string GradeLevel111 = "303103";

    /// <summary>
    /// // [赛后] - Container - LikeSpr
    /// </summary>
    public static readonly string FinalFirstSendFlowerSpr = "sg_hua";

    /// <summary>
    /// // [赛后] - Container - LikeSpr
    /// </summary>
    public static readonly string FinalFirstHaveSendFlowerSpr = "sg_hua2";

    /// <summary>
    /// // [聊天] - sayToBound - ConSayCon - SayToWordSpr
    /// </summary>
    public static readonly string ChatWordSpr = "zjm_shijie";

    /// <summary>
    /// // [聊天] - sayToBound - ConSayCon - SayToXTSpr
    /// </summary>
    public static readonly string ChatXTSpr = "zjm_xitong";

    /// <summary>
    /// // [聊天] - sayToBound - ConSayCon - SayToSiLiaoSpr
    /// </summary>
    public static readonly string ChatSiLiaoSpr = "zjm_siliao";

    /// <summary>
    /// // [商店] - Container - 物品拥有
    /// </summary>
    public static readonly string ShopGoodHave = "pf_shengjidi2";//商品拥有的背景

    /// <summary>
    /// // [商店] - Container - 虚线
    /// </summary>
    public static readonly string ShopGoodHaveLine = "pf_xian1";//商品拥有的虚线

    /// <summary>
    /// // [商店] - Container - 不拥有某部位，但商品拥有（切换）
    /// </summary>
    public static readonly string ShopGoodPointHave = "pf_shengjidi22";//商品拥有的背景

    /// <summary>
    /// // [商店] - Container - 不拥有某部位，商品未拥有（切换）
    /// </summary>
    public static readonly string ShopGoodNoPointHave = "pf_shengjidi11";//商品未拥有

    /// <summary>
    /// // [商店] - Container - 物品点击
    /// </summary>
    public static readonly string ShopGoodClick = "pf_shengjidi23";//商品未拥有 已点

    /// <summary>
    /// // [商店] - Container - 未拥有
    /// </summary>
    public static readonly string ShopGoodNoHave = "pf_shengjidi1";//商品未拥有

    /// <summary>
    /// // [个人信息] - Tintcontainer - 女
    /// </summary>
    public static readonly string GirlSpr = "gr_nv";

    /// <summary>
    /// // [个人信息] - Tintcontainer - 男
    /// </summary>
    public static readonly string BoySpr = "gr_nan";

    /// <summary>
    /// // [符文制作] - TxtBnt - MakeruneLeft - 左键 虚
    /// </summary>
    public static readonly string MakeRuneLeftTrue = "fw_zuo1";//左键 虚

    /// <summary>
    /// // [符文制作] - TxtBnt - MakeruneLeft - 左键 实
    /// </summary>
    public static readonly string MakeRuneLeftFalse = "fw_zuo11";//左键 实

    /// <summary>
    /// // [符文制作] - TxtBnt - MakeruneLeft - 右键 虚
    /// </summary>
    public static readonly string MakeRuneRightTrue = "fw_you1";//右键 虚

    /// <summary>
    /// // [符文制作] - TxtBnt - MakeruneLeft - 右键 实
    /// </summary>
    public static readonly string MakeRuneRightFalse = "fw_you11";//右键 实

    /// <summary>
    /// // [符文] - 符文控件ConRune - 符文描边
    /// </summary>
    public static readonly string RuneGrade1 = "fw1";//符文品质描边1

    /// <summary>
    /// // [符文] - 符文控件ConRune - 符文描边
    /// </summary>
    public static readonly string RuneGrade2 = "fw2";//符文品质描边2

    /// <summary>
    /// // [符文] - 符文控件ConRune - 符文描边
    /// </summary>
    public static readonly string RuneGrade3 = "fw3";//符文品质描边3

    /// <summary>
    /// // [符文] - 符文控件ConRune - 符文描边
    /// </summary>
    public static readonly string RuneGrade4 = "fw4";//符文品质描边4

    /// <summary>
    /// // [符文] - 符文控件ConRune - 符文描边
    /// </summary>
    public static readonly string RuneGrade5 = "fw5";//符文品质描边5

    /// <summary>
    /// // [符文] - 符文控件ConRune - 符文描边
    /// </summary>
    public static readonly string RuneGrade6 = "fw6";//符文品质描边6

    /// <summary>
    /// // [充值] - 介绍2 这个按钮变小了2级
    /// </summary>
    public static readonly string PayrmbDown = "cz_biaoqianshang";//充值  这个按钮变小了2级

    /// <summary>
    /// // [充值] - 介绍1 这个按钮变小了1级
    /// </summary>
    public static readonly string PaygoodDown = "cz_biaoqianxia";//充值 这个按钮变小了1级

    /// <summary>
    /// // [充值] - 介绍3  没有变小的按钮
    /// </summary>
    public static readonly string PayBtnUp = "cz_biaoqianhou";//充值  没有变小的按钮 

    /// <summary>
    /// // [设置] - Container - ShopBtnsecondUp 可点击状态
    /// </summary>
    public static readonly string ChangeFaceClick = "tx_biaoqian1";

    /// <summary>
    /// // [设置] - Container - ShopBtnsecondDown 不可点击状态
    /// </summary>
    public static readonly string ChangeFaceNoClick = "tx_biaoqian2";

    /// <summary>
    /// // [商店] - Container - 未拥有虚线
    /// </summary>
    public static readonly string ShopGoodNoHaveLine = "pf_xian2";

    /// <summary>
    /// // [宝箱] - Container - 宝箱 普通没钥匙
    /// </summary>
    public static readonly string WareBoxNo = "bx_di24";

    /// <summary>
    /// // [宝箱] - Container - 宝箱 不可耗材
    /// </summary>
    public static readonly string WareBoxNoNeed = "bx_di2";

    /// <summary>
    /// // [宝箱] - Container - 宝箱 时间开启
    /// </summary>
    public static readonly string WareBoxNeedTime = "bx_di23";

    /// <summary>
    /// // [宝箱] - Container - 宝箱 可以领取
    /// </summary>
    public static readonly string WareBoxBeginTime = "bx_di22";

    /// <summary>
    /// // [个人信息] - TintContainer - 中立
    /// </summary>
    public static readonly string Silhouette = "999999";
    #endregion

    #region 静态文本
    /// <summary>
    /// Same characters as Diamond_50 but without the space used in Free. Pick the constant that
    /// matches the label layout.
    /// </summary>
    public static readonly string FinalFirstSendFlower = "免费";//赛后送花

    /// <summary>
    /// Text shown once the free flower has been sent. It pairs with the sprite
    /// FinalFirstHaveSendFlowerSpr, just as FinalFirstSendFlower pairs with
    /// FinalFirstSendFlowerSpr.
    /// </summary>
    public static readonly string FinalFirstHaveSendFlower = "已送完";//赛后送花

    /// <summary>
    /// // [个人信息] - SignContainer - SignEditCap - 签名修改成功
    /// </summary>
    public static readonly string PlayerinfoSignScuess = "签名更改成功";

    /// <summary>
    /// // [个人信息] - SignContainer - SignEditCap - 签名修改失败
    /// </summary>
    public static readonly string PlayerinfoSignfail = "请确认签名是否有非法字符";

    /// <summary>
    /// // [符文销毁] - Container - 符文命名不合法
    /// </summary>
    public static readonly string RuneSignName = "不能为空或含有非法字符或超过四个字";

    /// <summary>
    /// // [个人信息] - SignContainer - SignEditCap - 后台返回为空
    /// </summary>
    public static readonly string PlayerinfoSignAbn = "返回异常数据";

    /// <summary>
    /// // [排行榜] - Toggle - 本日
    /// </summary>
    public static readonly string RankNowLab = "本日";

    /// <summary>
    /// // [排行榜] - Toggle - 历史
    /// </summary>
    public static readonly string RankHistoryLab = "历史";

    /// <summary>
    /// // [个人信息] -  段位
    /// </summary>
    public static readonly string RankDWData = "段位";

    /// <summary>
    /// // [排行榜] - Toggle - 本赛季
    /// </summary>
    public static readonly string RankThisLab = "本赛季";

    /// <summary>
    /// // [排行榜] - Toggle - 上赛季
    /// </summary>
    public static readonly string RankLastLab = "上赛季";

    /// <summary>
    /// // [排行榜] - Toggle - 身装配符文
    /// </summary>
    public static readonly string RankRuneHisTory = "装配符文";

    /// <summary>
    /// // [个人信息] -  单局击败数
    /// </summary>
    public static readonly string RankJSDataLab = "击败数";

    /// <summary>
    /// // [个人信息] -  逃亡次数
    /// </summary>
    public static readonly string RankOceanDataLab = "逃亡次数";

    /// <summary>
    /// // [个人信息] -  单局最大长度
    /// </summary>
    public static readonly string RankLengthDataLab = "单次最长";

    /// <summary>
    /// // [个人信息] -  获得鲜花数
    /// </summary>
    public static readonly string RankPopularDataLab = "获得鲜花数";

    /// <summary>
    /// // [个人信息] -  送鲜花数
    /// </summary>
    public static readonly string RankGiveDataLab = "送鲜花数";

    /// <summary>
    /// [个人信息] - 身装备符文
    /// </summary>
    public static readonly string RankRuneDes = "装配符文等级";

    /// <summary>
    /// // [排行榜 - 控件 - itemName - MineInfo - 未上榜]
    /// </summary>
    public static readonly string RankNoRankLab = "未上榜";

    /// <summary>
    /// // 发消息过快过慢
    /// </summary>
    public static readonly string TipsBusy = "你说话太快了。";//聊天

    /// <summary>
    /// // 无对话
    /// </summary>
    public static readonly string TipsNoLab = "请输入文字";//聊天

    /// <summary>
    /// // 超出字数限制
    /// </summary>
    public static readonly string TipsCanLab = "最多输入30个字";//聊天

    /// <summary>
    /// // 未选择联系人
    /// </summary>
    public static readonly string TipsNOSendPersonLab = "亲,给空气聊天吗";//聊天

    /// <summary>
    /// // 全部联系人关注编辑
    /// </summary>
    public static readonly string OneKeyGZ = "关注成功";

    /// <summary>
    /// // 关注失败原因
    /// </summary>
    public static readonly string GZQues1 = "对方好友已满";

    /// <summary>
    /// // 关注失败原因
    /// </summary>
    public static readonly string GZQues2 = "对方禁止任何人关注他";

    /// <summary>
    /// // 好友在线列表标题
    /// </summary>
    public static readonly string All = "全部";

    /// <summary>
    /// // 好友查询标题
    /// </summary>
    public static readonly string Girl = "女";

    /// <summary>
    /// // 好友查询标题
    /// </summary>
    public static readonly string boy = "男";
    #endregion

    #region GameText

    /// <summary>
    /// // 好友界面
    /// </summary>
    public static readonly string SearchQue1 = "请输入文字";

    /// <summary>
    /// Hint text for the friend search box. SearchQue1 covers empty input.
    /// </summary>
    public static readonly string SearchQue2 = "请查询他人";

    /// <summary>
    /// Shown when a search returns no match. NotFoundPlayer carries similar wording for another
    /// screen.
    /// </summary>
    public static readonly string NoPlayer = "未查询到相关结果";

    /// <summary>
    /// Online status label. Its colour counterpart is StateColorOnLine.
    /// </summary>
    public static readonly string OnLine = "在线";

    /// <summary>
    /// Offline status label. Its colour counterpart is StateColorOffLine.
    /// </summary>
    public static readonly string OffLine = "离线";

    /// <summary>
    /// In-game status label. Its colour counterpart is StateColorFight.
    /// </summary>
    public static readonly string Fighting = "游戏中";

    /// <summary>
    /// Follow button text before following. It swaps with HaveGuanzhi once the player is followed.
    /// </summary>
    public static readonly string Guanzhu = "关注";

    /// <summary>
    /// Follow button text after a player has been followed.
    /// </summary>
    public static readonly string HaveGuanzhi = "已关注";

    /// <summary>
    /// Shown when the target player is not online.
    /// </summary>
    public static readonly string PlayerNoOnLine = "对方不在线";

    /// <summary>
    /// // 商店按钮状态
    /// </summary>
    public static readonly string ShopPreCD = "穿戴";

    /// <summary>
    /// // 商店按钮状态
    /// </summary>
    public static readonly string ShopPreXX = "卸下";

    /// <summary>
    /// // 商店按钮状态
    /// </summary>
    public static readonly string ShopPreUp = "升级";

    /// <summary>
    /// // 商店按钮状态
    /// </summary>
    public static readonly string ShopPreWJS = "未解锁";

    /// <summary>
    /// // 商店按钮状态
    /// </summary>
    public static readonly string ShopPreHD = "获得";

    /// <summary>
    /// // 商店按钮状态
    /// </summary>
    public static readonly string ShopPreDH = "兑换";

    /// <summary>
    /// // 商店按钮状态
    /// </summary>
    public static readonly string ShopPreHave = "已获得";

    /// <summary>
    /// // 商店按钮状态
    /// </summary>
    public static readonly string ShopFullRank = "已满级";

    /// <summary>
    /// // [商店] - 非升级装饰类升级按钮显示未解锁
    /// </summary>
    public static readonly string ShopNoRankGood = "非升级装饰";

    /// <summary>
    /// // [商店] - 无限制碎片能使用，且用完全部碎片的时候显示的字
    /// </summary>
    public static readonly string ShopNoAllSp = "没有更多的万能碎片";

    /// <summary>
    /// // [商店] - 超出最多使用数量
    /// </summary>
    public static readonly string ShopOutAllSp = "超出最多使用数量";//超出最多使用数量

    /// <summary>
    /// // [碎片使用数量]
    /// </summary>
    public static readonly string UsingMax = "(最多使用_个)";

    /// <summary>
    /// // 无法再次使用万能碎片
    /// </summary>
    public static readonly string ShopZero = "已经是最低的";


    /// <summary>
    /// // 碎片不足
    /// </summary>
    public static readonly string ShopNoSp = "碎片不足,在宝箱可以获取";

    /// <summary>
    /// // 精华不足
    /// </summary>
    public static readonly string RuneNoEssence = "碎片精华不足";

    /// <summary>
    /// // 万能碎片Id
    /// </summary>
    public static readonly string AllCanSp = "300000";

    /// <summary>
    /// // [ShopPopup] - AwardTipLab - 升级
    /// </summary>
    public static readonly string ThreeRankLab = "技能提升";

    /// <summary>
    /// // [ShopPopup] - AwardTipLab - 升级
    /// </summary>
    public static readonly string FiveRankLab = "外形升级";

    /// <summary>
    /// // [商店] - AwardLab - 第一个弹窗
    /// </summary>
    public static readonly string OneLabNoSKill = "获得装饰";

    /// <summary>
    /// // [商店] - AwardLab - 第一个弹窗
    /// </summary>
    public static readonly string OneLabHaveSKill = "获得皮肤技能";

    /// <summary>
    /// // 月卡用户可以使用
    /// </summary>
    public static readonly string WareHouseMonthVip = "月卡用户专享";

    /// <summary>
    /// // 至尊卡用户可以使用
    /// </summary>
    public static readonly string WareHouseLongVip = "至尊卡用户专享";

    /// <summary>
    /// // 宝箱钥匙不足
    /// </summary>
    public static readonly string NoKey = "钥匙不足，参加对战获取MVP或完成日常任务可以获得钥匙!";

    /// <summary>
    /// // 送花成功
    /// </summary>
    public static readonly string SendFlowerSucees = "送花成功";

    /// <summary>
    /// // 领取
    /// </summary>
    public static readonly string Get = "获取";

    /// <summary>
    /// // 每日挑战进度
    /// </summary>
    public static readonly string DayProgress = "今日进度";

    /// <summary>
    /// // 每日挑战进度
    /// </summary>
    public static readonly string DayFinish = "本日已用尽";

    /// <summary>
    /// // 每周挑战进度 2 结束的时候不要空格
    /// </summary>
    public static readonly string WeekProgress = "本周进度";
    /// <summary>
    /// // 3 没结束的时候要空格
    /// </summary>
    public static readonly string WeekProgress2 = "本周进度  ";

    /// <summary>
    /// // 每周挑战进度
    /// </summary>
    public static readonly string WeekFinish = "本周已用尽";

    /// <summary>
    /// // [充值] -  水晶不足 请充值
    /// </summary>
    public static readonly string NoResoures = "水晶不足";

    /// <summary>
    /// // [战斗奖励] -  金币不足
    /// </summary>
    public static readonly string NoMoney = "金币不足，去进行几场战斗吧~";

    /// <summary>
    /// // [战斗奖励] -  今日没次数获得后天再来
    /// </summary>
    public static readonly string EveryDayTips = "今日次数已用完";

    /// <summary>
    /// // [战斗奖励] -  本周次数已用完
    /// </summary>
    public static readonly string EveryWeekTips = "本周次数已用完";

    /// <summary>
    /// // 你的操作太频繁
    /// </summary>
    public static readonly string Busy = "您的操作太频繁";

    /// <summary>
    /// // 关 - 背景音乐
    /// </summary>
    public static readonly string SetGameMax = "关闭";

    /// <summary>
    /// // 开 - 背景音乐
    /// </summary>
    public static readonly string SetGameMin = "开启";

    /// <summary>
    /// // 仅WIFI开启
    /// </summary>
    public static readonly string SetGameVoiceWifi = "仅WIFI开启";

    /// <summary>
    /// // 画质 低
    /// </summary>
    public static readonly string Quality1 = "低";

    /// <summary>
    /// // 画质 中
    /// </summary>
    public static readonly string Quality2 = "中";

    /// <summary>
    /// // 画质 高
    /// </summary>
    public static readonly string Quality3 = "高";

    /// <summary>
    /// // 自己显示阴影 
    /// </summary>
    public static readonly string Shadow1 = "自 己";

    /// <summary>
    /// // 所有显示阴影 
    /// </summary>
    public static readonly string Shadow2 = "所 有";

    /// <summary>
    /// // 关闭阴影 
    /// </summary>
    public static readonly string Shadow3 = "关 闭";

    /// <summary>
    /// // 操作方式 - 固定摇杆
    /// </summary>
    public static readonly string Joystick1 = "固定摇杆";

    /// <summary>
    /// // 操作方式 - 自由摇杆
    /// </summary>
    public static readonly string Joystick2 = "自由摇杆";

    /// <summary>
    /// // 操作方式 - 左右手
    /// </summary>
    public static readonly string Left = "左";

    /// <summary>
    /// // 操作方式 - 左右手
    /// </summary>
    public static readonly string Right = "右";

    /// <summary>
    /// // 允许对方聊天 - 所有人 
    /// </summary>
    public static readonly string Chat1 = "所有人";

    /// <summary>
    /// // 允许对方聊天 - 互相关注的人
    /// </summary>
    public static readonly string Chat2 = "互相关注";

    /// <summary>
    /// // [禁止他人向您发送好友申请] - 禁止任何人
    /// </summary>
    public static readonly string Friend1 = "禁止任何人";

    /// <summary>
    /// // [禁止他人向您发送好友申请] - 不禁止
    /// </summary>
    public static readonly string Friend2 = "不禁止";

    /// <summary>
    /// // [允许组队邀请] - 屏蔽所有
    /// </summary>
    public static readonly string Invite2 = "屏蔽所有";

    /// <summary>
    /// // [允许组队邀请] - 不屏蔽
    /// </summary>
    public static readonly string Invite3 = "不屏蔽";

    /// <summary>
    /// // 伤害排名提示
    /// </summary>
    public static readonly string LimiteOver = "您的排名是第{0}名";

    /// <summary>
    /// // 碎片不足以兑换
    /// </summary>
    public static readonly string NotEnoughSp = "不足以兑换";

    /// <summary>
    /// // 兑换成功
    /// </summary>
    public static readonly string ExchangeSucess = "兑换成功";

    /// <summary>
    /// // 兑换失败
    /// </summary>
    public static readonly string NotExchangeSp = "没有可兑换碎片";

    /// <summary>
    /// //获取第一个的时候
    /// </summary>
    public static readonly string PopShopGetFirst = "恭喜获得新装扮";

    /// <summary>
    /// //获取不是第一个的时候
    /// </summary>
    public static readonly string PopShopGetUp = "恭喜装扮升级";

    /// <summary>
    /// // 创建房间 失败
    /// </summary>
    public static readonly string CreateError = "创建失败";

    /// <summary>
    /// // 月
    /// </summary>
    public static readonly string Month = "月";

    /// <summary>
    /// // 日
    /// </summary>
    public static readonly string Day = "日";

    /// <summary>
    /// // 时
    /// </summary>
    public static readonly string Hour = "时";

    /// <summary>
    /// // 分
    /// </summary>
    public static readonly string Minute = "分";

    /// <summary>
    /// // VIP特权
    /// </summary>
    public static readonly string VipNameChangeColor = "专属名称变色";

    /// <summary>
    /// // VIP特权
    /// </summary>
    public static readonly string VipChatChangeColor = "聊天文字变色";

    /// <summary>
    /// // 没查到相关人
    /// </summary>
    public static readonly string NotFoundPlayer = "没有查询到相关人员";

    /// <summary>
    /// // 第二页排行榜名次的SprName
    /// </summary>
    public static readonly string SecondRankSpr = "js_paiming";

    /// <summary>
    /// // 第二页排行榜名次的Lab
    /// </summary>
    public static readonly string SecondRankLab = "排  名";

    /// <summary>
    /// // 第二页排行榜击杀的SprName
    /// </summary>
    public static readonly string SecondKillSpr = "js_jisha";

    /// <summary>
    /// // 第二页排行榜击杀的Lab
    /// </summary>
    public static readonly string SecondKillLab = "击  杀";

    /// <summary>
    /// // 第二页排行榜长度的SprName
    /// </summary>
    public static readonly string SecondLengthSpr = "js_changdu";

    /// <summary>
    /// // 第二页排行榜长度的Lab
    /// </summary>
    public static readonly string SecondLengthLab = "长  度";

    /// <summary>
    /// // 第二页排行榜伤害的SprName
    /// </summary>
    public static readonly string SecondDamageSpr = "js_shanghai";

    /// <summary>
    /// // 第二页排行榜伤害的Lab
    /// </summary>
    public static readonly string SecondDamageLab = "伤  害";

    /// <summary>
    /// // 第二页排行榜击杀死亡的Lab
    /// </summary>
    public static readonly string SecondKillAndDeathLab = "击杀/死亡";

    /// <summary>
    /// // 第二页排行榜建筑物伤害的Lab
    /// </summary>
    public static readonly string SecondDamageAndStrckLab = "建筑物/伤害";

    /// <summary>
    /// // 胜利
    /// </summary>
    public static readonly string Victory = "胜利";

    /// <summary>
    /// // 失败
    /// </summary>
    public static readonly string Lose = "失败";


    /// <summary>
    /// // 添加成功 
    /// </summary>
    public static readonly string AddSucessful = "添加成功";

    /// <summary>
    /// // 添加失败
    /// </summary>
    public static readonly string AddError1 = "对方好友列表满了";

    /// <summary>
    /// // 添加失败
    /// </summary>
    public static readonly string AddError2 = "禁止任何人加好友";

    /// <summary>
    /// // 击杀
    /// </summary>
    public static readonly string Kill2 = "击杀";

    /// <summary>
    /// 稍等语句也要抽出来
    /// </summary>
    public static readonly string Waiting1 = "请稍等...";
    /// <summary>
    /// Second frame of the waiting text. Together with Waiting1 and Waiting3 it cycles from three
    /// dots down to one, so keep the shared prefix identical across the three.
    /// </summary>
    public static readonly string Waiting2 = "请稍等..";
    /// <summary>
    /// Last frame of the waiting text, with one dot.
    /// </summary>
    public static readonly string Waiting3 = "请稍等.";

    /// <summary>
    /// // 碎片兑换
    /// </summary>
    public static readonly string DuiHuan = "是否要以|碎片兑换";

    /// <summary>
    /// // 金币购买
    /// </summary>
    public static readonly string GoldBuy = "是否要以金币|购买";

    /// <summary>
    /// // 点券购买
    /// </summary>
    public static readonly string RmbBuy = "是否要以点券|购买";
    /// <summary>
    /// // 爱心兑换
    /// </summary>
    public static readonly string LoveBuy = "是否要以爱心|购买";
    #endregion

    #region 充值表文本
    /// <summary>
    /// //和
    /// </summary>
    public static readonly string And = "和";

    /// <summary>
    /// //点卷
    /// </summary>
    public static readonly string ChongZhiTips = "充值{0}点券";

    /// <summary>
    /// //点卷
    /// </summary>
    public static readonly string ChongZhiMoreGetTips = "额外奖励{0}点券";

    /// <summary>
    /// //点卷
    /// </summary>
    public static readonly string ChongZhiFirstTips = "首冲奖励{0}点券";
    /// <summary>
    /// //首冲奖励2
    /// </summary>
    public static readonly string ChongZhiFirstTips2 = "首冲奖励\n|点券";

    /// <summary>
    /// //额外奖励2
    /// </summary>
    public static readonly string ChongZhiMoreGetTips2 = "额外奖励\n|点券";
    #endregion

    #region 金币等名字替换
    /// <summary>
    /// //点券
    /// </summary>
    public static readonly string RMB = "点券";

    /// <summary>
    /// //金币
    /// </summary>
    public static readonly string Glod = "金币";

    /// <summary>
    /// //水晶
    /// </summary>
    public static readonly string Cry = "水晶";

    /// <summary>
    /// //精华
    /// </summary>
    public static readonly string Essence = "精华";

    /// <summary>
    /// //吸收能量
    /// </summary>
    public static readonly string SuckBlood = "吸收能量 + x";

    /// <summary>
    /// //日常签到
    /// </summary>
    public static readonly string SignIn = "日常签到";//主界面 - 签到 - 日常签到

    /// <summary>
    /// //日常活跃
    /// </summary>
    public static readonly string SignInHYD = "日常活跃";//主界面 - 签到 - 日常活跃

    /// <summary>
    /// //成长任务
    /// </summary>
    public static readonly string SignInGrowUp = "成长任务";//主界面 - 签到 - 成长任务

    /// <summary>
    /// //加入
    /// </summary>
    public static readonly string JoinIn = "加入";

    /// <summary>
    /// //返回
    /// </summary>
    public static readonly string Back = "返回";

    /// <summary>
    /// //战斗结束
    /// </summary>
    public static readonly string BattleOver = "战斗已结束!";
    #endregion

    #region 游戏文字

    #region 宝箱

    /// <summary>
    /// //摧毁的提示
    /// </summary>
    public static readonly string DeleBoxOne = "您确定摧毁_宝箱吗?";

    /// <summary>
    /// //摧毁的提示
    /// </summary>
    public static readonly string DeleBoxTwo = "今日剩余_次机会";

    /// <summary>
    /// //摧毁的提示
    /// </summary>
    public static readonly string DeleBoxThree = "[F81414FF]摧毁后无法恢复[-]";

    /// <summary>
    /// //摧毁的提示
    /// </summary>
    public static readonly string DeleBoxNo = "今日摧毁宝箱数量达到上限";
    #endregion

    /// <summary>
    /// //加速提示
    /// </summary>
    public static readonly string TipNoSpeed = "宝宝有点小，宝宝没加速";

    /// <summary>
    /// //没子弹提示
    /// </summary>
    public static readonly string TipNoBullet = "子弹数量不足，吃食物加子弹";

    #endregion
    /// <summary>
    /// 资源类型
    /// </summary>
    public static readonly string Asset_Prefab = ".prefab";

    /// <summary>
    /// 资源类型
    /// </summary>
    public static readonly string Asset_Png = ".png";

    /// <summary>
    /// 文本
    /// </summary>
    public static readonly string Asset_Txt = ".txt";

    /// <summary>
    /// 资源类型
    /// </summary>
    public static readonly string Asset_Jpg = ".jpg";

    /// <summary>
    /// 资源类型
    /// </summary>
    public static readonly string Asset_Tga = ".tga";

    /// <summary>
    /// 材质类型
    /// </summary>
    public static readonly string Asset_Asset = ".asset";

    /// <summary>
    /// 资源类型
    /// </summary>
    public static readonly string Asset_Ogg = ".ogg";

    /// <summary>
    /// 资源类型
    /// </summary>
    public static readonly string Asset_Mp3 = ".mp3";

    /// <summary>
    /// 材质类型
    /// </summary>
    public static readonly string Asset_Shader = ".shader";

    /// <summary>
    /// 资源类型
    /// </summary>
    public static readonly string Asset_Budle = ".assetbundle";

    /// <summary>
    /// 纹理打包包名
    /// </summary>
    public static readonly string Asset_SnakeTexBudle = "tex.assetbundle";
    #region TAG
    /// <summary>
    /// 场景不需要减速
    /// </summary>
    public static readonly string Tag_ColliderNoSpeed = "SceneColliderNoChangeSpeed";
    /// <summary>
    /// 场景暗道碰撞
    /// </summary>
    public static readonly string Tag_Build = "Build";

    /// <summary>
    /// 水晶碰撞
    /// </summary>
    public static readonly string Tag_Crystal = "Crystal";

    /// <summary>
    /// 防御塔碰撞
    /// </summary>
    public static readonly string Tag_Tower = "Tower";

    /// <summary>
    /// 宝箱碰撞
    /// </summary>
    public static readonly string Tag_Boxes = "Boxes";

    /// <summary>
    /// 子弹碰撞
    /// </summary>
    public static readonly string Tag_Bullet = "Bullet";

    /// <summary>
    /// 追逐npc模式引导
    /// </summary>
    public static readonly string Tag_Guide = "Guide";

    /// <summary>
    /// 场景减速碰撞
    /// </summary>
    public static readonly string Tag_SceneCollider = "SceneCollider";

    /// <summary>
    /// 场景子弹碰撞
    /// </summary>
    public static readonly string Tag_BulletCollider = "BulletCollider";

    /// <summary>
    /// 蛇头碰撞
    /// </summary>
    public static readonly string Tag_SnakeHead = "SnakeHead";

    /// <summary>
    /// 蛇头碰撞头部
    /// </summary>
    public static readonly string Tag_Head = "Head";
    #endregion

    #region 帮助界面的介绍

    /// <summary>
    /// //qq
    /// </summary>
    public static readonly string QQ = "100000000";

    /// <summary>
    /// //版本
    /// </summary>
    public static readonly string BB = "1.01";

    /// <summary>
    /// //玩法
    /// </summary>
    public static readonly string EatDes = "1 一局只有一条命!死亡即出局.\n2 尽量活到最后,活的时间越长久奖励越好.\n3 在安全区外会持续缩短长度.\n4 场景中随机刷新道具.";
    #endregion
    #endregion
}
