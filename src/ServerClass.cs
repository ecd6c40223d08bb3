/*
 * A persistent scene object that, in Awake, turns inspector choices into global configuration:
 * piece speed, web and socket hosts, and the platform, pay-type and game codes stored in
 * GlobalClass. It also owns the socket connection. SocketConnect builds messageDistribute from the
 * resolved host and port. Update passes one received packet per frame to Response and asks the
 * current scene's controller to test the connection when the socket drops or a send error is
 * flagged. Other code reaches it through the static fields, so Awake must run before
 * SocketConnect, the send methods or ServiceBS.
 */
using UnityEngine;


using System;
using System.Net;
using System.Net.Sockets;


public class ServerClass : MonoBehaviour
{

    /// <summary>
    /// Null until SocketConnect runs; Update checks for this, but SendXtMessage and MsgDisconnect
    /// assume it is set.
    /// </summary>
    public static messageDistribute messagedistribute = null;

    /// <summary>
    /// Assigned at the end of Awake's setup, so a later instance's Awake overwrites it.
    /// </summary>
    public static ServerClass serverClass = null;

    /// <summary>
    /// The inspector value is replaced by 1 in Awake before being copied to GlobalClass.
    /// </summary>
    public int AgencyId = 1;						//		--分公司Id(去布星带理平台)
    public ServerName servername;                   //游戏服务器
    public static int int_serverPort;				//		--端口 10000
    /// <summary>
    /// Host and port of the web service; ServiceBS builds its URL from this.
    /// </summary>
    public static string str_WebName;
    /// <summary>
    /// The host name resolved by DNS in Awake; the socket uses the resolved text stored in
    /// GlobalClass, not this field.
    /// </summary>
    public static string str_ServerName;
    public string str_versionNo;
    private string str_UmengAppkey;
    public UmengAppkey umengAppkey;					//		--友盟账号ID
    public PlatformLoginID platformLoginID;			//		--平台登录ID
    public PayTypeID payTypeID;                     //		--支付类型
    public GameType gameType;						//		--游戏类型
    public GameSpeed gameSpeed;						//		--游戏速度 (正常游戏加载慢，加速游戏快)
    void Awake()
    {
        AgencyId = 1;
        switch (gameSpeed)
        {
            case GameSpeed.Quick:
                PieceSpeed.SetQuickSpeed();
                break;
            case GameSpeed.Normal:
                PieceSpeed.SetSlowSpeed();
                break;
        }
        // A ServerName outside these cases leaves both host fields unchanged, which is null on the
        // first run.
        switch (servername)
        {
            case ServerName.BSFB_189:
                str_WebName = "web.game.example:8089";
                str_ServerName = "server.game.example";
                break;
            case ServerName.BSFB_209:
                str_WebName = "203.0.113.209:8017";
                str_ServerName = "203.0.113.209";
                break;
        }
        try
        {
            // Each returned address overwrites str_serverName, so the last one in the list wins.
            // An empty list leaves the field unchanged, and a lookup failure selects the fixed
            // fallback address below.
            IPAddress[] addressList =System.Net.Dns.GetHostAddresses(str_ServerName);//获取与指定的主机名对应的 IP 地址。(域名解析)

            foreach (IPAddress ip in addressList)
			{
				debug.Log(ip);
                GlobalClass.ServerInfo.str_serverName = ip.ToString();
			}
        }
        catch (Exception)
        {
            GlobalClass.ServerInfo.str_serverName = "203.0.113.189";
        }

        int_serverPort = 10000;
        GlobalClass.ServerInfo.str_versionNo = str_versionNo;
        GlobalClass.ServerInfo.int_AgencyId = AgencyId;
        // Survives scene loads, so the packet pump in Update keeps running between scenes.
        DontDestroyOnLoad(this.gameObject);
        serverClass = this;



        #region 设定平台登录ID
        // The codes are the server's platform numbers, not enum positions: Platform_BSFB_iOS is
        // the fourth member but sends "3", and nothing maps to 6 or 8. The value must stay numeric
        // because Sendpay parses it.
        switch (platformLoginID)
        {
            case PlatformLoginID.Default:
                GlobalClass.ServerInfo.str_platformID = "2";
				break;

			case PlatformLoginID.Platform_BSFB_iOS:
				GlobalClass.ServerInfo.str_platformID = "3";
				break;

			case PlatformLoginID.Platform_BAIDU:
                GlobalClass.ServerInfo.str_platformID = "4";
				break;

			case PlatformLoginID.Platform_360:
				GlobalClass.ServerInfo.str_platformID = "5";
				break;

			case PlatformLoginID.Platform_HeGame:
                GlobalClass.ServerInfo.str_platformID = "7";
                break;
                
            case PlatformLoginID.Platform_AiGame:
                GlobalClass.ServerInfo.str_platformID = "9";
                break;

            case PlatformLoginID.Platform_LianTong:
                GlobalClass.ServerInfo.str_platformID = "10";
                break;

            case PlatformLoginID.Platform_iAppPay:
                GlobalClass.ServerInfo.str_platformID = "11";
                break;

            case PlatformLoginID.Platform_SX360:
                GlobalClass.ServerInfo.str_platformID = "12";
                break;

            case PlatformLoginID.Platform_Midas:
                GlobalClass.ServerInfo.str_platformID = "13";
                break;

            case PlatformLoginID.Platform_LHDB_iOS:
                GlobalClass.ServerInfo.str_platformID = "14";
				break;

			case PlatformLoginID.Platform_AnySDK:
                GlobalClass.ServerInfo.str_platformID = "250";
                break;

			default:
                GlobalClass.ServerInfo.str_platformID = "2";
                break;
        }
        #endregion
        #region 设定平台支付ID
        // SendPayAndroid reads this code: "1" routes to the dedicated pay request, "2" sends
        // nothing, and anything else goes to the generic one. The default branch also gives "1".
        switch (payTypeID)
        {
            case PayTypeID.Pay_Alipay:
                GlobalClass.GameClass.str_ScoreIDType = "1";
                break;

            case PayTypeID.Pay_Badiu:
                GlobalClass.GameClass.str_ScoreIDType = "2";
                break;

            case PayTypeID.Pay_360:
                GlobalClass.GameClass.str_ScoreIDType = "3";
                break;

            case PayTypeID.Pay_BSFB_iOS:
                GlobalClass.GameClass.str_ScoreIDType = "4";
                break;

            case PayTypeID.Pay_HeGame:
                GlobalClass.GameClass.str_ScoreIDType = "7";
                break;

            case PayTypeID.Pay_AiGame:
                GlobalClass.GameClass.str_ScoreIDType = "9";
                break;

            case PayTypeID.Pay_LianTong:
                GlobalClass.GameClass.str_ScoreIDType = "10";
                break;

            case PayTypeID.Pay_iAppPay:
                GlobalClass.GameClass.str_ScoreIDType = "11";
                break;

            case PayTypeID.Pay_SX360:
                GlobalClass.GameClass.str_ScoreIDType = "12";
                break;

            case PayTypeID.Pay_Midas:
                GlobalClass.GameClass.str_ScoreIDType = "13";
                break;

            case PayTypeID.Pay_LHDB_iOS:
                GlobalClass.GameClass.str_ScoreIDType = "14";
                break;

                case PayTypeID.Pay_AnySDK:
                GlobalClass.GameClass.str_ScoreIDType = "250";
                break;

            default:
                GlobalClass.GameClass.str_ScoreIDType = "1";
                break;
        }
        #endregion
        #region 设定游戏类型
        // Unknown game types fall back to the same values as Game_BSFB.
        switch (gameType)
        {
            case GameType.Game_BSFB:
                GlobalClass.ServerInfo.int_GameType = 1;
                GlobalClass.ServerInfo.str_GameName = "宝石风暴";
                break;
            case GameType.Game_LHDB:
                GlobalClass.ServerInfo.int_GameType = 2;
                GlobalClass.ServerInfo.str_GameName = "连环夺宝";
                break;
            default:
                GlobalClass.ServerInfo.int_GameType = 1;
                GlobalClass.ServerInfo.str_GameName = "宝石风暴";
                break;
        }
        #endregion
    }
    /// <summary>
    /// Must follow Awake, which stores the resolved host in GlobalClass.ServerInfo.str_serverName
    /// and sets the port.
    /// </summary>
    public static void SocketConnect()
    {
        messagedistribute = new messageDistribute(new SockElement() { Port = int_serverPort, IPAddress = GlobalClass.ServerInfo.str_serverName },
            m_CallConnect);
    }

    void Update()
    {
        // At most one packet is taken from the front of the pool each frame, so a backlog is
        // handled one message per frame in arrival order.
        if (messagedistribute != null)
        {
            if (messagedistribute._sockElement.get_MessageDataPoolAL != null)
            {
                if (messagedistribute._sockElement.get_MessageDataPoolAL.Count > 0)
                {
                    try
                    {
                        // Locking the pool list keeps other code that locks the same list out
                        // while the first packet is copied and removed.
                        lock (messagedistribute._sockElement.get_MessageDataPoolAL)
                        {
                            byte[] _bt;
                            int int_len = messagedistribute._sockElement.get_MessageDataPoolAL[0].Length;
                            _bt = new byte[int_len];
                            // The bytes are copied into a new array before RemoveAt, so the parsed
                            // message does not depend on the pooled entry.
                            for (int i = 0; i < int_len; i++)
                            {
                                _bt[i] = messagedistribute._sockElement.get_MessageDataPoolAL[0][i];
                            }
                            messagedistribute._sockElement.get_MessageDataPoolAL.RemoveAt(0);
                            Response.OnExtensionResponse(ComClass.Analyse(_bt));
                        }
                    }
                    catch (Exception e)
                    {
                        debug.LogError("消息接收错误 " + e);
                        // The error is logged and then rethrown, so this frame's Update stops and
                        // the connection check below is skipped.
                        throw;
                    }

                }
            }
        }
        // Fires when the socket reports not connected or a send error is flagged. The flag is
        // cleared here, but the not-connected case fires again every frame until the socket
        // reconnects.
        if ((messagedistribute != null && messagedistribute._sockElement.ZSocket.IsConnect() == false)
            || GlobalClass.ServerInfo.bSendError == true)
        {
            if (GlobalClass.ServerInfo.bSendError == true)
            {
                GlobalClass.ServerInfo.bSendError = false;
            }

            // Login_Phone has no branch here, so no test runs in that scene.
            if (Application.loadedLevelName == "Hall_Phone")
            {
                HallPanelController_Phone.hallpanelcontroller.TestConnection();
            }
            else if (Application.loadedLevelName == "Stone_Phone")
            {
                StoneController_Phone.stonecontroller.TestConnection();
            }
            else if (Application.loadedLevelName == "Game_Phone")
            {
                GamePanelController_Phone.gamepanelcontroller.TestConnection();
            }
            else if (Application.loadedLevelName == "Five_Phone")
            {
                FivePanelController_Phone.fivepanelcontroller.TestConnection();
            }
            else if (Application.loadedLevelName == "Search_Phone")
            {
                SearchPanelController_Phone.searchpanelcontroller.TestConnection();
            }
        }

    }

    /// <summary>
    /// Logs the same text whatever success is; error and ex are not used.
    /// </summary>
    private static void m_CallConnect(bool success, PELNOTIXSocket.Error_Socket error, string ex)
    {
        debug.Log("m_CallConnect链接服务器成功   ");
    }

    public void SendXtMessage(string name, string mainID, byte[] data, object obj, object obj2 = null)
    {
		// Only mainID and data reach the socket, with 0 as the second ID. mainID must be decimal
		// text, or int.Parse throws.
		messagedistribute.SendMessageEX(int.Parse(mainID),0, data);
    }

    public void MsgDisconnect()
    {
        messagedistribute.Disconnect();
    }

    public enum ServerName
    {

        BSFB_189,             //外网登录

        BSFB_209,             //内网登录
    }

    public enum UmengAppkey
    {
        PELNOTIX,                 

        JALLERO,                   
    }

    /// <summary>
    /// The member order does not match the numeric codes that Awake assigns.
    /// </summary>
    public enum PlatformLoginID
    {
        Default,                 
        Platform_BAIDU,               
        Platform_360,
        Platform_BSFB_iOS,              
        Platform_HeGame,
        Platform_AiGame,
        Platform_LianTong,             
        Platform_iAppPay,
        Platform_SX360,               
        Platform_Midas,
        Platform_LHDB_iOS,              
        Platform_AnySDK,
    }

    public enum PayTypeID
    {
        Pay_Alipay,                 
        Pay_Badiu,
        Pay_360,                     
        Pay_BSFB_iOS,
        Pay_HeGame,                  
        Pay_AiGame,
        Pay_LianTong,                
        Pay_iAppPay,
        Pay_SX360,                   
        Pay_Midas,
        Pay_LHDB_iOS,                   
        Pay_AnySDK,
    }

    public enum GameType
    {
        Game_BSFB,                 
        Game_LHDB,
    }

    public enum GameSpeed
    {
        Normal,                 
        Quick,
    }
}
