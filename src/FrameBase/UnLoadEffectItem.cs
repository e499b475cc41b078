namespace FrameBase
{
    /// <summary>
    /// A queued effect load of ResourceManager, pooled for reuse.
    /// </summary>
    public class UnLoadEffectItem
    {
        public string name;
        public LoadType loadType;
        public LoadResourceAndInstantiateFinish callback;
        public string fileExtend;
        public object[] data;

        public void Clear()
        {
            name = null;
            callback = null;
            fileExtend = null;
            data = null;
        }
    }
}
