/*
 * Serializable map layout data: a list of grid cells, each listing prefab placements with
 * position, rotation, scale and lightmap values, plus world-level builds and towers that nest
 * their own placements.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;

[System.Serializable]
public class NewSceneAsset : ScriptableObject
{
    public List<MapGrid> _Map;
    public List<NewSceneBuild> _WorldBuilds;
    /// <summary>
    /// PubgScene halves this value with integer division to find the map centre.
    /// </summary>
    public int _MaxLength;
    public int _Grid;
    public List<MapTower> _WorldTowers;
}

[System.Serializable]
public class MapTower
{
    public string _prefabName;
    public List<NewSceneBuild> _sceneBuilds;
    public Vector3 _pos;
    public Vector3 _rotate;
    public Vector3 _scale;
    public int _locPosType = -1;
}

[System.Serializable]
public class MapGrid
{
    public List<NewSceneBuild> _sceneBuilds;
}

[System.Serializable]
public class NewSceneBuild
{
    public string _prefabName;
    public Vector3 _pos;
    public Vector3 _rotate;
    public Vector3 _scale;
    public int _lightmapIndex;
    public Vector4 _lightmapScaleOffset;
}
