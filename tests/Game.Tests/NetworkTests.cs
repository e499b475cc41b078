using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Communication;
using FrameBase;
using Protocol;
using Xunit;

public class NetworkTests
{
    class Handler : IMessageHandler
    {
        public readonly ConcurrentQueue<int> Seen = new ConcurrentQueue<int>();
        public void RegistMessageHandler() { }
        public void UnRegistMessageHandler() { }
        public void HandleMessage(object message, int id) { Seen.Enqueue(id); }
    }

    static (GameSocket, NetworkStream, BlockingCollection<object>) Connect(TcpListener server, System.Action<MessageObject> onMsg = null)
    {
        ClientMessageInit.InitializeClientNetProtoBuf();
        ServerMessageInit.InitializeServerNetProtoBuf();
        BlockingCollection<object> events = new BlockingCollection<object>();
        GameSocket socket = new GameSocket(onMsg ?? (m => events.Add(m)), GameSocketType.Room, events.Add, events.Add);
        socket.TryConnect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port.ToString(), GameSocketType.Room);
        NetworkStream stream = server.AcceptTcpClient().GetStream();
        Assert.Equal(ConnectionState.Connected, ((ConnectStateMsg)Take(events))._connectState);
        return (socket, stream, events);
    }

    static object Take(BlockingCollection<object> c)
    {
        Assert.True(c.TryTake(out object o, 5000));
        return o;
    }

    [Fact]
    public void MessagesKeepTypeFieldsAndIdBothWays()
    {
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        var (socket, stream, events) = Connect(server);
        socket.SendMessage(new MessageObject { CmdID = 1009, Obj = new CgRoleNameRandom { roleId = "7", sex = 1 } });
        byte[] body = GameSocket.ReadFrame(stream, out int id);
        var sent = (CgRoleNameRandom)MessageCreate.Deserialize(typeof(CgRoleNameRandom), body);
        Assert.Equal((1009, "7", 1), (id, sent.roleId, sent.sex));

        GameSocket.WriteFrame(stream, 1010, new GcRoleNameRandom { name = "赵小龙" });
        var got = (MessageObject)Take(events);
        Assert.Equal(1010, got.CmdID);
        Assert.Equal("赵小龙", Assert.IsType<GcRoleNameRandom>(got.Obj).name);
        socket.Close();
        server.Stop();
    }

    [Fact]
    public void UnknownIdIsDroppedAndDropReportsReason()
    {
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Handler handler = new Handler();
        CommunicationCenter.Instance.RegistMessageHandler(1010, handler);
        BlockingCollection<object> arrived = new BlockingCollection<object>();
        var (socket, stream, events) = Connect(server, m => { CommunicationCenter.Instance.AddMsg(m); arrived.Add(m); });
        GameSocket.WriteFrame(stream, 4242, new GcRoleNameRandom { name = "x" });
        GameSocket.WriteFrame(stream, 1010, new GcRoleNameRandom { name = "y" });
        Take(arrived);
        Take(arrived);
        CommunicationCenter.Instance.Update();
        CommunicationCenter.Instance.UnRegistMessageHandler(1010, handler);
        Assert.Equal(new[] { 1010 }, handler.Seen.ToArray());

        stream.Close();
        var drop = (NetErrorStateMsg)Take(events);
        Assert.Equal((GameSocketType.Room, DisconnectReason.ServerDisconnected), (drop._socketType, drop._disConnectState));
        Assert.False(socket.IsConnected());
        server.Stop();
    }
}
