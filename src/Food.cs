using FrameBase;
using UnityEngine;

/// <summary>A piece of food on the tutorial's map, for its snake to eat (SceneFoodManager.Eat).</summary>
public class Food : MonoBehaviour
{
    public void Init(SnakeBase snake)
    {
        Singleton<SceneFoodManager>.Instance.Add(this);
    }
}
