/*
 * Gives each type T one lazily made instance: the first read of Instance creates it with new T(),
 * and it is then kept in a static field, one per T.
 */
namespace FrameBase
{
    public class Singleton<T> where T : new()
    {
        private static T mInstance;

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new T();
                }
                return mInstance;
            }
        }
    }
}
