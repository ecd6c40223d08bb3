// Stand-in for the game server: login (90), heartbeat (9999) and log out (10001).
using LitJson;

namespace GameServer;

public partial class Server
{
    void RegisterLogin()
    {
        On(90, Login);
        On(9999, (s, r) => { });
        On(10001, (s, r) =>
        {
            if (s.Account != null && s.Account.Online == s) s.Account.Online = null;
            s.Account = null;
        });
    }

    void Login(Session s, JsonData r)
    {
        var a = Store.Find(Field(r, "account"));
        // The Baidu SDK names the account; the game server makes it at its first login.
        if (a == null && Field(r, "ptid") == "4") a = Store.Register(Field(r, "account"), "", Field(r, "account"));
        if (a == null) { s.Send(90, 4); return; }
        if (a.PasswordMd5 != Field(r, "password")) { s.Send(90, 2); return; }
        if (a.Online != null && a.Online != s) a.Online.Send(10002);
        a.Online = s;
        s.Account = a;
        s.Send(90, 0, a.UserId, a.Nickname, a.Anonymous ? 1 : 0, a.Newbie ? 0 : 1, 1);
    }
}
