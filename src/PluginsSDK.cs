/*
 * Static bridge that forwards game events to the Android activity. Apart from the empty
 * UmengAppKeyAndChannelId, the public calls build a text payload and end in the activity's
 * executePulginsEvent method, which receives "eventId#payload". Payments enter through
 * SendPayInfo. It picks a pay event from GlobalClass.GameClass.str_ScoreIDType and uses up the
 * one-shot GlobalClass.PayInfo.isPay flag. Pay then reports the amount under UM_PAY, with a
 * pay-source code derived from the same type string. Analytics, login, quit and status requests
 * use fixed IDs from PluginsEvent, while MyAnySDK_UserActionResultCode offsets result codes into
 * the 7000 range.
 */
using LitJson;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
public class PluginsSDK
{//插件类，工具手册在doc文献里面有

	[DllImport("__Internal")]  
	private static extern void executePulginsEvent(string parameters);  
	/***************发消息给插件***********************/
	public static void ExecutePluginsEvent(PluginsEvent eventID, string param)
	{
		Debug.Log ("### Unity param:" + (int)eventID);
		// The activity is looked up again on every call, and both JNI references are disposed
		// afterwards, so no handle outlives one event. Example: UM_START_LEVEL with "3" sends
		// "2001#3".
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// PAY_ALIPAY's payload gets "%40" turned back into "@".
		if (eventID == PluginsEvent.PAY_ALIPAY)
		{
			param=param.Replace("%40", "@");
		}
		jo.Call ("executePulginsEvent", (int)eventID + "#" + param);
		jo.Dispose ();
		jc.Dispose ();
	}

	/// <summary>
	/// Integer overload for IDs that are not in PluginsEvent, used by
	/// MyAnySDK_UserActionResultCode; unlike the enum overload it does not replace "%40".
	/// </summary>
	private static void ExecutePluginsEvent(int eventID, string param)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		Debug.Log ("### Unity param:" + eventID + "#" + param);
		jo.Call ("executePulginsEvent", eventID + "#" + param);
		jo.Dispose ();
		jc.Dispose ();
	}

    /// <summary>
    /// The pay event is chosen from str_ScoreIDType: "1" and "2" have their own events, "3" and
    /// "12" share PAY_360PAY, and any other value, null included, falls to PAY_HEPAY.
    /// </summary>
    public static void SendPayInfo(string _str_PayInfo)
    {
        debug.Log("————支付类型——"+GlobalClass.GameClass.str_ScoreIDType+"_加密订单消息:___" + _str_PayInfo);
		if (GlobalClass.PayInfo.isPay==true)
		{
			// The flag is cleared before the payload check, so a null or empty payload still uses
			// it up and nothing is sent; isPay must be set true again before the next request.
			GlobalClass.PayInfo.isPay=false;
			if(_str_PayInfo != null && _str_PayInfo != string.Empty)
			{
            
				switch(GlobalClass.GameClass.str_ScoreIDType)
				{
				case "1": 
					ExecutePluginsEvent(PluginsEvent.PAY_ALIPAY, _str_PayInfo);
					break;
				case "2":
					ExecutePluginsEvent(PluginsEvent.PAY_BAIDUPAY, _str_PayInfo); 
					break;
				case "3":
				case "12":
					// The payload is the access token, '&', then the account ID joined straight
					// onto the order string with no separator; token "t", ID "5" and order "x"
					// give "t&5x".
					ExecutePluginsEvent(PluginsEvent.PAY_360PAY, GlobalClass.UserInfo.str_360_access_token + "&" + GlobalClass.UserInfo.str_360AccountID+_str_PayInfo);
					break;
				default:
					ExecutePluginsEvent(PluginsEvent.PAY_HEPAY, _str_PayInfo);
					break;
				}
			}
		}
    }

    public static void UmengInitInfo(string Appkey, string Channel)
    {
        JsonData jsonData = new JsonData();
        jsonData["Appkey"] = Appkey;
        jsonData["Channel"] = Channel;

		ExecutePluginsEvent(PluginsEvent.UM_INITUMMSG, jsonData.ToString());
    }

    public static void UmengAppKeyAndChannelId(string _ID, string _platformName)
    {

    }

    public static void StartLevel(string _level)
    {
        ExecutePluginsEvent(PluginsEvent.UM_START_LEVEL, _level);
    }

    public static void FinishLevel(string _level)
    {
        ExecutePluginsEvent(PluginsEvent.UM_FINISH_LEVEL, _level);
    }

    public static void FailLevel(string _level)
    {
        ExecutePluginsEvent(PluginsEvent.UM_FAIL_LEVEL, _level);
    }

    public static void Use(string _item, int _amount, double _price)
    {
        // Fields are joined by '#', so ("gem", 2, 3) gives "gem#2#3"; a '#' inside the item name
        // would add extra fields for the receiver.
        string strInfo = _item + "#" + _amount + "#" + _price;
        ExecutePluginsEvent(PluginsEvent.UM_USE, strInfo);
    }

	/// <summary>
	/// The numeric values are sent as the payload prefix, so changing one changes what the Android
	/// side receives. They are grouped by range: 1000s for payment, 2000s for analytics and 3000s
	/// for login.
	/// </summary>
	public enum PluginsEvent
	{
		PAY_ALIPAY		= 1001,//支付宝
		PAY_BAIDUPAY	= 1002,//百度
		PAY_360PAY		= 1003,//360
		PAY_HEPAY		= 1005,//和游戏
		UM_INITUMMSG	= 2000,
		UM_START_LEVEL	= 2001,
		UM_FAIL_LEVEL	= 2002,
		UM_FINISH_LEVEL	= 2003,
		UM_PAY			= 2004,
		UM_BUY			= 2005,
		UM_USE			= 2006,
		UM_BONUS		= 2007,
		UM_PLAYER_INFO	= 2008,
		UM_PLAYER_LEVEL	= 2009,
		UM_FEEDBACK		= 2010,
		PLATFORM_LOGIN	= 3001,
		PLATFORM_QQLOGIN= 3002,
		PLATFORM_WeChatLOGIN= 3003,//微信
		QIHOO_360QUIT	= 4001,
		QIHOO_360STATUS	= 4002,//360防沉迷系统
		CONNECTIONSTATUS_Android = 5001,
		GET_iOSUUID = 5002,//游客登录取设备ID
		REGISTER_WEBSERVICE = 6001,
		HEGAME_QUIT     = 4002,
		HEGAME_MOREGAME = 4003,
		HEGAME_SHAREGAME= 4004,
		kInitSuccess = 6000,
		kInitFail = 6001,

		kLoginSuccess = 6002,
		kLoginNetworkError = 6003,
		kLoginNoNeed = 6004,    /**< 无需登录 */
		kLoginFail = 6005,
		kLoginCancel = 6006,    /**< 取消登录 */

		kLogoutSuccess = 6007,
		kLogoutFail = 6008,
		kPlatformEnter = 6009,
		kPlatformBack = 6010,

		kPausePage = 6011,
		kExitPage = 6012,

		kAntiAddictionQuery = 6013,
		kRealNameRegister = 6014,    /**<实名注册回调   */

		kAccountSwitchSuccess = 6015,    /**< 切换账号成功回调  */
		kAccountSwitchFail = 6016,    /**< 切换账号失败回调  */


		kOpenShop = 6017
	};

    public static void MyAnySDK_UserActionResultCode(int resultCode)
    {
        // Example: result code 2 becomes event 7002 and is sent with the payload "AnySDK".
        int actionEventID = resultCode + 7000;    //###  7000为AnySDK支付数据添加ID规则             
        Debug.Log("###___parm:" + resultCode + "___str:" + actionEventID);
        ExecutePluginsEvent(actionEventID, "AnySDK");
    }



    /// <summary>
    /// The integer values, not the names, go into the UM_PAY payload that Pay writes.
    /// </summary>
    public enum PaySource
    {
        AppStore = 1,
        支付宝 = 2,
        网银 = 3,
        财付通 = 4,
        移动 = 5,
        联通 = 6,
        电信 = 7,
        Paypal = 8,
        百度 = 9,
        奇虎360 = 10,
        和游戏 = 11,
        爱游戏 = 12,
        手心360 = 13,
        爱贝 = 14,
        米大师 = 15,
        未知渠道=113,
        AnySDK=200
    };

    private static Dictionary<string, int> co;
    private static Dictionary<string, int> payTypeIndexes;

    public static void Pay(double _cash, double _coin)
    {
		PaySource _paySource = PaySource.未知渠道;
        string str_ScoreIDType = GlobalClass.GameClass.str_ScoreIDType;
        if (str_ScoreIDType != null)
        {
            // The table is built lazily on first use and kept in a static field. It maps the type
            // string to a case index for the switch below. For example, "7" gives index 4, source
            // 和游戏 and code 11.
            if (payTypeIndexes == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(11);
                dictionary.Add("1", 0);
                dictionary.Add("2", 1);
                dictionary.Add("3", 2);
                dictionary.Add("4", 3);
                dictionary.Add("7", 4);
                dictionary.Add("9", 5);
                dictionary.Add("10", 6);
                dictionary.Add("11", 7);
                dictionary.Add("12", 8);
                dictionary.Add("13", 9);
				dictionary.Add("200",10);
				payTypeIndexes = dictionary;
            }
            int payTypeIndex;
            // A type string missing from the table, or a null one, leaves the source at 未知渠道,
            // which is sent as 113.
            if (payTypeIndexes.TryGetValue(str_ScoreIDType, out payTypeIndex))
            {
                switch (payTypeIndex)
                {
                    case 0: _paySource = PaySource.支付宝;break;
                    case 1: _paySource = PaySource.百度;break;
                    case 2: _paySource = PaySource.奇虎360;break;
                    case 3: _paySource = PaySource.AppStore;break;
                     case 4: _paySource = PaySource.和游戏;break;
                    case 5: _paySource = PaySource.爱游戏; break;
                    case 6: _paySource = PaySource.联通; break;
                    case 7: _paySource = PaySource.爱贝; break;
                    case 8: _paySource = PaySource.手心360; break;
                    case 9: _paySource = PaySource.米大师; break;
					case 10: _paySource=PaySource.AnySDK;break;
                    default: _paySource=PaySource.未知渠道;break;
                }
            }
        }

        // Example: cash 6 and coin 60 with type "200" give "6#60#200" under UM_PAY, which is 2004.
        string strInfo = _cash+ "#" + _coin + "#" + (int)_paySource;
        ExecutePluginsEvent(PluginsEvent.UM_PAY,strInfo);
    }
    public static void Buy(string _item, int _amount, double _price)
    {
        string strInfo = _item + "#" + _amount + "#" + _price;
        ExecutePluginsEvent(PluginsEvent.UM_BUY, strInfo);
    } 

    public static void SendMsgGetiOSUUID()
    { 
        ExecutePluginsEvent(PluginsEvent.GET_iOSUUID, string.Empty);
    }

    public static void Feedback()
    {
        Debug.Log("### UM_Feedback...");
        ExecutePluginsEvent(PluginsEvent.UM_FEEDBACK, "Feedback");
    }

    public static void PlatformLogin(string appkey)
    {
        Debug.Log("### [Unity] 360 OR BAIDU login");
        // Only the exact strings "QQ" and "WeChat" select their own events, with empty payloads.
        // Any other value, null included, is passed through as the PLATFORM_LOGIN payload.
        if (appkey == "QQ")
        {
            ExecutePluginsEvent(PluginsEvent.PLATFORM_QQLOGIN, string.Empty);
        }
        else if (appkey == "WeChat")
        {
            ExecutePluginsEvent(PluginsEvent.PLATFORM_WeChatLOGIN, string.Empty);
        } 
        else
        {
           ExecutePluginsEvent(PluginsEvent.PLATFORM_LOGIN, appkey);

        }
    }

    public static void QUIT_3ND()
    {
        // Platform IDs "5" and "12" send QIHOO_360QUIT and "7" sends HEGAME_QUIT; any other ID
        // sends nothing.
        if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID=="12")
        {
            ExecutePluginsEvent(PluginsEvent.QIHOO_360QUIT, string.Empty);
        }
        else if (GlobalClass.ServerInfo.str_platformID == "7")
        {
            ExecutePluginsEvent(PluginsEvent.HEGAME_QUIT, string.Empty);
        }
    }

    public static void QIHOO_360Web_Addiction()
    {
        // The payload order is account ID, access token, then client online time, all
        // '#'-separated. This is a different order from the token-first payload built for
        // PAY_360PAY.
        ExecutePluginsEvent(PluginsEvent.QIHOO_360STATUS, GlobalClass.UserInfo.str_360AccountID + "#" + GlobalClass.UserInfo.str_360_access_token +"#"+ GlobalClass.UserInfo.str_360OnLineTime_Client);
    }

    public static void ISCONNECTIONBYANDROID()
    {
        ExecutePluginsEvent(PluginsEvent.CONNECTIONSTATUS_Android, string.Empty);
    }

}
