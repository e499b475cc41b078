/*
 * Drives the last-snake-standing fight's screen. OnInit builds the mini map and the health bar
 * root when their parts exist, listens for the circle's wait and move times, and hands the map to
 * the scene through Action_SetMapMat. It also wires the speed button and registers for messages
 * 1135 and 1136, which it passes on as scene events. Each frame, UpdateFrame runs down the circle
 * countdown and shows the living count and the player's length. OnDestroy removes the handlers,
 * the listeners and the mini map.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// The last-snake-standing fight's screen: the circle on the mini map, its countdown, the living
/// count and the player's length; passes the server's circle messages to the scene.
/// </summary>
public class FightEatProxy : BaseViewProxy, IMessageHandler
{
    private const int GC_PUBG_JOIN = 1135;
    private const int GC_CIRCLE_MOVE = 1136;

    private FightEatView mFightEatView;
    private MiniMapProxy mMiniMap;
    private float mLeft;
    private string mLeftText;

    public override void OnInit(GameObject obj)
    {
        mView = new FightEatView(obj);
        mFightEatView = mView as FightEatView;
        if (mFightEatView._mapPanel != null)
        {
            mMiniMap = new MiniMapProxy();
            mMiniMap.OnInit(mFightEatView._mapPanel);
        }
        if (mFightEatView._hudPanel != null && mFightEatView._killnum != null)
        {
            Singleton<HpHudManager>.Instance.SetRoot(mFightEatView._hudPanel.transform, mFightEatView._killnum);
        }
        EventManager em = Singleton<EventManager>.Instance;
        em.AddEventListener(GameEventDefine.Action_SetUITime, SetWaitTime);
        em.AddEventListener(GameEventDefine.Action_SetUIMove, SetMoveTime);
        em.DispachEvent(GameEventDefine.Action_SetMapMat, mFightEatView._map);
        if (mFightEatView._speed != null)
        {
            UIEventListener.Get(mFightEatView._speed.gameObject).onPress += OnPressSpeed;
        }
        RegistMessageHandler();
        mView.SetUpdateDelegate(UpdateFrame);
        OnOpen();
    }

    public UISprite GetInner()
    {
        return mFightEatView._miniMapInner;
    }

    public UISprite GetOuter()
    {
        return mFightEatView._miniMapOutter;
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(GC_PUBG_JOIN, this);
        CommunicationCenter.Instance.RegistMessageHandler(GC_CIRCLE_MOVE, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(GC_PUBG_JOIN, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(GC_CIRCLE_MOVE, this);
    }

    /// <summary>
    /// Only the two registered ids arrive here, so any id other than 1135 is treated as a circle
    /// move.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        int e;
        if (id == GC_PUBG_JOIN)
        {
            e = GameEventDefine.Action_InitPubgSphere;
        }
        else
        {
            e = GameEventDefine.Action_PubgSphereMove;
        }
        Singleton<EventManager>.Instance.DispachEvent(e, message);
    }

    private void OnPressSpeed(GameObject go, bool pressed)
    {
        // Pressing turns the speed-up on and releasing turns it off.
        Singleton<SceneSnakeManager>.Instance.SendSpeedUp(pressed);
    }

    private void SetWaitTime(object obj)
    {
        // The event's value must be a boxed float, or the cast throws. The wait and move texts
        // share one countdown, so the later event replaces the earlier one.
        mLeft = (float)obj;
        mLeftText = "安全区将在{0}秒后缩小";
    }

    private void SetMoveTime(object obj)
    {
        mLeft = (float)obj;
        mLeftText = "安全区缩小中 {0}";
    }

    private void UpdateFrame()
    {
        if (mLeft > 0)
        {
            mLeft -= Time.deltaTime;
            // Seconds are rounded up and held at zero, e.g. 2.3 left shows 3 and -0.01 shows 0;
            // once mLeft is at or below zero, the text keeps its last value.
            mFightEatView._topdes.text = string.Format(mLeftText, Mathf.CeilToInt(Mathf.Max(mLeft, 0)));
        }
        SceneSnakeManager snakes = Singleton<SceneSnakeManager>.Instance;
        mFightEatView._live.text = snakes.GetLiveCount().ToString();
        SnakeData self = snakes.GetSelfSnakeData();
        if (self != null)
        {
            // The length shown is the player's snake's hp value.
            mFightEatView._Length.text = self.hp.ToString();
        }
    }

    public override void OnDestroy()
    {
        UnRegistMessageHandler();
        EventManager em = Singleton<EventManager>.Instance;
        em.RemoveEventListener(GameEventDefine.Action_SetUITime, SetWaitTime);
        em.RemoveEventListener(GameEventDefine.Action_SetUIMove, SetMoveTime);
        if (mMiniMap != null)
        {
            mMiniMap.OnDestroy();
        }
        base.OnDestroy();
        mFightEatView = null;
    }
}
