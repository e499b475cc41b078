using UnityEngine;

/// <summary>A snake's head object: its size, its trigger and its alpha.</summary>
public class SnakeHead : MonoBehaviour
{
    public float mAlpha = 1f;

    /// <summary>r: the head's extra radius; self: whether it is the player's.</summary>
    public void Init(float r, bool self, ActorAsset asset)
    {
        transform.localScale = Vector3.one * asset.SnakeZip;
    }

    public void InitCollider(SnakeBase snake, OnTrigger enter, OnTrigger exit)
    {
        gameObject.AddComponent<SnakeCollider>().SetSnakeData(snake, enter, exit);
    }

    public void SetAlpha(float alpha)
    {
        mAlpha = alpha;
    }
}
