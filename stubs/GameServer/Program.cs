// Stand-in for the game server and the web service: starts both on this machine, sharing one store of accounts.
namespace GameServer;

public static class Program
{
    public static void Main(string[] args)
    {
        string host = "127.0.0.1";
        int port = 10000, webPort = 8089;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--host": host = args[i + 1]; break;
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--web-port": webPort = int.Parse(args[i + 1]); break;
            }
        }
        var store = new Store();
        var server = new Server(store);
        server.Start(host, port);
        var web = new Web(store);
        web.Start(host, webPort);
        Console.WriteLine($"ready {host}:{port} web {host}:{webPort}");
        Thread.Sleep(Timeout.Infinite);
    }
}
