using FrameBase;
using UnityEngine;

/// <summary>The player's snake in the tutorial: steered by the joystick and moved on the client.</summary>
public class SnakeGuide : SnakeBase
{
    private JoyStickContol mJoyStick;

    public override bool IsSelf
    {
        get { return true; }
    }

    public void SetJoyStick(JoyStickContol joyStick)
    {
        mJoyStick = joyStick;
    }

    /// <summary>Nothing harms the snake for time seconds; nothing in the guide asks, so it is not kept.</summary>
    public void SetWuDi(float time)
    {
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
        if (mSnakeData == null || !mSnakeData.active)
        {
            if (mDieAnimPlaying)
            {
                UpdateDie();
            }
            return;
        }
        if (mState != SnakeState.Idle)
        {
            if (mJoyStick != null && mJoyStick.mHaveDir)
            {
                UpdateAngle(mJoyStick.mAngle);
            }
            if (isSpeedUp)
            {
                TurnAndMove(mMoveSpeed * 2f);
            }
            else
            {
                TurnAndMove(mMoveSpeed);
            }
            Singleton<SceneFoodManager>.Instance.Eat(this);
        }
        base.Update();
    }
}
