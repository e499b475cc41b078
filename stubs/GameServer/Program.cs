// Server stand-in: starts the account (HTTP) and game (TCP) servers of the game.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>Options: --host H (listen and hand-out address), --http-port N, --game-port N, --notice TEXT (a bulletin; may repeat).</summary>
        public static void Main(string[] args)
        {
            string host = "127.0.0.1";
            int httpPort = 8080, gamePort = 11001;
            var notices = new System.Collections.Generic.List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--host": host = args[i + 1]; break;
                    case "--http-port": httpPort = int.Parse(args[i + 1]); break;
                    case "--game-port": gamePort = int.Parse(args[i + 1]); break;
                    case "--notice": notices.Add(args[i + 1]); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return;
                }
            }
            ServerHost server = ServerHost.Start(host, httpPort, gamePort);
            server.State.Bulletins.AddRange(notices);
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

        public void Stop()
        {
            Http.Stop();
            Game.Stop();
        }
    }
}
