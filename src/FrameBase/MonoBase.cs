namespace FrameBase
{
    /// <summary>
    /// Holds the per-frame update type that views hand to UpdateProxy.
    /// </summary>
    public class MonoBase
    {
        public delegate void MonoUpdate();
    }
}
