/*
 * Drives one snake's head, body points, name bar and death and birth fades. SetSnakeData must come
 * first: it builds the mesh and adds the head component and its collider, which the other members
 * use. Server updates arrive through SetState, which snaps position and heading; client-moved
 * subclasses call TurnAndMove each frame instead. Both feed the head point into
 * SnakeData.updatePos2, and Update then fades the body in or out and moves the head and name bar
 * to mPos.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// A snake on the map: its head (child 0 of its object), body points, name bar and motion. The
/// head is at mPos (x, z); the heading is mCurAngle degrees, turning toward mEndAngle.
/// </summary>
public class SnakeBase : MonoBehaviour
{
    public Vector3 mPos;
    public SnakeHead mHead;
    public SnakeData mSnakeData;
    public NewSnakeMesh mSnakeMesh;
    public SnakeState mState = SnakeState.Normal;
    public float mMoveSpeed = 60f;
    public float mTurnSpeed = 360f;
    public float mCurAngle;
    public float mEndAngle;
    public float mCurDirX = 1f;
    public float mCurDirY;
    public bool isSpeedUp;
    public bool mDieAnimPlaying;
    public bool mUpdateBorn = true;

    protected FightNameItemProxy mNameUI;
    protected string mWings = string.Empty;
    private float mDieTime;
    private float mBornTime;

    public virtual bool IsSelf
    {
        get { return false; }
    }

    public virtual void SetSnakeData(SnakeData data)
    {
        mSnakeData = data;
        mSnakeMesh = new NewSnakeMesh(this, IsSelf);
        Transform head;
        // Child 0 is the head when the object has children; otherwise the snake's own transform
        // carries the head component.
        if (transform.childCount > 0)
        {
            head = transform.GetChild(0);
        }
        else
        {
            head = transform;
        }
        mHead = head.gameObject.AddComponent<SnakeHead>();
        // The head radius is the configured head size times the skin asset's SnakeZip factor.
        mHead.Init(GameConfig.SnakeHeadR * mSnakeMesh.GetActorAsset().SnakeZip, IsSelf, mSnakeMesh.GetActorAsset());
        mHead.InitCollider(this, ChangeForwardByCollision, ChangeForwardByExit);
        mSnakeMesh.Build(data.nodeList2, data.r);
    }

    public virtual void SetSnakeState(SnakeState state)
    {
        mState = state;
    }

    /// <summary>Places the head at (x, y) heading (dirX, dirY); a new body lies straight behind it.</summary>
    public void InitPosAndDir(float x, float y, float dirX, float dirY)
    {
        mPos.x = x;
        mPos.y = transform.position.y;
        mPos.z = y;
        mCurDirX = dirX;
        mCurDirY = dirY;
        // Atan2 gives -180..180 degrees; adding 360 and taking the remainder maps it into [0,
        // 360), e.g. heading (0, -1) gives -90, then 270.
        mEndAngle = ((float)(System.Math.Atan2(dirY, dirX) * 180.0 / System.Math.PI) + 360f) % 360f;
        mCurAngle = mEndAngle;
        // Only an empty body is filled: clientNum points step back along the heading, e.g. x 5,
        // heading (1, 0) and clientNum 3 give x values 5, 4 and 3.
        if (mSnakeData.nodeList2.Count == 0)
        {
            for (int i = 0; i < mSnakeData.clientNum; i++)
            {
                mSnakeData.nodeList2.Add(new Vector2(x - dirX * i, y - dirY * i));
            }
        }
        PlaceHead();
    }

    /// <summary>The skin's parts; only the wings change the name bar's place.</summary>
    public void SetPart(string wings, string tail, string hat)
    {
        mWings = wings ?? string.Empty;
        if (mNameUI != null)
        {
            mNameUI.SetNamePos(mWings.Length > 0);
        }
    }

    public void SetNameUI(FightNameItemProxy ui, bool showHp)
    {
        mNameUI = ui;
        if (ui == null)
        {
            return;
        }
        ui.SetName(mSnakeData.name);
        ui.SetNamePos(mWings.Length > 0);
        if (showHp)
        {
            ui.SetMaxHp(mSnakeData.hp);
            ui.SetHp(mSnakeData.hp);
        }
    }

    /// <summary>The server's state of this snake: where it is, its length, death and rebirth.</summary>
    public void SetState(PsMapElement e)
    {
        mSnakeData.SetLength(e.length);
        mSnakeData.r = e.r;
        isSpeedUp = e.speedUp;
        // A dead report starts the death fade only once, while the snake is still active; the
        // early return leaves the last position untouched.
        if (e.dead)
        {
            if (mSnakeData.active)
            {
                OnDie();
            }
            return;
        }
        // On rebirth the old body points are cleared, so updatePos2 grows the body again from the
        // new head position.
        if (!mSnakeData.active)
        {
            mSnakeData.active = true;
            mDieAnimPlaying = false;
            mSnakeData.nodeList2.Clear();
            gameObject.SetActive(true);
            if (mNameUI != null)
            {
                mNameUI.OnOpen();
            }
        }
        mPos.x = e.x;
        mPos.z = e.y;
        // Server headings are applied at once with no turning, since both angles are set.
        mEndAngle = e.angle;
        mCurAngle = mEndAngle;
        mSnakeData.updatePos2(e.x, e.y);
    }

    public void UpdateAngle(float angle)
    {
        // Any angle is brought into [0, 360): -450 gives -90 from the remainder, then 270.
        mEndAngle = (angle % 360f + 360f) % 360f;
    }

    public void OnDie()
    {
        mSnakeData.active = false;
        mDieAnimPlaying = true;
        mDieTime = 0;
        if (mNameUI != null)
        {
            mNameUI.OnClose();
        }
        // The death effect is raised at the last head position.
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_DieEffect, mPos);
    }

    /// <summary>The death fade: a second, then the snake's object goes.</summary>
    public void UpdateDie()
    {
        mDieTime += Time.deltaTime;
        // Alpha falls by one per second of fade: 0.25 s after death it is 0.75, and it reaches 0
        // after one second.
        float alpha = Mathf.Max(0f, 1f - mDieTime);
        mSnakeMesh.UpdateAlpha(alpha);
        mHead.SetAlpha(alpha);
        if (alpha <= 0f)
        {
            mDieAnimPlaying = false;
            gameObject.SetActive(false);
        }
    }

    /// <summary>Running into something turns the snake back.</summary>
    public virtual void ChangeForwardByCollision(Collider collision)
    {
        // Reverses the target heading; TurnAndMove then swings the snake round at mTurnSpeed
        // rather than flipping it at once.
        UpdateAngle(mCurAngle + 180f);
    }

    public virtual void ChangeForwardByExit(Collider collision)
    {
    }

    public bool GetActive()
    {
        return mSnakeData != null && mSnakeData.active;
    }

    public PsElementType GetElementType()
    {
        return mSnakeData.elementType;
    }

    public int GetHp()
    {
        return mSnakeData.hp;
    }

    public string GetName()
    {
        return mSnakeData.name;
    }

    public float GetR()
    {
        return mSnakeData.r;
    }

    public PsCampType GetRoleCamp()
    {
        return mSnakeData.camp;
    }

    public string GetRoleID()
    {
        return mSnakeData.playerId;
    }

    public SnakeData GetSnakeData()
    {
        return mSnakeData;
    }

    /// <summary>Turns toward mEndAngle at mTurnSpeed and goes forward at speed; an obstacle turns it back.</summary>
    protected void TurnAndMove(float speed)
    {
        float step = mTurnSpeed * Time.deltaTime;
        // Shortest signed turn in [-180, 180): current 350 and target 10 give 10 - 350 + 180 =
        // -160, wrapped to 200, less 180 gives +20.
        float delta = Mathf.Repeat(mEndAngle - mCurAngle + 180f, 360f) - 180f;
        // When the rest of the turn fits in one frame's step, the heading snaps to the target so
        // it does not overshoot and swing back.
        if (Mathf.Abs(delta) <= step)
        {
            mCurAngle = mEndAngle;
        }
        else
        {
            if (delta < 0)
            {
                step = -step;
            }
            mCurAngle = (mCurAngle + step + 360f) % 360f;
        }
        float rad = CommonUtil.AngleToRad(mCurAngle);
        mCurDirX = Mathf.Cos(rad);
        mCurDirY = Mathf.Sin(rad);
        float x = mPos.x + mCurDirX * speed * Time.deltaTime;
        float z = mPos.z + mCurDirY * speed * Time.deltaTime;
        // The collision test uses the next position and the snake's radius; on a hit the heading
        // is reversed and the position stays put this frame.
        if (Singleton<BattleCollisionManager>.Instance.IsCollide(x, z, mSnakeData.r))
        {
            ChangeForwardByCollision(null);
            return;
        }
        mPos.x = x;
        mPos.z = z;
        // Passes the new head point to the body list, which inserts a point once the head is a
        // unit from the last one and trims to clientNum.
        mSnakeData.updatePos2(x, z);
    }

    protected void PlaceHead()
    {
        if (mHead != null)
        {
            // Only x and z follow mPos, so the head keeps its own height.
            Vector3 p = mHead.transform.position;
            p.x = mPos.x;
            p.z = mPos.z;
            mHead.transform.position = p;
        }
        if (mNameUI != null && mNameUI.mView != null)
        {
            mNameUI.mView.gameObject.transform.position = mPos;
        }
    }

    protected virtual void Update()
    {
        // While the death fade runs the birth fade and head placement are skipped.
        if (mDieAnimPlaying && !GetActive())
        {
            UpdateDie();
            return;
        }
        if (mUpdateBorn && mSnakeMesh != null)
        {
            // A new snake fades in over half a second.
            mBornTime += Time.deltaTime;
            // Alpha is twice the elapsed time, clamped to 1: 0.25 s gives 0.5; once 0.5 s has
            // passed mUpdateBorn turns false and the fade stops.
            mSnakeMesh.UpdateAlpha(Mathf.Clamp01(mBornTime * 2f));
            mUpdateBorn = mBornTime < 0.5f;
        }
        PlaceHead();
    }
}
