namespace FrameBase
{
    /// <summary>
    /// Kinds of loaded resource; each has its bundle and Resources folder in ResourceManager.
    /// </summary>
    public enum LoadType
    {
        Type_Audio = 0,
        Type_UIAtals = 1,
        Type_Build = 2,
        Type_Bullet = 3,
        Type_FightEffect = 4,
        Type_Font = 5,
        Type_Food = 6,
        Type_Shader = 7,
        Type_SnakeSkin = 8,
        Type_UI = 9,
        Type_UnFightEffect = 10,
        Type_Wings = 11,
        Type_Datas = 12,
        Type_UITex = 13,
        Type_SnakeOtherTex = 14,
        Type_SnakeSpeedSkin = 15,
        Type_GuideMusic = 16,
    }
}
