/*
 * Drives a client GameSocket against a loopback TcpListener that writes raw frames. Received
 * messages are queued into the shared CommunicationCenter and then dispatched on Update.
 * Connection and error callbacks share one collection, so the test takes events in the order the
 * socket raises them: first the connect state, then the drop.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Communication;
using FrameBase;
using Protocol;
using Xunit;

// The socket's error paths: a message of no known id, and the server's drop.
public class NetworkTests
{
    class Handler : IMessageHandler
    {
        /// <summary>
        /// The ids are recorded in arrival order, so the final array shows both which ids were
        /// dispatched and their order.
        /// </summary>
        public readonly ConcurrentQueue<int> Seen = new ConcurrentQueue<int>();
        public void RegistMessageHandler() { }
        public void UnRegistMessageHandler() { }
        public void HandleMessage(object message, int id) { Seen.Enqueue(id); }
    }

    static object Take(BlockingCollection<object> c)
    {
        // A five-second limit turns a missing callback into a test failure instead of a hang.
        Assert.True(c.TryTake(out object o, 5000));
        return o;
    }

    [Fact]
    public void UnknownIdIsDroppedAndDropReportsReason()
    {
        ClientMessageInit.InitializeClientNetProtoBuf();
        ServerMessageInit.InitializeServerNetProtoBuf();
        // Port 0 lets the OS pick a free port, which is then read back for the connect.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Handler handler = new Handler();
        CommunicationCenter.Instance.RegistMessageHandler(1010, handler);
        BlockingCollection<object> arrived = new BlockingCollection<object>(), events = new BlockingCollection<object>();
        GameSocket socket = new GameSocket(m => { CommunicationCenter.Instance.AddMsg(m); arrived.Add(m); }, GameSocketType.Room, events.Add, events.Add);
        socket.TryConnect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port.ToString(), GameSocketType.Room);
        NetworkStream stream = server.AcceptTcpClient().GetStream();
        Assert.Equal(ConnectionState.Connected, ((ConnectStateMsg)Take(events))._connectState);
        GameSocket.WriteFrame(stream, 4242, new GcRoleNameRandom { name = "x" });
        GameSocket.WriteFrame(stream, 1010, new GcRoleNameRandom { name = "y" });
        // Both frames, including the unknown id 4242, reach the receive callback, so any dropping
        // happens during dispatch in Update.
        Take(arrived);
        Take(arrived);
        CommunicationCenter.Instance.Update();
        // Unregistering removes this handler from the shared singleton before other tests use it.
        CommunicationCenter.Instance.UnRegistMessageHandler(1010, handler);
        Assert.Equal(new[] { 1010 }, handler.Seen.ToArray());

        // Closing the server's end of the stream triggers the disconnect event that the assert
        // below expects.
        stream.Close();
        var drop = (NetErrorStateMsg)Take(events);
        Assert.Equal((GameSocketType.Room, DisconnectReason.ServerDisconnected), (drop._socketType, drop._disConnectState));
        Assert.False(socket.IsConnected());
        server.Stop();
    }
}
