// The start: does what the Unity player does for the first scene (the GameManager object, the frames) and takes taps as typed commands.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace Player
{
    // Commands, one a line: "wait S" (S seconds of frames), "click P" (OnClick to P), "type P TEXT" (P's UIInput value, then Enter),
    // "drag P DX DY" (OnPress, OnDrag by (DX, DY), OnPress up to P), "show" (every active object under the UI root: path, label text, sprite name),
    // "until S TEXT" (frames until a line of "show" holds TEXT, at most S seconds), "quit".
    // P is an active object's name or its path from the UI root ("(Clone)" may be left out of names); a name (or a part of the
    // path) ending in "#N" is the N-th of the active objects so named, counted from 1 in the order "show" prints them.
    public class Driver
    {
        readonly Stopwatch clock = Stopwatch.StartNew();
        double due;

        // login: "sdk" (the game's default SDK login) or "internal" (the mode with the server list).
        public Driver(string login = "sdk")
        {
            var config = Type.GetType("GameConfig, Game");
            config.GetField("_GameType").SetValue(null, Enum.Parse(config.GetNestedType("GameType"), login == "internal" ? "InnerLinkMode" : "ThirdSDK"));
            new GameObject("GameManager").AddComponent(Type.GetType("FrameBase.GameManager, Game", true));
        }

        static float Step => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);

        // One frame, in real time.
        public void Frame()
        {
            float step = Step;
            due += step;
            double late = clock.Elapsed.TotalSeconds - due;
            if (late < 0) Thread.Sleep(TimeSpan.FromSeconds(-late));
            else if (late > 1) due = clock.Elapsed.TotalSeconds;
            Engine.RunFrame(step);
        }

        // Runs one command; false after quit.
        public bool Execute(string line, TextWriter output)
        {
            var words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "": break;
                case "wait":
                    for (int n = (int)Math.Round(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture) / Step); n > 0; n--) Frame();
                    break;
                case "click":
                    Target(arg, output)?.SendMessage("OnClick");
                    break;
                case "drag":
                    var move = arg.Split(' ');
                    var ball = Target(move[0], output);
                    ball?.SendMessage("OnPress", true);
                    ball?.SendMessage("OnDrag", new Vector2(float.Parse(move[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(move[2], System.Globalization.CultureInfo.InvariantCulture)));
                    ball?.SendMessage("OnPress", false);
                    break;
                case "type":
                    var parts = arg.Split(' ', 2);
                    var input = Target(parts[0], output)?.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == "UIInput");
                    if (input != null) { Set(input, "value", parts.Length > 1 ? parts[1] : ""); input.GetType().GetMethod("Submit")?.Invoke(input, null); }
                    else output.WriteLine("no UIInput on " + parts[0]);
                    break;
                case "show":
                    ShowAll(output);
                    break;
                case "until":
                    var until = arg.Split(' ', 2);
                    var bound = clock.Elapsed.TotalSeconds + float.Parse(until[0], System.Globalization.CultureInfo.InvariantCulture);
                    while (true)
                    {
                        var seen = new StringWriter();
                        ShowAll(seen);
                        if (seen.ToString().Contains(until[1])) break;
                        if (clock.Elapsed.TotalSeconds > bound) { output.WriteLine("until: not seen " + until[1]); break; }
                        for (int n = 0; n < 5; n++) Frame();
                    }
                    break;
                case "quit":
                    Engine.Reset();
                    return false;
                default:
                    output.WriteLine("unknown command: " + line);
                    break;
            }
            return true;
        }

        // NGUI's members by name, as a property or a field.
        static object Get(Component c, string name) => c.GetType().GetProperty(name) is { } p ? p.GetValue(c) : c.GetType().GetField(name).GetValue(c);
        static void Set(Component c, string name, object value)
        {
            if (c.GetType().GetProperty(name) is { } p) p.SetValue(c, value); else c.GetType().GetField(name).SetValue(c, value);
        }

        static void ShowAll(TextWriter output)
        {
            var root = UiRoot();
            if (root == null) output.WriteLine("no UI root");
            else foreach (Transform t in root.transform) Show(t, t.name, output);
        }

        static GameObject UiRoot() => GameObject.Find("UI Root") ?? GameObject.Find("UI Root(Clone)");

        static bool Named(Transform t, string name) => t.name == name || t.name == name + "(Clone)";

        // "name#N": the name and N (1 when there is no "#N").
        static (string, int) Nth(string p)
        {
            int h = p.LastIndexOf('#');
            return h > 0 && int.TryParse(p.Substring(h + 1), out int n) && n > 0 ? (p.Substring(0, h), n) : (p, 1);
        }

        static GameObject Target(string p, TextWriter output)
        {
            var root = UiRoot()?.transform;
            Transform found = null;
            if (root != null && p.Contains('/'))
            {
                found = root;
                foreach (var part in p.Split('/').SkipWhile(s => s == "UI Root" || s == ""))
                {
                    var (name, n) = Nth(part);
                    found = found?.Cast<Transform>().Where(c => Named(c, name) && c.gameObject.activeInHierarchy).ElementAtOrDefault(n - 1);
                }
            }
            else if (root != null)
            {
                var (name, n) = Nth(p);
                found = root.GetComponentsInChildren<Transform>().Where(c => Named(c, name)).ElementAtOrDefault(n - 1);
            }
            var go = found?.gameObject ?? GameObject.Find(p);
            if (go == null) output.WriteLine("no active object " + p);
            return go;
        }

        static void Show(Transform t, string path, TextWriter output)
        {
            if (!t.gameObject.activeInHierarchy) return;
            string line = path;
            foreach (var c in t.GetComponents<Component>())
            {
                if (c.GetType().Name == "UILabel") line += " text=\"" + Get(c, "text") + "\"";
                if (c.GetType().Name == "UISprite") line += " sprite=" + Get(c, "spriteName");
            }
            output.WriteLine(line);
            foreach (Transform ch in t) Show(ch, path + "/" + ch.name, output);
        }
    }
}
