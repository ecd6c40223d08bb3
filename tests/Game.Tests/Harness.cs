using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using GameServer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests;

/// <summary>The server stand-in, in this process, on the fixed ports the Player is pointed at.</summary>
public sealed class TestServer : IDisposable
{
    /// <summary>The loopback address of the stand-in (GAME_TEST_HOST, else 127.0.0.1).</summary>
    public static readonly string Host = Environment.GetEnvironmentVariable("GAME_TEST_HOST") ?? "127.0.0.1";

    public readonly Store Store = new();
    public readonly Server Server;
    public readonly Web Web;

    public TestServer()
    {
        Server = new Server(Store);
        Server.Start(Host, 10000);
        Web = new Web(Store);
        Web.Start(Host, 8089);
    }

    public Account Register(string name = "tester", string password = "secret", string nickname = "Nick") =>
        Store.Register(name, password, nickname);

    public void Dispose()
    {
        foreach (var s in Server.Sessions()) s.Close();
        Server.Stop();
        Web.Stop();
    }
}

/// <summary>A Player process of its own (fresh statics, as a fresh start of the game), fed a script on standard input.</summary>
public static class Player
{
    static readonly string Dll = Path.Combine(AppContext.BaseDirectory, "Player.dll");

    /// <summary>Runs the script and gives what the Player printed on standard output (the `show` blocks).</summary>
    public static string Play(string script, string args = "", string dataDir = null)
    {
        dataDir ??= NewDataDir();
        var psi = new ProcessStartInfo("dotnet", $"\"{Dll}\" --server {TestServer.Host} --web {TestServer.Host}:8089 --data \"{dataDir}\" {args}")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            StandardOutputEncoding = Encoding.UTF8, UseShellExecute = false,
        };
        using var p = Process.Start(psi);
        var err = new StringBuilder();
        p.ErrorDataReceived += (_, e) => { lock (err) err.AppendLine(e.Data); };
        p.BeginErrorReadLine();
        var output = p.StandardOutput.ReadToEndAsync();
        p.StandardInput.Write(script.Replace("\r", "") + "\nquit\n");
        p.StandardInput.Close();
        if (!p.WaitForExit(120_000)) { p.Kill(true); throw new TimeoutException("Player did not quit:\n" + err); }
        p.WaitForExit();
        LastLog = err.ToString();
        return output.Result;
    }

    /// <summary>The script lines that log in as the harness's default account (TestServer.Register()) and wait for the hall.</summary>
    public const string LogIn = "wait 1.5\ntype LoginPanel/Input_Account tester\ntype LoginPanel/Input_Password secret\nclick LoginPanel/Btn_Login\nwait 2.5\n";

    /// <summary>Standard error of the last run: the game's log lines.</summary>
    public static string LastLog = "";

    public static string NewDataDir() => Directory.CreateTempSubdirectory("player").FullName;

    /// <summary>The line of the last `show` block in <paramref name="output"/> that starts with the path.</summary>
    public static string Line(string output, string path)
    {
        var last = output.LastIndexOf("scene ", StringComparison.Ordinal);
        var block = last < 0 ? output : output[last..];
        return block.Split('\n').FirstOrDefault(l => l == path || l.StartsWith(path + " ")) ?? "";
    }
}

/// <summary>A bare game-server client speaking its frames (12-byte little-endian header, then UTF-8 text), logged in when given an account.</summary>
public sealed class Client : IDisposable
{
    readonly TcpClient tcp = new(TestServer.Host, 10000);
    readonly NetworkStream stream;

    public Client(Account a = null)
    {
        stream = tcp.GetStream();
        stream.ReadTimeout = 10000;
        if (a != null) Ask(90, $"{{\"account\":\"{a.Name}\",\"password\":\"{a.PasswordMd5}\"}}");
    }

    public void Send(int id, string json = null)
    {
        var data = json == null ? Array.Empty<byte>() : Encoding.UTF8.GetBytes(json);
        var frame = new byte[12 + data.Length];
        BitConverter.GetBytes(frame.Length).CopyTo(frame, 0);
        BitConverter.GetBytes(id).CopyTo(frame, 4);
        data.CopyTo(frame, 12);
        stream.Write(frame);
    }

    /// <summary>Sends a request and gives the payload of the next message with that id (pushes in between are skipped).</summary>
    public string Ask(int id, string json = null)
    {
        Send(id, json);
        return Next(id);
    }

    public string Next(int id)
    {
        while (true)
        {
            var header = new byte[12];
            stream.ReadExactly(header);
            var body = new byte[BitConverter.ToInt32(header, 0) - 12];
            stream.ReadExactly(body);
            if (BitConverter.ToInt32(header, 4) == id) return Encoding.UTF8.GetString(body);
        }
    }

    public void Dispose() => tcp.Dispose();
}
