// Stand-in for the game server's database: the accounts, kept in memory and shared by the game server and the web service.
using System.Security.Cryptography;
using System.Text;

namespace GameServer;

public partial class Account
{
    public string Name;
    public string Password;          // plain text, as registered
    public string Nickname;
    public int UserId;
    public bool Anonymous;
    public bool Newbie = true;       // until the tutorial is done (180)
    public long Score = 10000;
    public Session Online;           // the session it is logged in on, or null

    public string PasswordMd5 => GuestMachineSign ?? Store.Md5(Password);
}

public class Store
{
    readonly Dictionary<string, Account> accounts = new();
    int nextUserId = 100001;
    public readonly object Lock = new();

    public static string Md5(string text) =>
        Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text ?? ""))).ToLowerInvariant();

    public Account Find(string name)
    {
        lock (Lock) return name != null && accounts.TryGetValue(name, out var a) ? a : null;
    }

    public Account FindById(int userId)
    {
        lock (Lock) return accounts.Values.FirstOrDefault(a => a.UserId == userId);
    }

    public IEnumerable<Account> All()
    {
        lock (Lock) return accounts.Values.ToList();
    }

    public bool NicknameTaken(string nickname)
    {
        lock (Lock) return accounts.Values.Any(a => a.Nickname == nickname);
    }

    /// <summary>Adds an account; null when the account name or the nickname is taken.</summary>
    public Account Register(string name, string password, string nickname, bool anonymous = false)
    {
        lock (Lock)
        {
            if (accounts.ContainsKey(name) || accounts.Values.Any(a => a.Nickname == nickname)) return null;
            var a = new Account { Name = name, Password = password, Nickname = nickname, UserId = nextUserId++, Anonymous = anonymous };
            accounts[name] = a;
            return a;
        }
    }

    /// <summary>Renames an account in place (a guest made a full account).</summary>
    public void Rename(Account a, string newName)
    {
        lock (Lock)
        {
            accounts.Remove(a.Name);
            a.Name = newName;
            accounts[newName] = a;
        }
    }
}
