// Server stand-in: starts the account (HTTP) and game (TCP) servers of the game.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>Options: --host H (listen and hand-out address), --http-port N, --game-port N, and the state's options (ServerHost.Take).</summary>
        public static void Main(string[] args)
        {
            string host = "127.0.0.1";
            int httpPort = 8080, gamePort = 11001;
            var options = new System.Collections.Generic.List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--host": host = args[i + 1]; break;
                    case "--http-port": httpPort = int.Parse(args[i + 1]); break;
                    case "--game-port": gamePort = int.Parse(args[i + 1]); break;
                    default: options.Add(args[i]); options.Add(args[i + 1]); break;
                }
            }
            ServerHost server = ServerHost.Start(host, httpPort, gamePort);
            try { server.Take(options.ToArray()); }
            catch (ArgumentException e) { Console.Error.WriteLine(e.Message); server.Stop(); return; }
            Console.WriteLine("account server http://" + host + ":" + server.HttpPort + ", game server " + host + ":" + server.GamePort);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>Both servers over one in-memory state; ports 0 pick free ports.</summary>
    public class ServerHost
    {
        public ServerState State;
        public HttpAccountServer Http;
        public GameTcpServer Game;
        public int HttpPort { get { return Http.Port; } }
        public int GamePort { get { return Game.Port; } }

        public static ServerHost Start(string host, int httpPort, int gamePort)
        {
            ClientMessageInit.InitializeClientNetProtoBuf();
            ServerMessageInit.InitializeServerNetProtoBuf();
            ServerHost s = new ServerHost();
            s.State = new ServerState();
            s.Game = new GameTcpServer(s.State, host, gamePort);
            s.State.GameHost = host;
            s.State.GamePort = s.Game.Port;
            s.Http = new HttpAccountServer(s.State, host, httpPort);
            return s;
        }

        /// <summary>The state's options, each may repeat: --notice TEXT (a bulletin for every role), --mail TITLE/CONTENT/GOODS
        /// (a mail to every role, with GOODS to take), --gift CODE/GOODS (a gift code, good once a role); GOODS as the tables
        /// write them, "id|count;id|count".</summary>
        public void Take(params string[] options)
        {
            for (int i = 0; i + 1 < options.Length; i += 2)
            {
                string[] p = options[i + 1].Split('/');
                lock (State)
                {
                    if (options[i] == "--notice") State.Bulletins.Add(options[i + 1]);
                    else if (options[i] == "--mail" && p.Length == 3) State.HandOutMail(p);
                    else if (options[i] == "--gift" && p.Length == 2) State.GiftCodes[p[0]] = p[1];
                    else throw new ArgumentException("unknown option " + options[i] + " " + options[i + 1]);
                }
            }
        }

        public void Stop()
        {
            Http.Stop();
            Game.Stop();
        }
    }
}
