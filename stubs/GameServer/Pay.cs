// Stand-in for the web service's pay methods (AlliPay, ChinaMobilePay): an order id as plain text, or "code|message" when the order is refused.
namespace GameServer;

public partial class Web
{
    int lastOrder;

    partial void RegisterPay()
    {
        methods["AlliPay"] = Order;
        methods["ChinaMobilePay"] = Order;
    }

    /// <summary>pid (a score pack or VIP id), userID, userName (and type): a new order id.</summary>
    string Order(Dictionary<string, string> f)
    {
        var a = store.Find(Get(f, "userName"));
        if (a == null || a.UserId.ToString() != Get(f, "userID")) return "2|用户不存在";
        string pid = Get(f, "pid");
        if (!HallShop.ScorePacks.Any(p => p.Id == pid) && !HallShop.Vips.Any(v => v.Id == pid)) return "1|商品不存在";
        return $"{DateTime.Now:yyyyMMddHHmmss}{++lastOrder:D4}";
    }
}
