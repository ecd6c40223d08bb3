/*
 * Plays scripted client sessions against a TestServer to check the dragon search, the Five table
 * and the arena entry. Each check looks at the panel lines the client shows and at the account the
 * server keeps. Each test registers an account and passes Player.Play a script of clicks, waits
 * and shows that follows Player.LogIn. It then reads the text returned for each show, and
 * Player.LastLog for the message traffic. Handlers added with srv.Server.On let a test count one
 * message number or push its own replies to the client.
 */
using System.Text.RegularExpressions;
using GameServer;

namespace Game.Tests;

/// <summary>The dragon search, the Five table and the arena entry.</summary>
public class FiveTests
{
    [Fact]
    public void DragonSearchDropsTheBallOnThePrizeItPaysAndGoesBackToTheHall()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        // These are the five prizes offered. The one actually paid is found afterwards from the
        // score, not from the client.
        a.SearchDragonOptions = new[] { "500", "1000", "2000", "5000", "10000" };
        var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Start\nwait 1.5\nclick BtnBeginPanel/Btn_BeginSearch\nwait 4\nshow\n"
            + "click ClearingPanel/Btn_BackHall\nwait 1\nshow HallPanel");
        // Everything before the last "scene " marker belongs to the search scene; what follows is
        // the hall after Btn_BackHall.
        var search = output[..output.LastIndexOf("scene ")];
        // The account starts at 10000, so the gain is the prize: a final score of 12000 means the
        // 2000 slot paid.
        long prize = a.Score - 10000;
        Assert.Contains(prize.ToString(), new[] { "500", "1000", "2000", "5000", "10000" });
        Assert.Contains($"ClearingPanel/Label_TodayScore label=\"{prize}\"", search);
        Assert.Contains($"ClearingPanel/Label_TotalScore label=\"{a.Score}\"", search);
        // The last colliderName:CubeN entry in the log is where the ball stopped, and its digit
        // picks the slot label that must show the prize.
        string slot = Regex.Matches(Player.LastLog, @"colliderName:Cube(\d)\b").Last().Groups[1].Value;
        Assert.Contains($"BtnBeginPanel/Label_winSlot{slot} label=\"{prize}\"", search);
        Assert.Contains("BtnBeginPanel/Sprite_win", search);
        Assert.StartsWith("scene Hall_Phone", output[output.LastIndexOf("scene ")..]);
        // Once the search has paid out, the offered options must be cleared.
        Assert.Null(a.SearchDragonOptions);
        int draws = 0;
        // On the second run every 103 is counted. The Return key pressed right after the begin
        // click must not send a second one, so exactly one is expected.
        srv.Server.On(103, (s, r) => Interlocked.Increment(ref draws));
        a.SearchDragonOptions = new[] { "500", "1000", "2000", "5000", "10000" };
        Player.Play(Player.LogIn + "click HallPanel/Btn_Start\nwait 1.5\nclick BtnBeginPanel/Btn_BeginSearch\nkey Return\nwait 2");
        Assert.Equal(1, draws);
    }

    [Fact]
    public void FiveTableBetsDrawsPaysRanksRewardsAndExits()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        (Server.FiveBetSeconds, Server.FiveDrawSeconds) = (3, 4);
        try
        {
            var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Five\nwait 1\nclick FivePanel/Go_CountToggle/Toggle_Count1\n"
                + "click FivePanel/Go_CountToggle/Toggle_Count0\nclick FivePanel/Go_BetButton/Btn_bet0\nclick FivePanel/Go_BetButton/Btn_bet1\n"
                + "click FivePanel/Go_BetButton/Btn_bet2\nclick FivePanel/Go_BetButton/Btn_bet3\nclick FivePanel/Go_BetButton/Btn_bet4\nwait 3.5\nshow FivePanel\n"
                + "click FivePanel/Btn_Ranking\nwait 1\nshow RanklingPanel\nclick RanklingPanel/Toggle23/Toggle_Ranklist1\n"
                + "click RanklingPanel/Btn_Receive\nwait 0.5\nshow TipsPanel\nclick FivePanel/Btn_QuitFive\nwait 1.5\nshow HallPanel");
            // The text before the first "end\n" is the first show: the FivePanel after the draw.
            var draw = output[..output.IndexOf("end\n")];
            int sprite = int.Parse(Regex.Match(draw, "Sprite_LotteryColor0 sprite=\"Five_poker_(\\d)\"").Groups[1].Value);
            // The drawn card's digit decides the expected win. Digit 2 gives 400 and digit 5 gives
            // 400 + 2000 = 2400.
            long win = sprite < 4 ? 4 * 100 : 4 * 100 + 20 * 100;
            // The #,### format adds group separators, so 2400 reads "2,400" under cultures that
            // use commas.
            Assert.Contains($"Label_WinCount label=\"{win:#,###}\"", draw);
            Assert.Contains("RanklingPanel/RanklistPanel0/Grid/1/Label_NickName label=\"Nick\"", output);
            // Only the first ranking list may be rendered, even after its second toggle was
            // clicked.
            Assert.DoesNotContain("RanklingPanel/RanklistPanel1", output);
            Assert.Contains("您已获得5000点数", output);
            Assert.Contains("###str____175%0%0", Player.LastLog);
            // Start 10000, minus five bets of 100, plus the win, plus the 5000 reward. With a win
            // of 400 that is 14900.
            Assert.Equal(10000 - 5 * 100 + win + 5000, a.Score);
            Assert.Contains($"label=\"{a.Score}\"", Player.Line(output, "HallPanel/Label_UserScore"));
            // A 113 without its score fails in its handler; the message after it is still handled.
            srv.Server.On(175, (s, r) => { s.Send(113); s.Send(10002); });
            // The 10002 reply must still raise the logged-in-elsewhere tip within the 8 second
            // wait.
            output = Player.Play(Player.LogIn + "click HallPanel/Btn_Five\nwait 8\nshow TipsPanel");
            Assert.Contains("本账号已在其他地方登录", Player.Line(output, "TipsPanel/Label_Tips"));
        }
        finally { (Server.FiveBetSeconds, Server.FiveDrawSeconds) = (10, 6); }
    }

    [Fact]
    public void FiveTableRefusesABetAboveThePoints()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        // 50 points is less than the 100 a single bet costs in the test above.
        a.Score = 50;
        var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Five\nwait 1\nclick FivePanel/Go_CountToggle/Toggle_Count0\n"
            + "click FivePanel/Go_BetButton/Btn_bet0\nwait 0.5\nshow TipsPanel");
        Assert.Equal("TipsPanel/Label_Tips label=\"点数不足，无法投注！\"", Player.Line(output, "TipsPanel/Label_Tips"));
        // The score is unchanged, so the refused bet took nothing.
        Assert.Equal(50, a.Score);
    }

    [Fact]
    public void ArenaOpensFromTheHallAndTellsOfALoginElsewhere()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        // The script runs on a worker thread so the test thread can log the same account in a
        // second time while the client sits in the arena.
        var play = Task.Run(() => Player.Play(Player.LogIn + "click HallPanel/Btn_Stone\nwait 1\nshow\nwait 8\nshow TipsPanel\nclick TipsPanel/Btn_TipsSure\nwait 1\nshow LoginPanel"));
        // The test waits up to 20 seconds for the account to come online, then 6 more so the
        // client is inside the arena scene before the second login.
        SpinWait.SpinUntil(() => a.Online != null, 20000);
        Thread.Sleep(6000);
        // A second Client for the same account, disposed at once, is what must bring up the
        // elsewhere-login tip.
        new Client(a).Dispose();
        // The three show blocks are, in order, the arena scene, the tip, and the login scene
        // reached after confirming the tip.
        var blocks = play.Result.Split("end\n");
        Assert.StartsWith("scene Stone_Phone", blocks[0]);
        Assert.Contains("本账号已在其他地方登录", blocks[1]);
        Assert.StartsWith("scene Login_Phone", blocks[2]);
    }
}
