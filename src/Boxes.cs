using UnityEngine;

/// <summary>A box moving across the fight map; its name bar moves it each frame.</summary>
public class Boxes : MonoBehaviour
{
    public Vector3 mDirection = Vector3.right;
    public float mSpeed;

    public void UpdatePos()
    {
        transform.localPosition += mDirection * mSpeed * Time.deltaTime;
    }

    public void UpdateSpeed(float speed)
    {
        mSpeed = speed;
    }
}
