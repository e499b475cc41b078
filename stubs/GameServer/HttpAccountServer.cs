// Server stand-in: the account server (HTTP/1.1; also takes proxy-form absolute URIs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// Answers form-encoded HTTP posts for account registration, login and role checks against the
    /// shared ServerState. A background thread accepts connections and gives each its own thread.
    /// That thread reads the head up to the blank line (capped at 64 KiB), then Content-Length
    /// bytes of body, cuts an absolute URI down to its path and looks the path up in Routes. The
    /// route runs under a lock on the state, so it never overlaps other code holding that lock. The
    /// reply is a JSON object of ret, msg and data, sent with Connection: close. Login stores a
    /// fresh sign on the account, which role login on the game server compares with the sign the
    /// client sends.
    /// </summary>
    public class HttpAccountServer
    {
        readonly ServerState _state;
        readonly TcpListener _listener;
        public readonly int Port;
        /// <summary>Path to handler: form fields in, JSON answer out.</summary>
        public readonly Dictionary<string, Func<Dictionary<string, string>, JsonData>> Routes = new Dictionary<string, Func<Dictionary<string, string>, JsonData>>();

        public HttpAccountServer(ServerState state, string host, int port)
        {
            _state = state;
            Routes["/api/regist"] = Regist;
            Routes["/api/login"] = Login;
            Routes["/api/createRole"] = CreateRole;
            _listener = new TcpListener(IPAddress.Parse(host), port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "http" }.Start();
        }

        public void Stop() { _listener.Stop(); }

        void Accept()
        {
            while (true)
            {
                TcpClient c;
                try { c = _listener.AcceptTcpClient(); } catch (Exception) { return; }
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream s = client.GetStream();
                    string head = ReadHead(s);
                    if (head == null) return;
                    string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string[] first = lines[0].Split(' ');
                    int length = 0;
                    foreach (string l in lines)
                        if (l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(l.Substring(15).Trim());
                    byte[] body = new byte[length];
                    for (int got = 0; got < length;)
                    {
                        int n = s.Read(body, got, length - got);
                        if (n <= 0) return;
                        got += n;
                    }
                    string target = first.Length > 1 ? first[1] : "/";
                    if (target.StartsWith("http://") || target.StartsWith("https://"))
                    {
                        int slash = target.IndexOf('/', target.IndexOf("//") + 2);
                        target = slash < 0 ? "/" : target.Substring(slash);
                    }
                    string path = target;
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    ParseFields(Encoding.UTF8.GetString(body), fields);
                    Func<Dictionary<string, string>, JsonData> route;
                    string answer;
                    int status = 200;
                    if (Routes.TryGetValue(path, out route))
                    {
                        lock (_state) answer = route(fields).ToJson();
                    }
                    else { status = 404; answer = "{\"ret\":-1,\"msg\":\"not found\"}"; }
                    Console.WriteLine("http " + first[0] + " " + path + " -> " + answer);
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") +
                        "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                    s.Write(header, 0, header.Length);
                    s.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e) { Console.WriteLine("http error: " + e.Message); }
            }
        }

        static string ReadHead(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            while (sb.Length < 65536)
            {
                int b = s.ReadByte();
                if (b < 0) return null;
                sb.Append((char)b);
                if (sb.Length >= 4 && sb[sb.Length - 1] == '\n' && sb.ToString(sb.Length - 4, 4) == "\r\n\r\n")
                    return sb.ToString(0, sb.Length - 4);
            }
            return null;
        }

        /// <summary>Form-encoded (a=1&amp;b=2), as the client posts.</summary>
        static void ParseFields(string text, Dictionary<string, string> fields)
        {
            foreach (string pair in text.Trim().Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq <= 0) continue;
                fields[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
        }

        static string Get(Dictionary<string, string> f, string key)
        {
            string v;
            return f.TryGetValue(key, out v) ? v : "";
        }

        static JsonData Answer(int ret, string msg, JsonData data = null)
        {
            JsonData a = new JsonData();
            a["ret"] = ret;
            a["msg"] = msg;
            a["data"] = data ?? new JsonData(""); 
            return a;
        }

        JsonData Regist(Dictionary<string, string> f)
        {
            string user = Get(f, "userId"), pass = Get(f, "password");
            if (user.Length == 0 || pass.Length == 0) return Answer(-1, "账号和密码不能为空");
            if (_state.Accounts.ContainsKey(user)) return Answer(-2, "账号已注册");
            _state.Accounts[user] = new Account { UserId = user, Password = pass };
            return Answer(0, "ok");
        }

        /// <summary>Account and password; an empty password is a phone SDK token login, which makes its account on first use.</summary>
        JsonData Login(Dictionary<string, string> f)
        {
            string user = Get(f, "userId"), pass = Get(f, "password");
            if (user.Length == 0) return Answer(-2, "账号未注册");
            Account a;
            if (!_state.Accounts.TryGetValue(user, out a))
            {
                if (pass.Length > 0) return Answer(-2, "账号未注册");
                a = _state.Accounts[user] = new Account { UserId = user, Password = "" };
            }
            if (a.Password != pass) return Answer(-3, "密码错误");
            a.Sign = _state.NewSign();
            a.TimeStamp = ServerState.NowMs().ToString();
            JsonData d = new JsonData();
            d["serverId"] = _state.ServerId;
            d["serverIp"] = _state.GameHost;
            d["serverPort"] = _state.GamePort.ToString();
            d["userId"] = a.UserId;
            d["timeStamp"] = a.TimeStamp;
            d["sign"] = a.Sign;
            return Answer(0, "ok", d);
        }

        /// <summary>The client reports a role it has named.</summary>
        JsonData CreateRole(Dictionary<string, string> f)
        {
            Account a;
            if (!_state.Accounts.TryGetValue(Get(f, "userId"), out a) || a.Role == null || a.Role.RoleId != Get(f, "roleId"))
                return Answer(-1, "角色不存在");
            return Answer(0, "ok");
        }
    }
}
