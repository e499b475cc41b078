using UnityEngine;

/// <summary>Keeps the scene camera over a snake's head.</summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow _Instance;

    /// <summary>How far behind the head the camera stays (on z).</summary>
    public float mBack = 175f;

    private SnakeBase mSnake;
    private bool mFollow;

    private void Awake()
    {
        _Instance = this;
    }

    public void SetSnakePos(SnakeBase snake, bool follow)
    {
        mSnake = snake;
        mFollow = follow && snake != null;
    }

    private void LateUpdate()
    {
        if (!mFollow || mSnake == null)
        {
            return;
        }
        Vector3 pos = transform.position;
        pos.x = mSnake.mPos.x;
        pos.z = mSnake.mPos.z - mBack;
        transform.position = pos;
    }

    private void OnDestroy()
    {
        if (_Instance == this)
        {
            _Instance = null;
        }
    }
}
