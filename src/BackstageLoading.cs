using System;
using FrameBase;
using UnityEngine;

/// <summary>
/// Loads in the background, from the menu on, the resources the fights need (the
/// BackstageLoading table: id is the name, Type the LoadType); m_LoadingBaseOver is set and
/// mLoadingOverCallBack called once all have arrived.
/// </summary>
public class BackstageLoading : SingletonExtendMono<BackstageLoading>
{
    public bool m_LoadingBaseOver;
    public Action mLoadingOverCallBack;

    private int mWaiting;

    private void Start()
    {
        var items = Singleton<BackstageLoadingManager>.Instance.mDatas;
        if (items == null)
        {
            mWaiting = 0;
        }
        else
        {
            mWaiting = items.Count;
        }
        if (mWaiting == 0)
        {
            LoadOver();
            return;
        }
        foreach (BackstageLoadingItem item in items)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(item.id, (LoadType)(int)item.Type, OnLoaded, TextData.Asset_Prefab);
        }
    }

    private void OnLoaded(UnityEngine.Object obj, params object[] data)
    {
        if (--mWaiting == 0)
        {
            LoadOver();
        }
    }

    private void LoadOver()
    {
        m_LoadingBaseOver = true;
        Action callBack = mLoadingOverCallBack;
        mLoadingOverCallBack = null;
        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// Loads again the buildings' bundle that the menu scene let go, before a match.
    /// </summary>
    public void ReLoadMatchBuild()
    {
        SingletonExtendMono<ResourceManager>.Instance.LoadAssetBundle(AssetType.Asset_Build);
    }
}
