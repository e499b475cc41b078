using System.Collections.Generic;
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// Runs the per-frame network dispatch and the updates that views register; GameManager ticks it every frame. An update
    /// runs only while its view object is active, and drops out once the object is destroyed.
    /// </summary>
    public class UpdateProxy
    {
        private static readonly Dictionary<GameObject, MonoBase.MonoUpdate> mUpdates = new Dictionary<GameObject, MonoBase.MonoUpdate>();
        private readonly List<GameObject> mOwners = new List<GameObject>();

        public static void Set(GameObject owner, MonoBase.MonoUpdate update)
        {
            if (update == null)
            {
                mUpdates.Remove(owner);
            }
            else
            {
                mUpdates[owner] = update;
            }
        }

        public void Update()
        {
            CommunicationCenter.Instance.Update();
            mOwners.Clear();
            mOwners.AddRange(mUpdates.Keys);
            for (int i = 0; i < mOwners.Count; i++)
            {
                GameObject owner = mOwners[i];
                MonoBase.MonoUpdate update;
                if (owner == null)
                {
                    mUpdates.Remove(owner);
                }
                else if (owner.activeInHierarchy && mUpdates.TryGetValue(owner, out update))
                {
                    update();
                }
            }
        }
    }
}
