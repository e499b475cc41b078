/*
 * Names every data table and loads the registered ones into their managers. The static constructor
 * sets each enum value's path to its own name, e.g. JsonData_Type.Level becomes "Level". LoadAll
 * loads only the types listed in JsonDataManager; others, such as FightMap3V3MapCollider, are
 * loaded by their own callers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// Names the data files (Resources/Data/&lt;name&gt;, loaded as LoadType.Type_Datas) and loads
    /// every table into its manager.
    /// </summary>
    public class JsonDataDefine
    {
        /// <summary>
        /// Public and writable, so a path can be changed before the tables are loaded.
        /// </summary>
        public static Dictionary<JsonData_Type, string> JsonDataPath = new Dictionary<JsonData_Type, string>();

        /// <summary>
        /// Static field initialisers run before the static constructor body, so the first use of
        /// this class creates every listed manager.
        /// </summary>
        private static readonly Dictionary<JsonData_Type, IJsonData> JsonDataManager = new Dictionary<JsonData_Type, IJsonData>
        {
            {JsonData_Type.Activity, Singleton<ActivityManager>.Instance},
            {JsonData_Type.Charge, Singleton<ChargeManager>.Instance},
            {JsonData_Type.Emotion, Singleton<EmotionManager>.Instance},
            {JsonData_Type.Face, Singleton<FaceManager>.Instance},
            {JsonData_Type.FightTitle, Singleton<FightTitleManager>.Instance},
            {JsonData_Type.Level, Singleton<LevelManager>.Instance},
            {JsonData_Type.levelQuest, Singleton<levelQuestManager>.Instance},
            {JsonData_Type.BackstageLoading, Singleton<BackstageLoadingManager>.Instance},
            {JsonData_Type.LoginPrize, Singleton<LoginPrizeManager>.Instance},
            {JsonData_Type.Lottery, Singleton<LotteryManager>.Instance},
            {JsonData_Type.MonthlyCard, Singleton<MonthlyCardManager>.Instance},
            {JsonData_Type.Question, Singleton<QuestionManager>.Instance},
            {JsonData_Type.Right, Singleton<RightManager>.Instance},
            {JsonData_Type.Rune, Singleton<RuneManager>.Instance},
            {JsonData_Type.RunePage, Singleton<RunePageManager>.Instance},
            {JsonData_Type.Season, Singleton<SeasonManager>.Instance},
            {JsonData_Type.Setting, Singleton<SettingManager>.Instance},
            {JsonData_Type.Skill, Singleton<SkillManager>.Instance},
            {JsonData_Type.Goods, Singleton<GoodsDataManager>.Instance},
            {JsonData_Type.Dress, Singleton<DressDataManager>.Instance},
            {JsonData_Type.Buff, Singleton<BuffDataManager>.Instance},
            {JsonData_Type.Box, Singleton<BoxManager>.Instance},
            {JsonData_Type.Belt, Singleton<BeltManager>.Instance},
            {JsonData_Type.ClientConstant, Singleton<ClientConstant>.Instance},
            {JsonData_Type.KeyServerData, Singleton<KeyServerDataManager>.Instance},
            {JsonData_Type.Liveness, Singleton<LivenessManager>.Instance},
            {JsonData_Type.Mission, Singleton<MissionManager>.Instance},
            {JsonData_Type.Room, Singleton<RoomDataManager>.Instance},
        };

        static JsonDataDefine()
        {
            // Every enum value gets a path, including those with no manager here.
            foreach (JsonData_Type type in System.Enum.GetValues(typeof(JsonData_Type)))
            {
                JsonDataPath[type] = type.ToString();
            }
        }

        /// <summary>
        /// Hands each table's text to its manager; a missing file is logged and skipped.
        /// </summary>
        public static void LoadAll()
        {
            foreach (KeyValuePair<JsonData_Type, IJsonData> item in JsonDataManager)
            {
                TextAsset text = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataPath[item.Key], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
                // A missing table is logged and the loop moves on, so one absent file leaves only
                // its own manager empty.
                if (text == null)
                {
                    GameDebug.LogError(JsonDataPath[item.Key] + " data is null");
                    continue;
                }
                // Each manager parses its own text format.
                item.Value.InitData(text.text);
            }
        }
    }
}
