namespace FrameBase
{
    /// <summary>
    /// Unity scene names by id; ToString gives the name.
    /// </summary>
    public enum ScenceID
    {
        MainScene,
    }
}
