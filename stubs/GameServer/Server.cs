// Stand-in for the game server: TCP, frames of a 12-byte little-endian header (total length, main id, assistant id) then UTF-8 text.
using System.Net;
using System.Net.Sockets;
using System.Text;
using LitJson;

namespace GameServer;

public class Session
{
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly object writeLock = new();
    public readonly Server Server;
    public Account Account;

    public Session(Server server, TcpClient client)
    {
        Server = server;
        this.client = client;
        stream = client.GetStream();
    }

    /// <summary>Sends "id%0%f2%f3..." under main id <paramref name="id"/>.</summary>
    public void Send(int id, params object[] fields)
    {
        var sb = new StringBuilder().Append(id).Append("%0");
        foreach (var f in fields) sb.Append('%').Append(Convert.ToString(f, System.Globalization.CultureInfo.InvariantCulture));
        SendRaw(id, sb.ToString());
    }

    /// <summary>Sends a payload as it is (BindingPanel reads "status%message").</summary>
    public void SendRaw(int id, string payload)
    {
        var data = Encoding.UTF8.GetBytes(payload ?? "");
        var frame = new byte[12 + data.Length];
        BitConverter.GetBytes(frame.Length).CopyTo(frame, 0);
        BitConverter.GetBytes(id).CopyTo(frame, 4);
        data.CopyTo(frame, 12);
        lock (writeLock)
        {
            try { stream.Write(frame); } catch (Exception) { Close(); }
        }
    }

    public void Close()
    {
        try { client.Close(); } catch (Exception) { }
    }

    internal void Run()
    {
        try
        {
            var header = new byte[12];
            while (true)
            {
                if (!ReadFully(header)) break;
                int length = BitConverter.ToInt32(header, 0);
                int id = BitConverter.ToInt32(header, 4);
                if (length < 12) break;
                var data = new byte[length - 12];
                if (!ReadFully(data)) break;
                JsonData request = null;
                if (data.Length > 0) request = JsonMapper.ToObject(Encoding.UTF8.GetString(data));
                Server.Dispatch(this, id, request);
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("session: " + e.Message);
        }
        Server.Closed(this);
        Close();
    }

    bool ReadFully(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0) return false;
            read += n;
        }
        return true;
    }
}

public partial class Server
{
    public readonly Store Store;
    readonly Dictionary<int, Action<Session, JsonData>> handlers = new();
    readonly List<Session> sessions = new();
    TcpListener listener;

    public Server(Store store)
    {
        Store = store;
        RegisterLogin();
        RegisterHall();
        RegisterGame();
        RegisterFive();
        RegisterGuest();
    }

    partial void RegisterHall();
    partial void RegisterGame();
    partial void RegisterFive();
    partial void RegisterGuest();

    public void On(int id, Action<Session, JsonData> handler) => handlers[id] = handler;

    /// <summary>A field of a flat JSON request, or "" when it is absent.</summary>
    public static string Field(JsonData request, string key)
    {
        if (request == null || !request.IsObject || !request.ContainsKey(key)) return "";
        var v = request[key];
        return v == null ? "" : v.IsString ? (string)v : v.ToJson();
    }

    public IEnumerable<Session> Sessions()
    {
        lock (sessions) return sessions.ToList();
    }

    public void Start(string host, int port)
    {
        listener = new TcpListener(IPAddress.Parse(host), port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                var s = new Session(this, client);
                lock (sessions) sessions.Add(s);
                s.Send(10009);
                new Thread(s.Run) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop() => listener?.Stop();

    internal void Dispatch(Session s, int id, JsonData request)
    {
        Console.Error.WriteLine($"<- {id} {(request == null ? "" : request.ToJson())}");
        if (handlers.TryGetValue(id, out var h))
        {
            lock (Store.Lock) h(s, request);
        }
    }

    internal void Closed(Session s)
    {
        lock (sessions) sessions.Remove(s);
        lock (Store.Lock)
        {
            if (s.Account != null && s.Account.Online == s) s.Account.Online = null;
        }
    }
}
