/*
 * Socket kinds, connection states and disconnect reasons that GameSocket passes to its callbacks.
 */
namespace Communication
{
    public enum GameSocketType { Room, Fight }

    public enum ConnectionState { Connected, Disconnected }

    public enum DisconnectReason { NetworkError, SendThread, ServerDisconnected, ClientDisconnected, SendTimeOut, RepeatLogin }
}
