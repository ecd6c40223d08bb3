// Stand-in for the game server's hall: score, level, VIP, sign-in, activities, bulletins, props shop, phone binding, entries to Five and the arena.
using LitJson;

namespace GameServer;

public partial class Account
{
    public long HallExp;                         // experience; level = 1 + exp / 1000
    public int VipDays = 7;                      // a new account has a VIP trial; 0 = not VIP
    public int SignInDays;                       // consecutive days signed, up to 7
    public DateTime SignInLast;                  // the day of the last sign-in
    public int PropLoudspeaker, PropLucky;       // props owned (ids 1 and 2)
    public HashSet<string> ActivitiesClaimed = new();
    public string BoundPhone = "0";              // "0" = no phone bound
    public string BindPhonePending, BindCodePending;
    public HashSet<string> PhonesRewarded = new();

    public int HallLevel => 1 + (int)(HallExp / 1000);

    /// <summary>Consecutive days signed as of today (0 when the chain broke or a week was completed before today).</summary>
    public int SignInDaysNow()
    {
        if (SignInLast == DateTime.Today) return SignInDays;
        if (SignInLast == DateTime.Today.AddDays(-1) && SignInDays < 7) return SignInDays;
        return 0;
    }
}

/// <summary>What the hall sells and gives: one list for the game server and the web service.</summary>
public static class HallShop
{
    // Sign-in prizes, day 1..7: type#price#amount (type 1 = points; type 2 = prop, price = prop id).
    public static readonly string[] SignInPrizes = { "1#500#1", "1#800#1", "2#1#1", "1#1000#1", "2#2#1", "1#1500#1", "1#3000#1" };
    // Props: id, price, type, name, VIP price.
    public static readonly (int Id, long Price, string Name, long VipPrice)[] Props = { (1, 200, "喇叭", 150), (2, 500, "手气", 400) };
    // Score packs: id, price in yuan, points, platform type.
    public static readonly (string Id, int Yuan, long Points, string Type)[] ScorePacks =
        { ("1", 6, 6000, "1"), ("2", 30, 30000, "1"), ("3", 68, 68000, "1"), ("4", 128, 128000, "1"), ("5", 328, 328000, "1") };
    // VIP rows: id, name, price in yuan, days, platform type (month, quarter, year).
    public static readonly (string Id, string Name, int Yuan, int Days, string Type)[] Vips =
        { ("11", "月度VIP", 30, 30, "1"), ("12", "季度VIP", 80, 90, "1"), ("13", "年度VIP", 298, 365, "1") };
    // Activities: id, title, info, points reward, icon.
    public static readonly (string Id, string Title, string Info, long Reward, string Icon)[] Activities =
        { ("1", "每日登录礼包", "登录即可领取1000点数", 1000, "1"), ("2", "连续签到七天", "连续签到7天可领取5000点数", 5000, "2") };
    public static readonly (string Id, string Title, string Text)[] Bulletins =
        { ("1", "欢迎来到游戏", "欢迎来到游戏！#每日签到可领取奖励。"), ("2", "维护公告", "服务器每周二凌晨维护。#维护期间无法登录。") };
    public const long BindReward = 2000;
    public const string SmsCode = "123456";      // the SMS stand-in always sends this code

    public static int ActivityProgress(Account a, string id) =>
        id == "2" ? Math.Min(100, a.SignInDaysNow() * 100 / 7) : 100;
}

public partial class Server
{
    public int ArenaLevel = 1;                   // the arena's level (the first entry of 174); below it 301 refuses

    void OnHall(int id, Action<Session, Account, JsonData> handler) =>
        On(id, (s, r) => { if (s.Account != null) handler(s, s.Account, r); });

    partial void RegisterHall()
    {
        OnHall(113, (s, a, r) => s.Send(113, a.Score));
        OnHall(128, (s, a, r) => s.Send(128, a.HallLevel, a.HallExp, (a.HallLevel - 1) * 1000L, a.HallLevel * 1000L));
        OnHall(158, (s, a, r) => { if (a.VipDays > 0) s.Send(158, 1, a.VipDays); else s.Send(158, 0); });
        OnHall(160, (s, a, r) => s.Send(160, string.Join(";", HallShop.Vips.Select(v => $"{v.Id},{v.Name},{v.Yuan},{v.Days},{v.Type}")), 0));
        OnHall(162, (s, a, r) => s.Send(162, 0));
        OnHall(174, (s, a, r) => s.Send(174, $"{ArenaLevel},1,0,0,0,1,0,0,{a.BoundPhone},{HallShop.BindReward},0,解绑后再次绑定不再赠送点数,50000,10#20#50"));
        OnHall(125, (s, a, r) => s.Send(125, string.Join(",", HallShop.SignInPrizes)));
        OnHall(126, (s, a, r) => s.Send(126, a.SignInLast == DateTime.Today ? 1 : 0, a.SignInDaysNow()));
        OnHall(122, SignIn);
        OnHall(150, (s, a, r) => s.Send(150,
            string.Join(";", HallShop.Props.Select(p => $"{p.Id},{p.Price},1,{p.Name},{p.VipPrice}")),
            string.Join(";", HallShop.ScorePacks.Select(p => $"{p.Id},{p.Yuan},{p.Points},{p.Type}"))));
        OnHall(151, (s, a, r) => s.Send(151, $"1,{a.PropLoudspeaker};2,{a.PropLucky}"));
        OnHall(152, BuyProp);
        OnHall(176, (s, a, r) => s.Send(176, string.Join("#", HallShop.Activities.Select(x =>
        {
            int progress = HallShop.ActivityProgress(a, x.Id);
            bool claimed = a.ActivitiesClaimed.Contains(x.Id);
            return $"{x.Id},{x.Title},{DateTime.Today:yyyy.MM.dd},{DateTime.Today.AddDays(30):yyyy.MM.dd},{x.Info},{(x.Id == "1" ? 1 : 0)},{(progress >= 100 && !claimed ? 1 : 0)},{(claimed ? 1 : 0)},{progress},{x.Icon}";
        }))));
        OnHall(177, ClaimActivity);
        OnHall(178, (s, a, r) => s.Send(178, string.Join("#", HallShop.Bulletins.Select(b => $"{b.Id},{b.Title}"))));
        OnHall(179, (s, a, r) =>
        {
            var b = HallShop.Bulletins.FirstOrDefault(x => x.Id == Field(r, "KEY"));
            if (b.Id != null) s.Send(179, b.Id, b.Text);
        });
        OnHall(191, (s, a, r) => SendBindCode(s, a, Field(r, "PhoneNumber"), 191));
        OnHall(193, (s, a, r) => SendBindCode(s, a, a.BoundPhone, 193));
        OnHall(192, (s, a, r) =>
        {
            if (a.BoundPhone != "0") { s.SendRaw(192, "1%您已绑定手机"); return; }
            if (a.BindPhonePending == null || Field(r, "CheckCode") != a.BindCodePending) { s.SendRaw(192, "1%验证码错误"); return; }
            a.BoundPhone = a.BindPhonePending;
            a.BindPhonePending = a.BindCodePending = null;
            if (a.PhonesRewarded.Add(a.BoundPhone)) a.Score += HallShop.BindReward;
            s.SendRaw(192, "0%绑定成功");
        });
        OnHall(194, (s, a, r) =>
        {
            if (a.BoundPhone == "0") { s.SendRaw(194, "1%您还未绑定手机"); return; }
            if (a.BindPhonePending != a.BoundPhone || Field(r, "CheckCode") != a.BindCodePending) { s.SendRaw(194, "1%验证码错误"); return; }
            a.BoundPhone = "0";
            a.BindPhonePending = a.BindCodePending = null;
            s.SendRaw(194, "0%解绑成功");
        });
        OnHall(201, (s, a, r) => s.Send(201, 0));
        // 301: "1" while a main game is kept (104), "2" below the arena's level, else "0" (into the arena).
        OnHall(301, (s, a, r) => s.Send(301, a.GameSaved ? 1 : a.HallLevel < ArenaLevel ? 2 : 0));
    }

    /// <summary>122: today's prize for a VIP ("0"), "4" for a non-VIP, "1" when already signed today.</summary>
    static void SignIn(Session s, Account a, JsonData r)
    {
        if (a.VipDays <= 0) { s.Send(122, 4); return; }
        if (a.SignInLast == DateTime.Today) { s.Send(122, 1); return; }
        int day = a.SignInDaysNow();
        var prize = HallShop.SignInPrizes[day].Split('#');
        int amount = int.Parse(prize[2]);
        if (prize[0] == "1") a.Score += long.Parse(prize[1]);
        else if (prize[1] == "1") a.PropLoudspeaker += amount;
        else a.PropLucky += amount;
        a.SignInDays = day + 1;
        a.SignInLast = DateTime.Today;
        s.Send(122, 0);
    }

    /// <summary>152 {PropsID, Account}: result "0" bought, "1" no such prop, "2" not enough points. A count below 1 buys one.</summary>
    static void BuyProp(Session s, Account a, JsonData r)
    {
        string id = Field(r, "PropsID");
        int.TryParse(Field(r, "Account"), out int count);
        if (count < 1) count = 1;
        var prop = HallShop.Props.FirstOrDefault(p => p.Id.ToString() == id);
        string result;
        if (prop.Id == 0) result = "1";
        else
        {
            long cost = (a.VipDays > 0 ? prop.VipPrice : prop.Price) * count;
            if (a.Score < cost) result = "2";
            else
            {
                a.Score -= cost;
                if (prop.Id == 1) a.PropLoudspeaker += count; else a.PropLucky += count;
                result = "0";
            }
        }
        s.Send(152, id == "" ? "0" : id, count, result);
    }

    /// <summary>177 {KEY}: "0" claimed (points added), "1" no such activity, "-2" already claimed, "-3" not reached yet.</summary>
    static void ClaimActivity(Session s, Account a, JsonData r)
    {
        string id = Field(r, "KEY");
        var x = HallShop.Activities.FirstOrDefault(v => v.Id == id);
        if (x.Id == null) { s.Send(177, 1); return; }
        if (a.ActivitiesClaimed.Contains(id)) { s.Send(177, -2); return; }
        if (HallShop.ActivityProgress(a, id) < 100) { s.Send(177, -3); return; }
        a.ActivitiesClaimed.Add(id);
        a.Score += x.Reward;
        s.Send(177, 0, id, 0, -1);
    }

    /// <summary>191 / 193: a code is sent to the phone (the stand-in's code is fixed); success is answered, then 195 starts the resend countdown.</summary>
    static void SendBindCode(Session s, Account a, string phone, int id)
    {
        if (id == 191 && a.BoundPhone != "0") { s.SendRaw(191, "1%您已绑定手机"); return; }
        if (id == 193 && a.BoundPhone == "0") { s.SendRaw(193, "1%您还未绑定手机"); return; }
        if (phone.Length != 11 || !phone.All(char.IsDigit)) { s.SendRaw(id, "1%手机号码格式不正确"); return; }
        a.BindPhonePending = phone;
        a.BindCodePending = HallShop.SmsCode;
        Console.Error.WriteLine($"sms to {phone}: {HallShop.SmsCode}");
        s.SendRaw(id, "0%验证码已发送");
        s.SendRaw(195, "0%验证码已发送");
    }
}
