using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// A component that registers itself as the one instance of T when it wakes.
    /// </summary>
    public class SingletonExtendMono<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T instance;

        public static T Instance
        {
            get { return instance; }
        }

        protected virtual void Awake()
        {
            instance = this as T;
        }
    }
}
