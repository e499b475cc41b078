/*
 * The values are numbered 0 to 21 in order because none is set explicitly; adding one in the
 * middle shifts every later value.
 */
namespace FrameBase
{
    /// <summary>
    /// Asset categories, each held in one bundle (ResourceManager.AssetHashMap).
    /// </summary>
    public enum AssetType
    {
        Asset_Shader,
        Asset_Font,
        Asset_UI,
        Asset_Altas,
        Asset_UITex,
        Asset_Build,
        Asset_Food,
        Asset_FightEffect,
        Asset_UnFightEffect,
        Asset_Wings,
        Asset_Bullets,
        Asset_Datas,
        Asset_Snake,
        Asset_Audio,
        Asset_SnakeOtherTex,
        Asset_BuildsBase,
        Asset_BulletsBase,
        Asset_FightEffectBase,
        Asset_UnFightEffectBase,
        Asset_WingsBase,
        Asset_FoodBase,
        Asset_GuideMusic,
    }
}
