// Server stand-in: the game server (TCP, the game's own framing and Protocol messages).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Communication;

namespace GameServer
{
    /// <summary>One client connection.</summary>
    public class Session
    {
        public Account Account;
        public Role Role { get { return Account == null ? null : Account.Role; } }
        /// <summary>The role whose fight this connection carries (set when it enters a battle room).</summary>
        public string FightRoleId;
        internal TcpClient Client;
        readonly object _sendLock = new object();

        /// <summary>Sends a Gc message under its registered id.</summary>
        public void Send(object msg) { Send(MessageCreate.INSTANCE.GetReceiverID(msg.GetType()), msg); }

        /// <summary>Sends under the given id; a null message goes as an empty body.</summary>
        public void Send(int id, object msg)
        {
            try
            {
                lock (_sendLock) GameSocket.WriteFrame(Client.GetStream(), id, msg);
            }
            catch (Exception e) { Console.WriteLine("game send " + id + " failed: " + e.Message); }
        }

        public void Close() { Client.Close(); }

        /// <summary>The role's currencies and bag, as the client reads them after any change.</summary>
        public void SendCurrency()
        {
            Role r = Role;
            Send(new Protocol.GcRoleCurrencyUpdate { gold = r.Gold, diamond = r.Diamond, crystal = r.Crystal, rune = r.Rune, love = r.Love });
        }

        public void SendBag()
        {
            Role r = Role;
            var bag = new Protocol.GcItemList { idpos = r.RunePages, runes = r.RuneRooms };
            bag.goods.AddRange(r.Goods);
            bag.dresses.AddRange(r.Dresses);
            Send(bag);
        }
    }

    public class GameTcpServer
    {
        struct Entry { public Type Type; public Action<Session, object> Handle; }

        readonly ServerState _state;
        readonly TcpListener _listener;
        readonly Dictionary<int, Entry> _handlers = new Dictionary<int, Entry>();
        readonly List<Session> _sessions = new List<Session>();
        public readonly int Port;

        public GameTcpServer(ServerState state, string host, int port)
        {
            _state = state;
            // Every static class with Register(GameTcpServer, ServerState) adds its handlers (one class a job).
            foreach (Type t in typeof(GameTcpServer).Assembly.GetTypes())
                t.GetMethod("Register", new[] { typeof(GameTcpServer), typeof(ServerState) })?.Invoke(null, new object[] { this, state });
            _listener = new TcpListener(IPAddress.Parse(host), port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "game" }.Start();
        }

        /// <summary>Handles requests of type T, arriving under T's id in ClientMessageInit.</summary>
        public void On<T>(Action<Session, T> handle) { On(MessageCreate.INSTANCE.GetSenderID(typeof(T)), handle); }

        /// <summary>Handles requests of type T arriving under the id given (types sent with SendNullMessage); handlers of
        /// one type registered by several jobs (e.g. chat by room type) all run, in turn.</summary>
        public void On<T>(int id, Action<Session, T> handle)
        {
            Entry e;
            Action<Session, object> before = _handlers.TryGetValue(id, out e) && e.Type == typeof(T) ? e.Handle : null;
            _handlers[id] = new Entry { Type = typeof(T), Handle = (s, o) => { before?.Invoke(s, o); handle(s, (T)o); } };
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_sessions) foreach (Session s in _sessions) s.Close();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient c;
                try { c = _listener.AcceptTcpClient(); } catch (Exception) { return; }
                Session s = new Session { Client = c };
                lock (_sessions) _sessions.Add(s);
                new Thread(() => Serve(s)) { IsBackground = true }.Start();
            }
        }

        void Serve(Session s)
        {
            try
            {
                NetworkStream stream = s.Client.GetStream();
                while (true)
                {
                    int id;
                    byte[] body = GameSocket.ReadFrame(stream, out id);
                    if (body == null) break;
                    Entry e;
                    if (!_handlers.TryGetValue(id, out e)) { Console.WriteLine("game: no handler for " + id); continue; }
                    object msg = MessageCreate.Deserialize(e.Type, body);
                    if (e.Type != typeof(Protocol.CgHeart)) Console.WriteLine("game <- " + id + " " + e.Type.Name);
                    lock (_state) e.Handle(s, msg);
                }
            }
            catch (Exception e) { Console.WriteLine("game session ended: " + e.Message); }
            s.Close();
            lock (_sessions) _sessions.Remove(s);
            lock (_state)
            {
                if (s.Role != null && _state.Sessions.TryGetValue(s.Role.RoleId, out Session o) && o == s) _state.Sessions.Remove(s.Role.RoleId);
                if (s.FightRoleId != null && _state.InFight.TryGetValue(s.FightRoleId, out o) && o == s) _state.InFight.Remove(s.FightRoleId);
            }
        }
    }
}
