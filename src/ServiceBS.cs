/*
 * Builds '#'-separated request strings for web-service calls and passes them to the plugin layer
 * through PluginsSDK.ExecutePluginsEvent with REGISTER_WEBSERVICE. Every method uses the same
 * layout: URL, namespace, method name, header name, header field name, the DES-encrypted query
 * string, then the parameter names and their plain values as two comma-separated lists. Each
 * method first stores its callback in the single shared GlobalPanel.ServiceBallCallMsg, so a newer
 * request replaces the callback of one still pending.
 */
using UnityEngine;

public class ServiceBS
{
    #region 服务器发送字段
    const string Separator = "#";
    const string Key = "YOUR_KEY";  //DES的key值
    const string namespaceUrl = "http://tempuri.org/";
    #endregion

    /// <summary>
    /// Captured once, when the type's static fields are initialized, so ServerClass.Awake must have
    /// set str_WebName before ServiceBS is first used; later changes to it are not seen.
    /// </summary>
    static string publicUrl = "http://" + ServerClass.str_WebName + "/ServiceBS.asmx";

    /// <summary>
    /// 手机注册
    /// </summary>
    public static void SendMobileReg(string userName, string userPass, string nickName, string platformid, string MacIP, GlobalPanel.ServiceBallCall sbc)
    {
        // Values are joined unescaped, so they must not contain '#' or ',', which separate the
        // fields and the value list.
        string str = publicUrl + Separator + namespaceUrl + Separator + "MobileReg" + Separator + "MySoapHeader" + Separator + "Sign" + Separator + EncryptClass.DESCEncryptClass.Encrypt("username=" +
            userName + "&userpass=" + userPass + "&nickname=" + nickName + "&platformid=" + platformid + "&macip=" + MacIP, Key)
            + "#userName,userPass,nickName,platformid,MacIP#" + userName + "," + userPass + "," + nickName + "," + platformid + "," + MacIP;

        GlobalPanel.ServiceBallCallMsg = sbc;
        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.REGISTER_WEBSERVICE, str);

    }

    /// <summary>
    /// 代理商注册
    /// </summary>
    public static void SendProMobileReg(string userName, string userPass, string nickName, string platformid, string MacIP, int AgencyId, GlobalPanel.ServiceBallCall sbc)
    {
        // Same as MobileReg with agencyid added, both inside the encrypted text and as the sixth
        // plain value.
        string str = publicUrl + Separator + namespaceUrl + Separator + "ProMobileReg" + Separator + "MySoapHeader" + Separator + "Sign" + Separator + EncryptClass.DESCEncryptClass.Encrypt("username=" +
            userName + "&userpass=" + userPass + "&nickname=" + nickName + "&platformid=" + platformid + "&macip=" + MacIP + "&agencyid=" + AgencyId, Key)
            + "#userName,userPass,nickName,platformid,MacIP,AgencyId#" + userName + "," + userPass + "," + nickName + "," + platformid + "," + MacIP + "," + AgencyId;

        GlobalPanel.ServiceBallCallMsg = sbc;

        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.REGISTER_WEBSERVICE, str);
    }

    /// <summary>
    /// 支付宝支付
    /// </summary>
    public static void SendAlipay(string pid, string userID, string userName, GlobalPanel.ServiceBallCall sbc)
    {
        // For example, pid "p1", userID "42" and userName "bob" give
        // ...#AlliPay#MySoapHeader#Sign#<cipher of
        // pid=p1&userid=42&username=bob>#pid,userID,userName#p1,42,bob.
        string str = publicUrl + Separator + namespaceUrl + Separator + "AlliPay" + Separator + "MySoapHeader" + Separator + "Sign" + Separator + EncryptClass.DESCEncryptClass.Encrypt("pid=" + pid + "&userid=" + userID + "&username=" + userName, Key)
            + "#pid,userID,userName#" + pid + "," + userID + "," + userName;
        GlobalPanel.ServiceBallCallMsg = sbc;

        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.REGISTER_WEBSERVICE, str);

    }

    /// <summary>
    /// 支付
    /// </summary>
    public static void SendPay(string pid, string userID, string userName, int type, GlobalPanel.ServiceBallCall sbc)
    {
        // type travels both encrypted and as the fourth plain value; Sendpay passes the parsed
        // platform code.
        string str = publicUrl + Separator + namespaceUrl + Separator + "ChinaMobilePay" + Separator + "MySoapHeader" + Separator + "Sign" + Separator + EncryptClass.DESCEncryptClass.Encrypt("pid=" + pid + "&userid=" + userID + "&username=" + userName + "&type=" + type, Key)
            + "#pid,userID,userName,type#" + pid + "," + userID + "," + userName + "," + type;
        GlobalPanel.ServiceBallCallMsg = sbc;

        debug.Log("购买功能__" + str);
        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.REGISTER_WEBSERVICE, str);

    }

    /// <summary>
    /// HeGame
    /// </summary>
    public static void LoginHeGame(string token, GlobalPanel.ServiceBallCall sbc)
    {
        string str = publicUrl + Separator + namespaceUrl + Separator + "HeGameLogin" + Separator + "MySoapHeader" + Separator + "Sign" + Separator + EncryptClass.DESCEncryptClass.Encrypt("token=" + token, Key)
            + "#token#" + token;

        GlobalPanel.ServiceBallCallMsg = sbc;

        // Logs only the URL, not the token.
        debug.Log("登录HeGame__" + publicUrl);

        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.REGISTER_WEBSERVICE, str);

    }

    /// <summary>
    /// 米大师登录
    /// </summary>
    public static void MidasLogin(string openid, string openkey, int loginType, int AgencyId, GlobalPanel.ServiceBallCall sbc)
    {
        // loginType and AgencyId are ints, rendered as decimal text in both the encrypted and the
        // plain parts.
        string str = publicUrl + Separator + namespaceUrl + Separator + "MidasLoginAddAgency" + Separator + "MySoapHeader" + Separator + "Sign"
            + Separator + EncryptClass.DESCEncryptClass.Encrypt("openid=" + openid + "&openkey=" + openkey + "&logintype=" + loginType + "&agencyid=" + AgencyId, Key)
            + "#openid,openkey,loginType,AgencyId#" + openid + "," + openkey + "," + loginType + "," + AgencyId;

        GlobalPanel.ServiceBallCallMsg = sbc;

        Debug.Log("登录MidasLogin__" + openid);
        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.REGISTER_WEBSERVICE, str);
    }

    /// <summary>
    /// 米大师收单验单
    /// </summary>
    public static void GetMoneyByTpOrderNo(string Sign, GlobalPanel.ServiceBallCall sbc)
    {
        // The sign value is sent twice: encrypted as sign=…, and in plain text after the parameter
        // name list.
        string str = publicUrl + Separator + namespaceUrl + Separator + "GetMoneyByTpOrderNo"
            + Separator + "MySoapHeader" + Separator + "Sign" + Separator + EncryptClass.DESCEncryptClass.Encrypt("sign=" + Sign, Key)
            + "#Sign#" + Sign;

        GlobalPanel.ServiceBallCallMsg = sbc;

        Debug.Log("验证订单==" + str);

        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.REGISTER_WEBSERVICE, str);
    }
}
