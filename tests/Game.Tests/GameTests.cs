/*
 * Plays the slot game scene through Player scripts against a TestServer and checks the shown
 * panels, the request log and the account fields the server keeps. PastTutorial makes the boards
 * predictable. It marks the tutorial as done, sets the level, and stores the first seed whose
 * boards pass a predicate. Each board is built by Board.Make with the level and bet the script
 * will use. Tests then rebuild the board from that seed to get the expected win, and compare it
 * with the labels and the final score. Many checks use Player.Line, which returns the one shown
 * line for a widget path.
 */
using GameServer;

namespace Game.Tests;

public class GameTests
{
    /// <summary>The harness's account, past the tutorial, with the next boards dealt from a seed where <paramref name="want"/> holds for each.</summary>
    static Account PastTutorial(TestServer srv, int level = 0, long bet = 100, Func<Board, bool> want = null, int rounds = 1)
    {
        var a = srv.Register();
        a.Newbie = false;
        a.GameLevel = level;
        // The default predicate allows fewer than 3 + 2 × level turns: at most 2 at level 0 and at
        // most 6 at level 2.
        want ??= b => b.Turns.Count < 3 + 2 * level;
        // Seed s must satisfy the predicate for s through s + rounds − 1, one board per round the
        // test plays. First throws if no seed up to 100000 qualifies.
        a.GameSeed = Enumerable.Range(1, 100000).First(s => Enumerable.Range(s, rounds).All(k => want(Board.Make(k, level, bet))));
        return a;
    }

    /// <summary>
    /// Opens the game from the hall and gives the scene 2 seconds to load.
    /// </summary>
    const string Enter = "click HallPanel/Btn_Start\nwait 2\n";

    [Fact]
    public void EnteringFromTheHallOpensTheKeptGameAtItsLevel()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv, level: 1);
        // A kept level-1 game with a brick state: entering must resume it, show its level sprite,
        // and clear GameSaved.
        a.GameBricks = new[] { 0, 12, 15 };
        a.GameSaved = true;
        var output = Player.Play(Player.LogIn + Enter + "show");
        Assert.Contains("scene Game_Phone", output);
        Assert.Equal("InfoPanel/Bg_Gauanqia sprite=\"game_dieguan\"", Player.Line(output, "InfoPanel/Bg_Gauanqia"));
        Assert.Equal("GamePanel/Label_TotalScore label=\"10000\"", Player.Line(output, "GamePanel/Label_TotalScore"));
        Assert.Equal("GamePanel/Label_Count/Label_Count label=\"20\"", Player.Line(output, "GamePanel/Label_Count/Label_Count"));
        Assert.False(a.GameSaved);
        // A handler for 100 that never replies leaves the client waiting, so the loading tip must
        // still be up after 8 seconds.
        srv.Server.On(100, (s, r) => { });
        Assert.Contains("TipsPanel/Label_Tips label=\"正在加载中…\"", Player.Play(Player.LogIn + "click HallPanel/Btn_Start\nwait 8\nshow TipsPanel"));
    }

    [Fact]
    public void RoundWithFourLinesOfFortyShowsTheWinAndTheNewTotalWhichTheHallShowsToo()
    {
        using var srv = new TestServer();
        // The board wins in a single turn with no digger, so one Board.Make call predicts the
        // whole round for a 160 bet.
        var a = PastTutorial(srv, bet: 160, want: b => b.Win > 0 && b.Turns.Count == 1 && b.DiggerAt == null);
        // The total is 10000 minus the 160 bet plus the win. A win of 400 gives 10240.
        long win = Board.Make(a.GameSeed.Value, 0, 160).Win, total = 10000 - 160 + win;
        // Btn_Minusline and two Btn_Addcount clicks must leave the per-line label at 40. With the
        // 160 bet the seed was chosen for, that is four lines of 40.
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_Minusline\nclick GamePanel/Btn_Addcount\nclick GamePanel/Btn_Addcount\n"
            + "click GamePanel/Btn_MakeSure\nwait 8\nshow\nclick GamePanel/Btn_ExitGame\nclick ExitPanel/Btn_KeepExit\nwait 1.5\nshow HallPanel");
        Assert.Contains("GamePanel/Label_Count/Label_Count label=\"40\"", output);
        Assert.Contains($"InfoPanel/Label_WinningScore label=\"{win}\"", output);
        Assert.Contains($"GamePanel/Label_TotalScore label=\"{total}\"", output);
        Assert.Contains($"GamePanel/Label_TodayScore label=\"{win}\"", output);
        // A line ending right after the name means Btn_MakeSure is enabled again once the round is
        // over.
        Assert.Contains("GamePanel/Btn_MakeSure\n", output);
        Assert.Equal($"HallPanel/Label_UserScore label=\"{total}\"", Player.Line(output, "HallPanel/Label_UserScore"));
        Assert.Equal(total, a.Score);
    }

    [Fact]
    public void BetAboveTheScoreGets105AndTheLowBalanceTip()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv);
        // 40 is below the 100 bet the seed was chosen for, and the score must stay untouched.
        a.Score = 40;
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_MakeSure\nwait 1\nshow TipsPanel");
        Assert.Equal("TipsPanel/Label_Tips label=\"您余额不足，请充值！\"", Player.Line(output, "TipsPanel/Label_Tips"));
        Assert.Equal(40, a.Score);
    }

    [Fact]
    public void AutoPlaySpinsByItselfUntilCancelled()
    {
        using var srv = new TestServer();
        // Eight consecutive short boards with no digger let several spins fit into the 12 second
        // wait.
        var a = PastTutorial(srv, want: b => b.Turns.Count < 2 && b.DiggerAt == null, rounds: 8);
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_Trusteeship\nwait 12\nshow\nclick GamePanel/Btn_TrusteeshipCancel\nwait 8\nshow GamePanel");
        var log = Player.LastLog;
        int cancel = log.IndexOf("> click GamePanel/Btn_TrusteeshipCancel", StringComparison.Ordinal);
        // Each "ID :102" in the log counts one spin request: at least two must come before the
        // cancel click and at most one after it.
        Assert.True(CountOf(log[..cancel], "ID :102") >= 2);
        Assert.True(CountOf(log[cancel..], "ID :102") <= 1);
        Assert.Contains("InfoPanel/Bg_Trusteeship\n", output);
        Assert.Contains("GamePanel/Btn_TrusteeshipCancel\n", output);
        // Equal to the bare path, so after cancelling both buttons are shown with no disabled
        // mark.
        Assert.Equal("GamePanel/Btn_Trusteeship", Player.Line(output, "GamePanel/Btn_Trusteeship"));
        Assert.Equal("GamePanel/Btn_MakeSure", Player.Line(output, "GamePanel/Btn_MakeSure"));
    }

    /// <summary>
    /// Counts non-overlapping occurrences from the length removed. "ID :102" found twice removes 14
    /// characters, and 14 / 7 gives 2.
    /// </summary>
    static int CountOf(string text, string part) => (text.Length - text.Replace(part, "").Length) / part.Length;

    [Fact]
    public void LoudspeakerScrollsItsMessageAndLuckyCharmIsUsed()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv);
        a.PropLoudspeaker = 1;
        a.PropLucky = 1;
        // The reply is built from the live account fields, so each query after a prop is used
        // reflects the lowered counts.
        srv.Server.On(151, (s, r) => s.Send(151, $"1,{a.PropLoudspeaker};2,{a.PropLucky};3,4"));
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_LoudSpeaker\ntype InfoPanel/Props_LoudSpeaker/Input_LoudSpeaker hello all\n"
            + "click InfoPanel/Props_LoudSpeaker/Btn_LoudSpeakerSure\nwait 1\nshow\nwait 2\nclick GamePanel/Btn_Lucky\nclick InfoPanel/Props_Lucky/Btn_LuckySure\nwait 1\nshow");
        Assert.Contains("TipsPanel/Label_Tips label=\"使用道具成功！\"", output);
        Assert.Contains("LoudSpeakerPanel/Label_LoudSpeaker(Clone) label=\"[FFFF00]hello\ball[-]\"", output);
        Assert.Contains("InfoPanel/Sprite_LoudSpeakerBg\n", output);
        Assert.Equal("GamePanel/Label_LuckyAmount label=\"0\"", Player.Line(output, "GamePanel/Label_LuckyAmount"));
        // Both props are spent, and the lucky charm sets GameLucky.
        Assert.Equal((0, 0, true), (a.PropLoudspeaker, a.PropLucky, a.GameLucky));
    }

    [Fact]
    public void FreePointsAreShownAndClaimed()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv);
        // Claiming adds the 2000 the task panel offers, so 500 becomes the 2500 checked on the
        // label and in the store.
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
    public void RanklistBoardsAVoteAndYesterdaysPrize()
    {
        using var srv = new TestServer();
        var a = PastTutorial(srv);
        var other = srv.Register("other", "x", "Other");
        // Other's 20000 puts them first on the score board. With 10000 this account is second and
        // 10000 behind, as the board's own line must say.
        other.Score = 20000;
        other.GameToday = 300;
        a.GameYesterday = 500;
        // Clicks tab {0} and then tab {1}, so tab {1} is selected coming from another tab.
        const string tabs = "click RanklistPanel/Toggle_Ranklist{0}\nclick RanklistPanel/Toggle_Ranklist{1}\nwait 1\n";
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_Ranklist\nwait 0.5\n" + string.Format(tabs, 3, 0) + "show RanklistPanel\n"
            + string.Format(tabs, 0, 1) + "click RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_Like\nwait 0.5\nshow RanklistPanel\n"
            + string.Format(tabs, 1, 2) + "click RanklistPanel/Btn_Receive\nwait 0.5\nshow\n"
            + "click RanklistPanel/Btn_CloseRanklist\nclick GamePanel/Btn_Ranklist\nclick RanklistPanel/Toggle_Ranklist1\nwait 1\nshow RanklistPanel");
        Assert.Contains("RanklistPanel/RanklistPanel0/Grid/RanklistInfo0(Clone)/Label_NickName label=\"Other\"", output);
        Assert.Contains("RanklistPanel/Label_MyRanklistInfo_CFPH label=\"您当前拥有[FF3030]10000[-]点数，排名[FF3030]2[-]，与前一名相差[FF3030]10000[-]点数\"", output);
        // Liking Other's row raises their CP to 10, and both vote buttons are then disabled.
        Assert.Contains("RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Label_UserCP label=\"10\"", output);
        Assert.Equal("RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_Like disabled", Player.Line(output, "RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_Like"));
        Assert.Equal("RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_UnLike disabled", Player.Line(output, "RanklistPanel/RanklistPanel1/Grid/RanklistInfo1(Clone)/Btn_UnLike"));
        Assert.Contains("TipsPanel/Label_Tips label=\"成功领取！\"", output);
        // Claiming yesterday's prize adds 5000: 10000 + 5000 = 15000.
        Assert.Equal((10, 15000L), (other.GameCP, a.Score));
        // Rank 21 of yesterday's board: in the top 100, with no prize.
        for (int i = 0; i < 20; i++) srv.Register("y" + i, "x", "Y" + i).GameYesterday = 1000;
        output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_Ranklist\nwait 0.5\n" + string.Format(tabs, 1, 2) + "show RanklistPanel");
        Assert.Equal("RanklistPanel/Label_MyRanklistInfo_ZRXYX label=\"您昨日累计中奖[FF3030]500[-]点数，排名[FF3030]21[-]\"", Player.Line(output, "RanklistPanel/Label_MyRanklistInfo_ZRXYX"));
    }

    [Fact]
    public void SavedReplayPlaysIsSharedPlaysFromThePublicListAndIsDeleted()
    {
        using var srv = new TestServer();
        var thresholds = new Dictionary<int, int> { [1] = 12, [2] = 10, [3] = 9, [4] = 8, [5] = 6 };
        // The seed gives a board with a group larger than the count listed for its type. After
        // this round the script expects a replay in the first slot of the player's own list.
        var a = PastTutorial(srv, want: b => b.Groups.Any(g => g.Cells.Count > thresholds[g.Type]) && b.Turns.Count < 3);
        long win = Board.Make(a.GameSeed.Value, 0, 100).Win;
        const string my = "VedioPanel/MyVedioPanel/MyVedioInfo0";
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_MakeSure\nwait 7\nclick GamePanel/Btn_VedioGame\nwait 0.5\nclick VedioPanel/Tg_MyVedio\n"
            + $"click {my}/Btn_PlayVedio\nwait 1.5\nshow VedioPanel\nwait 6\nshow\nclick {my}/Btn_UpLoading\ntype UpLoadingPanel/Input_VedioTitle big win\n"
            + "click UpLoadingPanel/Btn_Up\nwait 0.5\nshow TipsPanel\nclick VedioPanel/Btn_CloseVedio\nwait 2.5\nclick GamePanel/Btn_VedioGame\nwait 0.5\n"
            + "click VedioPanel/PublicVedioPanel/PublicVedioInfo0/Btn_PlayVedio\nwait 8\nshow VedioPanel/PublicVedioPanel\nclick VedioPanel/Tg_MyVedio\nshow VedioPanel/MyVedioPanel\n"
            + $"click {my}/Btn_Delete\nwait 0.5\nshow");
        // While a replay plays, the close button is disabled.
        Assert.Contains("VedioPanel/Btn_CloseVedio disabled", output);
        Assert.Contains($"InfoPanel/Label_WinningScore label=\"{win}\"", output);
        Assert.Contains("TipsPanel/Label_Tips label=\"视频上传成功\"", output);
        Assert.Contains("VedioPanel/PublicVedioPanel/PublicVedioInfo0/Label_VedioTitle label=\"big win\"", output);
        Assert.Equal("VedioPanel/Label_ShareVedioByPeople label=\"Nick\"", Player.Line(output, "VedioPanel/Label_ShareVedioByPeople"));
        // The public replay plays the same round, so the winning label shows the same win.
        Assert.Equal($"InfoPanel/Label_WinningScore label=\"{win}\"", Player.Line(output, "InfoPanel/Label_WinningScore"));
        Assert.Equal("VedioPanel/Btn_CloseVedio", Player.Line(output, "VedioPanel/Btn_CloseVedio"));
        Assert.Contains($"{my}/Btn_Delete\n", output);
        // An empty result means no line for that slot is shown any more, so the deleted replay is
        // gone.
        Assert.Equal("", Player.Line(output, my));
        // Only the one real bet and win reach the score; replays change nothing.
        Assert.Equal(10000 - 100 + win, a.Score);
    }

    [Fact]
    public void HelpPagesAndSlotHelpOpenAndClose()
    {
        using var srv = new TestServer();
        PastTutorial(srv);
        // Four page-downs reach the fourth page, where PageDown is disabled. The Explain toggle
        // goes back to the first page with both paging buttons.
        var output = Player.Play(Player.LogIn + Enter + "click GamePanel/Btn_HelpGame\nclick HelpPanel/Btn_PageDown\nclick HelpPanel/Btn_PageDown\n"
            + "click HelpPanel/Btn_PageDown\nclick HelpPanel/Btn_PageDown\nshow HelpPanel\nclick HelpPanel/Toggle_Explain\nshow HelpPanel\n"
            + "click HelpPanel/Btn_CloseHelp\nclick GamePanel/Btn_SoltHelp\nshow SlotHelpPanel\nclick SlotHelpPanel/Btn_CloseSlotHelp\nshow");
        Assert.Contains("HelpPanel/Bg_Help4\nHelpPanel/Btn_CloseHelp\nHelpPanel/Btn_PageDown disabled\n", output);
        Assert.Contains("HelpPanel/Bg_Help1\nHelpPanel/Btn_CloseHelp\nHelpPanel/Btn_PageDown\nHelpPanel/Btn_PageUp\n", output);
        Assert.Contains("SlotHelpPanel/Btn_CloseSlotHelp", output);
        // The last scene block follows closing both panels and must list no line from either.
        Assert.DoesNotContain("\nHelpPanel", output[output.LastIndexOf("scene ", StringComparison.Ordinal)..]);
        Assert.DoesNotContain("\nSlotHelpPanel", output[output.LastIndexOf("scene ", StringComparison.Ordinal)..]);
    }

    [Fact]
    public void TutorialPlaysItsScriptedRoundAndSkippingGivesTheRealScoreBack()
    {
        using var srv = new TestServer();
        // A fresh account is still in the tutorial. Skipping it must clear Newbie.
        var a = srv.Register();
        var output = Player.Play(Player.LogIn + Enter + "wait 3\nclick GamePanel/Btn_Addline\nclick GamePanel/Btn_Addline\nclick GamePanel/Btn_Addline\n"
            + "click GamePanel/Btn_Addline\nclick GamePanel/Btn_Addcount\nclick GamePanel/Btn_MakeSure\nwait 20\nshow\nclick Go_NewBie/Btn_NewBieSkip\nwait 1\nshow GamePanel");
        // Splitting on "end\n" leaves an empty last element, so [^3] is the show taken after the
        // scripted round and [^2] the one after the skip.
        var round = output.Split("end\n")[^3];
        Assert.Equal("Go_NewBie/Bg_NewBie/Label_NewBie label=\"[00FF00]         恭喜您赢得[F6FF00]100点数[-]！\\n\\r                请继续投注[-]\"", Player.Line(round, "Go_NewBie/Bg_NewBie/Label_NewBie"));
        Assert.Equal("GamePanel/Label_TodayScore label=\"100\"", Player.Line(round, "GamePanel/Label_TodayScore"));
        // After the skip the total is back at 10000 and today's score at 0, so the scripted 100
        // win is not kept.
        Assert.Equal("GamePanel/Label_TotalScore label=\"10000\"", Player.Line(output, "GamePanel/Label_TotalScore"));
        Assert.Equal("GamePanel/Label_TodayScore label=\"0\"", Player.Line(output, "GamePanel/Label_TodayScore"));
        Assert.Equal("GamePanel/Btn_MakeSure", Player.Line(output, "GamePanel/Btn_MakeSure"));
        // No spin request 102 goes out during the tutorial, and a 180 must be sent.
        Assert.DoesNotContain("ID :102", Player.LastLog);
        Assert.Contains("ID :180", Player.LastLog);
        Assert.False(a.Newbie);
        Assert.Equal(10000, a.Score);
    }

    [Fact]
    public void LeavingKeepsGivesUpOrGoesBackAfterClearing()
    {
        using var srv = new TestServer();
        // A level-2 account betting 80, with a board that has a digger and a short round. The
        // round must clear the level, since ClearingPanel is expected.
        var a = PastTutorial(srv, level: 2, bet: 80, want: b => b.DiggerAt != null && b.Turns.Count < 2);
        a.GameBricks = new[] { 0, 0, 1 };
        const string exit = "click GamePanel/Btn_ExitGame\n";
        // The script keeps the game and re-enters it, then plays the clearing round and goes back
        // to the hall. It then enters once more and gives up with confirmation, so both level
        // sprites and the clearing total get checked.
        var output = Player.Play(Player.LogIn + Enter + exit + "click ExitPanel/Btn_KeepExit\nwait 1\nshow HallPanel/Btn_Start\n" + Enter
            + "show InfoPanel/Bg_Gauanqia\nclick GamePanel/Btn_Minusline\nclick GamePanel/Btn_MakeSure\nwait 12\nshow ClearingPanel\nclick ClearingPanel/Btn_BackHall\nwait 1\n"
            + Enter + "show InfoPanel/Bg_Gauanqia\n" + exit + "click ExitPanel/Btn_GiveUpExit\nclick ExitSurePanel/Btn_ExitSure\nwait 1\nshow HallPanel/Btn_Start");
        Assert.Contains("scene Hall_Phone\nHallPanel/Btn_Start\n", output);
        Assert.Contains("InfoPanel/Bg_Gauanqia sprite=\"game_disanguan\"", output);
        Assert.Contains($"ClearingPanel/Label_TotalScore label=\"{a.Score}\"", output);
        Assert.Contains("InfoPanel/Bg_Gauanqia sprite=\"game_diyiguan\"", output);
        Assert.Equal("HallPanel/Btn_Start", Player.Line(output, "HallPanel/Btn_Start"));
        // Requests 104, 108 and 114 must appear in that order. (.|\n)* lets the pattern span log
        // lines.
        Assert.Matches("ID :104(.|\n)*ID :108(.|\n)*ID :114", Player.LastLog);
        // After giving up, the account is back at level 0 with nothing kept and no dragon options.
        Assert.Equal((0, false, null), (a.GameLevel, a.GameSaved, a.SearchDragonOptions));
    }
}
