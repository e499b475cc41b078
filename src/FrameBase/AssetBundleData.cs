/*
 * Holds a loaded bundle and its use count, with a flag for bundles kept in memory. One constructor
 * takes the count; the other starts it at 1 and sets the flag. UnLoad releases the bundle once and
 * zeroes the count, and a repeat call only zeroes it again.
 */
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// A loaded bundle with its use count; one kept in memory stays through ClearAssetBundle.
    /// </summary>
    public class AssetBundleData
    {
        public AssetBundle mAssetBundle;
        public int mCount;
        public bool mIsInMemory;

        public AssetBundleData(AssetBundle assetBundle, int count)
        {
            mAssetBundle = assetBundle;
            mCount = count;
        }

        public AssetBundleData(AssetBundle assetBundle, bool isInMemory)
        {
            mAssetBundle = assetBundle;
            mCount = 1;
            mIsInMemory = isInMemory;
        }

        public void UnLoad(bool unloadAllLoadedObjects)
        {
            if (mAssetBundle != null)
            {
                mAssetBundle.Unload(unloadAllLoadedObjects);
                mAssetBundle = null;
            }
            mCount = 0;
        }
    }
}
