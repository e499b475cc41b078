/*
 * Serializable combined-mesh scene data: groups of named pieces with raw vertices, UVs and
 * triangle indices, separate grass pieces, material names to load, and integer part and map length
 * fields.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class SceneAsset : ScriptableObject
{
    public List<SceneGameObject> _sceneCombinData;
    public List<SelfGameObject> _grassCombinData;
    public string[] _needLoadMaterial;
    public int _part;
    public int _MapLength;
}

[System.Serializable]
public class SceneGameObject
{
    public List<SelfGameObject> _selfList;
    public int _id;
}

[System.Serializable]
public class SelfGameObject
{
    public Vector3[] _vertices;
    public Vector2[] _uvs;
    public int[] _triangles;
    public string _name;
    public int _id;
}
