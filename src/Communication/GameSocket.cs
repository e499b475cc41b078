/*
 * Keeps one framed TCP connection per TryConnect and hands every decoded message to a callback.
 * Connecting and receiving run on a background thread, which decodes bodies through MessageCreate
 * and calls the message callback on that thread. Sends run on the caller's thread under _sendLock.
 * Every TryConnect and Close bumps a generation counter, and each thread carries the generation it
 * started with, so a stale thread neither installs its client nor reports anything. UpdateHeart,
 * called each frame, sends heartbeats and drops the link with SendTimeOut when one stays
 * unanswered too long.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using FrameBase;
using UnityEngine;

namespace Communication
{
    /// <summary>
    /// One TCP connection to a game server. Frame: [int32 length of what follows][int32 message id][protobuf body],
    /// both integers big-endian. Connects and receives on its own thread; reports through the given delegates.
    /// </summary>
    public class GameSocket
    {
        /// <summary>
        /// Seconds between routine heartbeats.
        /// </summary>
        const float HeartInterval = 5f;
        /// <summary>
        /// Seconds an unanswered heartbeat may wait before the connection is dropped.
        /// </summary>
        const float HeartTimeOut = 15f;
        /// <summary>
        /// Upper bound on a frame's length field (4 MiB), checked before the body buffer is
        /// allocated.
        /// </summary>
        const int MaxFrame = 4 * 1024 * 1024;

        readonly Action<MessageObject> _onMessage;
        readonly Action<ConnectStateMsg> _onConnectState;
        readonly Action<NetErrorStateMsg> _onDisconnect;
        readonly object _sendLock = new object();
        GameSocketType _type;
        TcpClient _client;
        NetworkStream _stream;
        volatile bool _connected;
        /// <summary>
        /// Identifies the current connection attempt; compared with the gen a thread or send
        /// captured to ignore work from a replaced or closed connection.
        /// </summary>
        int _generation;
        /// <summary>
        /// -1 means no heartbeat has gone out on this connection, so the first UpdateHeart sends
        /// one at once.
        /// </summary>
        float _lastHeartSend = -1f;
        float _waitSince;
        bool _sendHeartNow;

        /// <summary>Set by CommunicationCenter when a heartbeat answer arrives.</summary>
        public float ReceiveHeartTime;
        public bool RecodeHeartTime;
        /// <summary>True while a heartbeat waits for its answer.</summary>
        public bool CheckSocketLongTime;

        public GameSocket(Action<MessageObject> onMessage, GameSocketType type, Action<ConnectStateMsg> onConnectState, Action<NetErrorStateMsg> onDisconnect)
        {
            _onMessage = onMessage;
            _type = type;
            _onConnectState = onConnectState;
            _onDisconnect = onDisconnect;
        }

        public void TryConnect(string ip, string port, GameSocketType type)
        {
            // Closing first bumps the generation, so the previous receive thread's Drop is ignored
            // and no stale disconnect is reported.
            Close();
            _type = type;
            int gen = Interlocked.Increment(ref _generation);
            // Connect blocks, so it runs off the caller's thread; IsBackground keeps the thread
            // from holding the process open.
            Thread t = new Thread(RunThread);
            t.IsBackground = true;
            t.Name = "GameSocket " + type;
            t.Start(new object[] { ip, port, gen });
        }

        void RunThread(object args)
        {
            object[] a = (object[])args;
            Run((string)a[0], (string)a[1], (int)a[2]);
        }

        void Run(string ip, string port, int gen)
        {
            TcpClient client = new TcpClient();
            try
            {
                client.NoDelay = true;
                client.Connect(ip, int.Parse(port));
            }
            catch (Exception e)
            {
                Debug.LogWarning("GameSocket connect " + ip + ":" + port + " failed: " + e.Message);
                client.Close();
                // A failed attempt that has since been replaced or closed reports nothing.
                if (gen == _generation)
                {
                    ReportState(ConnectionState.Disconnected);
                }
                return;
            }
            // The generation check and the field writes share the lock Close uses, so a Close
            // racing with connect either runs before (and this client is discarded) or after (and
            // closes this client).
            lock (_sendLock)
            {
                if (gen != _generation)
                {
                    client.Close();
                    return;
                }
                _client = client;
                _stream = client.GetStream();
                _connected = true;
                CheckSocketLongTime = false;
                _lastHeartSend = -1f;
            }
            ReportState(ConnectionState.Connected);
            // Local copy: Close nulls _stream, but closing the client makes the blocked Read
            // throw, ending the loop through the catch.
            NetworkStream stream = _stream;
            DisconnectReason reason;
            try
            {
                while (true)
                {
                    int id;
                    byte[] body = ReadFrame(stream, out id);
                    if (body == null)
                    {
                        reason = DisconnectReason.ServerDisconnected;
                        break;
                    }
                    // An id with no registered type still reaches the callback, with CmdID set and
                    // a null Obj.
                    Type t = MessageCreate.INSTANCE.GetReceiverType(id);
                    MessageObject msg = MessageObjectPools.Instance.GetMessageObject();
                    msg.CmdID = id;
                    if (t == null)
                    {
                        msg.Obj = null;
                    }
                    else
                    {
                        msg.Obj = MessageCreate.Deserialize(t, body);
                    }
                    _onMessage(msg);
                }
            }
            catch (Exception e)
            {
                reason = DisconnectReason.NetworkError;
                // Failures caused by Close or a newer connection are not logged.
                if (gen == _generation && _connected)
                {
                    Debug.LogWarning("GameSocket receive: " + e.Message);
                }
            }
            Drop(gen, reason);
        }

        /// <summary>
        /// Only the first call for the current generation gets past the lock check, so a send
        /// failure and the receive thread ending together produce one disconnect callback. The
        /// callback runs outside the lock.
        /// </summary>
        void Drop(int gen, DisconnectReason reason)
        {
            lock (_sendLock)
            {
                if (gen != _generation || !_connected)
                {
                    return;
                }
                _connected = false;
                // Closing the client also unblocks the receive thread; its own later Drop then
                // returns early.
                _client.Close();
            }
            NetErrorStateMsg err = new NetErrorStateMsg();
            err._socketType = _type;
            err._disConnectState = reason;
            _onDisconnect(err);
        }

        void ReportState(ConnectionState state)
        {
            ConnectStateMsg msg = new ConnectStateMsg();
            msg._socketType = _type;
            msg._connectState = state;
            _onConnectState(msg);
        }

        public bool IsConnected()
        {
            return _connected;
        }

        public bool SocketConnect()
        {
            // Also asks the TcpClient, whose Connected reflects the last socket operation.
            return _connected && _client != null && _client.Connected;
        }

        public void SendMessage(MessageObject data)
        {
            // Captured before taking the lock; if a reconnect happens in between, Drop(gen) no
            // longer matches and does nothing.
            int gen = _generation;
            try
            {
                lock (_sendLock)
                {
                    if (!_connected)
                    {
                        return;
                    }
                    // Writing under the lock keeps frames sent from different threads from
                    // interleaving on the stream.
                    WriteFrame(_stream, data.CmdID, data.Obj);
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("GameSocket send: " + e.Message);
                Drop(gen, DisconnectReason.SendThread);
            }
        }

        /// <summary>Closes without reporting a disconnect.</summary>
        public void Close()
        {
            lock (_sendLock)
            {
                // Invalidates every running thread and pending Drop, which is why no disconnect is
                // reported.
                Interlocked.Increment(ref _generation);
                _connected = false;
                if (_client != null)
                {
                    _client.Close();
                }
                _client = null;
                _stream = null;
            }
        }

        /// <summary>Sends a heartbeat at the next UpdateHeart.</summary>
        public void SetSendHeart()
        {
            _sendHeartNow = true;
        }

        /// <summary>Called every frame: sends heartbeats and drops a connection whose heartbeat goes unanswered.</summary>
        public void UpdateHeart()
        {
            if (!_connected)
            {
                return;
            }
            float now = Time.realtimeSinceStartup;
            // _waitSince holds the time of the earliest unanswered heartbeat. Example: sent at 100
            // and unanswered, then resent at 105 and 110; once the clock passes 115, the link is
            // dropped.
            if (CheckSocketLongTime && now - _waitSince > HeartTimeOut)
            {
                CheckSocketLongTime = false;
                Drop(_generation, DisconnectReason.SendTimeOut);
                return;
            }
            int heartId = MessageCreate.INSTANCE.GetSenderID(typeof(Protocol.CgHeart));
            // 0 means CgHeart has no registered sender id (Find's default), so no heartbeat is
            // sent. Otherwise one goes out when forced, when none has been sent yet, or once 5
            // seconds have passed.
            if (heartId == 0 || (!_sendHeartNow && _lastHeartSend >= 0f && now - _lastHeartSend < HeartInterval))
            {
                return;
            }
            _sendHeartNow = false;
            _lastHeartSend = now;
            // Only the first unanswered heartbeat starts the timeout; resends don't push it back.
            if (!CheckSocketLongTime)
            {
                CheckSocketLongTime = true;
                _waitSince = now;
            }
            MessageObject heart = new MessageObject();
            heart.CmdID = heartId;
            heart.Obj = new Protocol.CgHeart();
            // SendMessage returns quietly if the link dropped in the meantime.
            SendMessage(heart);
        }

        public static void WriteFrame(Stream stream, int id, object msg)
        {
            byte[] body;
            if (msg == null)
            {
                // A null message is sent as a header with an empty body.
                body = new byte[0];
            }
            else
            {
                body = MessageCreate.Serialize(msg);
            }
            byte[] frame = new byte[8 + body.Length];
            // The length counts the 4-byte id plus the body. Example: a 10-byte body gives an
            // 18-byte frame whose first int is 14.
            PutInt(frame, 0, body.Length + 4);
            PutInt(frame, 4, id);
            Buffer.BlockCopy(body, 0, frame, 8, body.Length);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        /// <summary>Reads one frame; returns its body, or null when the stream ends cleanly before a frame.</summary>
        public static byte[] ReadFrame(Stream stream, out int id)
        {
            id = 0;
            byte[] head = new byte[8];
            // Only the first four bytes may hit a clean end of stream; ending inside a frame
            // throws EndOfStreamException.
            if (!ReadAll(stream, head, 4, true))
            {
                return null;
            }
            int len = GetInt(head, 0);
            // Fewer than 4 cannot hold the id; a first byte of 0x80 or more decodes negative and
            // fails here too.
            if (len < 4 || len > MaxFrame)
            {
                throw new IOException("bad frame length " + len);
            }
            // Reads the id into head[4..8], reusing the header buffer.
            ReadAll(stream, head, 4, false, 4);
            id = GetInt(head, 4);
            // A length of exactly 4 yields an empty body.
            byte[] body = new byte[len - 4];
            ReadAll(stream, body, body.Length, false);
            return body;
        }

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than asked. Returns false only when
        /// eofOk is set and nothing at all was read; a read returning 0 mid-buffer throws.
        /// </summary>
        static bool ReadAll(Stream s, byte[] buf, int count, bool eofOk, int offset = 0)
        {
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, offset + got, count - got);
                if (n <= 0)
                {
                    if (eofOk && got == 0)
                    {
                        return false;
                    }
                    throw new EndOfStreamException();
                }
                got += n;
            }
            return true;
        }

        static void PutInt(byte[] b, int at, int v)
        {
            // Big-endian: most significant byte first.
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        static int GetInt(byte[] b, int at)
        {
            // Each byte is promoted to int before shifting, so bytes 00 00 00 0E decode to 14.
            return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
        }
    }
}
