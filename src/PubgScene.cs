/*
 * Drives the PUBG safe circle. On entry it subscribes to three events: SetMapMat supplies the
 * minimap material, InitSphere sets the current and target circles from the join message, and
 * SphereMove starts a move. The last two register UpdateSphere as a time event, which lerps the
 * circle into the ground and minimap shaders and sprites, then snaps to the target, promotes the
 * queued circle and unregisters itself.
 */
using UnityEngine;
using FrameBase;

public class PubgScene : FightSceneBase
{
    /// <summary>
    /// Per-renderer materials whose _Origin and _Origin2 vectors hold the current and target circle
    /// as (x, y, radius).
    /// </summary>
    Material mGroundMat = null;
    Material mMapMat = null;

    /// <summary>
    /// Circles in map units: Cur is drawn now, Start is where the move began, To is the target
    /// shown as the inner circle, Next is queued after To is reached.
    /// </summary>
    Vector2 mCurPos = Vector2.zero;
    Vector2 mStartPos = Vector2.zero;
    Vector2 mToPos = Vector2.zero;
    Vector2 mNextPos = Vector2.zero;

    UISprite mMiniShpereOuter = null;
    UISprite mMiniShpereInner = null;

    float mWaitingTime = 0;
    float mNextR = 0;
    float mCurR = 0;
    float mStartR = 0;
    float mToR = 0;
    int mMoveType = 0;
    /// <summary>
    /// mCurTime is seconds since the move began, and mCurTime / mAllTime is the lerp fraction.
    /// </summary>
    float mCurTime = 0;
    float mAllTime = 0;

    Transform mMiniParent = null;

    public PubgScene()
        : base()
    {

    }

    public override void OnEnterScene(object info)
    {

        _SceneType = Protocol.PsRoomType.PUBG;
        Singleton<SceneBulletManger>.Instance.InitEventListener();

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_InitPubgSphere, InitSphere);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_PubgSphereMove, SphereMove);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetMapMat, SetMapMat);

        SingletonExtendMono<UIManager>.Instance.ClearAll(true);


        base.OnEnterScene(info);

        TextAsset text = SingletonExtendMono<ResourceManager>.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.PubgMapCollider], LoadType.Type_Datas, TextData.Asset_Txt) as TextAsset;
        if (text != null)
            Singleton<BattleCollisionManager>.Instance.InitData(text.ToString());

        Singleton<LoadingManger>.Instance.StartLoading(Protocol.PsRoomType.PUBG, mSceneManager);
    }

    /// <summary>
    /// Must run before InitSphere, which writes to mMapMat; Unity's material property returns a
    /// per-renderer copy, leaving the shared asset unchanged.
    /// </summary>
    protected void SetMapMat(object obj)
    {
        MeshRenderer meshRenderer = obj as MeshRenderer;
        mMiniParent = meshRenderer.gameObject.transform.parent;
        mMapMat = meshRenderer.material;
    }

    protected void UpdateSphere()
    {
        // Once the fight is over, the circle freezes but the event stays registered.
        if (Singleton<SceneData>.Instance.GetFightOver())
            return;
        mCurTime += Time.deltaTime;
        // Mode 0 shrinks the radius in place until the target reaches the current edge, then keeps
        // that radius as the start and moves in mode 1 on the same fraction.
        if (mMoveType == 0)
        {
            mCurR = Mathf.Lerp(mStartR, mToR, mCurTime / mAllTime);
            if (isIntersect(mCurPos, mCurR, mToPos, mToR))
            {
                mStartR = mCurR;
                mMoveType = 1;
            }
            else
            {
                mMoveType = 0;
            }
        }
        else if (mMoveType == 1)
        {
            mCurPos = Vector2.Lerp(mStartPos, mToPos, mCurTime / mAllTime);
            mCurR = Mathf.Lerp(mStartR, mToR, mCurTime / mAllTime);
        }
        Vector4 param = CommonUtil.V4Zero;
        param.x = mCurPos.x;
        param.y = mCurPos.y;
        param.z = mCurR;
        mGroundMat.SetVector("_Origin", param);

        // The minimap gets the same circle scaled by MINITOMAP; the sprite is shifted down 266
        // units and sized to the diameter truncated to an int.
        mMapMat.SetVector("_Origin", param * MiniMapProxy.MINITOMAP);
        Vector3 v = mMiniShpereOuter.transform.localPosition;
        v.x = param.x * MiniMapProxy.MINITOMAP;
        v.y = param.y * MiniMapProxy.MINITOMAP - 266f;
        mMiniShpereOuter.transform.localPosition = v;
        mMiniShpereOuter.width = mMiniShpereOuter.height = (int)(param.z * 2 * MiniMapProxy.MINITOMAP);




        if (mCurTime > mAllTime)
        {
            mCurPos = mToPos;
            mCurR = mToR;

            mToPos = mNextPos;
            // A zero radius at the same spot is the final collapse: target radius 0, with _Origin
            // set to the map centre at radius 1 (a _MaxLength of 101 gives 50).
            if (mNextR == 0 && mNextPos == mCurPos)
            {
                mToR = 0;
                param.y = param.x = mNewSceneAsset._MaxLength / 2;
                param.z = 1;
                mGroundMat.SetVector("_Origin", param);
                mMapMat.SetVector("_Origin", param * MiniMapProxy.MINITOMAP);
            }
            else
            {
                // A zero radius elsewhere is raised to 1.
                if (mNextR == 0)
                {
                    mToR = 1;
                }
                else
                {
                    mToR = mNextR;
                }
            }





            param.x = mToPos.x;
            param.y = mToPos.y;
            param.z = mToR;
            mGroundMat.SetVector("_Origin2", param);
            mMapMat.SetVector("_Origin2", param * MiniMapProxy.MINITOMAP);

            v = mMiniShpereInner.transform.localPosition;
            v.x = param.x * MiniMapProxy.MINITOMAP;
            v.y = param.y * MiniMapProxy.MINITOMAP - 266f;
            mMiniShpereInner.transform.localPosition = v;
            mMiniShpereInner.width = mMiniShpereInner.height = (int)(param.z * 2 * MiniMapProxy.MINITOMAP);


            // The move is done, so updates stop and the UI counts down mWaitingTime.
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateSphere);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetUITime, mWaitingTime);
        }
    }

    protected void InitSphere(object obj)
    {
        Protocol.GcPubgJoin msg = obj as Protocol.GcPubgJoin;

        GameObject ground = GameObject.FindGameObjectWithTag("PubgGround");
        if (ground != null)
        {
            mGroundMat = ground.GetComponent<MeshRenderer>().material;
        }


        UIInfo uif = SingletonExtendMono<UIManager>.Instance.GetUI(UI_SkinID.UI_FightEat);
        FightEatProxy fightEatProxy = uif.m_ViewBaseProxy as FightEatProxy;
        mMiniShpereInner = fightEatProxy.GetInner();
        mMiniShpereOuter = fightEatProxy.GetOuter();


        Vector4 param = CommonUtil.V4Zero;
        mStartPos.x = mCurPos.x = param.x = msg.x;
        mStartPos.y = mCurPos.y = param.y = msg.y;
        mCurR = mStartR = param.z = msg.r;
        Debug.Log(mStartPos + "         " + mCurR);
        mGroundMat.SetVector("_Origin", param);
        mMapMat.SetVector("_Origin", param * MiniMapProxy.MINITOMAP);
        Vector3 v = mMiniShpereOuter.transform.localPosition;
        v.x = param.x * MiniMapProxy.MINITOMAP;
        v.y = param.y * MiniMapProxy.MINITOMAP - 266f;
        mMiniShpereOuter.transform.localPosition = v;
        mMiniShpereOuter.width = mMiniShpereOuter.height = (int)(param.z * 2 * MiniMapProxy.MINITOMAP);

        param = CommonUtil.V4Zero;
        mToPos.x = param.x = msg.newX;
        mToPos.y = param.y = msg.newY;
        mToR = param.z = msg.newR;
        Debug.Log(mToPos + "         " + mToR);
        mGroundMat.SetVector("_Origin2", param);
        mMapMat.SetVector("_Origin2", param * MiniMapProxy.MINITOMAP);
        v = mMiniShpereInner.transform.localPosition;
        v.x = param.x * MiniMapProxy.MINITOMAP;
        v.y = param.y * MiniMapProxy.MINITOMAP - 266f;
        mMiniShpereInner.transform.localPosition = v;
        mMiniShpereInner.width = mMiniShpereInner.height = (int)(param.z * 2 * MiniMapProxy.MINITOMAP);
        // Already moving at join: milliseconds are scaled to seconds (15000 gives 15), and the
        // next circle keeps the target centre with radius msg.nextR.
        if (msg.isMove)
        {
            mCurTime = 0;
            mAllTime = msg.time * 0.001f;
            mMoveType = 1;
            mNextPos.x = msg.newX;
            mNextPos.y = msg.newY;
            mNextR = msg.nextR;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetUIMove, mAllTime);
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1f, UpdateSphere, 0f, false, false);
        }
        else
        {
            // Otherwise the countdown is msg.time minus GameManager.mNowTime in seconds; 30000
            // minus 25000 gives 5.
            float time = (msg.time - GameManager.mNowTime) * 0.001f;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetUITime, time);
        }

    }

    /// <summary>
    /// True when centre distance plus inner radius reaches the outer radius: outer (0,0) r 10 with
    /// inner (6,0) r 5 gives 11 ≥ 10, true; inner at (3,0) gives 8, false.
    /// </summary>
    public bool isIntersect(Vector2 p_outer, float r_outer, Vector2 p_inner, float r_inner)
    {
        float sqrt = Mathf.Sqrt((p_outer.x - p_inner.x) * (p_outer.x - p_inner.x) + (p_outer.y - p_inner.y) * (p_outer.y - p_inner.y));
        if (sqrt + r_inner >= r_outer)
        {
            return true;
        }
        return false;
    }



    protected void SphereMove(object obj)
    {
        Protocol.GcCircleMove msg = obj as Protocol.GcCircleMove;

        // The move starts from the drawn circle toward the existing target, which this message
        // leaves unchanged; its circle is queued as the next target, and stopTime is sent to the
        // UI when the move ends.
        mStartPos = mCurPos;
        mStartR = mCurR;
        mNextPos.x = msg.x;
        mNextPos.y = msg.y;
        mNextR = msg.r;
        mCurTime = 0;
        mAllTime = msg.time;
        mWaitingTime = msg.stopTime;
        mMoveType = 1;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetUIMove, mAllTime);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1f, UpdateSphere, 0f, false, false);
    }

    public override void OnExitScene()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_InitPubgSphere);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_PubgSphereMove);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SetMapMat);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateSphere);
        Singleton<SceneBulletManger>.Instance.Clear();
        _LoadingOver = false;

        base.OnExitScene();
    }

    public override void ClearSceneUIData()
    {

    }
}
