// Job tests' harness: the server stand-in in this process, the game as the player (the README's start) in its own
// process, fed the commands a person would type.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using GameServer;

// The job tests run the game in real time in their own processes; one at a time keeps their timing.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public sealed class Server : IDisposable
    {
        // A new role named, its opening skipped, at its menu.
        public static readonly string[] Login = { "until 60 RandomNameBtn", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn",
            "until 60 _skip", "click _skip", "wait 4" };
        // From the menu, a 3v3 matched and played to its end (a room of one wins it against the AI snakes).
        public static readonly string[] Fight3v3 = { "click FightBtn", "wait 1", "click _FightTiShiClose", "wait 1", "click PiPeiInBtn", "wait 3",
            "click _matchingBtn", "until 40 okBtn", "click okBtn", "wait 3" };

        public readonly ServerHost Host = ServerHost.Start("127.0.0.1", 0, 0);
        readonly string prefs = Directory.CreateTempSubdirectory("prefs").FullName; // each test's games start with no settings kept

        // Runs the game (login mode, phone account), types the steps, quits; returns its output. A step is a command, a list
        // of them, or a condition on the server waited for (60 s at most) before the next commands.
        public string Play(string login, string account, params object[] steps)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
                StandardOutputEncoding = Encoding.UTF8, WorkingDirectory = Path.GetTempPath(),
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
            start.ArgumentList.Add("--login");
            start.ArgumentList.Add(login);
            start.Environment["http_proxy"] = "http://127.0.0.1:" + Host.HttpPort;
            start.Environment["PHONE_ACCOUNT"] = account;
            start.Environment["PLAYERPREFS_FILE"] = Path.Combine(prefs, account + ".json");
            var output = new StringBuilder();
            using var game = Process.Start(start);
            game.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
            game.ErrorDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
            game.BeginOutputReadLine();
            game.BeginErrorReadLine();
            foreach (object step in steps)
            {
                if (step is Func<bool> holds) Until(holds);
                else if (step is string[] many) foreach (string command in many) game.StandardInput.WriteLine(command);
                else game.StandardInput.WriteLine(step);
            }
            game.StandardInput.WriteLine("quit");
            if (!game.WaitForExit(180000)) game.Kill(true);
            game.WaitForExit();
            lock (output) return output.ToString();
        }

        // Runs the game in this process through the player's driver, for a test that makes its own call to a stand-in
        // first (the phone's pay); such tests share the "Engine" collection.
        public string PlayHere(string login, string account, params string[] commands)
        {
            System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + Host.HttpPort);
            SDK.Phone.Account = account;
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(prefs, account + ".json"));
            var output = new StringWriter();
            var driver = new Player.Driver(login);
            foreach (string command in commands) driver.Execute(command, output);
            driver.Execute("quit", output);
            return output.ToString();
        }

        public void Until(Func<bool> holds)
        {
            var bound = Stopwatch.StartNew();
            while (!holds() && bound.Elapsed.TotalSeconds < 60) System.Threading.Thread.Sleep(100);
        }

        // The user's role is at its menu: the menu asked for its role, taking the bulletins due at login.
        public Func<bool> AtMenu(string user) => () =>
        {
            lock (Host.State) return Host.State.Sessions.Values.Any(s => s.Role.UserId == user && !s.Role.BulletinsDue);
        };

        public void Dispose()
        {
            Host.Stop();
            Directory.Delete(prefs, true);
        }
    }
}
