using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// Placed in a Unity scene that holds buildings under it; InitBuild shows them.
    /// </summary>
    public class SceneInitManager : MonoBehaviour
    {
        public void InitBuild()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }
}
