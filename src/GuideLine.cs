/*
 * Each frame after movement, stretches and turns this object so it spans from the source snake's
 * position to the target snake or to the fixed point, flat on the ground plane.
 */
using UnityEngine;

/// <summary>The tutorial's line from the player's head to a snake or a point it should go to.</summary>
public class GuideLine : MonoBehaviour
{
    private SnakeBase mFrom;
    private SnakeBase mToSnake;
    private Vector3 mTo;

    public void SetSnake(SnakeBase from, SnakeBase to)
    {
        mFrom = from;
        mToSnake = to;
    }

    public void SetSnake(SnakeBase from, Vector3 to)
    {
        mFrom = from;
        mToSnake = null;
        mTo = to;
    }

    public void Clear()
    {
        mFrom = null;
        mToSnake = null;
    }

    private void LateUpdate()
    {
        if (mFrom == null)
        {
            return;
        }
        Vector3 to;
        if (mToSnake != null)
        {
            to = mToSnake.mPos;
        }
        else
        {
            to = mTo;
        }
        Vector3 d = to - mFrom.mPos;
        // The height difference is dropped so the line stays flat.
        d.y = 0;
        transform.position = mFrom.mPos + d * 0.5f;
        // Atan2 gives the heading in the x-z plane, negated because a positive Unity y rotation
        // turns +x toward -z. For example, d along +z gives -90°, which points local x to +z.
        transform.localEulerAngles = new Vector3(0, -(float)(System.Math.Atan2(d.z, d.x) * 180.0 / System.Math.PI), 0);
        // Placed at the midpoint and scaled so that one unit along local x spans the whole
        // distance.
        transform.localScale = new Vector3(d.magnitude, 1, 1);
    }
}
