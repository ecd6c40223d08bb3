/*
 * Static entry points for registration and payment that gather device and configuration values and
 * hand each request to ServiceBS. The string-returning methods give back fixed status text without
 * waiting, and the server's answer reaches the caller only through the ServiceBallCall delegate.
 * Payment routing reads the platform and pay-type codes that ServerClass.Awake writes into
 * GlobalClass, so Awake must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class SendMsgForWebService
{

    #region   webservice
    private const string Separator = "#";
    private const string Key = "YOUR_KEY";
    const string namespaceUrl = "http://tempuri.org/";
    private string publicUrl = "http://" + ServerClass.str_WebName + "/ServiceBS.asmx";
    static ServiceBS RE;
    static GlobalPanel.ServiceBallCall sbc;
    static Dictionary<string, int> cn;
    #endregion

    #region 手机注册(静态)
    /// <summary>
    /// 注册
    /// </summary>
    public static string MobileReg(string userName, string userPass, string nickName, string platformid, GlobalPanel.ServiceBallCall sbc)
    {
        // The upper-cased device unique identifier is sent as the MacIP field.
        string macIp = SystemInfo.deviceUniqueIdentifier.ToUpper();

        ServiceBS.SendMobileReg(userName, userPass, nickName, platformid, macIp, sbc);

        // Returned before any reply; success or failure arrives later through sbc.
        return "执行成功";
    }

    /// <summary>
    /// 代理商注册
    /// </summary>
    public static string ProMobileReg(string userName, string userPass, string nickName, string platformid, int AgencyId, GlobalPanel.ServiceBallCall sbc)
    {
        string macIp = SystemInfo.deviceUniqueIdentifier.ToUpper();

        ServiceBS.SendProMobileReg(userName, userPass, nickName, platformid, macIp, AgencyId, sbc);

        return "执行成功";
    }

    #endregion

    #region Android支付
    /// <summary>
    /// Android
    /// </summary>
    public static string SendPayAndroid(string Product_Id, string userID, string userName, string Product_Name, string Product_Price)
    {
        debug.Log(Product_Id + "#" + userID + "#" + userName + "#" + Product_Name + "#" + Product_Price);

        // The login ID that Awake maps to platform code 250 always uses Sendpay with
        // GlobalPanel.AnySDKPayMsg, whatever the pay type.
        if (ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK)
        {
            Sendpay(Product_Id, userID, userName, GlobalPanel.AnySDKPayMsg);
            return "执行成功";
        }
        else
        {
            // The pay type text comes from payTypeID in ServerClass.Awake; for example, Pay_360
            // gives "3", which falls to default and calls Sendpay.
            switch (GlobalClass.GameClass.str_ScoreIDType)
            {
                case "1":                       //支付宝支付
                    SendAlipay(Product_Id, userID, userName, GlobalPanel.WebServicePayMsg);
                    break;

                // Code "2" sends nothing, yet the method still returns the success text.
                case "2":
                    break;

                default:                         //其余
                    Sendpay(Product_Id, userID, userName, GlobalPanel.WebServicePayMsg);
                    break;
            }
        }
        return "执行成功";

    }
    #endregion

    #region 支付宝支付
    /// <summary>
    /// 支付宝
    /// </summary>
    public static string SendAlipay(string pid, string userID, string userName, GlobalPanel.ServiceBallCall sbc)
    {
        ServiceBS.SendAlipay(pid, userID, userName, sbc);
        return "执行成功";
    }

    public static string Sendpay(string pid, string userID, string userName, GlobalPanel.ServiceBallCall sbc)
    {
        debug.Log("Default支付" + GlobalClass.ServerInfo.str_platformID);
        // str_platformID is parsed as the type field, and a non-numeric value throws
        // FormatException before any request is made; ServerClass.Awake writes only numeric codes.
        ServiceBS.SendPay(pid, userID, userName, System.Int32.Parse(GlobalClass.ServerInfo.str_platformID), sbc);

        return "执行成功";
    }
    #endregion

    #region 无法在此平台执行
    /// <summary>
    /// 无法在此平台执行
    /// </summary>
    static string AppleOrder(string pid, string userID, string userName, int type, GlobalPanel.ServiceBallCall sbc)
    {
        // Returns the not-available text without sending anything; sbc is never invoked.
        return "无法在此平台执行";
    }
    #endregion

    #region 平台验单
    /// <summary>
    /// 验单接口  --仅爱苹果
    /// </summary>
    public static string ApplePay(string Orderid, string AppleKey, GlobalPanel.ServiceBallCall sbc)
    {
        // Like AppleOrder, this makes no request and never calls sbc.
        return "无法在此平台执行";
    }
    #endregion

    #region 米大师验单
    /// <summary>
    /// 米大师-验证订单
    /// </summary>
    public static void GetMoneyByTpOrderNo(string Sign, GlobalPanel.ServiceBallCall sbc)
    {
        ServiceBS.GetMoneyByTpOrderNo(Sign, sbc);
    }
    #endregion
}
