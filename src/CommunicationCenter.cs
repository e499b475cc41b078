/*
 * Connects GameSocket instances, keyed by GameSocketType, to the rest of the game. Each socket is
 * given AddMsg, ConnectStateDelegate and DisConnectStateDelegate, which only append to locked
 * lists. Update later drains each list, so message handlers, connect events and error popups all
 * run on the thread that calls Update. Incoming messages are dispatched by CmdID to registered
 * handlers, and SendMessage picks the Room or Fight socket. Errors open a notice popup whose
 * button closes sockets and loads either the main scene or the login scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Communication;
using FrameBase;

/// <summary>
/// Connection state reported by a socket. Update reads only _connectState.
/// </summary>
public class ConnectStateMsg
{
    public GameSocketType _socketType;
    public ConnectionState _connectState;
}

/// <summary>
/// Disconnect report queued by a socket or by SendMessage. In OnClick, _socketType decides whether
/// only the fight link or every socket is torn down.
/// </summary>
public class NetErrorStateMsg
{
    public GameSocketType _socketType;
    public DisconnectReason _disConnectState;
}



public class CommunicationCenter
{
    private string SERVER_ADDRESS = "192.168.1.44";
    private string SERVER_PORT = "11001";

    /// <summary>
    /// Holds at most one GameSocket per type. CreateConnect adds entries and the Close methods
    /// remove them, so most methods check ContainsKey first.
    /// </summary>
    private Dictionary<GameSocketType, GameSocket> _socketMap = new Dictionary<GameSocketType, GameSocket>();

    GameSocket _newSocket;
    GameSocket _newFightSocket;

    private static CommunicationCenter _instance;
    private object sysLock;
    private object errorLock;
    private object msgLock;


    /// <summary>
    /// Each queue has a temp twin. Update copies the queue into the twin and clears the original
    /// while holding the lock, so processing runs outside the lock and new items land in the
    /// emptied list.
    /// </summary>
    List<ConnectStateMsg> sysList = new List<ConnectStateMsg>();
    List<ConnectStateMsg> sysTempList = new List<ConnectStateMsg>();

    List<NetErrorStateMsg> errorList = new List<NetErrorStateMsg>();
    List<NetErrorStateMsg> errorTempList = new List<NetErrorStateMsg>();

    List<MessageObject> msgList = new List<MessageObject>();
    List<MessageObject> msgTempList = new List<MessageObject>();

    /// <summary>
    /// Maps each command id to its handlers, which are called in registration order.
    /// </summary>
    Dictionary<int, List<IMessageHandler>> RegistMessage = new Dictionary<int, List<IMessageHandler>>();

    /// <summary>
    /// The error most recently passed to HandleError. OnLoad and OnClick read this field later
    /// rather than receiving the error as an argument.
    /// </summary>
    NetErrorStateMsg _CurErrorMsg;

    public CommunicationCenter()
    {
        sysLock = new object();
        errorLock = new object();
        msgLock = new object();
    }

    public static CommunicationCenter Instance
    {
        get
        {
            _instance = _instance ?? new CommunicationCenter();
            return _instance;
        }
    }

    /// <summary>
    /// Reconnects the socket already stored for this type, or builds a new one wired to this
    /// object's callbacks and stores it.
    /// </summary>
    public void CreateConnect(GameSocketType type,string ip, string port)
    {
        if (_socketMap.ContainsKey(type))
        {
            _socketMap[type].TryConnect(ip, port, type);
        }
        else
        {
            GameSocket socket = new GameSocket(AddMsg, type, ConnectStateDelegate, DisConnectStateDelegate);
            socket.TryConnect(ip, port, type);
            _socketMap.Add(type, socket);
        }
    }

    /// <summary>
    /// Only queues the state; Update raises the event later.
    /// </summary>
    public void ConnectStateDelegate(ConnectStateMsg state)
    {
        lock (sysLock)
        {
            sysList.Add(state);
        }
    }

    /// <summary>
    /// SendMessage also calls this directly. Update later passes each queued error to HandleError.
    /// </summary>
    public void DisConnectStateDelegate(NetErrorStateMsg state)
    {
        lock (errorLock)
        {
            errorList.Add(state);
        }
    }
    /// <summary>
    /// Records a heartbeat on the Room socket at the current realtimeSinceStartup. The dictionary
    /// indexer throws KeyNotFoundException if no Room socket exists.
    /// </summary>
    public void UpdateHeartMsg(bool fight)
    {
		GameSocket socket = _socketMap[GameSocketType.Room];
		socket.ReceiveHeartTime = Time.realtimeSinceStartup;
		socket.RecodeHeartTime = true;
		socket.CheckSocketLongTime = false;
    }

    /// <summary>
    /// After removal, the next CreateConnect for that type builds a fresh GameSocket, and
    /// SendMessage for that type silently does nothing.
    /// </summary>
    public void CloseAllConnection()
    {
        if (_socketMap.ContainsKey(GameSocketType.Room))
        {
            GameSocket oldSocket = _socketMap[GameSocketType.Room];
            if (oldSocket != null)
            {
                oldSocket.Close();
            }
            _socketMap.Remove(GameSocketType.Room);
        }

        if (_socketMap.ContainsKey(GameSocketType.Fight))
        {
            GameSocket oldSocket = _socketMap[GameSocketType.Fight];
            if (oldSocket != null)
            {
                oldSocket.Close();
            }
            _socketMap.Remove(GameSocketType.Fight);
        }
    }

    /// <summary>
    /// Leaves the Room socket open, which is what lets OnClick return to MainScene after a fight
    /// error.
    /// </summary>
    public void CloseFightConnection()
    {
        if (_socketMap.ContainsKey(GameSocketType.Fight))
        {
            GameSocket oldSocket = _socketMap[GameSocketType.Fight];
            if (oldSocket != null)
            {
                oldSocket.Close();
            }
            _socketMap.Remove(GameSocketType.Fight);
        }
    }

    /// <summary>
    /// Adding the same handler twice stores it twice, and NewDispachHandler then calls it twice per
    /// message.
    /// </summary>
    public void RegistMessageHandler(int messageID, IMessageHandler handler)
    {
        if(!RegistMessage.ContainsKey(messageID))
        {
            RegistMessage.Add(messageID, new List<IMessageHandler>());
        }

        RegistMessage[messageID].Add(handler);
    }

    /// <summary>
    /// With a null handler, every handler for the id is dropped. Otherwise List.Remove removes only
    /// the first occurrence and keeps the list even when it becomes empty. An unknown id does
    /// nothing.
    /// </summary>
    public void UnRegistMessageHandler(int messageID, IMessageHandler handler = null)
    {
        if(RegistMessage.ContainsKey(messageID))
        {
            if(handler == null)
            {
                RegistMessage.Remove(messageID);
            }
            else
            {
                RegistMessage[messageID].Remove(handler);
            }
        }
    } 

    /// <summary>
    /// Locks on msgList itself, the same object Update locks when draining.
    /// </summary>
    public void AddMsg(MessageObject data)
    {
        lock(msgList)
        {
            msgList.Add(data);
        }
    }

    private void NewDispachHandler(MessageObject data)
    {
        int id = data.CmdID;
        // An unknown id is logged and dropped. An id with an empty list passes this check but
        // reaches no handler.
        if (!RegistMessage.ContainsKey(id))
        {
            GameDebug.Log("不存在" + id);
            return;
        }

        List<IMessageHandler> handlers = new List<IMessageHandler>(RegistMessage[id]);

        // The loop runs over a copy, so a handler that registers or unregisters for the same id
        // while running does not change this list mid-loop; one that an earlier handler
        // unregistered is skipped.
        for(int i = 0; i < handlers.Count; ++i)
        {
            if (RegistMessage.ContainsKey(id) && RegistMessage[id].Contains(handlers[i]))
            {
                handlers[i].HandleMessage(data.Obj, id);
            }
        }
    }

    /// <summary>
    /// Nothing is sent if data or data.Obj is null, or if no socket of the chosen type exists.
    /// </summary>
    public void SendMessage(MessageObject data, bool fight=false)
    {
        if (data == null) return;
        if (data.Obj != null)
        {
            if (fight)
            {
                if (_socketMap.ContainsKey(GameSocketType.Fight))
                {
                    if (_socketMap[GameSocketType.Fight].SocketConnect())
                    {
                        _socketMap[GameSocketType.Fight].SendMessage(data);
                    }
                    else
                    {
                        // Closes every socket and queues a Fight RepeatLogin error. Because Room
                        // was removed as well, OnClick later finds no Room socket and falls back
                        // to LoginScene via PreloadScene.
                        CloseAllConnection();
                        NetErrorStateMsg netMsg = new NetErrorStateMsg();
                        netMsg._socketType = GameSocketType.Fight;
                        netMsg._disConnectState = DisconnectReason.RepeatLogin;
                        DisConnectStateDelegate(netMsg);
                    }
                }
            }
            else
            {
                if (_socketMap.ContainsKey(GameSocketType.Room))
                {
                    if (_socketMap[GameSocketType.Room].SocketConnect())
                    {
                        _socketMap[GameSocketType.Room].SendMessage(data);
                    }
                    else
                    {
                        CloseAllConnection();
                        NetErrorStateMsg netMsg = new NetErrorStateMsg();
                        netMsg._socketType = GameSocketType.Fight;
                        netMsg._disConnectState = DisconnectReason.RepeatLogin;
                        DisConnectStateDelegate(netMsg);
                    }
                }
            }
        }
    }

    public void Update()
    {
        #region 
        // Count is read outside the lock, so a message arriving just after this check waits for
        // the next Update.
        if (msgList.Count > 0)
        {
            lock (msgList)
            {
                msgTempList.Clear();
                msgTempList.AddRange(msgList);
                msgList.Clear();
            }

            int count = msgTempList.Count;

            for (int i = 0; i < count; ++i)
            {
                // A throwing handler is logged and the rest of the batch still runs.
                try
                {
                    NewDispachHandler(msgTempList[i]);
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(ex.ToString());
                }
                finally
                {

                }
            }
        }
        if (_socketMap.ContainsKey(GameSocketType.Room))
            _socketMap[GameSocketType.Room].UpdateHeart();
        if (sysList.Count > 0)
        {
            lock (sysLock)
            {
                sysTempList.Clear();
                sysTempList.AddRange(sysList);
                sysList.Clear();
            }
            int count = sysTempList.Count;
            for (int i = 0; i < count; i++)
            {
                ConnectStateMsg state = sysTempList[i];
                ConnectionState connectState = state._connectState;
                // Only Connected and Disconnected are forwarded as System_Action_ConnectState
                // events; other states are ignored.
                switch (connectState)
                {
                    case ConnectionState.Connected:
                        EventManager.Instance.DispachEvent(GameEventDefine.System_Action_ConnectState, connectState);
                        break;
                    case ConnectionState.Disconnected:
                        EventManager.Instance.DispachEvent(GameEventDefine.System_Action_ConnectState, connectState);
                        break;
                    default:
                        break;
                }
            }

        }
        if (errorList.Count > 0)
        {
            lock (errorLock)
            {
                errorTempList.Clear();
                errorTempList.AddRange(errorList);
                errorList.Clear();
            }
            int count = errorTempList.Count;
            for (int i = 0; i < count; i++)
            {
                HandleError(errorTempList[i]);
            }
        }

        #endregion
    }
    /// <summary>
    /// 设置发送心跳
    /// </summary>
    public void SetSendHeart()
    {
        if (_socketMap.ContainsKey(GameSocketType.Room))
            _socketMap[GameSocketType.Room].SetSendHeart();
    }
    /// <summary>
    /// 设置战斗内心计数
    /// </summary>
    public void SetSendBattleHeart()
    {
        if (_socketMap.ContainsKey(GameSocketType.Fight))
            _socketMap[GameSocketType.Fight].SetSendHeart();
    }

    public void HandleError(NetErrorStateMsg error)
    {
        // The message text is chosen in OnLoad once the popup UI has loaded, not here.
        _CurErrorMsg = error;
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad);
    }

    private void OnLoad(UIInfo info)
    {
        NoticeProxy notice = info.m_ViewBaseProxy as NoticeProxy;
        string message = string.Empty;
        // A reason not listed here leaves message at string.Empty.
        switch (_CurErrorMsg._disConnectState)
        {
            case DisconnectReason.NetworkError:
                message = "[5C5C5CFF]网络异常";
                break;
            case DisconnectReason.SendThread:
                message = "[5C5C5CFF]协议发送异常";
                break;
            case DisconnectReason.ServerDisconnected:
                message = "[5C5C5CFF]协议接收异常";
                break;
            case DisconnectReason.ClientDisconnected:
                message = "[5C5C5CFF]与服务器断开连接";
                break;
            case DisconnectReason.SendTimeOut:
                message = "[5C5C5CFF]协议发送超时";
                break;
			case DisconnectReason.RepeatLogin:
                message = "[5C5C5CFF]与服务器断开连接";
                break;
        }

		notice.InitNoticeOne("连接错误提示", message, new NoticeCallBack(OnClick), "确定", null, null);
    }

    void OnClick(object obj)
    {
        DisconnectReason disConnectState = _CurErrorMsg._disConnectState;
        // A Room error resets the scene effect manager, closes everything and loads LoginScene
        // through PreloadScene.
        if (_CurErrorMsg._socketType == GameSocketType.Room)
        {
            Singleton<CamerManager>.Instance.SceneEffectManager.Init();
            CloseAllConnection();
            SingletonExtendMono<GameSceneManager>.Instance.EnterScene<LoginScene>("PreloadScene", null, false, UnityEngine.SceneManagement.LoadSceneMode.Single);
        }
        else
        {
            // A Fight error with a still-connected Room socket closes only the fight link and goes
            // to MainScene. Otherwise it takes the same full reset as a Room error.
            if (_socketMap.ContainsKey(GameSocketType.Room) && _socketMap[GameSocketType.Room].IsConnected())
            {
                CloseFightConnection();

                SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene", null, false, UnityEngine.SceneManagement.LoadSceneMode.Single);
            }
            else
            {
                Singleton<CamerManager>.Instance.SceneEffectManager.Init();
                CloseAllConnection();
                SingletonExtendMono<GameSceneManager>.Instance.EnterScene<LoginScene>("PreloadScene", null, false, UnityEngine.SceneManagement.LoadSceneMode.Single);
            }
        }
	}
}
