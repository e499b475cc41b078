/*
 * Loads a map's data on first use and places its objects under this object over several frames.
 * mAssetData parses the file named by mMapName once and caches it; a missing file yields an empty
 * asset, and all three lists are made non-null so callers can iterate them. LoadStaticMap places
 * the world builds and then runs its callback. StartLoadMap merges every grid cell's builds and
 * places them as food with no callback. Both use Place, which waits one frame and then yields
 * after every ten objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FrameBase;
using LitJson;
using UnityEngine;

/// <summary>
/// A fight map in its scene: the map's asset (the data file Data/mMapName) and its builds, placed
/// under this object a few a frame.
/// </summary>
public class FightSceneInitManager : MonoBehaviour
{
    public string mMapName;

    private NewSceneAsset mAsset;

    public NewSceneAsset mAssetData
    {
        get
        {
            // Cached after the first read, so changing mMapName later does not reload.
            if (mAsset == null)
            {
                TextAsset text = SingletonExtendMono<ResourceManager>.Instance.LoadResources(mMapName, LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
                if (text != null)
                {
                    mAsset = JsonMapper.ToObject<NewSceneAsset>(text.text);
                }
                else
                {
                    mAsset = new NewSceneAsset();
                }
                // Fields absent from the JSON stay null, so they are replaced with empty lists
                // here.
                mAsset._Map = mAsset._Map ?? new List<MapGrid>();
                mAsset._WorldBuilds = mAsset._WorldBuilds ?? new List<NewSceneBuild>();
                mAsset._WorldTowers = mAsset._WorldTowers ?? new List<MapTower>();
            }
            return mAsset;
        }
    }

    /// <summary>Places the map's fixed builds, then calls over(-1).</summary>
    public void LoadStaticMap(Action<int> over)
    {
        StartCoroutine(Place(mAssetData._WorldBuilds, LoadType.Type_Build, over));
    }

    /// <summary>Places the food of the map's grid cells.</summary>
    public void StartLoadMap()
    {
        List<NewSceneBuild> builds = new List<NewSceneBuild>();
        foreach (MapGrid grid in mAssetData._Map)
        {
            // All cells' builds are merged in grid order and placed in one pass.
            builds.AddRange(grid._sceneBuilds);
        }
        StartCoroutine(Place(builds, LoadType.Type_Food, null));
    }

    private IEnumerator Place(List<NewSceneBuild> builds, LoadType type, Action<int> over)
    {
        // Placement begins the frame after the call, never within it.
        yield return null;
        for (int i = 0; i < builds.Count; i++)
        {
            NewSceneBuild b = builds[i];
            GameObject obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(b._prefabName, type, TextData.Asset_Prefab);
            // A prefab that fails to load is skipped and the rest are still placed.
            if (obj != null)
            {
                obj.transform.parent = transform;
                obj.transform.localEulerAngles = b._rotate;
                obj.transform.localScale = b._scale;
                // Position is set in world space after parenting, while rotation and scale are
                // local to this object.
                obj.transform.position = b._pos;
            }
            // True at i = 9, 19, ..., so 25 builds span three frames after the opening wait.
            if (i % 10 == 9)
            {
                yield return null;
            }
        }
        // Runs only after every build has been attempted.
        if (over != null)
        {
            over(-1);
        }
    }
}
