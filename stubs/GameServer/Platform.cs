// Stand-in for the web service's platform sign-ins (AnonymousLogin.aspx, HeGameLogin, MidasLoginAddAgency) and the game server's guest upgrade (181).
using System.Text.RegularExpressions;
using LitJson;

namespace GameServer;

public partial class Account
{
    public string GuestMachineSign;   // a guest's machine sign (md5 of the device id), which it logs in with as its password
}

public partial class Web
{
    partial void RegisterPlatform()
    {
        methods["AnonymousLogin.aspx"] = AnonymousLogin;
        methods["HeGameLogin"] = HeGameLogin;
        methods["MidasLoginAddAgency"] = MidasLogin;
    }

    /// <summary>The guest of this machine sign, made on its first visit: "0|account", or "1|message".</summary>
    string AnonymousLogin(Dictionary<string, string> f)
    {
        string sign = Get(f, "machinesign");
        if (sign.Length < 8) return "1|游客登录信息错误";
        var a = store.All().FirstOrDefault(x => x.Anonymous && x.GuestMachineSign == sign);
        if (a == null)
        {
            a = store.Register("yk" + sign[..8], "", "游客" + sign[..6], anonymous: true);
            if (a == null) return "1|游客账号创建失败";
            a.GuestMachineSign = sign;
        }
        return "0|" + a.Name;
    }

    /// <summary>HeGame: the sign-in token stands for the HeGame user; its account is made on first sight.</summary>
    string HeGameLogin(Dictionary<string, string> f)
    {
        string token = Get(f, "token");
        if (token == "") return Reply("400", "token为空");
        return PlatformAccount("hg" + token, "和游戏" + token[..Math.Min(6, token.Length)]);
    }

    /// <summary>Midas (QQ = loginType 1, WeChat = 2): the account of the open id, made on first sight.</summary>
    string MidasLogin(Dictionary<string, string> f)
    {
        string openId = Get(f, "openid"), type = Get(f, "loginType");
        if (openId == "" || Get(f, "openkey") == "") return Reply("400", "登录信息不完整");
        string prefix = type == "2" ? "wx" : "qq";
        return PlatformAccount(prefix + openId, (type == "2" ? "微信" : "QQ") + openId[..Math.Min(6, openId.Length)]);
    }

    /// <summary>{"Code":"200","Message":account}; a platform account has no password of its own (the client sends the md5 of "").</summary>
    string PlatformAccount(string name, string nickname)
    {
        var a = store.Find(name) ?? store.Register(name, "", nickname);
        return a == null ? Reply("500", "账号创建失败") : Reply("200", a.Name);
    }

    static string Reply(string code, string message)
    {
        var j = new JsonData();
        j["Code"] = code;
        j["Message"] = message;
        return j.ToJson();
    }
}

public partial class Server
{
    partial void RegisterGuest()
    {
        On(181, ToFullAccount);
    }

    /// <summary>181: a guest becomes a full account. Reply digit (Hall shows cause "5"+digit): 0 done, 2 account taken,
    /// 3 nickname taken, 4/5/6 length of account/password/nickname, 7 empty, 8 not a guest, 9 special characters.</summary>
    void ToFullAccount(Session s, JsonData r)
    {
        var a = s.Account;
        if (a == null) return;
        string name = Field(r, "Account"), pass = Field(r, "LoginPassword"), nick = Field(r, "Nickname");
        int code =
            name == "" || pass == "" || nick == "" ? 7 :
            !a.Anonymous ? 8 :
            !Regex.IsMatch(name, "^[A-Za-z0-9_]+$") || Regex.IsMatch(nick, @"[%#,;|\s]") ? 9 :
            name.Length < 4 || name.Length > 20 ? 4 :
            pass.Length < 6 || pass.Length > 20 ? 5 :
            nick.Length > 12 ? 6 :
            Store.Find(name) != null ? 2 :
            Store.NicknameTaken(nick) ? 3 : 0;
        if (code == 0)
        {
            Store.Rename(a, name);
            a.Password = pass;
            a.Nickname = nick;
            a.Anonymous = false;
            a.GuestMachineSign = null;
        }
        s.Send(181, code);
    }
}
