/*
 * Callback that receives an instantiated object together with extra caller data.
 */
using UnityEngine;

namespace FrameBase
{
    public delegate void LoadResourceAndInstantiateFinish(GameObject obj, params object[] data);
}
