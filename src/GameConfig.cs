/*
 * Holds process-wide game settings as mutable static fields: UI skin lists, control and shadow
 * options, login and server connection values, fight tuning numbers and the player's country.
 * Nothing here is instance state, so a value assigned anywhere is seen everywhere afterwards. The
 * only logic maps the device language to a country code, falling back to the Unknown entry for
 * unlisted languages.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using Communication;

public class GameConfig
{
    /// <summary>
    /// Icon and name pair; the static sToolsUIConfig holds one instance and is null until assigned.
    /// </summary>
    public class ToolsUIConfig
    {
        public string icon;
        public string name;
    }
    public enum FightButtonType
    {
        Left,
        Right
    }
    public enum JoystickType
    {
        Free,
        Fixed
    }
    public enum ShadowQuality
    {
        Lower,
        Mid,
        High
    }

    public enum ShadowType
    {
        None,
        OnlySelf,
        All
    }

    //默认工具界面显示Icon
    public static ToolsUIConfig sToolsUIConfig;

    /// <summary>
    /// TEAMUI below holds six of these eight skin IDs in a different order, leaving out UI_SetGame
    /// and UI_TipSpr.
    /// </summary>
    public static UI_SkinID[] ITEMUI = {
                              UI_SkinID.UI_JoyStick,                              
                              UI_SkinID.UI_NewNamePanel,                         
                              UI_SkinID.UI_Dead,                          
                              UI_SkinID.UI_SetGame,
                              UI_SkinID.UI_BulltinNotice,                         
                              UI_SkinID.UI_EffectPanel,                        
                              UI_SkinID.UI_TipSpr,
							  UI_SkinID.UI_FightMain
                              };

    public static UI_SkinID[] TEAMUI = { UI_SkinID.UI_JoyStick, 
                                         UI_SkinID.UI_NewNamePanel,                                        
                                         UI_SkinID.UI_Dead,
                                         UI_SkinID.UI_EffectPanel,
                                         UI_SkinID.UI_BulltinNotice,
                                         UI_SkinID.UI_FightMain };


    /// <summary>
    /// Starting choices for controls and shadows; being static and writable, settings code can
    /// change them at runtime.
    /// </summary>
    public static FightButtonType GameFightButtonType = FightButtonType.Left;
    public static JoystickType GameJoystickType = JoystickType.Free;
    public static ShadowQuality shadowQuality = ShadowQuality.Mid;
    public static ShadowType shadowType = ShadowType.None;

    //------------------
    /// <summary>
    /// 版本号
    /// </summary>
    public static string gameVersion = "v1.1.10";
    public static string scriptVersion = "47";
    /// <summary>
    /// Starts as string.Empty rather than null.
    /// </summary>
    public static string CurGameVersion = string.Empty;

    public static bool isUpdate = false;
    //------------------

	public static string userId;

	public static string serverIp;
	/// <summary>
	/// Kept as a string, unlike fightPort, which is an int that stays 0 until assigned.
	/// </summary>
	public static string portIp = "11001";
	public static string roleId;

	public static string serverID;

	public static bool gameServerLogin = false;

    public static bool openGameFirstLogin = true;

	//------------------
	public static string ANDROID_SDCARD;

    //------------------
    public static bool isSupportAccountCenter = false;
    //------------------

	public enum GameType
	{
		InnerLinkMode, //联运内自己登陆模式
		Outer, //游戏外登陆
		ThirdSDK, //游戏内SDK登陆
	}

	/// <summary>
	/// Login mode defaults to ThirdSDK.
	/// </summary>
	public static GameType _GameType = GameType.ThirdSDK;

	public static bool LongLink = true;

	public static string Identification;

    //------------------
    public static string fightServerIp;

    public static int fightPort = 0;//端口
	//------------------
    public static bool ShowUser = false;

    public static bool FirtLogin = true;

    #region First
    public static string LocationPath = null;
    public static string SelfURL = null;

    public static string DownLoadStr = "http://download.example";
    #endregion

    #region Fight
    /// <summary>
    /// Fight tuning values: SnakeInitR, SnakeBulletScale and SnakeCanSpeedLength have non-zero
    /// defaults, and the other four start at 0 until assigned.
    /// </summary>
    public static float SnakeInitR = 3f;
    public static float SnakeHeadR = 0f;
    public static float FoodScaleMax = 0f;
    public static float BulletScaleMax = 0f;
    public static float FoodScaleConstant = 0f;
    public static float BulletScaleConstant = 0f;
    public static float SnakeBulletScale = 1.8f;
    public static float SnakeCanSpeedLength = 42f;
    #endregion
    public static bool ReadlyCheckVersion = false;

	public static float s_FixedTime = 0;

	public enum AppTypeEnum
	{
		Default = 0,
	}
	public static AppTypeEnum AppType = AppTypeEnum.Default;

    /// <summary>
    /// Maps each AppTypeEnum to its string form; Default, the only member, maps to "0".
    /// </summary>
    public static Dictionary<AppTypeEnum, string> AppTypeMap = new Dictionary<AppTypeEnum, string>() 
    {
        {AppTypeEnum.Default, "0" },
    };

    /// <summary>
    /// Country used before any detection. nationFlagLists is a fixed list of two- and three-letter
    /// codes that includes UN.
    /// </summary>
    public static string systemCountry = "US";
    public static List<string> nationFlagLists = new List<string>() { "AE", "AL", "AM", "AO", "AR", "AT", "AU", "AW", "AZ", "BA", "BD", "BE", "BG", "BH", "BL", "BR", "BY", "CA", "CH", "CL", "CN", "CP", "CR", "CY", "CZ", "DE", "DK", "DO", "DZ", "EC", "EE", "EG", "ENG", "ES", "FI", "FR", "GB", "GE", "GH", "GR", "HK", "HN", "HR", "HU", "ID", "IE", "IL", "IN", "IQ", "IR", "IT", "JM", "JO", "JP", "KE", "KH", "KR", "KW", "KZ", "LA", "LB", "LI", "LK", "LT", "LU", "LV", "LY", "MA", "MD", "ME", "MK", "MM", "MN", "MX", "MY", "NG", "NL", "NO", "NP", "NZ", "OM", "PA", "PE", "PH", "PK", "PL", "PR", "PT", "QA", "RO", "RS", "RU", "SA", "SE", "SG", "SI", "SK", "SV", "SY", "TH", "TN", "TR", "UA", "UN", "US", "UZ", "VE", "VN", "YE", "YU", "ZA" };

    /// <summary>
    /// Several languages share a code (Basque, Catalan and Spanish all map to ES), and Unknown maps
    /// to US, which ToCountryCode uses as its fallback.
    /// </summary>
    private static readonly Dictionary<SystemLanguage, string> CountryCodes = new Dictionary<SystemLanguage, string>()
	{
        {SystemLanguage.Afrikaans, "ZA"},
        {SystemLanguage.Arabic,    "SA"},
        {SystemLanguage.Basque,    "ES"},
        {SystemLanguage.Belarusian,"BY"},
        {SystemLanguage.Bulgarian, "BG"},
        {SystemLanguage.Catalan,   "ES"},
		{SystemLanguage.Chinese,   "CN"},
        {SystemLanguage.Czech,     "CZ"},
        {SystemLanguage.Danish,    "DK"},
        {SystemLanguage.Dutch,     "NL"},
        {SystemLanguage.English,   "US"},
        {SystemLanguage.Estonian,  "EE"},
        {SystemLanguage.Faroese,   "FO"},
        {SystemLanguage.Finnish,   "FI"},
        {SystemLanguage.French,    "FR"},
        {SystemLanguage.German,    "DE"},
        {SystemLanguage.Greek,     "GR"},
        {SystemLanguage.Hebrew,    "IL"},
        {SystemLanguage.Hungarian, "HU"},
        {SystemLanguage.Icelandic, "IS"},
        {SystemLanguage.Indonesian,"ID"},
        {SystemLanguage.Italian,   "IT"},
        {SystemLanguage.Japanese,  "JP"},
        {SystemLanguage.Korean,    "KR"},
        {SystemLanguage.Latvian,   "LV"},
        {SystemLanguage.Lithuanian,"LT"},
        {SystemLanguage.Norwegian, "NO"},
        {SystemLanguage.Polish,    "PL"},
        {SystemLanguage.Portuguese,"PT"},
        {SystemLanguage.Romanian,  "RO"},
        {SystemLanguage.Russian,   "RU"},
        {SystemLanguage.SerboCroatian, "RS"},
        {SystemLanguage.Slovak,    "SK"},
        {SystemLanguage.Slovenian, "SI"},
        {SystemLanguage.Spanish,   "ES"},
        {SystemLanguage.Swedish,   "SE"},
        {SystemLanguage.Thai,      "TH"},
        {SystemLanguage.Turkish,   "TR"},
        {SystemLanguage.Ukrainian, "UA"},
        {SystemLanguage.Vietnamese,"VN"},
        {SystemLanguage.ChineseSimplified,"CN"},
        {SystemLanguage.ChineseTraditional,"HK"},
        {SystemLanguage.Unknown,"US"},
	};

    /// <summary>
    /// Looks the language up with TryGetValue; a language with no entry gets the Unknown entry, so
    /// the result is never null.
    /// </summary>
    public static string ToCountryCode(SystemLanguage language)
    {
        string code;
        if (CountryCodes.TryGetValue(language, out code))
            return code;

        return CountryCodes[SystemLanguage.Unknown];
    }

    /// <summary>
    /// The local starts null, so the code always comes from Application.systemLanguage through
    /// ToCountryCode; for example, German gives DE. A TW result would be reported as UN.
    /// </summary>
    public static string GetDefaltCountry()
    {
        string DefaltCountry = null;
        if (string.IsNullOrEmpty(DefaltCountry))
        {
            DefaltCountry = ToCountryCode(Application.systemLanguage);
        }
        if (DefaltCountry == "TW")
        {
            DefaltCountry = "UN";
        }

        return DefaltCountry;
    }
}
