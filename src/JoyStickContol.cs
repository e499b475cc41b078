using UnityEngine;

/// <summary>
/// The joystick's ball: a drag from its centre (NGUI's OnPress and OnDrag) sets the heading
/// mAngle, in degrees on the map, which stays after the ball is let go.
/// </summary>
public class JoyStickContol : MonoBehaviour
{
    public bool mHaveDir;
    public float mAngle;
    /// <summary>How far the ball goes from the centre.</summary>
    public float mRadius = 80f;

    private JoyStickView mView;
    private Vector2 mDrag;
    private bool mGuide;

    public void OnInitContoll(JoyStickView view)
    {
        mView = view;
    }

    /// <summary>In the tutorial a move also tells the guide.</summary>
    public void SetGuide()
    {
        mGuide = true;
    }

    public void OnPress(bool pressed)
    {
        mDrag = Vector2.zero;
        if (!pressed)
        {
            transform.localPosition = Vector3.zero;
        }
    }

    public void OnDrag(Vector2 delta)
    {
        mDrag += delta;
        if (mDrag.magnitude < 1f)
        {
            return;
        }
        mAngle = ((float)(System.Math.Atan2(mDrag.y, mDrag.x) * 180.0 / System.Math.PI) + 360f) % 360f;
        mHaveDir = true;
        Vector2 ball;
        if (mDrag.magnitude > mRadius)
        {
            ball = mDrag * (mRadius / mDrag.magnitude);
        }
        else
        {
            ball = mDrag;
        }
        transform.localPosition = new Vector3(ball.x, ball.y, 0);
        if (mView != null && mView._arrow != null)
        {
            mView._arrow.transform.localEulerAngles = new Vector3(0, 0, mAngle);
        }
        if (mGuide && GuideProxy.Instance != null)
        {
            GuideProxy.Instance.GuideMove();
        }
    }
}
