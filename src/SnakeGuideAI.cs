/*
 * Drives a scripted snake in the guide scene: ChangeDir aims it at a target, and each Update eases
 * the turn over 0.1 seconds, moves it on the x-z plane and checks arrival. Arrival is when the x
 * offset to the target changes sign against the offset recorded by ChangeDir. Depending on the
 * MatchGuide step, arrival advances the guide, idles the snake or calls mEvent.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using DG.Tweening;

/// <summary>
/// 引导场景AI类
/// </summary>
public class SnakeGuideAI : SnakeBase {
    /// <summary>
    /// 碰撞引用
    /// </summary>
    private SnakeCollider mSnakeCollider;

    /// <summary>
    /// 到达目标点处理
    /// </summary>
    public ArrivateTarget mEvent;


    /// <summary>
    /// 路径索引
    /// </summary>
    public int mPathIndex = -1;

    private Vector3 mTargetPos;
    private Vector3 mStartPos;
    /// <summary>
    /// Offset from start to target at the last ChangeDir; its x sign is the reference for the
    /// arrival test.
    /// </summary>
    private Vector3 disPos;

    public override void SetSnakeData(SnakeData gSnake) {
        mSnakeData = gSnake;
        // SnakeHead goes on the transform's first child, with its radius scaled by the actor
        // asset's SnakeZip.
        mSnakeMesh = new NewSnakeMesh(this, true);
        GameObject headObj = new GameObject();
        headObj.transform.parent = transform;
        mHead = transform.GetChild(0).gameObject.AddComponent<SnakeHead>();
        mHead.Init(GameConfig.SnakeHeadR * mSnakeMesh.GetActorAsset().SnakeZip, IsSelf, mSnakeMesh.GetActorAsset());
        mHead.InitCollider(this, ChangeForwardByCollision, ChangeForwardByExit);
    }

    public void SetColliderPos(Vector2 pos) {
        var headPos = mHead.transform.position;
        headPos.x = pos.x;
        // The 2D y coordinate maps to world z; world y is kept.
        headPos.z = pos.y;
        mHead.transform.position = headPos;
        mPos = headPos;
        mHead.tag = "Guide";
    }

    public override void SetSnakeState(SnakeState state) {
        mState = state;
        if (mHead != null && state == SnakeState.Normal) {
            mHead.SetAlpha(1);
        }
        // In the time-limit guide the head and body are made opaque whatever the state.
        if (mHead != null && GuideProxy.Instance.GetCurGuideType() == GuideType.TimeLimitGuide) {
            mHead.SetAlpha(1);
            mSnakeMesh.UpdateAlpha(1);
        }
    }

    public void BuildInit(List<Vector2> nodelist, float r) {
        mSnakeMesh.Build(nodelist, r);
        mUpdateBorn = false;
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public void ToDie() {
        OnDie();
        if (GuideProxy.Instance.GuideCheckStep(GuideType.TimeLimitGuide, 6)) {
            GuideProxy.Instance.NextStep();
        }
    }

    protected override void Update() {
        if (!mSnakeData.active) {
            if (mDieAnimPlaying) UpdateDie();
            return;
        }
        if (mState == SnakeState.Idle) {
            return;
        }
        base.Update();

        // A turn is in progress while DeltaTime has not reached LertTime.
        if (LertTime > DeltaTime) {
            DeltaTime += Time.deltaTime;
            mCurAngle = Mathf.LerpAngle(AngleStart, mEndAngle, DeltaTime / LertTime);
            if (DeltaTime >= LertTime) {
                // Snaps into 0 to 360 at the end, e.g. an end angle of -90 gives 630 % 360 = 270.
                mCurAngle = (mEndAngle + 720) % 360;
            }
            var rad = CommonUtil.AngleToRad(mCurAngle);
            mCurDirX = Mathf.Cos(rad);
            mCurDirY = Mathf.Sin(rad);
        }

        mPos.x += Time.deltaTime * (mCurDirX) * mMoveSpeed;
        mPos.z += Time.deltaTime * (mCurDirY) * mMoveSpeed;
        mSnakeData.updatePos2(mPos.x, mPos.z);

        // E.g. from x 0 toward x 10, disPos.x is 10; once mPos.x passes 10, _distPos.x turns
        // negative and arrival fires. With disPos.x of 0 it never fires.
        Vector3 _distPos = mTargetPos - mPos;
        if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 13)) {
            if ((disPos.x > 0 && _distPos.x < 0) || (disPos.x < 0 && _distPos.x > 0)) {
                GuideProxy.Instance.NextStep();
            }
        } else if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 17)) {
            if ((disPos.x > 0 && _distPos.x < 0) || (disPos.x < 0 && _distPos.x > 0)) {
                mState = SnakeState.Idle;
                GuideProxy.Instance.NextStep();
            }
        }else if (GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide , 14)) {
            if ((disPos.x > 0 && _distPos.x < 0) || (disPos.x < 0 && _distPos.x > 0)) {
                mState = SnakeState.Idle;
                GuideProxy.Instance.NextStep();
            }
        } else if ((disPos.x > 0 && _distPos.x < 0) || (disPos.x < 0 && _distPos.x > 0)) {
            if (mEvent != null) mEvent();
            else mState = SnakeState.Idle;
        }
    }

    public void SetBullet(float deltaTime) {
        GuideScene.Instance.SendBullet();
    }

    public void ChangeDir(Vector3 targetPos) {
        mStartPos = mPos;
        Vector3 dist = targetPos;
        disPos = dist - mPos;
        Vector3 dir = disPos.normalized;
        mTargetPos = targetPos;
        // Vector3.Angle gives 0 to 180, so negative z flips it, e.g. (0,0,-5) gives 90 then 270,
        // which Update's cos and sin turn back into -z.
        float angle = Vector3.Angle(disPos, Vector3.right);
        if (dir.z < 0) {
            angle = 360f - angle;
        }
        AngleStart = mCurAngle;
        if (mEndAngle != angle) {
            UpdateAngle(angle);
        }
        LertTime = 0.1f;
        DeltaTime = 0;
    }

    /// <summary>
    /// Arrival callback, reached only when no guide step claims the arrival.
    /// </summary>
    public delegate void ArrivateTarget();
    private float AngleStart;
    private float LertTime;
    private float DeltaTime;
}
