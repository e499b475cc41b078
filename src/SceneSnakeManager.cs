using System.Collections.Generic;
using Communication;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// The fight's snakes, made and moved from the server's state (GcMapElementStateUpdate), and the
/// player's moves sent back (CgMapElementMove, CgMapElementSpeedup).
/// </summary>
public class SceneSnakeManager : Singleton<SceneSnakeManager>, IMessageHandler
{
    /// <summary>
    /// Message id of the server's state update for map elements.
    /// </summary>
    private const int GC_MAP_ELEMENT_STATE_UPDATE = 1207;

    /// <summary>
    /// Snakes by the server's elementId.
    /// </summary>
    private Dictionary<int, SnakeBase> mSnakes = new Dictionary<int, SnakeBase>();
    private SnakeSelf mSelf;
    private JoyStickContol mJoyStick;
    /// <summary>Whether the fight talks on the fight server's socket (else the room's).</summary>
    public bool mFightSocket;

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(GC_MAP_ELEMENT_STATE_UPDATE, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(GC_MAP_ELEMENT_STATE_UPDATE, this);
    }

    /// <summary>
    /// Updates are dropped once the fight is over. An element with no entry, or whose object was
    /// destroyed, is created first and then given its state. The whole message is then passed on to
    /// LoadingManger.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        GcMapElementStateUpdate msg = message as GcMapElementStateUpdate;
        if (msg == null || Singleton<SceneData>.Instance.GetFightOver())
        {
            return;
        }
        foreach (PsMapElement e in msg.elements)
        {
            SnakeBase snake;
            if (!mSnakes.TryGetValue(e.elementId, out snake) || snake == null)
            {
                snake = CreateSnake(e);
            }
            snake.SetState(e);
        }
        Singleton<LoadingManger>.Instance.UpdateBuilds(msg);
    }

    private SnakeBase CreateSnake(PsMapElement e)
    {
        // When no snake prefab loads, an empty object with a child named "Head" is used instead.
        GameObject obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiateSnake(e.skinId, e.skinId + "_Snake", TextData.Asset_Prefab);
        if (obj == null)
        {
            obj = new GameObject();
            new GameObject("Head").transform.parent = obj.transform;
        }
        obj.name = e.elementId.ToString();
        bool self = e.roleId == Singleton<PlayerInfoManager>.Instance.RoleId;
        SnakeBase snake;
        if (self)
        {
            snake = obj.AddComponent<SnakeSelf>();
        }
        else
        {
            snake = obj.AddComponent<SnakeBase>();
        }
        SnakeData data = new SnakeData(e.skinId, e.r, e.length, !e.dead);
        data.elementType = e.type;
        data.playerId = e.roleId;
        data.name = e.name;
        data.camp = e.camp;
        snake.SetSnakeData(data);
        // The angle is turned into a unit direction. For example, an angle of 90 gives (cos, sin)
        // = (0, 1).
        snake.InitPosAndDir(e.x, e.y, Mathf.Cos(CommonUtil.AngleToRad(e.angle)), Mathf.Sin(CommonUtil.AngleToRad(e.angle)));
        if (NamePanelProxy.Instance != null)
        {
            // The enemy flag is only known once the player's own snake exists; snakes created
            // before it are marked as not enemies.
            bool enemy = mSelf != null && e.camp != mSelf.GetRoleCamp();
            snake.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snake, false, enemy), false);
        }
        if (self)
        {
            mSelf = snake as SnakeSelf;
            // The joystick may be set before or after the player's snake is made. SetJoyStick
            // stores it for later, and this line attaches it on creation.
            mSelf.SetJoyStick(mJoyStick);
            mSelf.UpdateCamera();
        }
        // A replacement for a destroyed snake overwrites the old entry.
        mSnakes[e.elementId] = snake;
        return snake;
    }

    public void SetJoyStick(JoyStickContol joyStick)
    {
        mJoyStick = joyStick;
        if (mSelf != null)
        {
            mSelf.SetJoyStick(joyStick);
        }
    }

    public SnakeSelf GetSelfSnakeBase()
    {
        return mSelf;
    }

    public SnakeData GetSelfSnakeData()
    {
        if (mSelf != null)
        {
            return mSelf.GetSnakeData();
        }
        else
        {
            return null;
        }
    }

    public int GetLiveCount()
    {
        int count = 0;
        foreach (SnakeBase snake in mSnakes.Values)
        {
            if (snake != null && snake.GetActive())
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>The living snakes, longest first.</summary>
    public void GetSnakeRankeByLength(ref List<SnakeBase> list, PsRoomType type)
    {
        list.Clear();
        foreach (SnakeBase snake in mSnakes.Values)
        {
            if (snake != null && snake.GetActive())
            {
                list.Add(snake);
            }
        }
        // CompareHp swaps its operands, so the highest hp comes first. List.Sort is not stable, so
        // snakes with equal hp have no fixed order.
        list.Sort(CompareHp);
    }

    /// <summary>The higher hp first.</summary>
    private static int CompareHp(SnakeBase a, SnakeBase b)
    {
        return b.GetHp().CompareTo(a.GetHp());
    }

    /// <summary>Tells the fight's server the player is in the room of that type.</summary>
    public void SendEnter(PsRoomType type)
    {
        CbEnterBattleRoom msg = new CbEnterBattleRoom();
        msg.roleId = Singleton<PlayerInfoManager>.Instance.RoleId;
        msg.type = type;
        Send(1129, msg);
    }

    public void SendMove(int angle)
    {
        CgMapElementMove msg = new CgMapElementMove();
        msg.angle = angle;
        Send(1205, msg);
    }

    public void SendSpeedUp(bool speedUp)
    {
        CgMapElementSpeedup msg = new CgMapElementSpeedup();
        msg.isSpeedup = speedUp;
        Send(1214, msg);
    }

    /// <summary>
    /// Wraps the message in a pooled MessageObject. mFightSocket picks which connection carries it.
    /// </summary>
    private void Send(int id, object msg)
    {
        MessageObject data = MessageObjectPools.Instance.GetMessageObject();
        data.CmdID = id;
        data.Obj = msg;
        CommunicationCenter.Instance.SendMessage(data, mFightSocket);
    }

    public void Clear()
    {
        // Drops the references and the handler registration; the snakes' objects are not destroyed
        // here.
        UnRegistMessageHandler();
        mSnakes.Clear();
        mSelf = null;
        mJoyStick = null;
    }
}
