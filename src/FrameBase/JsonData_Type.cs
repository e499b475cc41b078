/*
 * Names the data files as enum members numbered from 0 in the order written, so inserting a member
 * anywhere but the end shifts the value of every member after it.
 */
namespace FrameBase
{
    /// <summary>
    /// The data files of Resources/Data: the tables and the maps' collider texts.
    /// </summary>
    public enum JsonData_Type
    {
        Activity,
        Charge,
        Emotion,
        Face,
        FightTitle,
        Level,
        levelQuest,
        BackstageLoading,
        LoginPrize,
        Lottery,
        MonthlyCard,
        Question,
        Right,
        Rune,
        RunePage,
        Season,
        Setting,
        Skill,
        Goods,
        Dress,
        Buff,
        Box,
        Belt,
        ClientConstant,
        KeyServerData,
        Liveness,
        Mission,
        Room,
        /// <summary>
        /// From here the last four members (values 28 to 31) name map collider texts rather than
        /// tables.
        /// </summary>
        FightMap3V3MapCollider,
        PubgMapCollider,
        GuideMatchMapCollider,
        GuideToolsMapCollider,
    }
}
