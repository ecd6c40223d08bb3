/*
 * Keeps the shared UI panels and the payment, login and quit handling alive across scenes. Awake
 * loads each panel prefab from Resources and creates it once, guarded by the static flags in
 * GlobalClass.GlobalPanel, then scales the created panels to "UI Root" and keeps them across scene
 * loads. Other code raises static flags or stores replies, and Update acts on them on the next
 * frame, clearing most flags so each action runs once. Payment callbacks leave their results in
 * static fields such as isShowPayTip and isPayiOS for other code to read. Login callbacks parse
 * JSON replies and either pass the message to the login controller or show an error on its update
 * panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GlobalPanel : MonoBehaviour
{
	#region ==============不可外部访问对象=====================
	/// <summary>
	/// BS服务器启动加载背景UI
	/// </summary>
	public GameObject Go_BSFBStart;
	/// <summary>
	/// 道具列表UI
	/// </summary>
	public GameObject Go_Clone_PropsPanel;
	/// <summary>
	/// 支付界面
	/// </summary>
	public GameObject Go_Clone_PayPanel;
	/// <summary>
	/// 选择支付界面
	/// </summary>
	public GameObject Go_Clone_PayChoicePanel;
	/// <summary>
	/// 退出界面
	/// </summary>
	public GameObject Go_Clone_QuitPanel;
	/// <summary>
	/// 匿名注册界面
	/// </summary>
	public GameObject Go_Clone_AnonymousPanel;
	/// <summary>
	/// 购买点数提示UI
	/// </summary>
	public GameObject Go_Clone_BuyTipsPanel;

	/// <summary>
	/// 获取订单号
	/// </summary>
	public static string str_substring = null;
	/// <summary>
	/// 是否打开支付报错页面（订单号服务器报错）
	/// </summary>
	public static bool isOpenPayShowError = false;
	/// <summary>
	/// 是否生成道具列表
	/// </summary>
	public static bool isCreatPropsPanel = false;

	/// <summary>
	/// 是否提示退出
	/// </summary>
	public static bool isQuit = false;

	public GlobalClass.GameClass gameClass = new GlobalClass.GameClass();
	/// <summary>
	/// 是否提示匿名界面
	/// </summary>
	public static bool isCreatAnonymousPanel = false;
	/// <summary>
	/// 购买点数提示
	/// </summary>
	public static bool isCreatBuyTipsPanel = false;

	/// <summary>
	/// 是否显示支付提示
	/// </summary>
	public static bool isShowPayTip = false;

	/// <summary>
	/// Holds the text after the first '|' of the reply passed to ApplePayError.
	/// </summary>
	public static string str_PayiOSError;
	/// <summary>
	/// 是否苹果支付
	/// </summary>
	public static bool isPayiOS;
	/// <summary>
	/// 苹果支付错误
	/// </summary>
	public static bool isPayError;

	/// <summary>
	/// Static, so it holds every panel created by any Awake; Awake walks the whole list each time,
	/// rescaling earlier panels again.
	/// </summary>
	public static List<GameObject> PanelList = new List<GameObject>();
	public static List<UIPlaySound> SoundVolumeList = new List<UIPlaySound>();

	#endregion
	/// <summary>
	/// 合作方登陆信息
	/// </summary>
	public static bool isLoginHeGame = false;
	/// <summary>
	/// 用来判断支付消息返回过程当中服务器是否发送了消息来更新，需要有一个6――10秒时间段 
	/// 超时的话，默认为支付成功
	/// </summary>
	private bool isPayMsgReturn = false;
	/// <summary>
	/// Seconds counted in Update since PaySuccess started waiting for the Apple pay reply; past 8
	/// the wait ends as a success.
	/// </summary>
	private float f_PayMsgReturnTime = 0f;
	/// <summary>
	/// The last message given to PaySuccess, reused when the 8 second wait runs out.
	/// </summary>
	private string str_PayOrderID;
	/// <summary>
	/// 登录重试次数
	/// </summary>
	private byte LoginNum;

	/// <summary>
	/// 服务器信息
	/// </summary>
	public static ServiceBallCall ServiceBallCallMsg;
	/// <summary>
	/// ServiceBallCallMsg must be assigned before AndroidServiceBallCall runs, since invoking an
	/// unassigned delegate throws.
	/// </summary>
	public delegate void ServiceBallCall(string _str);
	#region==============************初始化函数**************=======================	
	/// <summary>
	/// Set in Awake, so it points to the most recently awakened instance.
	/// </summary>
	public static GlobalPanel globalpanel;
	private void Awake()
	{

		globalpanel = this;
		#region 道具列表
		// The prefab is reloaded on every Awake, but the static flag lets only the first Awake in
		// the process create an instance.
		GlobalClass.GlobalPanel.Go_PropsPanel = (GameObject)Resources.Load("GlobalPanelPrefabs/PropsPanel");
		if (!GlobalClass.GlobalPanel.isCreatPropsPanel)
		{
			GlobalClass.GlobalPanel.isCreatPropsPanel = true;

			Go_Clone_PropsPanel = Instantiate(GlobalClass.GlobalPanel.Go_PropsPanel, new Vector3(0, 0, -2), transform.rotation) as GameObject;

			PanelList.Add(Go_Clone_PropsPanel);
		}
		#endregion
		#region 支付界面
		GlobalClass.GlobalPanel.Go_PayPanel = (GameObject)Resources.Load("GlobalPanelPrefabs/PayPanel");
		if (!GlobalClass.GlobalPanel.isCreatPayPanel)
		{
			GlobalClass.GlobalPanel.isCreatPayPanel = true;

			Go_Clone_PayPanel = Instantiate(GlobalClass.GlobalPanel.Go_PayPanel, new Vector3(0, 0, -2), transform.rotation) as GameObject;

			PanelList.Add(Go_Clone_PayPanel);
		}
		#endregion
		#region 支付选择界面
		GlobalClass.GlobalPanel.Go_PayChoicePanel = (GameObject)Resources.Load("GlobalPanelPrefabs/PayChoicePanel");
		if (!GlobalClass.GlobalPanel.isCreatPayChoicePanel)
		{
			GlobalClass.GlobalPanel.isCreatPayChoicePanel = true;

			Go_Clone_PayChoicePanel = Instantiate(GlobalClass.GlobalPanel.Go_PayChoicePanel, new Vector3(0, 0, -2), transform.rotation) as GameObject;

			PanelList.Add(Go_Clone_PayChoicePanel);
		}
		#endregion
		#region 退出界面
		GlobalClass.GlobalPanel.Go_QuitPanel = (GameObject)Resources.Load("GlobalPanelPrefabs/QuitPanel");
		if (!GlobalClass.GlobalPanel.isCreatQuitPanel)
		{
			GlobalClass.GlobalPanel.isCreatQuitPanel = true;

			Go_Clone_QuitPanel = Instantiate(GlobalClass.GlobalPanel.Go_QuitPanel, new Vector3(0, 0, -2), transform.rotation) as GameObject;
			PanelList.Add(Go_Clone_QuitPanel);
		}
		#endregion
		#region 服务器启动界面
		// The start background is not added to PanelList, so it is neither rescaled nor kept
		// across scene loads.
		GlobalClass.GlobalPanel.Go_BSFBStart = (GameObject)Resources.Load("GlobalPanelPrefabs/BSFBStart");
		if (!GlobalClass.GlobalPanel.isCreatBSFBStart)
		{
			GlobalClass.GlobalPanel.isCreatBSFBStart = true;

			Go_BSFBStart = Instantiate(GlobalClass.GlobalPanel.Go_BSFBStart, new Vector3(0, 0, -2), transform.rotation) as GameObject;
		}
		#endregion
		#region 购买点数提示
		// The buy tips panel exists only on platform "9", which is also the only platform whose
		// Update path uses BuyTipsPanel.
		if (GlobalClass.ServerInfo.str_platformID == "9")
		{
			GlobalClass.GlobalPanel.Go_BuyTipsPanel = (GameObject)Resources.Load("GlobalPanelPrefabs/BuyTipsPanel");
			if (!GlobalClass.GlobalPanel.isCreatBuyTipsPanel)
			{
				GlobalClass.GlobalPanel.isCreatBuyTipsPanel = true;

				Go_Clone_BuyTipsPanel = Instantiate(GlobalClass.GlobalPanel.Go_BuyTipsPanel, new Vector3(0, 0, -2), transform.rotation) as GameObject;
				PanelList.Add(Go_Clone_BuyTipsPanel);
			}
		}
		#endregion
		//  对所有的预制件
		//  修改缩放比例满足游戏屏幕尺寸
		//  设置成 DontDestroy
		GameObject go_UIRoot = GameObject.Find("UI Root");
		// Only panels created in this or an earlier Awake are in the list; the anonymous panel,
		// made later in Update, is not kept across scene loads.
		foreach (GameObject item in PanelList)
		{
			//改变缩放大小
			item.transform.localScale = go_UIRoot.transform.localScale;
			//预制件设为DontDestroyOnLoad;
			DontDestroyOnLoad(item);
		}
	}
	#endregion


	void Start()
	{
	}

	/// <summary>
	/// Stores the order reply and raises isOpenPay so the next Update decides whether it is an
	/// order number, "-1" or an error.
	/// </summary>
	public static void WebServicePayMsg(string str)
	{
		str_substring = str;
		GlobalClass.GameClass.isOpenPay = true;
	}

	#region AnySDK
	/// <summary>
	/// Expects JSON with "Code"; on "200" the product and order fields under "Value" start the
	/// purchase, otherwise "Message" is only logged.
	/// </summary>
	public static void AnySDKPayMsg(string str)
	{
		Debug.Log("AnySDK 订单号str：" + str);
		LitJson.JsonData jd = LitJson.JsonMapper.ToObject(str);
		string code = jd["Code"].ToString();
		if (code == "200")
		{
			LitJson.JsonData jdValue = jd["Value"];
			string ProID = jdValue["ProID"].ToString();
			string OrderNo = jdValue["OrderNo"].ToString();
			string ProName = jdValue["ProName"].ToString();
			string UserId = jdValue["UserId"].ToString();
			string OrderMoney = jdValue["OrderMoney"].ToString();
			MyAnySDK.payForProduct(ProID, ProName, OrderMoney, OrderNo);
		}
		else
		{
			string Message = jd["Message"].ToString();
			Debug.Log("AnySDK 订单号_Message：" + Message);
		}
	}
	#endregion

	#region 心跳处理
	/// <summary>
	/// 登录消息--开始心跳，5秒一次
	/// </summary>
	public void HeatBeatMSG()
	{
		// Cancelling first keeps repeated logins from stacking several repeating sends; the first
		// send comes 5 seconds after the call.
		CancelInvoke("SendHeatBetMsg");
		InvokeRepeating("SendHeatBetMsg", 5f, 5f);
	}
	void SendHeatBetMsg()
	{
		JsonEvent.SendJsonMsg("9999");
	}
	#endregion

	void Update()
	{
		//检测真人平台登陆情况
		if (isLoginHeGame)
		{
			// Cleared before handling so the stored login reply is processed once per raise of the
			// flag.
			isLoginHeGame = false;
			if (!string.IsNullOrEmpty(GlobalClass.UserInfo.str_GameLoginMsg))
			{
				HeGameLoginMsg(GlobalClass.UserInfo.str_GameLoginMsg);
			}
		}
		// PaySuccess restarts this timer for types "4" and "14"; ApplePayError is the shown place
		// that stops it.
		if (isPayMsgReturn)
		{
			f_PayMsgReturnTime += Time.deltaTime;
			if (f_PayMsgReturnTime > 8)
			{
				PaySuccess(str_PayOrderID);
			}
		}
		#region 发送道具信息
		// Sends the chosen prop index and amount under message "152", then clears the flag so it
		// is sent once.
		if (GlobalClass.GameClass.isSendBuyPropsInfo)
		{
			JsonEvent.getInstance().SendJsonMsg("PropsID", "Account", GlobalClass.GameClass.str_PropsIDindex, GlobalClass.GameClass.int_Accountindex.ToString(), "152");
			GlobalClass.GameClass.isSendBuyPropsInfo = false;
		}
		#endregion

		#region 发送购买点数信息
		if (GlobalClass.GameClass.isSendBuyScoreInfo)
		{
			GlobalClass.GameClass.isSendBuyScoreInfo = false;
			// On platform "9" the player confirms first; with str_RealMoney "6" and
			// str_ScoreIDAmount "600" the label reads "花费6元购买600点数？". Other platforms send the pay
			// request at once.
			if (GlobalClass.ServerInfo.str_platformID == "9")
			{
				BuyTipsPanel.Go_BuyTipsPanel.SetActive(true);
				BuyTipsPanel.Label_Tips.text = "花费" + GlobalClass.GameClass.str_RealMoney + "元购买" + GlobalClass.GameClass.str_ScoreIDAmount + "点数？";
			}
			else
			{
                SendMsgForWebService.SendPayAndroid(GlobalClass.GameClass.str_ScoreIDindex, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "点数", GlobalClass.GameClass.str_RealMoney);
			}
		}
		#endregion

        if ((GlobalClass.GameClass.isOpenPay))
		{
            GlobalClass.GameClass.isOpenPay = false;
            // Without '|' the pay panel opens; a non-empty value other than "-1" is sent on as the
            // order, "-1" raises isOpenPayShowError, and null or "" only opens the panel.
            if (str_substring == null || !(str_substring.Contains("|")))
            {
                Debug.Log("支付消息OpenPay");
                PayPanel.PayUI.Go_PayPanel.SetActive(true);
                Debug.Log(str_substring);
                if (str_substring != null && str_substring != "" && str_substring != "-1")
                {
                    GlobalClass.PayInfo.isPay = true;
                    Debug.Log("支付消息Pay");
					PluginsSDK.SendPayInfo(str_substring);
                }
                else if (str_substring == "-1")
                {
                    Debug.Log("支付消息isOpenPayShowError");
                    isOpenPayShowError = true;
                }
            }
            else
            {
                // With '|' the reply is an error: for "a|b" the text "b" is shown by the
                // controller of the current scene, and in any other scene it is only logged.
                string[] _SplitString = str_substring.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (Application.loadedLevelName == "Hall_Phone")
                {
					HallPanelController_Phone.hallpanelcontroller.ShowPayError(_SplitString[1]);
                }
                else if (Application.loadedLevelName == "Game_Phone")
                {
					GamePanelController_Phone.gamepanelcontroller.ShowPayError(_SplitString[1]);
                }
                else if (Application.loadedLevelName == "Five_Phone")
                {
					FivePanelController_Phone.fivepanelcontroller.ShowPayError(_SplitString[1]);
                }
                Debug.Log("支付提出订单出错");
            }
        }
        #region 115游戏大厅充值  直接进入充值界面（没有渠道界面）
        if (GlobalClass.GameClass.isOpenPayPanel)
        {
            PayPanel.PayUI.Go_PayPanel.SetActive(true);
            GlobalClass.GameClass.isOpenPayPanel = false;
        }
        #endregion

        #region 115游戏大厅充值  点击充值界面之列的界面
        // Str_IsOpenIAP "1" shows the choice panel, "0" runs the IAP button handler directly, and
        // any other value does nothing.
        if (GlobalClass.GameClass.isOpenPayChoicePanelInfo)
        {
            GlobalClass.GameClass.isOpenPayChoicePanelInfo = false;
            //弹出支付选择界面
            if (GlobalClass.GameClass.Str_IsOpenIAP == "1")
            {
                PayChoicePanel.PayChoiceUI.Go_PayChoicePanel.SetActive(true);
            }
            else if (GlobalClass.GameClass.Str_IsOpenIAP == "0")
            {
                //IAP充值
                PayChoicePanel.OnBtn_IAPClick(gameObject);
            }
        }
        #endregion
        #region 道具界面
        // This is this class's static flag, not the one in GlobalClass.GlobalPanel: it fills the
        // props list and selects the game score tab.
        if (isCreatPropsPanel)
        {
            isCreatPropsPanel = false;
            PropsPanel.CreatePropsInfo();
            PropsPanel.OnToggle_GameScoreClick(gameObject);
        }
        #endregion
        #region 匿名界面
        if (isCreatAnonymousPanel)
        {
            isCreatAnonymousPanel = false;

            // Created only when first asked for, and only once, guarded by the
            // GlobalClass.GlobalPanel flag; it is scaled to "UI Root" here by hand.
            GlobalClass.GlobalPanel.Go_AnonymousPanel = (GameObject)Resources.Load("GlobalPanelPrefabs/AnonymousPanel");
            if (!GlobalClass.GlobalPanel.isCreatAnonymousPanel)
            {
                GlobalClass.GlobalPanel.isCreatAnonymousPanel = true;
                Go_Clone_AnonymousPanel = Instantiate(GlobalClass.GlobalPanel.Go_AnonymousPanel, new Vector3(0, 0, -2), transform.rotation) as GameObject;
                Go_Clone_AnonymousPanel.transform.localScale = GameObject.Find("UI Root").transform.localScale;
            }
        }
        #endregion
        // Escape with the quit panel hidden runs the quit button handler directly on platform "7"
        // and opens the panel elsewhere; Escape with it shown closes it.
        if (!QuitPanel.QuitUI.Go_QuitPanel.activeSelf && Input.GetKeyDown(KeyCode.Escape))
        {
            if (GlobalClass.ServerInfo.str_platformID == "7")
            {
                QuitPanel.OnBtn_QuitClick(gameObject);
            }
            else
            {
                QuitPanel.OpenQuitPanel();
            }
        }
        else if (QuitPanel.QuitUI.Go_QuitPanel.activeSelf && Input.GetKeyDown(KeyCode.Escape))
        {
            QuitPanel.OnBtn_CloseQuitClick(gameObject);
        }
    }

    #region 安卓、ＩＯＳ公用的方法
    public void AndroidServiceBallCall(string _str)
    {
        ServiceBallCallMsg(_str);
    }
    #endregion

    #region 安卓支付信息处理
    /// <summary>
    /// The message is split on ','; it needs at least two non-empty fields, because the second is
    /// logged and, for types "4" and "14", parsed.
    /// </summary>
    public void PaySuccess(string _str_message)
    {
		debug.Log("支付成功PaySuccess____str_message——————" + _str_message);
        str_PayOrderID = _str_message;
        PayPanel.PayUI.Go_PayPanel.SetActive(false);

        string[] _str_payInfo = _str_message.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        GlobalClass.PayInfo.double_PayScore = Convert.ToDouble(GlobalClass.GameClass.str_ScoreIDAmount);
		debug.Log(_str_payInfo[0]);
		debug.Log(_str_payInfo[1]);
        if (GlobalClass.GameClass.str_ScoreIDType == "4" || GlobalClass.GameClass.str_ScoreIDType == "14")
        {
			debug.Log("GlobalClass.GameClass.str_ScoreIDType");
			// For "x,R#6#T" the money becomes 6 and ApplePay gets "R" and "T"; the reply goes to
			// ApplePayError, while the 8 second timer starts.
			string[] _strinfo = _str_payInfo[1].Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
            GlobalClass.PayInfo.double_PayMoney = Convert.ToDouble(_strinfo[1]);
            SendMsgForWebService.ApplePay(_strinfo[0], _strinfo[2], ApplePayError);
            f_PayMsgReturnTime = 0;
            isPayMsgReturn = true;
        }
        else if (GlobalClass.GameClass.str_ScoreIDType != "4")
        {
			debug.Log("PaySuccess__" + GlobalClass.PayInfo.str_Pay_errorCause);
            GlobalClass.PayInfo.double_PayMoney = Convert.ToDouble(_str_payInfo[0]);
            GlobalClass.PayInfo.str_Pay_errorCause = "9000";
            isShowPayTip = true;
			JsonEvent.SendJsonMsg("113");
			JsonEvent.SendJsonMsg("158");
        }
    }
    public void ApplePayError(string str)
    {
        // Stops the timeout first, so a reply that comes in time keeps Update from calling
        // PaySuccess.
        isPayMsgReturn = false;
        Debug.Log("STR__" + str);
        if (str != null)
        {
            if (str.Contains("|"))
            {
                // For "a|b", "b" becomes the error text; "113" and "158" are sent only when "a" is
                // "0" or "4", and isPayiOS is set either way. A null reply or one without '|'
                // changes nothing else.
                string[] strs = str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                str_PayiOSError = strs[1];
                if (strs[0] == "0" || strs[0] == "4")
                {
					JsonEvent.SendJsonMsg("113");
					JsonEvent.SendJsonMsg("158");
                }
                isPayiOS = true;
            }
        }
    }

    public void PayFailure(string error_code)
    {
		debug.Log("支付失败PayFailure___error_code——————" + error_code);
        PayPanel.PayUI.Go_PayPanel.SetActive(false);
        // "4000" marks failure, next to the "9000" set by PaySuccess, for code reading
        // str_Pay_errorCause after isShowPayTip.
        GlobalClass.PayInfo.str_Pay_errorCause = "4000";
        isShowPayTip = true;
    }
    #endregion

    #region 声音处理方法
    public void MusicEnabled(string isOpen)
    {
		debug.Log("音乐开关:   " + isOpen); 
        // "1" turns both music and sound on; "0" or any other value turns both off.
        string str_ToggleValue = "False";
        if (isOpen == "1")
            str_ToggleValue = "True";
        else if (isOpen == "0")
            str_ToggleValue = "False";
        PlayerPrefs.SetString("Toggle_Music", str_ToggleValue);
        PlayerPrefs.SetString("Toggle_Sound", str_ToggleValue);
        // Runs after both keys are written, so it sees the new values.
        SoundVolumeEvent.GetSoundVolume();
    }
    #endregion

    #region 360退出处理方法
    public void QIHOO_360QUIT()
    {
        // Setting the flag first makes OnApplicationQuit take the immediate exit branch instead of
        // cancelling and showing the quit panel.
        GlobalClass.GameClass.isquitAtOnce = true;
        Application.Quit();
    }
    #endregion

    #region 百度切换账号处理方法
    public void BaiduChangeAccount(string _account)
    {
        // The account argument is not used; it behaves like the change account button.
        OnBtn_ChangeAccountClick(gameObject);
    }
    #endregion

    #region 代理商ＩＤ
    public void GetAgencyId(string str)
    {
        // int.Parse throws on text that is not a whole number, leaving the old agency id in place.
        GlobalClass.ServerInfo.int_AgencyId = int.Parse(str);
    }
    #endregion

    #region 切换账号处理方法
    private void OnBtn_ChangeAccountClick(GameObject go)
    {
        // Platforms "5" and "12" also set str_360LoginID to "2" before the login scene loads.
        if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12")
        {
            GlobalClass.ServerInfo.str_360LoginID = "2";
        }
        GlobalClass.LoginClass.isclearEdit = true;
        Application.LoadLevel("Login_Phone");
    }
    #endregion


    #region 第３方赌棋
    /// <summary>
    /// 登录赌棋
    /// </summary>
    public void LoginHeGame(string str)
    {
        Debug.LogError("LoginHeGame");       
		// An empty string starts a fresh login with the retry count reset; any other value, null
		// included, shows the login error text.
		if (str == string.Empty)
        {
			LoginNum = 0;
			WaiteForLogin();
        }
        else
        {
            Debug.LogError("处理错误 退出游戏");
			loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.SetActive(true);
			loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "账号登录错误";
        }
    }
    /// <summary>
    /// 赌棋平台登陆返回客户端
    /// </summary>
    /// <param name="_str"></param>
    public void HeGameLoginMsg( string _str)
    {
        Debug.Log(_str);
        // The raw reply is kept so Update can hand it back here when isLoginHeGame is raised.
        GlobalClass.UserInfo.str_GameLoginMsg = _str;
        try
        {
            LitJson.JsonData jsondata = LitJson.JsonMapper.ToObject(_str);
            string code = jsondata["Code"].ToString();
            string message = jsondata["Message"].ToString();
            Debug.Log("Code == " + code);
            Debug.Log("Message == " + message);
            if (code == "200")
            {
				loginPanelController_Phone.loginpanelcontroller.Login3rdGame(message);
            }
            else
            {
				// Retries run by method name after 0.5 s: the first call plus five retries make
				// six attempts, and a failure with LoginNum at 5 shows the error.
				if (LoginNum < 5)
                {
					Invoke("WaiteForLogin", 0.5f);
					LoginNum++;
                }
                else
                {
					loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.SetActive(true);
					loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "账号登录错误";
                }
                Debug.LogError(message);
            }
        }
        catch (System.Exception ex)
        {
            // Any parse failure or missing "Code" or "Message" key ends here with the "未知错误" text,
            // without retrying.
            Debug.LogError("ex == " + ex);
			loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.SetActive(true);
			loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "未知错误";
        }
    }
	private void WaiteForLogin()
	{
		// HeGameLoginMsg is the callback, which closes the retry loop.
		ServiceBS.LoginHeGame(GlobalClass.HeGameLoginHash, HeGameLoginMsg);
	}
    #endregion

    #region 米大师赌棋
    /// <summary>
    /// Unlike HeGameLoginMsg, a non-"200" code shows its error at once, with no retry.
    /// </summary>
    public void LoginMidasGame(string _str)
    {
        Debug.Log("LoginMidasGame__" + _str);
        try
        {
            LitJson.JsonData jsondata = LitJson.JsonMapper.ToObject(_str);
            string code = jsondata["Code"].ToString();
            string message = jsondata["Message"].ToString();
            Debug.Log("LoginMidasGameCode == " + code);
            Debug.Log("LoginMidasGameMessage == " + message);
            if (code == "200")
            {
				loginPanelController_Phone.loginpanelcontroller.Login3rdGame(message);
            }
            else
            {
				loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.SetActive(true);
				loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "获取登录信息错误";
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("ex == " + ex);
			loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.SetActive(true);
			loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "未知错误";
        }
    }
    #endregion

    #region QQ登陆赌棋
    /// <summary>
    /// QQ登陆赌棋录返回客户端
    /// </summary>
    /// <param name="_str"></param>
    public void QQGameLoginMsg(string _str)
    {
        Debug.Log("QQGameLoginMsg___");
        GlobalClass.UserInfo.str_GameLoginMsg = _str;
        try
        {
            LitJson.JsonData jsondata = LitJson.JsonMapper.ToObject(_str);
            string code = jsondata["Code"].ToString();
            Debug.Log("Code == " + code);
            if (code == "200")
            {
                string openId = jsondata["openId"].ToString();
                string wxToken = jsondata["wxToken"].ToString();
                // A loginType of -1 ends the flow with no request and no error shown; other values
                // request a login with LoginMidasGame as the callback.
                int loginType = int.Parse(jsondata["loginType"].ToString());
                if (loginType != -1)
                {
                    Debug.Log("loginType == " + loginType);
                    Debug.Log("openId == " + openId);
                    ServiceBS.MidasLogin(openId, wxToken, loginType
                    , GlobalClass.ServerInfo.int_AgencyId, LoginMidasGame);
                }
            }
            else
            {
                string ErrorStrMsg = jsondata["ErrorStr"].ToString();
                Debug.Log("ErrorStr == " + ErrorStrMsg);
				loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.SetActive(true);
				loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "获取信息错误";
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("ex == " + ex);
			loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.SetActive(true);
			loginPanelController_Phone.loginpanelcontroller.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "未知错误";
        }
    }
    #endregion
	#region 退出处理
	void OnApplicationQuit()
	{
		// In the editor the leave and logout messages are sent and the connection closed, without
		// an explicit quit call.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (Application.loadedLevelName == "Game_Phone")
			{
				JsonEvent.SendJsonMsg("104");
			}
			JsonEvent.SendJsonMsg("10001");
			ServerClass.messagedistribute.Disconnect();
		}
		else if (Application.platform == RuntimePlatform.WindowsWebPlayer ||
			Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			if (Application.loadedLevelName == "Game_Phone")
			{
				JsonEvent.SendJsonMsg("104");
			}
			JsonEvent.SendJsonMsg("10001");
			ServerClass.messagedistribute.Disconnect();
			Application.Quit();
		}
		else
		{
			// Off the editor and web players the first quit is cancelled and the quit panel shown;
			// the flag makes the next quit run the full exit.
			if (!GlobalClass.GameClass.isquitAtOnce)
			{
				GlobalClass.GameClass.isquitAtOnce = true;
				Application.CancelQuit();
				QuitPanel.QuitUI.Go_QuitPanel.SetActive(true);
			}
			else
			{
				// The SDK exit runs before the leave ("104", only in "Game_Phone") and logout
				// ("10001") messages and the disconnect.
				MyAnySDK.AnySDK_exit();
				if (Application.loadedLevelName == "Game_Phone")
				{
					JsonEvent.SendJsonMsg("104");
				}
				JsonEvent.SendJsonMsg("10001");
				ServerClass.messagedistribute.Disconnect();
				Application.Quit();
			}
		}
	}
	#endregion
}
