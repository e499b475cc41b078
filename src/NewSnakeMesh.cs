using System.Collections.Generic;
using UnityEngine;

/// <summary>A snake's body: draws nothing, so it keeps none of its points, radius or alpha.</summary>
public class NewSnakeMesh
{
    private ActorAsset mAsset = new ActorAsset();

    public NewSnakeMesh(SnakeBase snake, bool self)
    {
    }

    public ActorAsset GetActorAsset()
    {
        return mAsset;
    }

    public void Build(List<Vector2> points, float r)
    {
    }

    public void UpdateAlpha(float alpha)
    {
    }
}
