// Stand-in for the game server: the Five table (202-210, 175) with its round timer, and the dragon search prize (103).

namespace GameServer;

public partial class Account
{
    public long[] FiveBets = new long[5];   // this round's bets per slot (suits 0-3, joker 4)
    public long FiveBetTotal;               // ranking type 1
    public long FiveWonTotal;               // ranking type 2 (top 3 may claim a reward)
    public long FiveBestWin;                // ranking type 3
    public bool FiveRewardClaimed;
    public string[] SearchDragonOptions;    // the five prizes of a pending dragon search, set by the round (102) that found it
}

public partial class Server
{
    /// <summary>Length of the betting and of the draw phase, in seconds (tests may shorten them).</summary>
    public static int FiveBetSeconds = 10, FiveDrawSeconds = 6;
    static readonly long[] FiveChips = { 100, 1000, 5000 };
    const int FiveSuitOdds = 4, FiveJokerOdds = 20;
    static readonly long[] FiveRewards = { 5000, 3000, 1000 };   // ranking type 2, ranks 1-3, once

    readonly List<Session> fiveSeated = new();
    readonly List<int> fiveHistory = new();      // packed suit*16+num, oldest first
    readonly int[] fiveCounts = new int[5];
    readonly Random fiveRandom = new();
    Timer fiveTimer;
    bool fiveBetting;
    DateTime fivePhaseEnd;
    int fiveSuit, fiveNum;

    partial void RegisterFive()
    {
        for (int i = 0; i < 8; i++) FiveDraw();
        On(202, (s, r) =>
        {
            if (s.Account == null) return;
            if (fiveTimer == null)
            {
                fiveTimer = new Timer(_ => { lock (Store.Lock) FiveTick(); });
                FiveStartBetting();
            }
            if (!fiveSeated.Contains(s)) fiveSeated.Add(s);
            var a = s.Account;
            string times = fiveBetting ? FiveLeft() + "," + FiveDrawSeconds : "0," + FiveLeft();
            s.Send(202, 0, string.Join(",", FiveChips), times + "," + fiveSuit + "," + fiveNum, FiveStats(), string.Join(",", fiveHistory),
                a.Score, string.Join(",", a.FiveBets), FiveAllBets());
        });
        On(203, (s, r) =>
        {
            var a = s.Account;
            if (a == null) return;
            if (!int.TryParse(Field(r, "PokerID"), out int slot) || !int.TryParse(Field(r, "BetID"), out int chip)
                || slot < 0 || slot > 4 || chip < 0 || chip >= FiveChips.Length) { s.Send(203, 1); return; }
            if (!fiveBetting) { s.Send(203, 2); return; }
            long amount = FiveChips[chip];
            if (a.Score < amount) { s.Send(203, 3); return; }
            a.Score -= amount;
            a.FiveBets[slot] += amount;
            a.FiveBetTotal += amount;
            s.Send(203, 0, a.Score, amount, slot);
            foreach (var t in fiveSeated) t.Send(210, FiveAllBets());
        });
        On(207, (s, r) =>
        {
            fiveSeated.Remove(s);
            s.Send(207, 1);
        });
        On(175, (s, r) => s.Send(175, 0));
        On(208, (s, r) =>
        {
            var rows = new List<string>();
            FiveRanking(1, a => a.FiveBetTotal, rows);
            FiveRanking(2, a => a.FiveWonTotal, rows);
            FiveRanking(3, a => a.FiveBestWin, rows);
            s.Send(208, rows.Count == 0 ? "0" : string.Join("#", rows));
        });
        On(209, (s, r) =>
        {
            var a = s.Account;
            if (a == null) return;
            int rank = FiveRank(a);
            if (Field(r, "KEY") != "2" || rank < 1 || rank > FiveRewards.Length || a.FiveWonTotal == 0) { s.Send(209, 1); return; }
            if (a.FiveRewardClaimed) { s.Send(209, 2); return; }
            a.FiveRewardClaimed = true;
            a.Score += FiveRewards[rank - 1];
            s.Send(209, 0, FiveRewards[rank - 1]);
        });
        On(103, (s, r) =>
        {
            var a = s.Account;
            if (a?.SearchDragonOptions == null) return;
            int slot = fiveRandom.Next(a.SearchDragonOptions.Length);
            string prize = a.SearchDragonOptions[slot];
            a.SearchDragonOptions = null;
            a.Score += long.Parse(prize);
            s.Send(103, slot, prize, a.Score);
        });
    }

    /// <summary>What the bets give back when <paramref name="suit"/> is drawn: a suit pays 4 times its bet;
    /// the joker (4) pays 20 times its bet and gives back the bets on the suits.</summary>
    static long FivePayout(long[] bets, int suit) =>
        suit < 4 ? bets[suit] * FiveSuitOdds : bets[0] + bets[1] + bets[2] + bets[3] + bets[4] * FiveJokerOdds;

    void FiveTick()
    {
        fiveSeated.RemoveAll(t => !Sessions().Contains(t) || t.Account == null);
        if (fiveSeated.Count == 0)
        {
            fiveTimer.Dispose();
            fiveTimer = null;
            return;
        }
        if (!fiveBetting) { FiveStartBetting(); return; }
        FiveDraw();
        fiveBetting = false;
        FivePhase(FiveDrawSeconds);
        foreach (var t in fiveSeated) t.Send(204, fiveSuit + "," + fiveNum, FiveStats(), string.Join(",", fiveHistory), "0," + FiveDrawSeconds);
        foreach (var a in Store.All())
        {
            if (a.FiveBets.Sum() == 0) continue;
            long win = FivePayout(a.FiveBets, fiveSuit);
            a.Score += win;
            a.FiveWonTotal += win;
            a.FiveBestWin = Math.Max(a.FiveBestWin, win);
            a.FiveBets = new long[5];
            foreach (var t in fiveSeated.Where(t => t.Account == a)) t.Send(206, win, a.Score);
        }
    }

    void FiveStartBetting()
    {
        fiveBetting = true;
        FivePhase(FiveBetSeconds);
        foreach (var t in fiveSeated) t.Send(205, FiveBetSeconds + "," + FiveDrawSeconds, 1);
    }

    void FivePhase(int seconds)
    {
        fivePhaseEnd = DateTime.UtcNow.AddSeconds(seconds);
        fiveTimer.Change(seconds * 1000, Timeout.Infinite);
    }

    int FiveLeft() => Math.Max(1, (int)Math.Ceiling((fivePhaseEnd - DateTime.UtcNow).TotalSeconds));

    /// <summary>Draws a card of 54: four suits of 1-13 and two jokers (suit 4, number 1 or 2).</summary>
    void FiveDraw()
    {
        int card = fiveRandom.Next(54);
        fiveSuit = card < 52 ? card / 13 : 4;
        fiveNum = card < 52 ? card % 13 + 1 : card - 51;
        fiveCounts[fiveSuit]++;
        fiveHistory.Add(fiveSuit * 16 + fiveNum);
        if (fiveHistory.Count > 24) fiveHistory.RemoveAt(0);
    }

    string FiveStats() => fiveCounts.Sum() + "," + string.Join(",", fiveCounts);

    string FiveAllBets()
    {
        var players = Store.All().ToList();
        return string.Join(";", Enumerable.Range(0, 5).Select(i => i + "," + players.Sum(a => a.FiveBets[i])));
    }

    static IEnumerable<Account> FiveBoard(IEnumerable<Account> all, Func<Account, long> key) =>
        all.Where(a => a.FiveBetTotal > 0).OrderByDescending(key).Take(10);

    void FiveRanking(int type, Func<Account, long> key, List<string> rows)
    {
        int rank = 0;
        foreach (var a in FiveBoard(Store.All(), key))
            rows.Add(type + "," + ++rank + "," + a.Nickname + "," + key(a) + (type == 2 ? "," + (a.FiveRewardClaimed ? 1 : 0) : ""));
    }

    int FiveRank(Account a) => FiveBoard(Store.All(), x => x.FiveWonTotal).ToList().IndexOf(a) + 1;
}
