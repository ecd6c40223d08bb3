// Stand-in for the game server's board maker: one round of the main game (102), its board, refill columns and cascade, from a seed.
using System.Text;

namespace GameServer;

/// <summary>A group of four or more gems of one type that a turn of the cascade removes.</summary>
public sealed class Group
{
    public int Type;
    public int Turn;
    public long Score;
    public List<(int Row, int Col)> Cells = new();
}

/// <summary>
/// One round: the board (bottom row first), the refill columns, the digger, and the groups the cascade finds turn by turn.
/// Gems are types 1-5 on level 0, 11-15 on level 1, 21-25 on level 2; 30 is the digger.
/// </summary>
public sealed class Board
{
    public const int Digger = 30;

    public int Level, Grid;
    public int[,] Cells;                     // [row, col] as dealt
    public List<int>[] Refill;               // per column, from the row above the board upwards
    public (int Row, int Col)? DiggerAt;
    public List<List<Group>> Turns = new();
    public long Bet;

    public IEnumerable<Group> Groups => Turns.SelectMany(t => t);
    public long Win => Groups.Sum(g => g.Score);

    /// <summary>A group pays the bet x (size - 3) x the gem's rank (1-5) / 3, 8 or 16 on levels 0, 1, 2 (the larger boards find more groups).</summary>
    public static long GroupScore(long bet, int level, int type, int size) => bet * (size - 3) * (type % 10) / new[] { 3, 8, 16 }[level];

    /// <summary>Deals a board for the level from the seed and plays its cascade. With <paramref name="lucky"/>, the first seed from it whose board wins is used.</summary>
    public static Board Make(int seed, int level, long bet, bool lucky = false)
    {
        for (int k = 0; ; k++)
        {
            var b = Deal(seed + k * 7919, level, bet);
            if (!lucky || b.Turns.Count > 0) return b;
        }
    }

    static Board Deal(int seed, int level, long bet)
    {
        var random = new Dice(seed);
        int grid = 4 + level;
        var b = new Board { Level = level, Grid = grid, Bet = bet, Cells = new int[grid, grid], Refill = new List<int>[grid] };
        int Gem() => level * 10 + 1 + random.Next(5);
        for (int row = 0; row < grid; row++)
            for (int col = 0; col < grid; col++)
                b.Cells[row, col] = Gem();
        if (random.Next(5) == 0)
        {
            b.DiggerAt = (random.Next(grid), random.Next(grid));
            b.Cells[b.DiggerAt.Value.Row, b.DiggerAt.Value.Col] = Digger;
        }

        // Each column as it stands: the board's rows, then the refill gems waiting above it.
        var columns = new List<int>[grid];
        for (int col = 0; col < grid; col++)
        {
            b.Refill[col] = new List<int>();
            columns[col] = new List<int>();
            for (int row = 0; row < grid; row++) columns[col].Add(b.Cells[row, col]);
        }
        // A column keeps one refill gem above the board (the one shown on top).
        void Fill()
        {
            for (int col = 0; col < grid; col++)
                while (columns[col].Count < grid + 1)
                {
                    int g = Gem();
                    columns[col].Add(g);
                    b.Refill[col].Add(g);
                }
        }
        Fill();
        if (b.DiggerAt is (int dr, int dc))
        {
            columns[dc].RemoveAt(dr);
            Fill();
        }
        while (true)
        {
            var turn = FindGroups(columns, grid);
            if (turn.Count == 0) break;
            foreach (var g in turn)
            {
                g.Turn = b.Turns.Count;
                g.Score = GroupScore(bet, level, g.Type, g.Cells.Count);
            }
            b.Turns.Add(turn);
            foreach (var cell in turn.SelectMany(g => g.Cells).OrderByDescending(c => c.Row))
                columns[cell.Col].RemoveAt(cell.Row);
            Fill();
        }
        return b;
    }

    /// <summary>The groups of four or more on the board as it stands, found row by row from the bottom left.</summary>
    static List<Group> FindGroups(List<int>[] columns, int grid)
    {
        var seen = new bool[grid, grid];
        var groups = new List<Group>();
        for (int row = 0; row < grid; row++)
            for (int col = 0; col < grid; col++)
            {
                if (seen[row, col]) continue;
                int type = columns[col][row];
                var g = new Group { Type = type };
                var stack = new Stack<(int, int)>();
                stack.Push((row, col));
                seen[row, col] = true;
                while (stack.Count > 0)
                {
                    var (r, c) = stack.Pop();
                    g.Cells.Add((r, c));
                    foreach (var (nr, nc) in new[] { (r - 1, c), (r + 1, c), (r, c - 1), (r, c + 1) })
                        if (nr >= 0 && nr < grid && nc >= 0 && nc < grid && !seen[nr, nc] && columns[nc][nr] == type)
                        {
                            seen[nr, nc] = true;
                            stack.Push((nr, nc));
                        }
                }
                if (g.Cells.Count >= 4 && type != Digger) groups.Add(g);
            }
        return groups;
    }

    /// <summary>Field 9: rows bottom first, split by ';', gems by ','.</summary>
    public string CellsText() =>
        string.Join(";", Enumerable.Range(0, Grid).Select(row => string.Join(",", Enumerable.Range(0, Grid).Select(col => Cells[row, col]))));

    /// <summary>Field 10: the refill columns, split by ';', gems by ','.</summary>
    public string RefillText() => string.Join(";", Refill.Select(c => string.Join(",", c)));

    /// <summary>Field 14: type,count,turn,score per group in play order, or "null".</summary>
    public string GroupsText() =>
        Turns.Count == 0 ? "null" : string.Join(";", Groups.Select(g => $"{g.Type},{g.Cells.Count},{g.Turn},{g.Score}"));

    /// <summary>Field 15: turns ended by '$', groups split by '#', cells "row,col" split by ';', or "null$".</summary>
    public string TurnsText()
    {
        if (Turns.Count == 0) return "null$";
        var sb = new StringBuilder();
        foreach (var turn in Turns)
            sb.Append(string.Join("#", turn.Select(g => string.Join(";", g.Cells.Select(c => $"{c.Row},{c.Col}"))))).Append('$');
        return sb.ToString();
    }
}

/// <summary>SplitMix64: numbers from a seed, the same on every run and machine, with nearby seeds far apart.</summary>
sealed class Dice
{
    ulong state;

    public Dice(int seed) { state = (ulong)seed; }

    public int Next(int n)
    {
        ulong z = state += 0x9E3779B97F4A7C15UL;
        z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
        z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
        return (int)((z ^ (z >> 31)) % (ulong)n);
    }
}
