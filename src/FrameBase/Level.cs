namespace FrameBase.Sheet
{
    /// <summary>A row of the level table: the coins to the next level and the level's reward.</summary>
    [System.Serializable]
    public class Level
    {
        public string id;
        public float exp;
        public string reward;
    }
}
