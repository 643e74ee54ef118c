// The host that plays Unity's part: it sets up what the device decides (build, platform, WeChat account,
// GPS position, data folder), loads the UI package and the start scene, runs the player loop, prints the
// screen as text and takes a player's commands from the terminal or from a file. Start it with
// example/play.sh, which also starts the game server stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using cn.sharesdk.unity3d;
using FairyGUI;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the game from the command line. Main parses options, applies them as device state, loads
/// the start scene, and then feeds each command line to Command, printing the screen after each
/// one.
/// </summary>
static class Program
{
    const float FrameTime = 1f / 30;   // 30 frames per second of simulated time
    const double Speed = 4;            // simulated time runs at about 4x real time
    const string Usage = "usage: Host [--dev | --release] [--wechat <openid> [nickname] [sex]] [--lat <lat>] [--lon <lon>] [--script <file>] [--data <dir>]";

    /// <summary>
    /// Real time since start. Frame uses it to pace frames and Settle uses it to wait for server
    /// answers.
    /// </summary>
    static readonly Stopwatch clock = Stopwatch.StartNew();
    /// <summary>
    /// Real-time deadline in milliseconds for the next frame. Only Frame moves it.
    /// </summary>
    static double nextFrameAt;
    /// <summary>
    /// Set by Fail. Any failed command makes Main return 1.
    /// </summary>
    static bool failed;

    static int Main(string[] args)
    {
        bool release = false;
        // Start position unless --lat or --lon is given. The gps command can move it later.
        double lat = 23.1291, lon = 113.2644;
        string script = null, data = null;
        string[] wechat = null;
        try
        {
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--dev": release = false; break;
                    case "--release": release = true; break;
                    // An option with no value makes args[++i] throw IndexOutOfRangeException, and
                    // a bad number throws FormatException. The filter below catches both, prints
                    // the usage and returns 2.
                    case "--lat": lat = Number(args[++i]); break;
                    case "--lon": lon = Number(args[++i]); break;
                    case "--script": script = args[++i]; break;
                    case "--data": data = args[++i]; break;
                    case "--wechat":
                        // Takes the openid and up to two more values that don't start with "--".
                        // For example, "--wechat abc Ann 2" gives [abc, Ann, 2]. A fourth bare
                        // value is read as an unknown option.
                        var values = new List<string> { args[++i] };
                        while (i + 1 < args.Length && !args[i + 1].StartsWith("--") && values.Count < 3) values.Add(args[++i]);
                        wechat = values.ToArray();
                        break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.Error.WriteLine(e.Message + "\n" + Usage);
            return 2;
        }

        // What the device decides.
        if (data != null) Environment.SetEnvironmentVariable("KOALAGO_DATA", Path.GetFullPath(data));
        // Only a release run switches the platform to Android. A dev run leaves it as it is.
        if (release) Application.platform = RuntimePlatform.Android;
        Scenes.DevVersion = !release;
        // WeChatProfile reads server.json, so that file must exist when --wechat is used.
        if (wechat != null) ShareSDK.WeChatProfile = WeChatProfile(wechat);
        Input.location.SetLocation(lat, lon);

        UIPackage.AddPackage(Path.Combine(AppContext.BaseDirectory, "KoalaGoAppGUI.xml"));
        Scenes.Register();
        SceneManager.LoadScene("KoalaGoApp");
        // Two seconds of game time (60 frames) let the start scene come up. Settle then waits for
        // the screen to stop changing.
        Run(2);
        Settle();
        Print();

        // Echoing commands from a script or from piped input keeps them visible between the
        // printed screens.
        bool echo = script != null || Console.IsInputRedirected;
        foreach (var raw in script != null ? File.ReadLines(script) : Terminal())
        {
            string line = raw.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            if (echo) Console.WriteLine("> " + line);
            if (line == "quit") break;
            // A throwing command is logged and counted as a failure, and the loop goes on with the
            // next line.
            try { Command(line); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); Fail(e.Message); }
            // Checked before Print, so a quit by the app ends the session without another screen.
            if (EngineLoop.QuitRequested) { Console.WriteLine("=== the app quit ==="); break; }
            Print();
        }
        return failed ? 1 : 0;
    }

    static double Number(string s) => double.Parse(s, CultureInfo.InvariantCulture);

    static IEnumerable<string> Terminal()
    {
        while (true)
        {
            // The prompt is written only when a person is typing.
            if (!Console.IsInputRedirected) Console.Write("> ");
            string line = Console.ReadLine();
            // ReadLine returns null at end of input, which ends the command loop.
            if (line == null) yield break;
            yield return line;
        }
    }

    /// <summary>The WeChat profile the sharing stand-in answers with; the avatar is served by the game server stand-in.</summary>
    static Hashtable WeChatProfile(string[] values)
    {
        // The avatar URL is the "server" value plus avatar/<openid>.png, with the openid escaped.
        // For example, "a b" becomes "a%20b".
        var setting = JObject.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "server.json")));
        string openid = values[0];
        return new Hashtable
        {
            ["openid"] = openid,
            ["unionid"] = "union-" + openid,
            ["nickname"] = values.Length > 1 ? values[1] : openid,
            ["sex"] = values.Length > 2 ? values[2] : "1",
            ["headimgurl"] = (string)setting["server"] + "avatar/" + Uri.EscapeDataString(openid) + ".png",
        };
    }

    static void Print()
    {
        Console.WriteLine("=== screen ===");
        Console.Write(ScreenText.Render(true));
        Console.Out.Flush();
    }

    static void Fail(string message)
    {
        failed = true;
        Console.WriteLine("error: " + message);
    }

    /// <summary>One frame of the player loop, paced at about Speed times real time so loopback answers arrive.</summary>
    static void Frame()
    {
        EngineLoop.Step(FrameTime);
        ScreenText.WatchTips();
        // Each frame moves the deadline by 1000/30/4 ≈ 8.33 ms of real time. The Math.Max stops
        // catch-up after a stall. If the deadline is 1000 and the clock reads 1500, the deadline
        // becomes 1400, so no sleep happens and the backlog is at most 100 ms.
        nextFrameAt = Math.Max(nextFrameAt + FrameTime * 1000 / Speed, clock.Elapsed.TotalMilliseconds - 100);
        double wait = nextFrameAt - clock.Elapsed.TotalMilliseconds;
        if (wait > 0) Thread.Sleep((int)Math.Ceiling(wait));
    }

    static void Run(double seconds)
    {
        // Counts game time, not real time. For example, "wait 1.5" runs 45 frames.
        for (double t = 0; t < seconds && !EngineLoop.QuitRequested; t += FrameTime) Frame();
    }

    /// <summary>Runs frames until the screen has stayed the same for 1.5 s of game time and half a second of real
    /// time (answers from the server have had time to arrive), at most 20 s of game time.</summary>
    static void Settle()
    {
        string last = null;
        int same = 0;
        double since = 0;
        for (double t = 0; t < 20 && !EngineLoop.QuitRequested; t += FrameTime)
        {
            Frame();
            // Render(false) leaves the collected tips for the next Print.
            string now = ScreenText.Render(false);
            if (now != last) { last = now; same = 0; since = clock.Elapsed.TotalMilliseconds; }
            else if (++same >= 45 && clock.Elapsed.TotalMilliseconds - since >= 500) return;
        }
    }

    static void Command(string line)
    {
        // Splits off the command word only. For example, "type name Ann Lee" gives arg "name Ann
        // Lee" and words [name, Ann, Lee].
        var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        var words = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "click":
            {
                // Prefers a reachable object that reacts to clicks, and otherwise takes any
                // reachable object with that name.
                var target = ScreenText.Find(arg, o => ScreenText.Reachable(o) && ScreenText.Clickable(o))
                             ?? ScreenText.Find(arg, ScreenText.Reachable);
                if (target == null) { Fail("nothing to click named '" + arg + "' on screen"); return; }
                target.SimulateClick();
                Settle();
                break;
            }
            case "type":
            {
                if (words.Length == 0) { Fail("type <input> <text>"); return; }
                var input = ScreenText.Find(words[0], o => o is GTextInput) as GTextInput;
                if (input == null) { Fail("no input named '" + words[0] + "' on screen"); return; }
                // Keeps the rest of the line, inner spaces included. "type name Ann Lee" sets "Ann
                // Lee".
                input.text = arg.Substring(words[0].Length).Trim();
                // Fires the change event, since setting text alone does not run the game's
                // handlers.
                input.onChanged.Call();
                Settle();
                break;
            }
            case "pick":
            {
                if (words.Length != 2 || !int.TryParse(words[1], out int index)) { Fail("pick <list> <index>"); return; }
                var list = ScreenText.Find(words[0], o => o is GList) as GList;
                if (list == null) { Fail("no list named '" + words[0] + "' on screen"); return; }
                // Guards GetChildAt. A list of 3 accepts indexes 0 to 2.
                if (index < 0 || index >= list.numChildren) { Fail("list " + words[0] + " has " + list.numChildren + " items"); return; }
                list.GetChildAt(index).SimulateClick();
                Settle();
                break;
            }
            case "back":
                // The phone's back key is KeyCode.Escape for both Unity's Input and FairyGUI's stage.
                Input.SimulateKeyDown(KeyCode.Escape);
                // One frame runs with the key down in Unity's Input before FairyGUI's stage gets
                // the same key.
                Frame();
                Stage.inst.SimulateKeyDown(KeyCode.Escape);
                Settle();
                break;
            case "tap":
                Tap(arg);
                break;
            case "gps":
                if (words.Length != 2) { Fail("gps <lat> <lon>"); return; }
                Input.location.SetLocation(Number(words[0]), Number(words[1]));
                Settle();
                break;
            case "drag":
            {
                if (words.Length != 2) { Fail("drag <metres east> <metres north>"); return; }
                var drag = DragEventControll.Inst;
                // The drag is refused when the touch controller is missing or switched off, as
                // outside the map view.
                if (drag == null || drag.m_Touch == null || !drag.m_Touch.enabled || !drag.m_Touch.isActiveAndEnabled)
                {
                    Fail("the map cannot be dragged now");
                    return;
                }
                // East maps to x and north to z, with nothing vertical.
                drag.m_Touch.SimulateDrag(new Vector3((float)Number(words[0]), 0, (float)Number(words[1])));
                Settle();
                break;
            }
            case "wait":
                // No Settle here. An empty or bad number throws and counts as a failed command.
                Run(Number(arg));
                break;
            case "show":
                // Does nothing itself, because the loop in Main prints the screen after every
                // command.
                break;
            default:
                Fail("unknown command '" + parts[0] + "' (click, type, pick, back, tap, gps, drag, wait, show, quit)");
                break;
        }
    }

    /// <summary>Taps a 3D object (name or name#k as listed on screen): its click handlers, or the egg it is.</summary>
    static void Tap(string label)
    {
        string name = label;
        int k = 1, hash = label.LastIndexOf('#');
        // "Floor#2" gives name Floor and k 2. A leading "#" (hash 0) or a non-numeric suffix keeps
        // the whole label as the name.
        if (hash > 0 && int.TryParse(label.Substring(hash + 1), out int n)) { name = label.Substring(0, hash); k = n; }
        var same = ScreenText.Tappable().Where(t => t.go.name == name).ToList();
        // k counts from 1 among the objects with that name, in the order Tappable lists them.
        if (k < 1 || k > same.Count) { Fail("nothing to tap named '" + label + "'"); return; }
        var go = same[k - 1].go;
        var handlers = go.GetComponents<IPointerClickHandler>();
        // Every click handler on the object gets its own fresh PointerEventData.
        foreach (var handler in handlers) handler.OnPointerClick(new PointerEventData());
        // Tappable lists only objects with click handlers or eggs, so an object without handlers
        // is played as an egg by its EggIndex.
        if (handlers.Length == 0)
        {
            var eggs = UnityEngine.Object.FindObjectOfType<JiDanClickController>();
            eggs.PlayIndex(ScreenText.EggIndex(eggs, go));
        }
        Settle();
    }
}
