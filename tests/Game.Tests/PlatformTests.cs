namespace Game.Tests;

/// <summary>The other login routes: the guest, the platform sign-ins and the 360 play-time notice.</summary>
public class PlatformTests
{
    // A guest (Midas build, guest button tapped before the sign-in buttons take over) becomes a full account
    // in the hall's AnonymousPanel (not with two different passwords, nor with a taken account), then logs in with it.
    [Fact]
    public void GuestBecomesFullAccountAndLogsIn()
    {
        using var srv = new TestServer();
        srv.Register("taken", "secret", "Taken");
        var output = Player.Play("""
            click iOSLoginPanel/Btn_AnonymousLogin
            wait 1.5
            click AnonymousTipsPanel/Btn_AnonymousSure
            wait 3
            type AnonymousPanel(Clone)/Input_Account taken
            type AnonymousPanel(Clone)/Input_Nickname Jade
            type AnonymousPanel(Clone)/Input_LoginPassword pass123
            type AnonymousPanel(Clone)/Input_ConfirmPassword pass124
            click AnonymousPanel(Clone)/Btn_AnonymousComplete
            show TipsPanel
            type AnonymousPanel(Clone)/Input_ConfirmPassword pass123
            click AnonymousPanel(Clone)/Btn_AnonymousComplete
            wait 0.5
            show TipsPanel
            type AnonymousPanel(Clone)/Input_Account player01
            click AnonymousPanel(Clone)/Btn_AnonymousComplete
            wait 0.5
            show TipsPanel
            """, "--platform Platform_Midas");
        var tips = output.Split("end\n");
        Assert.Contains("两次输入密码不同！", Player.Line(tips[0], "TipsPanel/Label_Tips"));
        Assert.Contains("账号已存在", Player.Line(tips[1], "TipsPanel/Label_Tips"));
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

    // HeGame: the SDK answers, the web service's HeGameLogin names the account, the game logs in.
    [Fact]
    public void HeGameSignIn()
    {
        using var srv = new TestServer();
        var output = Player.Play("wait 3\nshow HallPanel", "--platform Platform_HeGame");
        Assert.Equal(Signed(srv, "hg"), Player.Line(output, "HallPanel/Label_UserAccount"));
    }

    // QQ through Midas (WeChat is the same path with loginType 2).
    [Fact]
    public void QQSignInThroughMidas()
    {
        using var srv = new TestServer();
        var output = Player.Play("wait 1\nclick iOSLoginPanel/Btn_QQLogin\nwait 2\nshow HallPanel", "--platform Platform_Midas");
        Assert.Equal(Signed(srv, "qq"), Player.Line(output, "HallPanel/Label_UserAccount"));
    }

    // Baidu: the SDK names the account, the game server makes it on the first login.
    [Fact]
    public void BaiduSignIn()
    {
        using var srv = new TestServer();
        var output = Player.Play("wait 2\nshow HallPanel", "--platform Platform_BAIDU");
        Assert.Equal(Signed(srv, "bd"), Player.Line(output, "HallPanel/Label_UserAccount"));
    }

    // 360 play-time notice: a remembered account on the SX360 build enters the hall; 162 starts the play-time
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

    /// <summary>The hall's nickname line expected for the one account whose name has this prefix (made by the sign-in).</summary>
    static string Signed(TestServer srv, string prefix) =>
        $"HallPanel/Label_UserAccount label=\"{srv.Store.All().Single(a => a.Name.StartsWith(prefix)).Nickname}\"";
}
