using GameServer;

namespace Game.Tests;

public class GameTests
{
    static string[] Fields(string payload) => payload.Split('%', StringSplitOptions.RemoveEmptyEntries);

    static string Bet(long count, int lines) => $"{{\"Count\":\"{count}\",\"Line\":\"{lines}\"}}";

    /// <summary>A seed from which the board of the level has (or has not) the digger.</summary>
    static int SeedWith(int level, bool digger) =>
        Enumerable.Range(1, 1000).First(s => (Board.Make(s, level, 100).DiggerAt != null) == digger);

    /// <summary>
    /// Plays a 102 payload the way the client keeps its gems (GamePanelController_Phone.5/.4): gems are found by column and
    /// current row, those above a removed gem take a lower target row, and after the digger and after each turn every place
    /// of the board and the one above it must have a gem to fall into it. Returns the board left at the end.
    /// </summary>
    static int[,] PlayAsTheClient(string payload)
    {
        var f = Fields(payload);
        Assert.Equal(18, f.Length);
        int grid = 4 + int.Parse(f[8]);
        var gems = new List<(int X, int Type, int Target, int Current)>();
        var rows = f[9].Split(';', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(grid, rows.Length);
        for (int y = 0; y < grid; y++)
        {
            var cells = rows[y].Split(',', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(grid, cells.Length);
            for (int x = 0; x < grid; x++) gems.Add((x, int.Parse(cells[x]), y, y));
        }
        var columns = f[10].Split(';', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(grid, columns.Length);
        for (int x = 0; x < grid; x++)
        {
            var refill = columns[x].Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            Assert.NotEmpty(refill);
            Assert.DoesNotContain(Board.Digger, refill);
            for (int j = 0; j < refill.Count; j++) gems.Add((x, refill[j], grid + j, grid + j));
        }
        void Drop(int x, int y)
        {
            for (int i = 0; i < gems.Count; i++)
                if (gems[i].X == x && y < gems[i].Current) gems[i] = gems[i] with { Target = gems[i].Target - 1 };
        }
        void Fall()
        {
            for (int y = 0; y <= grid; y++)
                for (int x = 0; x < grid; x++)
                    Assert.Contains(gems, g => g.X == x && g.Target == y);
            for (int i = 0; i < gems.Count; i++) gems[i] = gems[i] with { Current = gems[i].Target };
        }
        var diggers = gems.Where(g => g.Type == Board.Digger).ToList();
        Assert.True(diggers.Count <= 1);
        foreach (var d in diggers)
        {
            Drop(d.X, d.Current);
            gems.Remove(d);
            Fall();
        }
        var results = f[14] == "null" ? new string[0][] : f[14].Split(';').Select(g => g.Split(',')).ToArray();
        int played = 0;
        if (f[15] != "null$")
            foreach (var turn in f[15].Split('$', StringSplitOptions.RemoveEmptyEntries))
            {
                foreach (var group in turn.Split('#', StringSplitOptions.RemoveEmptyEntries))
                {
                    var cells = group.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(c => c.Split(',')).Select(c => (X: int.Parse(c[1]), Y: int.Parse(c[0]))).ToList();
                    Assert.Equal(results[played][1], cells.Count.ToString());
                    foreach (var c in cells)
                    {
                        int i = gems.FindIndex(g => g.X == c.X && g.Current == c.Y);
                        Assert.True(i >= 0, $"no gem at {c}");
                        Assert.Equal(results[played][0], gems[i].Type.ToString());
                        gems.RemoveAt(i);
                    }
                    foreach (var c in cells) Drop(c.X, c.Y);
                    played++;
                }
                Fall();
            }
        Assert.Equal(results.Length, played);
        var board = new int[grid, grid];
        foreach (var g in gems.Where(g => g.Current < grid)) board[g.Current, g.X] = g.Type;
        return board;
    }

    /// <summary>The largest run of one gem type on the board (4 or more would be a group left unplayed).</summary>
    static int LargestGroup(int[,] board)
    {
        int n = board.GetLength(0), best = 0;
        var seen = new bool[n, n];
        for (int y = 0; y < n; y++)
            for (int x = 0; x < n; x++)
            {
                if (seen[y, x]) continue;
                int size = 0;
                var stack = new Stack<(int, int)>(new[] { (y, x) });
                seen[y, x] = true;
                while (stack.Count > 0)
                {
                    var (r, c) = stack.Pop();
                    size++;
                    foreach (var (nr, nc) in new[] { (r - 1, c), (r + 1, c), (r, c - 1), (r, c + 1) })
                        if (nr >= 0 && nr < n && nc >= 0 && nc < n && !seen[nr, nc] && board[nr, nc] == board[y, x])
                        {
                            seen[nr, nc] = true;
                            stack.Push((nr, nc));
                        }
                }
                best = Math.Max(best, size);
            }
        return best;
    }

    static string Payload(Board b) => string.Join("%", new object[] { 102, 0, 0, 0, 0, b.Win, b.Win, 0, b.Level, b.CellsText(), b.RefillText(), 0, 0,
        "15,15,15", b.GroupsText(), b.TurnsText(), 0, 0 });

    // ---- the jobs, played from the Player ----

    /// <summary>The harness's account, past the tutorial, with the next boards dealt from a seed where <paramref name="want"/> holds for each.</summary>
    static Account PastTutorial(TestServer srv, int level = 0, long bet = 100, Func<Board, bool> want = null, int rounds = 1)
    {
        var a = srv.Register();
        a.Newbie = false;
        a.GameLevel = level;
        want ??= b => b.Turns.Count < 3 + 2 * level;
        a.GameSeed = Enumerable.Range(1, 100000).First(s => Enumerable.Range(s, rounds).All(k => want(Board.Make(k, level, bet))));
        return a;
    }

    const string Enter = "click HallPanel/Btn_Start\nwait 2\n";

    [Fact]
    public void J12_EnteringFromTheHallOpensTheKeptGameAtItsLevel()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv, level: 1);
        a.GameBricks = new[] { 0, 12, 15 };
        a.GameSaved = true;
        var output = Player.Play(Player.LogIn + Enter + "show");
        Assert.Contains("scene Game_Phone", output);
        Assert.Equal("InfoPanel/Bg_Gauanqia sprite=\"game_dieguan\"", Player.Line(output, "InfoPanel/Bg_Gauanqia"));
        Assert.Equal("GamePanel/Label_TotalScore label=\"10000\"", Player.Line(output, "GamePanel/Label_TotalScore"));
        Assert.Equal("GamePanel/Label_Count/Label_Count label=\"20\"", Player.Line(output, "GamePanel/Label_Count/Label_Count"));
        Assert.False(a.GameSaved);
    }

    [Fact]
    public void J13_RoundWithFourLinesOfFortyShowsTheWinAndTheNewTotalWhichTheHallShowsToo()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv, bet: 160, want: b => b.Win > 0 && b.Turns.Count == 1 && b.DiggerAt == null);
        long win = Board.Make(a.GameSeed.Value, 0, 160).Win, total = 10000 - 160 + win;
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_Minusline\nclick GamePanel/Btn_Addcount\nclick GamePanel/Btn_Addcount\n"
            + "click GamePanel/Btn_MakeSure\nwait 8\nshow\nclick GamePanel/Btn_ExitGame\nclick ExitPanel/Btn_KeepExit\nwait 1.5\nshow HallPanel");
        Assert.Contains("GamePanel/Label_Count/Label_Count label=\"40\"", output);
        Assert.Contains($"InfoPanel/Label_WinningScore label=\"{win}\"", output);
        Assert.Contains($"GamePanel/Label_TotalScore label=\"{total}\"", output);
        Assert.Contains($"GamePanel/Label_TodayScore label=\"{win}\"", output);
        Assert.Contains("GamePanel/Btn_MakeSure\n", output);
        Assert.Equal($"HallPanel/Label_UserScore label=\"{total}\"", Player.Line(output, "HallPanel/Label_UserScore"));
        Assert.Equal(total, a.Score);
    }

    [Fact]
    public void BetAboveTheScoreGets105AndTheLowBalanceTip()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv);
        a.Score = 40;
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_MakeSure\nwait 1\nshow TipsPanel");
        Assert.Equal("TipsPanel/Label_Tips label=\"您余额不足，请充值！\"", Player.Line(output, "TipsPanel/Label_Tips"));
        Assert.Equal(40, a.Score);
    }

    [Fact]
    public void J14_AutoPlaySpinsByItselfUntilCancelled()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv, want: b => b.Turns.Count < 2 && b.DiggerAt == null, rounds: 8);
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_Trusteeship\nwait 12\nshow\nclick GamePanel/Btn_TrusteeshipCancel\nwait 8\nshow GamePanel");
        var log = Player.LastLog;
        int cancel = log.IndexOf("> click GamePanel/Btn_TrusteeshipCancel", StringComparison.Ordinal);
        Assert.True(CountOf(log[..cancel], "ID :102") >= 2);
        Assert.True(CountOf(log[cancel..], "ID :102") <= 1);
        Assert.Contains("InfoPanel/Bg_Trusteeship\n", output);
        Assert.Contains("GamePanel/Btn_TrusteeshipCancel\n", output);
        Assert.Equal("GamePanel/Btn_Trusteeship", Player.Line(output, "GamePanel/Btn_Trusteeship"));
        Assert.Equal("GamePanel/Btn_MakeSure", Player.Line(output, "GamePanel/Btn_MakeSure"));
    }

    static int CountOf(string text, string part) => (text.Length - text.Replace(part, "").Length) / part.Length;

    [Fact]
    public void J15_LoudspeakerScrollsItsMessageAndLuckyCharmIsUsed()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv);
        a.PropLoudspeaker = 1;
        a.PropLucky = 1;
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_LoudSpeaker\ntype InfoPanel/Props_LoudSpeaker/Input_LoudSpeaker hello all\n"
            + "click InfoPanel/Props_LoudSpeaker/Btn_LoudSpeakerSure\nwait 1\nshow\nwait 2\nclick GamePanel/Btn_Lucky\nclick InfoPanel/Props_Lucky/Btn_LuckySure\nwait 1\nshow");
        Assert.Contains("TipsPanel/Label_Tips label=\"使用道具成功！\"", output);
        Assert.Contains("LoudSpeakerPanel/Label_LoudSpeaker(Clone) label=\"[FFFF00]hello\ball[-]\"", output);
        Assert.Contains("InfoPanel/Sprite_LoudSpeakerBg\n", output);
        Assert.Equal("GamePanel/Label_LuckyAmount label=\"0\"", Player.Line(output, "GamePanel/Label_LuckyAmount"));
        Assert.Equal((0, 0, true), (a.PropLoudspeaker, a.PropLucky, a.GameLucky));
    }

    [Fact]
    public void J16_FreePointsAreShownAndClaimed()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv);
        a.Score = 500;
        a.BoundPhone = "13800000000";
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_TaskGame\nwait 0.5\nshow TaskPanel\nclick TaskPanel/Btn_ReceiveGame\nwait 0.5\nshow\nwait 2.5\nshow GamePanel");
        Assert.Contains("TaskPanel/Label_ReceiveScore label=\"[114433]2000点数\"", output);
        Assert.Contains("TaskPanel/Label_ReceiveTimes label=\"[000000]今天还剩余 [114433]3 [000000]次免费领取点数机会\"", output);
        Assert.Contains("TipsPanel/Label_Tips label=\"领取成功！\"", output);
        Assert.Equal("GamePanel/Label_TotalScore label=\"2500\"", Player.Line(output, "GamePanel/Label_TotalScore"));
        Assert.Equal(2500, a.Score);
    }

    [Fact]
    public void J17_RanklistBoardsAVoteAndYesterdaysPrize()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv);
        var other = srv.Register("other", "x", "Other");
        other.Score = 20000;
        other.GameToday = 300;
        a.GameYesterday = 500;
        const string tabs = "click RanklistPanel/Toggle_Ranklist{0}\nclick RanklistPanel/Toggle_Ranklist{1}\nwait 1\n";
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_Ranklist\nwait 0.5\n" + string.Format(tabs, 3, 0) + "show RanklistPanel\n"
            + string.Format(tabs, 0, 1) + "click RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_Like\nwait 0.5\nshow RanklistPanel\n"
            + string.Format(tabs, 1, 2) + "click RanklistPanel/Btn_Receive\nwait 0.5\nshow\n"
            + "click RanklistPanel/Btn_CloseRanklist\nclick GamePanel/Btn_Ranklist\nclick RanklistPanel/Toggle_Ranklist1\nwait 1\nshow RanklistPanel");
        Assert.Contains("RanklistPanel/RanklistPanel0/Grid/RanklistInfo0(Clone)/Label_NickName label=\"Other\"", output);
        Assert.Contains("RanklistPanel/Label_MyRanklistInfo_CFPH label=\"您当前拥有[FF3030]10000[-]点数，排名[FF3030]2[-]，与前一名相差[FF3030]10000[-]点数\"", output);
        Assert.Contains("RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Label_UserCP label=\"10\"", output);
        Assert.Equal("RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_Like disabled", Player.Line(output, "RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_Like"));
        Assert.Equal("RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_UnLike disabled", Player.Line(output, "RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_UnLike"));
        Assert.Contains("TipsPanel/Label_Tips label=\"成功领取！\"", output);
        Assert.Equal((10, 15000L), (other.GameCP, a.Score));
    }

    [Fact]
    public void J18_SavedReplayPlaysIsSharedPlaysFromThePublicListAndIsDeleted()
    {
        using var srv = new TestServer();
        var thresholds = new Dictionary<int, int> { [1] = 12, [2] = 10, [3] = 9, [4] = 8, [5] = 6 };
        var a = PastTutorial(srv, want: b => b.Groups.Any(g => g.Cells.Count > thresholds[g.Type]) && b.Turns.Count < 3);
        long win = Board.Make(a.GameSeed.Value, 0, 100).Win;
        const string my = "VedioPanel/MyVedioPanel/MyVedioInfo0";
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_MakeSure\nwait 7\nclick GamePanel/Btn_VedioGame\nwait 0.5\nclick VedioPanel/Tg_MyVedio\n"
            + $"click {my}/Btn_PlayVedio\nwait 1.5\nshow VedioPanel\nwait 6\nshow\nclick {my}/Btn_UpLoading\ntype UpLoadingPanel/Input_VedioTitle big win\n"
            + "click UpLoadingPanel/Btn_Up\nwait 0.5\nshow TipsPanel\nclick VedioPanel/Btn_CloseVedio\nwait 2.5\nclick GamePanel/Btn_VedioGame\nwait 0.5\n"
            + "click VedioPanel/PublicVedioPanel/PublicVedioInfo0/Btn_PlayVedio\nwait 8\nshow VedioPanel/PublicVedioPanel\nclick VedioPanel/Tg_MyVedio\nshow VedioPanel/MyVedioPanel\n"
            + $"click {my}/Btn_Delete\nwait 0.5\nshow");
        Assert.Contains("VedioPanel/Btn_CloseVedio disabled", output);
        Assert.Contains($"InfoPanel/Label_WinningScore label=\"{win}\"", output);
        Assert.Contains("TipsPanel/Label_Tips label=\"视频上传成功\"", output);
        Assert.Contains("VedioPanel/PublicVedioPanel/PublicVedioInfo0/Label_VedioTitle label=\"big win\"", output);
        Assert.Equal("VedioPanel/Label_ShareVedioByPeople label=\"Nick\"", Player.Line(output, "VedioPanel/Label_ShareVedioByPeople"));
        Assert.Equal($"InfoPanel/Label_WinningScore label=\"{win}\"", Player.Line(output, "InfoPanel/Label_WinningScore"));
        Assert.Equal("VedioPanel/Btn_CloseVedio", Player.Line(output, "VedioPanel/Btn_CloseVedio"));
        Assert.Contains($"{my}/Btn_Delete\n", output);
        Assert.Equal("", Player.Line(output, my));
        Assert.Equal(10000 - 100 + win, a.Score);
    }

    [Fact]
    public void J19_HelpPagesAndSlotHelpOpenAndClose()
    {
        using var srv = new TestServer();
        PastTutorial(srv);
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_HelpGame\nclick HelpPanel/Btn_PageDown\nclick HelpPanel/Btn_PageDown\n"
            + "click HelpPanel/Btn_PageDown\nclick HelpPanel/Btn_PageDown\nshow HelpPanel\nclick HelpPanel/Toggle_Explain\nshow HelpPanel\n"
            + "click HelpPanel/Btn_CloseHelp\nclick GamePanel/Btn_SoltHelp\nshow SlotHelpPanel\nclick SlotHelpPanel/Btn_CloseSlotHelp\nshow");
        Assert.Contains("HelpPanel/Bg_Help4\nHelpPanel/Btn_CloseHelp\nHelpPanel/Btn_PageDown disabled\n", output);
        Assert.Contains("HelpPanel/Bg_Help1\nHelpPanel/Btn_CloseHelp\nHelpPanel/Btn_PageDown\nHelpPanel/Btn_PageUp\n", output);
        Assert.Contains("SlotHelpPanel/Btn_CloseSlotHelp", output);
        Assert.DoesNotContain("\nHelpPanel", output[output.LastIndexOf("scene ", StringComparison.Ordinal)..]);
        Assert.DoesNotContain("\nSlotHelpPanel", output[output.LastIndexOf("scene ", StringComparison.Ordinal)..]);
    }

    [Fact]
    public void J20_TutorialPlaysItsScriptedRoundAndSkippingGivesTheRealScoreBack()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        // Start is tapped as soon as the hall opens, and skip as soon as the scripted round ends (while its score counts up).
        var skip = string.Concat(Enumerable.Repeat("wait 0.1\nshow Go_NewBie/Bg_NewBie/Label_NewBie\nclick Go_NewBie/Btn_NewBieSkip\n", 100));
        var output = Player.Play(Player.LogIn.Replace("wait 2.5", "wait 0.3") + Enter + "wait 3\nclick GamePanel/Btn_Addline\nclick GamePanel/Btn_Addline\n"
            + "click GamePanel/Btn_Addline\nclick GamePanel/Btn_Addline\nclick GamePanel/Btn_Addcount\nclick GamePanel/Btn_MakeSure\n" + skip + "wait 1\nshow GamePanel");
        Assert.Contains("Go_NewBie/Bg_NewBie/Label_NewBie label=\"[00FF00]         恭喜您赢得[F6FF00]100点数[-]！\\n\\r                请继续投注[-]\"", output);
        Assert.Equal("GamePanel/Label_TotalScore label=\"10000\"", Player.Line(output, "GamePanel/Label_TotalScore"));
        Assert.Equal("GamePanel/Label_TodayScore label=\"0\"", Player.Line(output, "GamePanel/Label_TodayScore"));
        Assert.Equal("GamePanel/Btn_MakeSure", Player.Line(output, "GamePanel/Btn_MakeSure"));
        Assert.DoesNotContain("ID :102", Player.LastLog);
        Assert.False(a.Newbie);
        Assert.Equal(10000, a.Score);
    }

    [Fact]
    public void J21_LeavingKeepsGivesUpOrGoesBackAfterClearing()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv, level: 2, bet: 80, want: b => b.DiggerAt != null && b.Turns.Count < 2);
        a.GameBricks = new[] { 0, 0, 1 };
        const string exit = "click GamePanel/Btn_ExitGame\n";
        var output = Player.Play(Player.LogIn + Enter + exit + "click ExitPanel/Btn_KeepExit\nwait 1\nshow HallPanel/Btn_Start\n" + Enter
            + "show InfoPanel/Bg_Gauanqia\nclick GamePanel/Btn_Minusline\nclick GamePanel/Btn_MakeSure\nwait 12\nshow ClearingPanel\nclick ClearingPanel/Btn_BackHall\nwait 1\n"
            + Enter + "show InfoPanel/Bg_Gauanqia\n" + exit + "click ExitPanel/Btn_GiveUpExit\nclick ExitSurePanel/Btn_ExitSure\nwait 1\nshow HallPanel/Btn_Start");
        Assert.Contains("scene Hall_Phone\nHallPanel/Btn_Start\n", output);
        Assert.Contains("InfoPanel/Bg_Gauanqia sprite=\"game_disanguan\"", output);
        Assert.Contains($"ClearingPanel/Label_TotalScore label=\"{a.Score}\"", output);
        Assert.Contains("InfoPanel/Bg_Gauanqia sprite=\"game_diyiguan\"", output);
        Assert.Equal("HallPanel/Btn_Start", Player.Line(output, "HallPanel/Btn_Start"));
        Assert.Matches("ID :104(.|\n)*ID :108(.|\n)*ID :114", Player.LastLog);
        Assert.Equal((0, false, null), (a.GameLevel, a.GameSaved, a.SearchDragonOptions));
    }

    // ---- rules the rounds rest on (in process) ----

    [Fact]
    public void BoardsOfEveryLevelPlayToTheEndAsTheClientPlaysThem()
    {
        for (int level = 0; level < 3; level++)
            for (int seed = 0; seed < 300; seed++)
            {
                var b = Board.Make(seed, level, 100);
                Assert.True(LargestGroup(PlayAsTheClient(Payload(b))) < 4);
                Assert.Equal(Payload(b), Payload(Board.Make(seed, level, 100)));
                Assert.All(b.Groups, g => Assert.Equal(Board.GroupScore(100, level, g.Type, g.Cells.Count), g.Score));
            }
    }

    [Fact]
    public void TutorialIsSixRoundsTheClientCanPlay()
    {
        using var srv = new TestServer();
        using var c = new Client(srv.Register());
        var rounds = Fields(c.Ask(188)).Skip(2).ToList();
        Assert.Equal(6, rounds.Count);
        foreach (var r in rounds) PlayAsTheClient(r.Replace('&', '%'));
        var first = Fields(rounds[0].Replace('&', '%'));
        Assert.Equal("100", (int.Parse(first[6]) - int.Parse(first[3])).ToString());
        Assert.Contains("30", Fields(rounds[1].Replace('&', '%'))[9].Split(';', ',').ToList());
        Assert.Equal("180%0%0", c.Ask(180));
        Assert.False(srv.Store.All().Single().Newbie);
    }

    [Fact]
    public void RoundTakesTheBetAndPaysItsGroupsAndAShortScoreGets105()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        int seed = Enumerable.Range(1, 100).First(s => Board.Make(s, 0, 100).Win > 0 && Board.Make(s, 0, 100).Turns.Count < 3);
        a.GameSeed = seed;
        using var c = new Client(a);
        var f = Fields(c.Ask(102, Bet(20, 5)));
        var b = Board.Make(seed, 0, 100);
        Assert.Equal(new[] { "9900", "0", "0" }, f[2..5]);
        Assert.Equal((9900 + b.Win).ToString(), f[5]);
        Assert.Equal(b.Win.ToString(), f[6]);
        Assert.Equal((b.CellsText(), b.GroupsText(), b.TurnsText()), (f[9], f[14], f[15]));
        Assert.Equal(9900 + b.Win, a.Score);
        Assert.Equal(seed + 1, a.GameSeed);
        a.Score = 400;
        c.Send(102, Bet(100, 5));
        Assert.Equal("105%0%0", c.Next(105));
        Assert.Equal(400, a.Score);
    }

    [Fact]
    public void DiggerTakesTheLastBrickToTheNextLevelAndAfterLevelTwoToTheDragonOrTheEnd()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        using var c = new Client(a);
        a.GameBricks = new[] { 1, 15, 15 };
        a.GameSeed = SeedWith(0, true);
        var f = Fields(c.Ask(102, Bet(20, 5)));
        Assert.Equal(("0", "1,15,15", "0"), (f[8], f[13], f[17]));
        Assert.Equal((1, 0), (a.GameLevel, a.GameBricks[0]));

        a.GameLevel = 2;
        a.GameBricks = new[] { 0, 0, 1 };
        a.GameSeed = SeedWith(2, true);
        f = Fields(c.Ask(102, Bet(20, 5)));
        Assert.Equal("1;200,500,1000,2000,5000", f[17]);
        Assert.Equal("200,500,1000,2000,5000", string.Join(",", a.SearchDragonOptions));
        Assert.Equal((0, "15,15,15"), (a.GameLevel, string.Join(",", a.GameBricks)));
        c.Send(100);
        Assert.StartsWith("101%0%1%200,500,1000,2000,5000%", c.Next(101));

        a.SearchDragonOptions = null;
        a.GameLevel = 2;
        a.GameBricks = new[] { 0, 0, 1 };
        a.GameSeed = SeedWith(2, true);
        Assert.Equal("0", Fields(c.Ask(102, Bet(20, 4)))[17]);
        Assert.Null(a.SearchDragonOptions);
    }

    [Fact]
    public void PropsAreUsedWhileThereAreAnyAndTheLoudspeakerReachesEveryone()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        var other = srv.Register("other", "secret", "Other");
        using var c = new Client(a);
        using var d = new Client(other);
        Assert.Equal("153%0%1%3", c.Ask(153, "{\"PropsID\":\"1\",\"LoudSpeakerInfo\":\"hi\"}"));
        a.PropLoudspeaker = 1;
        a.PropLucky = 2;
        Assert.Equal("153%0%1%6", c.Ask(153, "{\"PropsID\":\"1\",\"LoudSpeakerInfo\":\"50%\"}"));
        Assert.Equal("153%0%1%0", c.Ask(153, "{\"PropsID\":\"1\",\"LoudSpeakerInfo\":\"hello all\"}"));
        Assert.Equal("154%0%tester%hello all%FFFF00%0%1", d.Next(154));
        Assert.Equal(0, a.PropLoudspeaker);
        Assert.Equal("153%0%2%0", c.Ask(153, "{\"PropsID\":\"2\"}"));
        Assert.Equal("153%0%2%2", c.Ask(153, "{\"PropsID\":\"2\"}"));
        Assert.Equal(1, a.PropLucky);
        c.Ask(102, Bet(20, 5));
        Assert.False(a.GameLucky);
    }

    [Fact]
    public void LuckyCharmMakesTheNextBoardWin()
    {
        int losing = Enumerable.Range(1, 100).First(s => Board.Make(s, 0, 100).Win == 0);
        Assert.True(Board.Make(losing, 0, 100, lucky: true).Win > 0);
    }

    [Fact]
    public void FreePointsOnlyBelowTheLimitAndThreeTimesADay()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        using var c = new Client(a);
        Assert.Equal("127%0%0%0%3%0%1000%2000", c.Ask(127, "{\"KEY\":\"0\"}"));
        Assert.Equal("127%0%1%3%3%0%1000%2000", c.Ask(127, "{\"KEY\":\"1\"}"));
        a.Score = 0;
        a.GameTaskClaims = 2;
        Assert.Equal("127%0%1%0%0%0%1000%2000", c.Ask(127, "{\"KEY\":\"1\"}"));
        a.Score = 0;
        Assert.Equal("127%0%1%4%0%0%1000%2000", c.Ask(127, "{\"KEY\":\"1\"}"));
        Assert.Equal(0, a.Score);
    }

    [Fact]
    public void RanklistVotesAreThreeADayAndYesterdaysPrizeIsClaimedOnce()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        var others = Enumerable.Range(1, 4).Select(i => srv.Register("p" + i, "x", "P" + i)).ToList();
        others.ForEach(o => o.GameToday = 100);
        a.GameYesterday = 50;
        others[0].GameYesterday = 80;
        using var c = new Client(a);
        Assert.Equal("173%0", c.Ask(173));
        foreach (var o in others) c.Send(171, $"{{\"UserID\":\"{o.UserId}\",\"Type\":\"1\"}}");
        c.Send(171, $"{{\"UserID\":\"{others[0].UserId}\",\"Type\":\"0\"}}");
        Assert.Equal($"173%0%{others[0].UserId},1;{others[1].UserId},1;{others[2].UserId},1", c.Ask(173));
        Assert.Equal(new[] { 10, 10, 10, 0 }, others.Select(o => o.GameCP));
        Assert.Equal($"170%0%2%1,{others[0].UserId},P1,100,10;2,{others[1].UserId},P2,100,10;3,{others[2].UserId},P3,100,10;4,{others[3].UserId},P4,100,0%0,0,0",
            c.Ask(170, "{\"TopType\":\"2\"}"));
        Assert.Equal($"170%0%3%1,{others[0].UserId},P1,80,5000;2,{a.UserId},Nick,50,3000%2,50,3000", c.Ask(170, "{\"TopType\":\"3\"}"));
        Assert.Equal("172%0%0%2", c.Ask(172, "{\"KEY\":\"0\"}"));
        Assert.Equal("172%0%1%0", c.Ask(172, "{\"KEY\":\"2\"}"));
        Assert.Equal("172%0%1%2", c.Ask(172, "{\"KEY\":\"2\"}"));
        Assert.Equal(13000, a.Score);
    }

    [Fact]
    public void SharedReplayIsListedAndPlayedByOthersOnce()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        using var c = new Client(a);
        using var d = new Client(srv.Register("other", "secret", "Other"));
        string code = Payload(Board.Make(3, 0, 100)).Replace('%', '&');
        Assert.Equal("184%0%1", c.Ask(184, $"{{\"VedioTitle\":\"a,b\",\"VedioCode\":\"{code}\"}}"));
        Assert.Equal("184%0%0", c.Ask(184, $"{{\"VedioTitle\":\"big win\",\"VedioCode\":\"{code}\"}}"));
        Assert.Equal("186%0%0", d.Next(186));
        Assert.Equal("184%0%2", c.Ask(184, $"{{\"VedioTitle\":\"again\",\"VedioCode\":\"{code}\"}}"));
        Assert.Equal("182%0%1,Nick,big win", d.Ask(182, "{\"Index\":\"0\"}"));
        Assert.Equal("182%0%null", d.Ask(182, "{\"Index\":\"1\"}"));
        Assert.Equal("183%0%0%" + code, d.Ask(183, "{\"VedioID\":\"1\"}"));
        Assert.Equal("183%0%1", d.Ask(183, "{\"VedioID\":\"9\"}"));
    }
}
