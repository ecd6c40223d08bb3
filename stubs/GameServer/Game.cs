// Stand-in for the game server's main game (Game_Phone): entry (100/101), rounds (102), leaving (104/108/114), tasks (127), props used and loudspeakers (153/154), ranklists (170-173), the tutorial (180/188) and replays (182-186).
using LitJson;

namespace GameServer;

public partial class Account
{
    public int GameLevel;                          // 0..2: grid 4, 5, 6
    public int[] GameBricks = { 15, 15, 15 };      // bricks left per level
    public bool GameSaved;                         // kept on leaving (104): the next entry resumes with 101
    public int? GameSeed;                          // seed of the next round's board (null: the user id)
    public long GameToday, GameYesterday;          // winnings of today and of yesterday
    public DateTime GameDay = DateTime.Today;
    public long GameSlot;                          // slot pool, paid out by a slot bonus
    public bool GameLucky;                         // a lucky charm is on for the next round
    public int GameTaskClaims;                     // free points claimed today
    public int GameCP;                             // ranklist votes received today, 10 a like, -10 an unlike
    public List<string> GameVotes = new();         // "userId,type" cast today
    public bool GamePrizeClaimed;                  // yesterday's ranklist prize

    /// <summary>Moves today's figures to yesterday when the day has changed.</summary>
    public void GameRollDay()
    {
        if (GameDay == DateTime.Today) return;
        GameYesterday = GameDay == DateTime.Today.AddDays(-1) ? GameToday : 0;
        GameToday = 0;
        GameTaskClaims = 0;
        GameCP = 0;
        GameVotes.Clear();
        GamePrizeClaimed = false;
        GameDay = DateTime.Today;
    }
}

/// <summary>A replay shared by a player (184), played by others (183).</summary>
public sealed record Replay(int Id, string Sharer, string Title, string Code);

public partial class Server
{
    public const long TaskBelow = 1000, TaskScore = 2000;   // free points: 2000 when the score is below 1000
    public const int TaskTimes = 3;
    public const int LoudspeakerId = 1, LuckyId = 2;
    public static readonly long[] DragonTimes = { 2, 5, 10, 20, 50 };

    readonly List<(Account Account, long Amount, DateTime Time)> slotWins = new();   // the jackpot board
    readonly List<(Account Account, long Amount, DateTime Time)> bigWins = new();    // the fixed award board: rounds won 5 times the bet
    readonly List<Replay> replays = new();

    void OnGame(int id, Action<Session, Account, JsonData> handler) =>
        On(id, (s, r) => { if (s.Account != null) { s.Account.GameRollDay(); handler(s, s.Account, r); } });

    partial void RegisterGame()
    {
        // Entry from the hall: 101 "1" to the dragon search still owed, 101 "0" to a kept game, else 100.
        OnGame(100, (s, a, r) =>
        {
            string bricks = string.Join(",", a.GameBricks);
            if (a.SearchDragonOptions != null)
                s.Send(101, 1, string.Join(",", a.SearchDragonOptions), a.Score, a.GameToday, 0, 0, a.GameSlot);
            else if (a.GameSaved)
                s.Send(101, 0, 0, a.Score, a.GameToday, a.GameLevel, bricks, a.GameSlot);
            else
                s.Send(100, a.Score, a.GameToday, a.GameLevel, bricks, a.GameSlot, 0);
            a.GameSaved = false;
        });
        OnGame(102, Round);
        On(106, (s, r) => { });                     // sent after each round; no answer
        On(161, (s, r) => { });                     // the VIP login notice, unused by the game; no answer
        OnGame(104, (s, a, r) => a.GameSaved = true);          // leave, keeping the game
        OnGame(108, (s, a, r) => a.GameSaved = false);         // back to the hall after clearing (or from the dragon search)
        OnGame(114, (s, a, r) =>                               // leave, giving the game up
        {
            a.GameLevel = 0;
            a.GameBricks = new[] { 15, 15, 15 };
            a.GameSaved = false;
        });
        OnGame(127, Task);
        OnGame(153, UseProp);
        OnGame(170, (s, a, r) => Ranklist(s, a, Field(r, "TopType")));
        // 171 {UserID, Type}: a like (1) or an unlike (0) on today's board, three a day, one per player; answered with 173.
        OnGame(171, (s, a, r) =>
        {
            string type = Field(r, "Type");
            var target = int.TryParse(Field(r, "UserID"), out int uid) ? Store.FindById(uid) : null;
            if (target == null || (type != "0" && type != "1") || a.GameVotes.Count >= 3 || a.GameVotes.Any(v => v.StartsWith(uid + ","))) { Votes(s, a); return; }
            target.GameRollDay();
            target.GameCP += type == "1" ? 10 : -10;
            a.GameVotes.Add(uid + "," + type);
            Votes(s, a);
        });
        OnGame(172, Prize);
        OnGame(173, (s, a, r) => Votes(s, a));
        OnGame(180, (s, a, r) => { a.Newbie = false; s.Send(180, 0); });
        OnGame(188, (s, a, r) => s.Send(188, Tutorial().Cast<object>().ToArray()));
        // 182 {Index}: ten shared replays from the index, newest first; 183 {VedioID}: one to play.
        OnGame(182, (s, a, r) =>
        {
            int.TryParse(Field(r, "Index"), out int from);
            var page = replays.AsEnumerable().Reverse().Skip(Math.Max(0, from)).Take(10).ToList();
            s.Send(182, page.Count == 0 ? "null" : string.Join(";", page.Select(v => $"{v.Id},{v.Sharer},{v.Title}")));
        });
        OnGame(183, (s, a, r) =>
        {
            var v = replays.FirstOrDefault(x => x.Id.ToString() == Field(r, "VedioID"));
            if (v == null) s.Send(183, 1); else s.Send(183, 0, v.Code);
        });
        OnGame(184, Upload);
    }

    /// <summary>102 {Count, Line}: takes the bet, deals the round and pays its groups; 105 when the score is short of the bet.
    /// A tenth of every bet goes to the slot pool, which a cascade of 3 + 2 x level turns or more pays out (the slot bonus).
    /// A digger takes a brick of the level; the last brick moves on to the next level, or after level 2 ends the game.</summary>
    void Round(Session s, Account a, JsonData r)
    {
        if (!long.TryParse(Field(r, "Count"), out long count) || !int.TryParse(Field(r, "Line"), out int lines)
            || count <= 0 || lines < 1 || lines > 5 || a.Score < count * lines)
        {
            s.Send(105, 0);
            return;
        }
        long bet = count * lines;
        int seed = a.GameSeed ?? a.UserId;
        a.GameSeed = seed + 1;
        var b = Board.Make(seed, a.GameLevel, bet, a.GameLucky);
        a.GameLucky = false;

        long lastTotal = a.Score - bet, lastToday = a.GameToday, lastSlot = a.GameSlot;
        string bricks = string.Join(",", a.GameBricks);
        long win = b.Win;
        a.GameSlot += bet / 10;
        string slot = "0";
        if (b.Turns.Count >= 3 + 2 * b.Level)
        {
            slot = "1," + a.GameSlot;
            win += a.GameSlot;
            slotWins.Insert(0, (a, a.GameSlot, DateTime.Now));
            a.GameSlot = 0;
        }
        if (win >= bet * 5) bigWins.Insert(0, (a, win, DateTime.Now));

        string dragon = "0";
        if (b.DiggerAt != null && a.GameBricks[a.GameLevel] > 0 && --a.GameBricks[a.GameLevel] == 0)
        {
            if (a.GameLevel < 2) a.GameLevel++;
            else
            {
                // All three levels cleared: the dragon search with five prizes on a bet of all five lines, else the game is cleared.
                if (lines == 5)
                {
                    a.SearchDragonOptions = DragonTimes.Select(t => (bet * t).ToString()).ToArray();
                    dragon = "1;" + string.Join(",", a.SearchDragonOptions);
                }
                a.GameLevel = 0;
                a.GameBricks = new[] { 15, 15, 15 };
            }
        }
        a.Score = lastTotal + win;
        a.GameToday += win;
        s.Send(102, lastTotal, lastToday, lastSlot, a.Score, a.GameToday, a.GameSlot, b.Level, b.CellsText(), b.RefillText(), 0, 0,
            bricks, b.GroupsText(), b.TurnsText(), slot, dragon);
    }

    /// <summary>The six tutorial rounds (188): level 0, 5 lines of 20, each a 102 payload with '&amp;' for '%'.
    /// The first wins 100 with one group, the second has the digger, the third wins nothing, the last three win.</summary>
    public static List<string> Tutorial() => tutorial ??= MakeTutorial();
    static List<string> tutorial;

    static List<string> MakeTutorial()
    {
        const long bet = 100;
        Func<Board, bool>[] wanted =
        {
            b => b.DiggerAt == null && b.Groups.Count() == 1 && b.Win == 100,
            b => b.DiggerAt != null && b.Win >= 200,
            b => b.DiggerAt == null && b.Win == 0,
            b => b.DiggerAt == null && b.Win > 0,
            b => b.DiggerAt == null && b.Win > 0,
            b => b.DiggerAt == null && b.Win > 0,
        };
        var rounds = new List<string>();
        long total = 100, today = 0;
        int seed = 1, bricks = 15;
        foreach (var want in wanted)
        {
            Board b;
            while (!want(b = Board.Make(seed++, 0, bet))) { }
            long last = total - bet, lastToday = today;
            total = last + b.Win;
            today += b.Win;
            rounds.Add(string.Join("&", new object[] { 102, 0, last, lastToday, 0, total, today, 0, 0, b.CellsText(), b.RefillText(), 0, 0,
                $"{bricks},15,15", b.GroupsText(), b.TurnsText(), 0, 0 }));
            if (b.DiggerAt != null) bricks--;
        }
        return rounds;
    }

    /// <summary>127 {KEY}: "0" the free points on offer, "1" claim them (message 0 claimed, 3 score not below the limit, 4 no claims left).</summary>
    static void Task(Session s, Account a, JsonData r)
    {
        if (Field(r, "KEY") == "1")
        {
            int message = 0;
            if (a.GameTaskClaims >= TaskTimes) message = 4;
            else if (a.Score >= TaskBelow) message = 3;
            else
            {
                a.GameTaskClaims++;
                a.Score += TaskScore;
            }
            s.Send(127, 1, message, TaskTimes - a.GameTaskClaims, 0, TaskBelow, TaskScore);
        }
        else s.Send(127, 0, 0, TaskTimes - a.GameTaskClaims, 0, TaskBelow, TaskScore);
    }

    /// <summary>153 {PropsID[, LoudSpeakerInfo]}: result 0 used, 1 bad request, 2 lucky charm already on, 3 none left, 6 illegal text.
    /// A loudspeaker goes to every player as 154.</summary>
    void UseProp(Session s, Account a, JsonData r)
    {
        string id = Field(r, "PropsID"), text = Field(r, "LoudSpeakerInfo");
        int result;
        if (id == LoudspeakerId.ToString())
        {
            if (text == "") result = 1;
            else if (text.Contains('%')) result = 6;
            else if (a.PropLoudspeaker <= 0) result = 3;
            else
            {
                a.PropLoudspeaker--;
                result = 0;
                foreach (var t in Sessions().Where(t => t.Account != null))
                    t.Send(154, a.Name, text, "FFFF00", 0, a.VipDays > 0 ? 1 : 0);
            }
        }
        else if (id == LuckyId.ToString())
        {
            if (a.GameLucky) result = 2;
            else if (a.PropLucky <= 0) result = 3;
            else
            {
                a.PropLucky--;
                a.GameLucky = true;
                result = 0;
            }
        }
        else result = 1;
        s.Send(153, id == "" ? "0" : id, result);
    }

    /// <summary>173: the votes cast today, "userId,type;...".</summary>
    static void Votes(Session s, Account a)
    {
        if (a.GameVotes.Count == 0) s.Send(173); else s.Send(173, string.Join(";", a.GameVotes));
    }

    /// <summary>170 {TopType}: 1 wealth, 2 today's winnings (with votes), 3 yesterday's (with prizes), 4 slot bonuses, 5 big wins.</summary>
    void Ranklist(Session s, Account a, string type)
    {
        var rows = new List<string>();
        string mine = "0,0,0";
        void Rank(Func<Account, long> value, Func<Account, int, string> extra)
        {
            var ranked = Store.All().Select(x => { x.GameRollDay(); return x; })
                .Where(x => value(x) > 0).OrderByDescending(value).ThenBy(x => x.UserId).Take(100).ToList();
            for (int i = 0; i < ranked.Count; i++)
                rows.Add($"{i + 1},{ranked[i].UserId},{ranked[i].Nickname},{value(ranked[i])},{extra(ranked[i], i + 1)}");
            int me = ranked.IndexOf(a);
            long less = me > 0 ? value(ranked[me - 1]) - value(a) : 0;
            mine = $"{me + 1},{less},{value(a)}";
        }
        void List(List<(Account Account, long Amount, DateTime Time)> list) =>
            rows.AddRange(list.Take(50).Select((w, i) => $"{i + 1},{w.Account.UserId},{w.Account.Nickname},{w.Amount},{w.Time:MM-dd HH:mm}"));
        switch (type)
        {
            case "1": Rank(x => x.Score, (x, rank) => "0"); break;
            case "2": Rank(x => x.GameToday, (x, rank) => x.GameCP.ToString()); break;
            case "3":
                Rank(x => x.GameYesterday, (x, rank) => PrizeFor(rank).ToString());
                int myRank = int.Parse(mine.Split(',')[0]);
                mine = $"{myRank},{a.GameYesterday},{PrizeFor(myRank)}";
                break;
            case "4": List(slotWins); break;
            case "5": List(bigWins); break;
            default: return;
        }
        s.Send(170, type, rows.Count == 0 ? "null" : string.Join(";", rows), mine);
    }

    /// <summary>Yesterday's ranklist prize by rank: 1-20 win, the others nothing.</summary>
    public static long PrizeFor(int rank) => rank switch { 1 => 5000, 2 => 3000, 3 => 2000, >= 4 and <= 10 => 1000, >= 11 and <= 20 => 500, _ => 0 };

    int YesterdayRank(Account a)
    {
        var ranked = Store.All().Select(x => { x.GameRollDay(); return x; }).Where(x => x.GameYesterday > 0)
            .OrderByDescending(x => x.GameYesterday).ThenBy(x => x.UserId).ToList();
        return ranked.IndexOf(a) + 1;
    }

    /// <summary>172 {KEY}: "0" asks whether yesterday's prize is there (2 claimable, 1 claimed, 0 none); a rank claims it (0 claimed, 1 no prize, 2 claimed before).</summary>
    void Prize(Session s, Account a, JsonData r)
    {
        long prize = PrizeFor(YesterdayRank(a));
        if (Field(r, "KEY") == "0")
        {
            s.Send(172, 0, prize == 0 ? 0 : a.GamePrizeClaimed ? 1 : 2);
            return;
        }
        int result = prize == 0 ? 1 : a.GamePrizeClaimed ? 2 : 0;
        if (result == 0)
        {
            a.GamePrizeClaimed = true;
            a.Score += prize;
        }
        s.Send(172, 1, result);
    }

    /// <summary>184 {VedioTitle, VedioCode}: 0 shared, 1 not a round or a bad title, 2 this round is shared already, 4 the title is taken. Others get 186.</summary>
    void Upload(Session s, Account a, JsonData r)
    {
        string title = Field(r, "VedioTitle"), code = Field(r, "VedioCode");
        int result;
        if (title == "" || title.IndexOfAny(new[] { ',', ';', '%' }) >= 0 || !code.StartsWith("102&")
            || code.Split('&', StringSplitOptions.RemoveEmptyEntries).Length != 18) result = 1;
        else if (replays.Any(v => v.Code == code)) result = 2;
        else if (replays.Any(v => v.Title == title)) result = 4;
        else
        {
            replays.Add(new Replay(replays.Count + 1, a.Nickname, title, code));
            result = 0;
            foreach (var t in Sessions().Where(t => t != s && t.Account != null)) t.Send(186, 0);
        }
        s.Send(184, result);
    }
}
