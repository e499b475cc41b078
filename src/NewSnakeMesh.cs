using System.Collections.Generic;
using UnityEngine;

/// <summary>A snake's body: keeps its points, radius and alpha; draws nothing.</summary>
public class NewSnakeMesh
{
    public List<Vector2> mPoints = new List<Vector2>();
    public float mR;
    public float mAlpha = 1f;

    private ActorAsset mAsset = new ActorAsset();

    public NewSnakeMesh(SnakeBase snake, bool self)
    {
    }

    public ActorAsset GetActorAsset()
    {
        return mAsset;
    }

    /// <summary>Takes the body's point list itself, so later head moves show in it.</summary>
    public void Build(List<Vector2> points, float r)
    {
        mPoints = points;
        mR = r;
    }

    public void UpdateAlpha(float alpha)
    {
        mAlpha = alpha;
    }
}
