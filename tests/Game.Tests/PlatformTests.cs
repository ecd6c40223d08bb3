using System.Net.Sockets;
using System.Text;
using GameServer;
using LitJson;

namespace Game.Tests;

/// <summary>The other login routes (J11 guest, J27 platform sign-ins and the 360 play-time notice).</summary>
public class PlatformTests
{
    // J11: a guest (Midas build, guest button tapped before the sign-in buttons take over) becomes a full account
    // in the hall's AnonymousPanel, then logs in with it.
    [Fact]
    public void GuestBecomesFullAccountAndLogsIn()
    {
        using var srv = new TestServer();
        var output = Player.Play("""
            click iOSLoginPanel/Btn_AnonymousLogin
            wait 1.5
            click AnonymousTipsPanel/Btn_AnonymousSure
            wait 3
            type AnonymousPanel(Clone)/Input_Account player01
            type AnonymousPanel(Clone)/Input_Nickname Jade
            type AnonymousPanel(Clone)/Input_LoginPassword pass123
            type AnonymousPanel(Clone)/Input_ConfirmPassword pass123
            click AnonymousPanel(Clone)/Btn_AnonymousComplete
            wait 0.5
            show TipsPanel
            """, "--platform Platform_Midas");
        Assert.Contains("修改成功", Player.Line(output, "TipsPanel/Label_Tips"));
        var a = srv.Store.Find("player01");
        Assert.False(a.Anonymous);

        output = Player.Play("""
            wait 1
            type LoginPanel/Input_Account player01
            type LoginPanel/Input_Password pass123
            click LoginPanel/Btn_Login
            wait 2
            show HallPanel
            """);
        Assert.Equal("HallPanel/Label_UserAccount label=\"Jade\"", Player.Line(output, "HallPanel/Label_UserAccount"));
    }

    // J27 HeGame: the SDK answers, the web service's HeGameLogin names the account, the game logs in.
    [Fact]
    public void HeGameSignIn()
    {
        using var srv = new TestServer();
        var output = Player.Play("wait 3\nshow HallPanel", "--platform Platform_HeGame");
        Assert.Equal(Signed(srv, "hg"), Player.Line(output, "HallPanel/Label_UserAccount"));
    }

    // J27 QQ through Midas (WeChat is the same path with loginType 2).
    [Fact]
    public void QQSignInThroughMidas()
    {
        using var srv = new TestServer();
        var output = Player.Play("wait 1\nclick iOSLoginPanel/Btn_QQLogin\nwait 2\nshow HallPanel", "--platform Platform_Midas");
        Assert.Equal(Signed(srv, "qq"), Player.Line(output, "HallPanel/Label_UserAccount"));
    }

    // J27 Baidu: the SDK names the account, the game server makes it on the first login.
    [Fact]
    public void BaiduSignIn()
    {
        using var srv = new TestServer();
        var output = Player.Play("wait 2\nshow HallPanel", "--platform Platform_BAIDU");
        Assert.Equal(Signed(srv, "bd"), Player.Line(output, "HallPanel/Label_UserAccount"));
    }

    // J27 360 play-time notice: a remembered account on the SX360 build enters the hall; 162 starts the play-time
    // watch, which asks the SDK (4002) and takes the level it answers. (The 360 sign-in itself needs openapi.360.cn.)
    [Fact]
    public void PlayTimeNoticeOn360()
    {
        using var srv = new TestServer();
        srv.Register();
        var data = Player.NewDataDir();
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), """{"account":"tester","password":"secret"}""");
        var output = Player.Play("wait 2\nshow HallPanel", "--platform Platform_SX360", data);
        Assert.Equal("HallPanel/Label_UserAccount label=\"Nick\"", Player.Line(output, "HallPanel/Label_UserAccount"));
        Assert.Contains("param:4002", Player.LastLog);
        Assert.Contains("等级0", Player.LastLog);
    }

    // The web service's sign-ins: one guest per machine sign (a new one once it became a full account),
    // one account per open id and sign-in type, refusals for missing values.
    [Fact]
    public void WebSignInsFindTheirAccounts()
    {
        using var srv = new TestServer();
        string sign = Store.Md5("device-1");

        string guest = TestServer.Post("AnonymousLogin.aspx", $"machinesign={sign}&PlatformID=13");
        Assert.StartsWith("0|", guest);
        Assert.Equal(guest, TestServer.Post("AnonymousLogin.aspx", $"machinesign={sign}&PlatformID=13"));
        Assert.StartsWith("1|", TestServer.Post("AnonymousLogin.aspx", "machinesign=&PlatformID=13"));
        srv.Store.Find(guest[2..]).Anonymous = false;
        Assert.NotEqual(guest, TestServer.Post("AnonymousLogin.aspx", $"machinesign={sign}&PlatformID=13"));

        JsonData Json(string text) => JsonMapper.ToObject(text);
        var qq = Json(TestServer.Post("MidasLoginAddAgency", "openid=ABC123&openkey=t&loginType=1&AgencyId=1"));
        Assert.Equal("200", (string)qq["Code"]);
        Assert.Equal((string)qq["Message"], (string)Json(TestServer.Post("MidasLoginAddAgency", "openid=ABC123&openkey=t&loginType=1&AgencyId=1"))["Message"]);
        Assert.NotEqual((string)qq["Message"], (string)Json(TestServer.Post("MidasLoginAddAgency", "openid=ABC123&openkey=t&loginType=2&AgencyId=1"))["Message"]);
        Assert.Equal("400", (string)Json(TestServer.Post("MidasLoginAddAgency", "openid=ABC123&openkey=&loginType=1&AgencyId=1"))["Code"]);
        Assert.Equal("400", (string)Json(TestServer.Post("HeGameLogin", "token="))["Code"]);
    }

    // 181 rules: only a guest, a free account name and nickname, plain characters and lengths.
    [Fact]
    public void GuestUpgradeRefusals()
    {
        using var srv = new TestServer();
        srv.Register("taken", "secret", "Taken");
        var guest = srv.Store.Register("yk0001", "", "游客0001", anonymous: true);
        using var c = new Client();
        c.Send(90, $$"""{"account":"taken","password":"{{Store.Md5("secret")}}"}""");
        c.Send(181, """{"Account":"other","LoginPassword":"pass123","Nickname":"Other"}""");
        Assert.Equal("181%0%8", c.Next(181));

        using var g = new Client();
        g.Send(90, $$"""{"account":"yk0001","password":"{{Store.Md5("")}}"}""");
        string Upgrade(string account, string password, string nickname)
        {
            g.Send(181, new JsonData { ["Account"] = account, ["LoginPassword"] = password, ["Nickname"] = nickname }.ToJson());
            return g.Next(181);
        }
        Assert.Equal("181%0%2", Upgrade("taken", "pass123", "Someone"));
        Assert.Equal("181%0%3", Upgrade("fresh", "pass123", "Taken"));
        Assert.Equal("181%0%9", Upgrade("fr esh", "pass123", "Someone"));
        Assert.Equal("181%0%5", Upgrade("fresh", "123", "Someone"));
        Assert.Equal("181%0%7", Upgrade("fresh", "", "Someone"));
        Assert.Equal("181%0%0", Upgrade("fresh", "pass123", "Someone"));
        Assert.Same(guest, srv.Store.Find("fresh"));
        Assert.Equal(Store.Md5("pass123"), guest.PasswordMd5);
    }

    /// <summary>The hall's nickname line expected for the one account whose name has this prefix (made by the sign-in).</summary>
    static string Signed(TestServer srv, string prefix) =>
        $"HallPanel/Label_UserAccount label=\"{srv.Store.All().Single(a => a.Name.StartsWith(prefix)).Nickname}\"";
}
