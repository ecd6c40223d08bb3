// Stand-in for the web service (ServiceBS.asmx and AnonymousLogin.aspx): HTTP POST of form fields, plain-text replies.
using System.Net;
using System.Text;

namespace GameServer;

public partial class Web
{
    readonly Store store;
    readonly Dictionary<string, Func<Dictionary<string, string>, string>> methods = new(StringComparer.OrdinalIgnoreCase);
    HttpListener listener;

    public Web(Store store)
    {
        this.store = store;
        methods["ProMobileReg"] = Register;
        methods["MobileReg"] = Register;
        RegisterPay();
        RegisterPlatform();
    }

    partial void RegisterPay();
    partial void RegisterPlatform();

    public void Start(string host, int port)
    {
        listener = new HttpListener();
        listener.Prefixes.Add($"http://{host}:{port}/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(c));
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop() => listener?.Stop();

    void Serve(HttpListenerContext c)
    {
        string reply;
        int status = 200;
        try
        {
            var form = ReadForm(c.Request);
            var method = c.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
            Console.Error.WriteLine($"web <- {method} {string.Join("&", form.Select(kv => kv.Key + "=" + kv.Value))}");
            if (methods.TryGetValue(method, out var m)) { lock (store.Lock) reply = m(form); }
            else { status = 404; reply = "no such method"; }
        }
        catch (Exception e) { status = 500; reply = e.Message; }
        var bytes = Encoding.UTF8.GetBytes(reply);
        c.Response.StatusCode = status;
        c.Response.ContentType = "text/plain; charset=utf-8";
        c.Response.OutputStream.Write(bytes);
        c.Response.Close();
    }

    static Dictionary<string, string> ReadForm(HttpListenerRequest request)
    {
        var form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var q in new[] { request.Url.Query.TrimStart('?'), new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd() })
        {
            foreach (var pair in q.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = pair.Split('=', 2);
                form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            }
        }
        return form;
    }

    static string Get(Dictionary<string, string> form, string key) => form.TryGetValue(key, out var v) ? v : "";

    /// <summary>ProMobileReg / MobileReg: "code|message"; the login screen takes "注册成功！" as success.</summary>
    string Register(Dictionary<string, string> f)
    {
        string name = Get(f, "userName"), pass = Get(f, "userPass"), nick = Get(f, "nickName");
        if (name == "" || pass == "" || nick == "") return "1|注册信息不完整";
        if (store.Find(name) != null) return "2|账号已存在";
        if (store.NicknameTaken(nick)) return "3|昵称已存在";
        store.Register(name, pass, nick);
        return "0|注册成功！";
    }
}
