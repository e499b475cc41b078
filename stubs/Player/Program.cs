// The start: runs the game's first scene and reads the person's commands from stdin between frames.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Player
{
    public static class Program
    {
        // Usage: Player [--login sdk|internal], then commands on stdin (see Driver).
        public static void Main(string[] args)
        {
            int i = Array.IndexOf(args, "--login");
            var driver = new Driver(i >= 0 && i + 1 < args.Length ? args[i + 1] : "sdk");
            var lines = new ConcurrentQueue<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Enqueue(line);
                lines.Enqueue("quit");
            }) { IsBackground = true }.Start();
            while (!UnityEngine.Engine.QuitRequested)
            {
                if (!lines.TryDequeue(out var command)) driver.Frame();
                else if (!driver.Execute(command, Console.Out)) break;
            }
            UnityEngine.Engine.Reset();
            Environment.Exit(0);
        }
    }
}
