// Test helpers: the game server stand-in and the host, started as the programs they are (the host with its
// player loop, scenes and screen printer), so every test runs the game as it is joined.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<Server> { }

/// <summary>The game server stand-in on a free loopback port, which the setting server.json next to the host
/// points at for the tests' run.</summary>
public sealed class Server : IDisposable
{
    static readonly StringBuilder log = new StringBuilder();
    readonly Process process;

    public Server()
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string address = "http://127.0.0.1:" + port + "/";
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "server.json"),
            "{\"server\": \"" + address + "\", \"testServer\": \"" + address + "test/\", \"placeService\": \"" + address + "place/\"}");
        process = Start("GameServer.dll", "--port " + port, log);
        for (int i = 0; i < 100 && !Log.Contains("listening"); i++) Thread.Sleep(100);
        Assert.Contains("listening", Log);
    }

    public static string Log { get { lock (log) return log.ToString(); } }

    /// <summary>The last SMS code the server wrote to its log for this phone.</summary>
    public static string SmsCode(string phone)
    {
        var all = Regex.Matches(Log, "SMS to " + phone + ": code (\\d+)");
        Assert.NotEmpty(all);
        return all[all.Count - 1].Groups[1].Value;
    }

    /// <summary>A phone number no other test uses in this run of the server.</summary>
    public static string NewPhone() => "139" + (Interlocked.Increment(ref phones) % 100000000).ToString("D8");
    static long phones = DateTime.Now.Ticks % 10000000 * 10;

    public void Dispose()
    {
        if (!process.HasExited) process.Kill(true);
    }

    internal static Process Start(string dll, string args, StringBuilder output, bool input = false, StringBuilder errors = null)
    {
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, dll) + " " + args)
        {
            RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = input,
            UseShellExecute = false, StandardOutputEncoding = Encoding.UTF8,
            WorkingDirectory = AppContext.BaseDirectory,
        };
        var p = new Process { StartInfo = info };
        p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        p.ErrorDataReceived += (s, e) => { if (e.Data != null && errors != null) lock (errors) errors.AppendLine(e.Data); };
        p.Start();
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        return p;
    }
}

/// <summary>One run of the host, played command by command as a person types them.</summary>
public sealed class Session : IDisposable
{
    readonly StringBuilder output = new StringBuilder(), log = new StringBuilder();
    readonly Process process;
    public readonly string Data;

    /// <summary>Starts the host; data is the folder of its saved prefs (a new one unless given).</summary>
    public Session(string options = "--dev", string data = null)
    {
        Data = data ?? Directory.CreateTempSubdirectory("koalago").FullName;
        process = Server.Start("Host.dll", options + " --data " + Data, output, true, log);
        Screen = WaitScreen(0);
    }

    /// <summary>The last screen the host printed.</summary>
    public string Screen { get; private set; }

    /// <summary>Everything the host printed so far.</summary>
    public string Output { get { lock (output) return output.ToString(); } }

    /// <summary>The client's log (Debug.Log and the exceptions the player loop caught).</summary>
    public string Log { get { lock (log) return log.ToString(); } }

    /// <summary>Types one command and returns what the host printed for it: errors, tips and the screen.</summary>
    public string Do(string command)
    {
        int from = Output.Length;
        process.StandardInput.WriteLine(command);
        process.StandardInput.Flush();
        Screen = WaitScreen(from);
        Assert.DoesNotContain("error: ", Screen);
        return Screen;
    }

    /// <summary>Runs the commands in turn, returning the last screen.</summary>
    public string Play(params string[] commands)
    {
        foreach (var c in commands) Do(c);
        return Screen;
    }

    /// <summary>Waits for a screen printed after position from, and for the output to go quiet.</summary>
    string WaitScreen(int from)
    {
        var limit = DateTime.Now.AddSeconds(90);
        while (Output.IndexOf("=== screen ===", from, StringComparison.Ordinal) < 0 && DateTime.Now < limit && !process.HasExited)
            Thread.Sleep(50);
        string last = null;
        while (Output != last && DateTime.Now < limit) { last = Output; Thread.Sleep(300); }
        Assert.True(last.IndexOf("=== screen ===", from, StringComparison.Ordinal) >= 0, "the host printed no screen:\n" + last);
        return last.Substring(from);
    }

    public void Dispose()
    {
        try { process.StandardInput.WriteLine("quit"); process.WaitForExit(5000); } catch (Exception) { }
        if (!process.HasExited) process.Kill(true);
    }
}
