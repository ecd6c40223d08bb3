namespace Game.Tests;

/// <summary>The start, login, register, quitting and losing the session.</summary>
public class LoginTests
{
    [Fact]
    public void StartShowsTheLoginScreenConnectsAndKeepsAHeartbeat()
    {
        using var srv = new TestServer();
        int beats = 0;
        // Interlocked keeps the count correct if the handler runs off the test thread, since beats
        // is read only after Play returns.
        srv.Server.On(9999, (s, r) => Interlocked.Increment(ref beats));
        var output = Player.Play("wait 6.5\nshow LoginPanel");
        Assert.StartsWith("scene Login_Phone", output);
        Assert.Contains("LoginPanel/Btn_Login", output);
        Assert.True(beats >= 1, "no heartbeat");
    }

    [Fact]
    public void LoginOpensTheHallAndARememberedAccountLogsInAtTheNextStart()
    {
        using var srv = new TestServer();
        srv.Register();
        // Both runs share one data directory, so what the first run remembers after ticking
        // Toggle_Account is what lets the second run reach the hall without any login lines.
        var data = Player.NewDataDir();
        var output = Player.Play("wait 1.5\nclick LoginPanel/Toggle_Account\n" + Player.LogIn + "show HallPanel", dataDir: data);
        Assert.Contains("scene Hall_Phone", output);
        Assert.Contains("scene Hall_Phone", Player.Play("wait 3\nshow HallPanel", dataDir: data));
    }

    [Fact]
    public void EmptyFieldsAndAWrongPasswordShowTheirTipsAndStayOnLogin()
    {
        using var srv = new TestServer();
        srv.Register();
        var output = Player.Play("wait 1.5\nclick LoginPanel/Btn_Login\nwait 0.3\nshow TipsPanel\n"
            + "type LoginPanel/Input_Account tester\ntype LoginPanel/Input_Password wrong\nclick LoginPanel/Btn_Login\nwait 1\nshow TipsPanel");
        // blocks[0] holds the first show, made before anything is typed, so it must carry the
        // empty-field tip; blocks[1] holds the show after the wrong password.
        var blocks = output.Split("end\n");
        Assert.Contains("label=\"账号或密码不能为空\"", blocks[0]);
        Assert.Contains("scene Login_Phone", blocks[1]);
        Assert.Contains("label=\"账号或密码错误.\"", blocks[1]);
    }

    [Fact]
    public void RegisteringAnAccountLogsIntoTheHallAndATakenAccountIsRefused()
    {
        using var srv = new TestServer();
        srv.Register("taken", "secret", "Other");
        const string register = "click LoginPanel/Btn_Register\ntype RegisterPanel/Input_Account {0}\ntype RegisterPanel/Input_Nickname {1}\n"
            + "type RegisterPanel/Input_LoginPassword pw123\ntype RegisterPanel/Input_ConfirmPassword pw123\nclick RegisterPanel/Btn_RegisterComplete\nwait 2.5\n";
        // The account "taken" is already in the Store, so this first run must end on the
        // taken-account tip.
        var refused = Player.Play("wait 1.5\n" + string.Format(register, "taken", "Fresh") + "show TipsPanel");
        Assert.Contains("label=\"账号已存在\"", Player.Line(refused, "TipsPanel/Label_Tips"));
        var output = Player.Play("wait 1.5\n" + string.Format(register, "alice", "Alice") + "wait 4\nshow HallPanel");
        Assert.Contains("scene Hall_Phone", output);
        Assert.Equal("Alice", srv.Store.Find("alice").Nickname);
        // No answer from the web service: after ten seconds the failure is shown (not hidden in the same frame).
        var unanswered = Player.Play("wait 9\n" + string.Format(register, "bob", "Bob") + "wait 5\n"
            + string.Concat(Enumerable.Repeat("wait 0.5\nshow TipsPanel\n", 20)), $"--web {TestServer.Host}:9");
        // The third run points --web at port 9, where no web service listens; the twenty
        // half-second shows poll past the ten-second timeout so the failure tip is caught in one
        // of the blocks.
        Assert.Contains("label=\"对不起，注册失败\"", unanswered);
    }

    [Fact]
    public void EscapeOpensTheQuitDialogAndQuitEndsTheGame()
    {
        using var srv = new TestServer();
        var output = Player.Play("wait 1.5\nkey Escape\nwait 0.2\nshow QuitPanel(Clone)\nclick QuitPanel(Clone)/Btn_Back\nwait 0.2\nshow QuitPanel(Clone)\n"
            + "key Escape\nwait 0.2\nclick QuitPanel(Clone)/Btn_Quit\nwait 1\nshow");
        // RemoveEmptyEntries drops the empty piece after the last "end\n"; two blocks mean the
        // final show never printed because Quit ended the game, and blocks[1] proves Back closed
        // the dialog.
        var blocks = output.Split("end\n", StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(2, blocks.Length);
        Assert.Contains("QuitPanel(Clone)/Btn_Quit", blocks[0]);
        Assert.DoesNotContain("QuitPanel(Clone)", blocks[1]);
    }

    [Fact]
    public void LoggedInElsewhereOrDroppedTheHallTellsAndGoesBackToLogin()
    {
        using var srv = new TestServer();
        var account = srv.Register();
        // The Player runs on a task so the test can act server-side mid-script; SpinUntil waits up
        // to 20 seconds for the login to set account.Online, and the extra second lets the Player
        // reach the hall first.
        var elsewhere = Task.Run(() => Player.Play(Player.LogIn + "wait 2\nshow TipsPanel\nclick TipsPanel/Btn_TipsSure\nwait 1\nshow LoginPanel"));
        SpinWait.SpinUntil(() => account.Online != null, 20000);
        Thread.Sleep(1000);
        account.Online.Send(10002);
        var output = elsewhere.Result;
        Assert.Contains("本账号已在其他地方登录", Player.Line(output.Split("end\n")[0], "TipsPanel/Label_Tips"));
        Assert.StartsWith("scene Login_Phone", output.Split("end\n")[1]);

        // Second run: closing the session from the server instead of pushing 10002 must give the
        // disconnected tip and the same return to login.
        var dropped = Task.Run(() => Player.Play(Player.LogIn + "wait 2\nshow TipsPanel\nclick TipsPanel/Btn_TipsSure\nwait 1\nshow LoginPanel"));
        SpinWait.SpinUntil(() => account.Online != null, 20000);
        Thread.Sleep(1000);
        account.Online.Close();
        output = dropped.Result;
        Assert.Contains("您已断线，请重新登录", Player.Line(output.Split("end\n")[0], "TipsPanel/Label_Tips"));
        Assert.StartsWith("scene Login_Phone", output.Split("end\n")[1]);
    }
}
