/*
 * Sends the joystick's heading for the player's fight snake to the server, whose replies move the
 * snake through the base class. The rounded angle is sent only when it differs from the last sent
 * one. Base Update then places the head, and the buff effect is moved onto the head position
 * afterwards.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// The player's snake in a fight: the joystick's heading and speed-up go to the server, which
/// moves it (SnakeBase.SetState).
/// </summary>
public class SnakeSelf : SnakeBase
{
    public EffectControl BuffEffect;

    private JoyStickContol mJoyStick;
    private int mSentAngle = -1;

    public override bool IsSelf
    {
        get { return true; }
    }

    public void SetJoyStick(JoyStickContol joyStick)
    {
        mJoyStick = joyStick;
    }

    public void UpdateCamera()
    {
        Camera cam = Singleton<CamerManager>.Instance.SceneCamera;
        CameraFollow follow = cam.GetComponent<CameraFollow>();
        if (follow == null)
        {
            follow = cam.gameObject.AddComponent<CameraFollow>();
        }
        follow.SetSnakePos(this, true);
    }

    protected override void Update()
    {
        if (GetActive() && mJoyStick != null && mJoyStick.mHaveDir)
        {
            // Rounding and the remainder give whole degrees, e.g. 359.6 rounds to 360 and becomes
            // 0, so small joystick jitter sends nothing new.
            int angle = Mathf.RoundToInt(mJoyStick.mAngle) % 360;
            if (angle != mSentAngle)
            {
                mSentAngle = angle;
                Singleton<SceneSnakeManager>.Instance.SendMove(angle);
            }
        }
        base.Update();
        if (BuffEffect != null)
        {
            // Runs after base.Update so the effect follows the head position for this frame.
            BuffEffect.transform.position = mPos;
        }
    }
}
