/*
 * Runs the phone login scene. It finds the scene's UI objects and wires their click handlers. It
 * checks network status, resolves the server host by DNS and opens the socket. It then sends a
 * login message of key and value arrays, with the password as an MD5 hex string, and handles
 * server replies by their MainID. The per-instance loginClass fields isshowTip, str_errorCause and
 * f_publicTime form a tip state machine: handlers post a code with the timer at zero, and Update
 * shows the matching text, times it out and restores the login controls. When the reply handler
 * sets isloginSuccess, Update saves the credentials and loads the hall scene.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using System.Collections;
using LitJson;

public class loginPanelController_Phone : MonoBehaviour
{
    /// <summary>
    /// Set true in Awake. Only the first status report other than "1" can trigger the automatic
    /// login attempt in isConnectByAndroid, and a "1" report clears it so that attempt never
    /// happens afterwards.
    /// </summary>
    private bool isFirstLoadLogin;
    /// <summary>
    /// The four UI holders are filled in loginScene_InitUI. Every other method reads them, so that
    /// lookup must run before anything else touches the UI.
    /// </summary>
    public UIElement_Phone.LoginElement LoginUI = new UIElement_Phone.LoginElement();
    public UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();
    public UIElement_Phone.UpdateElement UpdateUI = new UIElement_Phone.UpdateElement();
    public UIElement_Phone.RegisterElement RegisterUI = new UIElement_Phone.RegisterElement();
    /// <summary>
    /// Per-instance tip and login state. It is separate from the static GlobalClass.LoginClass
    /// members isrememberAccount and isclearEdit, which keep their values across scene loads.
    /// </summary>
    public GlobalClass.LoginClass loginClass = new GlobalClass.LoginClass();
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened controller and can be reached
    /// without a scene search.
    /// </summary>
    public static loginPanelController_Phone loginpanelcontroller;

    private void Awake()
    {
        // The UI lookup runs before the listener registration because UIEventListener.Get needs
        // the GameObjects that loginScene_InitUI finds.
        loginpanelcontroller = this;
        loginScene_InitUI();
        loginScene_AddButtonEnvent();
        Debug.Log("### UNITY_ANDROID");
        isFirstLoadLogin = true;
    }

    private void Start()
    {
        // The prefab is loaded on every Start, but the static isCreatGlobalPanel flag lets it be
        // instantiated only once per process. DontDestroyOnLoad then keeps that single copy alive
        // through later scene loads.
        GlobalClass.GlobalPanel.Go_GlobalPanel = (GameObject)Resources.Load("GlobalPanelPrefabs/GlobalPanel");
        if (!GlobalClass.GlobalPanel.isCreatGlobalPanel)
        {
            GlobalClass.GlobalPanel.isCreatGlobalPanel = true;
            GameObject globalPanel = (GameObject)Instantiate(GlobalClass.GlobalPanel.Go_GlobalPanel, Vector3.zero, transform.rotation);
            DontDestroyOnLoad(globalPanel); //全局面板用于请求心跳包
        }

        // On platform IDs 4, 5, 7, 12 and 13, or on an AnySDK build, the account form is hidden
        // and a tips panel with no buttons is shown, because these builds log in through the
        // plugin calls below.
        if (GlobalClass.ServerInfo.str_platformID == "4" || GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "7"
            || GlobalClass.ServerInfo.str_platformID == "12" || GlobalClass.ServerInfo.str_platformID == "13" || ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK)
        {
            this.LoginUI.Input_Account.gameObject.SetActive(false);
            this.LoginUI.Input_Password.gameObject.SetActive(false);
            this.LoginUI.Btn_Login.SetActive(false);
            this.LoginUI.Btn_Register.SetActive(false);
            this.LoginUI.Toggle_Account.gameObject.SetActive(false);
            this.TipsUI.Go_TipsPanel.SetActive(true);
            this.TipsUI.Btn_TipsCancel.SetActive(false);
            this.TipsUI.Btn_TipsSure.SetActive(false);
        }

        // Saved PlayerPrefs credentials are applied first. When isclearEdit is set, the inputs are
        // then overwritten with the account and password already held in GlobalClass.UserInfo.
        SaveAccountInfo__InitScene();
        // These per-session flags are reset each time the login scene starts, so a return from the
        // hall begins in a fresh state.
        GlobalClass.Ranklist.str_LikeOrUnLike_Group = null;
        GlobalClass.Ranklist.str_MyLikeOrUnLikeID = null;
        GlobalClass.GameClass.isSendVIPLoginMessage = true;
        GlobalClass.HallClass.isOpenSignInPanel = true;
        GlobalClass.ServerInfo.isOpen360Web_Addiction = true;

        GlobalClass.GlobalPanel.isCreatAnonymousPanel = false;
        // Started by name. The coroutine only waits 0.2 s and then calls the plugin's connection
        // check.
        StartCoroutine("GetIPAddresses");

        if (GlobalClass.LoginClass.isclearEdit)
        {
            LoginUI.Input_Account.value = GlobalClass.UserInfo.str_UserAccount;
            LoginUI.Input_Password.value = GlobalClass.UserInfo.str_UserPassword;
        }
        // Zeroing the timer means the first tip posted in this scene opens the tips panel, because
        // Update activates the panel only while f_publicTime is 0.
        loginClass.f_publicTime = 0;
        Platform();
    }

    IEnumerator GetIPAddresses()
    {
        yield return new WaitForSeconds(0.2f);
        //获取本机网络连接状态
        PluginsSDK.ISCONNECTIONBYANDROID();
    }

    /// <summary>
    /// Hides the SDK login buttons and shows the "logging in to server" tip. It starts the
    /// CloseTips watchdog, which retries while that text stays up. After a 0.3 s wait it hides
    /// panels left from earlier scenes, destroys purchase buttons, and clears the shared lists. One
    /// frame later it drops any old connection and opens a new socket, then arranges the login
    /// panel for the platform.
    /// </summary>
    IEnumerator isinitLogin()
    {
        LoginUI.Btn_QQLogin.SetActive(false);
        LoginUI.Btn_WeChatLogin.SetActive(false);
        LoginUI.Btn_LoginByAnySDK.SetActive(false);
        this.TipsUI.Go_TipsPanel.SetActive(true);
        this.TipsUI.Label_Tips.text = "正在登录服务器...";
        this.TipsUI.Btn_TipsCancel.SetActive(false);
        this.TipsUI.Btn_TipsSure.SetActive(false);
        // Must start while the label reads "正在登录服务器...". CloseTips compares that exact text 8 s
        // later to decide whether to retry.
        StartCoroutine("CloseTips");

        //等待场景加载完毕,执行连接服务器的程序
		yield return new WaitForSeconds(0.3f);

        // The static lists outlive the scene. Their objects are hidden or destroyed here so that
        // entries from a previous visit do not linger.
        if (GlobalPanel.PanelList.Count != 0)
        {
            foreach (GameObject g in GlobalPanel.PanelList)
            {
                g.SetActive(false);
            }
		}

        if (PropsPanel.BuyButtonList.Count != 0)
        {
            foreach (GameObject g in PropsPanel.BuyButtonList)
            {
                Destroy(g);
            }
            // After Destroy the list entries would be stale references, so the list is emptied as
            // well.
            PropsPanel.BuyButtonList.Clear();
        }

        if (PropsPanel.List_BtnBuyProps.Count != 0)
        {
            PropsPanel.List_BtnBuyProps.Clear();
        }        

        if (PropsPanel.List_Label_Tips.Count != 0)
        {
            PropsPanel.List_Label_Tips.Clear();
        }

        this.TipsUI.Btn_TipsCancel.SetActive(false);
        this.TipsUI.Btn_TipsSure.SetActive(false);

        // Waits one frame so the cleanup above settles before the connection is reset.
        yield return null;
        // Any existing message distributor is disconnected before SocketConnect, so that only one
        // connection is open afterwards.
        if (ServerClass.messagedistribute != null)
        {
            ServerClass.messagedistribute.Disconnect();
        }
        ServerClass.SocketConnect();

        // Clearing the flag here stops a success left over from an earlier connection from making
        // Update load the hall.
        loginClass.isloginSuccess = false;
        // Platform 7 and AnySDK builds show the iOS login panel without the account and guest
        // buttons. Platform 13 shows it with the QQ and WeChat buttons turned back on.
        if (GlobalClass.ServerInfo.str_platformID == "7" || ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK)
        {
            LoginUI.Go_iOSLoginPanel.SetActive(true);
            LoginUI.Btn_AccountLogin.SetActive(false);
            LoginUI.Btn_AnonymousLogin.SetActive(false);            
        }
        else if (GlobalClass.ServerInfo.str_platformID == "13")
        {
            LoginUI.Go_iOSLoginPanel.SetActive(true);
            LoginUI.Btn_AccountLogin.SetActive(false);
            LoginUI.Btn_AnonymousLogin.SetActive(false);
            LoginUI.Btn_QQLogin.SetActive(true);
            LoginUI.Btn_WeChatLogin.SetActive(true);
        }
        SoundVolumeEvent.GetSoundVolume();
    }

    //连接Wifi网络回调
    public void isConnectByAndroid(string str_connectionstatus)
    {
        if (str_connectionstatus == "1")
        {
            isFirstLoadLogin = false;
            Debug.Log("Kai提醒您Connect：你的计算机已连接到网络上！");
            //通过dns解析,获取服务器ip地址
            foreach (IPAddress ipa in Dns.GetHostAddresses(ServerClass.str_ServerName)) 
            {
                debug.Log(ipa);
                GlobalClass.ServerInfo.str_serverName = ipa.ToString();
            }
            PluginsSDK.StartLevel("Login_Phone");
            // The connection sequence starts only after the host is resolved, because
            // SocketConnect runs inside isinitLogin.
            StartCoroutine("isinitLogin");
        }
        else
        {
            if (isFirstLoadLogin)
            {
                isFirstLoadLogin = false;
                Debug.Log("Kai提醒您Connect：本地连接已断开！");
                if (GlobalClass.ServerInfo.str_platformID != "4" && GlobalClass.ServerInfo.str_platformID != "5")
                {
                    // OnBtn_LoginClick validates the inputs. With an empty account or password it
                    // only posts tip "8". Otherwise it sends the login message.
                    OnBtn_LoginClick(this.gameObject);
                }
            }
        }
    }

    //切换百度账号回调
    public void BaiduChangeAccount(string _account)
    {
        debug.Log("### Login切换百度账号方法");
    }

    //百度登录
    public void PlatformLogin(string _account)
    {
        GlobalClass.UserInfo.str_UserAccount = _account;
        LoginUI.Input_Account.value = _account;
        debug.Log("###___account:" + _account + "___GlobalClass.UserInfo.str_UserAccount:" + GlobalClass.UserInfo.str_UserAccount + "__LoginUI.Input_Account.value:" + LoginUI.Input_Account.value);
        if (_account == string.Empty || _account == null)
        {
            // Passes a fixed key string to the plugin. The same string is used again when the
            // connection-success reply arrives.
            PluginsSDK.PlatformLogin("BAIDU_APP_KEY_PLACEHOLDER#1");
        }
        else
        {
            // The password field may be empty here. Encrypt still returns a 32-character hash, so
            // LoginGame always receives a hash.
            LoginGame(LoginUI.Input_Account.value, Encrypt(LoginUI.Input_Password.value), GlobalClass.ServerInfo.str_platformID);
        }
    }

    //360登录回调
    public void Login360(string _data)
    {
        Debug.Log("###360登录" + _data);
        StartCoroutine("get360Data", _data);
    }

    /// <summary>
    /// Requests the user profile for the given access token. On success it reads the "id" and
    /// "name" fields from the JSON and continues with the name. With no text it asks the plugin to
    /// log in again. On an error it waits 3 s and starts a new run with the same token, and repeats
    /// this for as long as the request keeps failing.
    /// </summary>
    IEnumerator get360Data(string _data)
    {
        // The token is placed into the query string as given, and only the listed fields are
        // requested.
        string _url = "https://openapi.360.cn/user/me.json?access_token=" + _data + "&fields=id,name,avatar,sex,area";
        WWW getData = new WWW(_url);

        yield return getData;
        if (getData.error == null)
        {
            if (getData.text != null)
            {
                JsonData userData = JsonMapper.ToObject(getData.text);
                GlobalClass.UserInfo.str_360AccountID = userData["id"].ToString();
                GlobalClass.UserInfo.str_360AccountName = userData["name"].ToString();
                Login360AccountName(GlobalClass.UserInfo.str_360AccountName);
            }
            else
            {
                PluginsSDK.PlatformLogin(GlobalClass.ServerInfo.str_360LoginID);
            }
        }

        // The retry starts a fresh coroutine instead of looping. Each failed attempt ends after
        // scheduling the next one, so only one request is outstanding at a time.
        if (getData.error != null)
        {
            yield return new WaitForSeconds(3);
            StartCoroutine("get360Data", _data);

        }
    }

    /// <summary>
    /// Same flow as PlatformLogin. An empty or null name sends the user back to the plugin login
    /// with str_360LoginID. Otherwise the name becomes the account and is logged in.
    /// </summary>
    void Login360AccountName(string _360AccountName)
    {
        GlobalClass.UserInfo.str_UserAccount = _360AccountName;
        LoginUI.Input_Account.value = _360AccountName;
        if (_360AccountName == string.Empty || _360AccountName == null)
        {
            PluginsSDK.PlatformLogin(GlobalClass.ServerInfo.str_360LoginID);
        }
        else
        {
            LoginGame(LoginUI.Input_Account.value, Encrypt(LoginUI.Input_Password.value), GlobalClass.ServerInfo.str_platformID);
        }
    }

    //第三方游戏登录回调
    public void Login3rdGame(string _AccountName)
    {
        GlobalClass.UserInfo.str_UserAccount = _AccountName;
        LoginUI.Input_Account.value = _AccountName;
        LoginGame(LoginUI.Input_Account.value, Encrypt(LoginUI.Input_Password.value), GlobalClass.ServerInfo.str_platformID);
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so the six top-level panels must be active in
    /// the scene when this runs. They are hidden at the end of this method. Transform.Find also
    /// reaches inactive children, so the child lookups work either way.
    /// </summary>
    void loginScene_InitUI()
    {
        //登录面板
        this.LoginUI.Go_LoginPanel = GameObject.Find("LoginPanel");
        //游客登录Tips面板
        this.LoginUI.Go_AnonymousTipsPanel = GameObject.Find("AnonymousTipsPanel");
        //苹果关闭游戏 登录面板
        this.LoginUI.Go_iOSLoginPanel = GameObject.Find("iOSLoginPanel");
        //提示面板
        this.TipsUI.Go_TipsPanel = GameObject.Find("TipsPanel");
        //注册面板
        this.RegisterUI.Go_RegisterPanel = GameObject.Find("RegisterPanel");
        //更新面板
        this.UpdateUI.Go_UpdatePanel = GameObject.Find("UpdatePanel");

        //登录面板UI
        this.LoginUI.Btn_Login = this.LoginUI.Go_LoginPanel.transform.Find("Btn_Login").gameObject;
        this.LoginUI.Btn_CloseLoginPanel = this.LoginUI.Go_LoginPanel.transform.Find("Btn_CloseLoginPanel").gameObject;
        this.LoginUI.Btn_Register = this.LoginUI.Go_LoginPanel.transform.Find("Btn_Register").gameObject;
        this.LoginUI.Toggle_Account = this.LoginUI.Go_LoginPanel.transform.Find("Toggle_Account").GetComponent<UIToggle>();
        this.LoginUI.Input_Account = this.LoginUI.Go_LoginPanel.transform.Find("Input_Account").GetComponent<UIInput>();
        this.LoginUI.Input_Password = this.LoginUI.Go_LoginPanel.transform.Find("Input_Password").GetComponent<UIInput>();
        
        //iOSLogin
        this.LoginUI.Btn_AnonymousLogin = this.LoginUI.Go_iOSLoginPanel.transform.Find("Btn_AnonymousLogin").gameObject;
        this.LoginUI.Btn_AccountLogin =this.LoginUI.Go_iOSLoginPanel.transform.Find("Btn_AccountLogin").gameObject;
        this.LoginUI.Btn_QQLogin = this.LoginUI.Go_iOSLoginPanel.transform.Find("Btn_QQLogin").gameObject;
        this.LoginUI.Btn_WeChatLogin = this.LoginUI.Go_iOSLoginPanel.transform.Find("Btn_WeChatLogin").gameObject;
        this.LoginUI.Btn_LoginByAnySDK = this.LoginUI.Go_iOSLoginPanel.transform.Find("Btn_LoginByAnySDK").gameObject;
        
        //游客登录面板
        this.LoginUI.Btn_AnonymousCancel = this.LoginUI.Go_AnonymousTipsPanel.transform.Find("Btn_AnonymousCancel").gameObject;
        this.LoginUI.Btn_AnonymousSure = this.LoginUI.Go_AnonymousTipsPanel.transform.Find("Btn_AnonymousSure").gameObject;
        
        //注册面板
        this.RegisterUI.Btn_RegisterComplete = this.RegisterUI.Go_RegisterPanel.transform.Find("Btn_RegisterComplete").gameObject;
        this.RegisterUI.Btn_Reset = this.RegisterUI.Go_RegisterPanel.transform.Find("Btn_Reset").gameObject;
        this.RegisterUI.Btn_CloseRegister = this.RegisterUI.Go_RegisterPanel.transform.Find("Btn_CloseRegister").gameObject;
        this.RegisterUI.Input_Account = this.RegisterUI.Go_RegisterPanel.transform.Find("Input_Account").GetComponent<UIInput>();
        this.RegisterUI.Input_Nickname = this.RegisterUI.Go_RegisterPanel.transform.Find("Input_Nickname").GetComponent<UIInput>();
        this.RegisterUI.Input_LoginPassword = this.RegisterUI.Go_RegisterPanel.transform.Find("Input_LoginPassword").GetComponent<UIInput>();
        this.RegisterUI.Input_ConfirmPassword = this.RegisterUI.Go_RegisterPanel.transform.Find("Input_ConfirmPassword").GetComponent<UIInput>();
        this.RegisterUI.Btn_PrivacyPolicy = this.RegisterUI.Go_RegisterPanel.transform.Find("Btn_PrivacyPolicy").gameObject;
        this.RegisterUI.Toggle_PrivacyPolicy = this.RegisterUI.Go_RegisterPanel.transform.Find("Toggle_PrivacyPolicy").GetComponent<UIToggle>();
        // The privacy policy toggle starts checked. Registration is refused with tip "15" only if
        // the user unchecks it.
        this.RegisterUI.Toggle_PrivacyPolicy.value = true;
        this.RegisterUI.Go_PrivacyPolicyPanel = this.RegisterUI.Go_RegisterPanel.transform.Find("PrivacyPolicyPanel").gameObject;
        this.RegisterUI.Btn_ClosePrivacyPolicy = this.RegisterUI.Go_PrivacyPolicyPanel.transform.Find("Btn_ClosePrivacyPolicy").gameObject;

        //更新面板
        this.UpdateUI.Btn_Update = this.UpdateUI.Go_UpdatePanel.transform.Find("Btn_Update").gameObject;
        this.TipsUI.Label_Tips = this.TipsUI.Go_TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
        this.TipsUI.Btn_TipsSure = this.TipsUI.Go_TipsPanel.transform.Find("Btn_TipsSure").gameObject;
        this.TipsUI.Btn_TipsCancel = this.TipsUI.Go_TipsPanel.transform.Find("Btn_TipsCancel").gameObject;

        //隐藏面板
        this.UpdateUI.Go_UpdatePanel.SetActive(false);
        this.TipsUI.Go_TipsPanel.SetActive(false);
        this.RegisterUI.Go_RegisterPanel.SetActive(false);
        this.RegisterUI.Go_PrivacyPolicyPanel.SetActive(false);
        this.LoginUI.Go_AnonymousTipsPanel.SetActive(false);
        this.LoginUI.Btn_CloseLoginPanel.SetActive(false);
        // The iOS login panel stays visible only for platform IDs 7 and 13. Every other build
        // hides it until a handler shows it again.
        if (GlobalClass.ServerInfo.str_platformID != "7" && GlobalClass.ServerInfo.str_platformID != "13") 
        {
            this.LoginUI.Go_iOSLoginPanel.SetActive(false);
        }
        //加载背景音乐
        GlobalClass.MusicInfo.Go_BackMusic_lhdb = (GameObject)Resources.Load("MusicPrefabs/Music_lhdbbg");

        //添加按钮音效
        GlobalPanel.SoundVolumeList.Add(this.TipsUI.Btn_TipsSure.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.TipsUI.Btn_TipsCancel.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.LoginUI.Btn_Login.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.LoginUI.Btn_Register.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.LoginUI.Toggle_Account.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.LoginUI.Btn_CloseLoginPanel.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.LoginUI.Btn_AnonymousLogin.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.LoginUI.Btn_AccountLogin.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.LoginUI.Btn_AnonymousCancel.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.LoginUI.Btn_AnonymousSure.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.RegisterUI.Btn_CloseRegister.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.RegisterUI.Btn_RegisterComplete.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.RegisterUI.Btn_Reset.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.RegisterUI.Btn_PrivacyPolicy.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(this.RegisterUI.Toggle_PrivacyPolicy.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(RegisterUI.Btn_ClosePrivacyPolicy.GetComponent<UIPlaySound>());        
        GlobalPanel.SoundVolumeList.Add(UpdateUI.Btn_Update.GetComponent<UIPlaySound>());
    }

    /// <summary>
    /// Each onClick is assigned rather than added to, so calling this again replaces the handlers
    /// instead of doubling them. Every handler receives the GameObject that was clicked.
    /// </summary>
    public void loginScene_AddButtonEnvent()
    {
        //根据已存在的数据创建事件监听，传递参数为触发按钮的GameObject对象
        UIEventListener.Get(this.LoginUI.Btn_Login).onClick = OnBtn_LoginClick;
        UIEventListener.Get(this.LoginUI.Btn_Register).onClick = OnBtn_RegisterClick;
        UIEventListener.Get(this.LoginUI.Toggle_Account.gameObject).onClick = OnToggle_AccountClcick;
        UIEventListener.Get(this.LoginUI.Btn_CloseLoginPanel).onClick = OnBtn_CloseLoginPanelClick;

        //游客登录面板
        UIEventListener.Get(LoginUI.Btn_AnonymousLogin).onClick = OnBtn_AnonymousLoginClick;
        UIEventListener.Get(LoginUI.Btn_AccountLogin).onClick = OnBtn_AccountLoginClick;
        UIEventListener.Get(LoginUI.Btn_AnonymousCancel).onClick = OnBtn_AnonymousCancelClick;
        UIEventListener.Get(LoginUI.Btn_AnonymousSure).onClick = OnBtn_AnonymousSureClick;
        UIEventListener.Get(LoginUI.Btn_QQLogin).onClick = OnBtn_QQLoginClick;
        UIEventListener.Get(LoginUI.Btn_WeChatLogin).onClick = OnBtn_WeChatLoginClick;
        UIEventListener.Get(LoginUI.Btn_LoginByAnySDK).onClick = OnBtn_LoginByAnySDKClick;

        
        //注册面板
        UIEventListener.Get(RegisterUI.Btn_RegisterComplete).onClick = OnBtn_RegisterCompleteClick;
        UIEventListener.Get(RegisterUI.Btn_Reset).onClick = OnBtn_ResetClick;
        UIEventListener.Get(RegisterUI.Btn_CloseRegister).onClick = OnBtn_CloseRegisterClick;
        UIEventListener.Get(RegisterUI.Btn_PrivacyPolicy).onClick = OnBtn_PrivacyPolicyClick;
        UIEventListener.Get(RegisterUI.Btn_ClosePrivacyPolicy).onClick = OnBtn_ClosePrivacyPolicyClick;

        //更新面板
        UIEventListener.Get(UpdateUI.Btn_Update).onClick = OnBtn_UpdateClick;
        UIEventListener.Get(this.TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;
        UIEventListener.Get(this.TipsUI.Btn_TipsCancel).onClick = OnBtn_TipsCancelClick;
    }
    
    /// <summary>
    /// Runs each frame. It first reconnects if a disconnect was flagged. On login success it saves
    /// the credentials and loads the hall. It then advances the tip state machine: it shows the
    /// text for the current code, times the tip out after a code-specific delay, and re-enables
    /// login or restarts the platform login. Last, Enter triggers login when no overlay is up.
    /// </summary>
    void Update()
    {
        // Set by the tip timeouts for codes "6" and "16". Clearing the flag before reconnecting
        // means exactly one SocketConnect runs per request.
        if (GlobalClass.ServerInfo.bDisConnected)
        {
            debug.Log("bDisConnected");
            GlobalClass.ServerInfo.bDisConnected = false;
            ServerClass.SocketConnect();
        }

        // isloginSuccess is set by OnExtensionResponse on a "90" reply whose result field is "0".
        if (this.loginClass.isloginSuccess)
        {
            this.loginClass.isshowTip = false;
            this.loginClass.f_publicTime = 0;

            //保存账号和密码到全局类中
            GlobalClass.UserInfo.str_UserAccount = this.LoginUI.Input_Account.value;
            GlobalClass.UserInfo.str_UserPassword = this.LoginUI.Input_Password.value;
            // Cleared before LoadLevel so this branch cannot run twice while the scene is
            // switching.
            this.loginClass.isloginSuccess = false;
            
            //游戏结束时调用一次
            PluginsSDK.FinishLevel("Login_Phone");

            Application.LoadLevel("Hall_Phone");
        }
        if (this.loginClass.isshowTip)
        {
            // Every method that posts a tip also zeroes f_publicTime, so this activates the panel
            // on the first frame after a new code is posted.
            if (this.loginClass.f_publicTime == 0)
            {
                this.TipsUI.Go_TipsPanel.SetActive(true);
            }
            // The label is rewritten every frame from the code. Code "14" shows the message from
            // the server reply instead of a fixed text. Any code not listed shows the unknown
            // error text.
            switch (this.loginClass.str_errorCause)
            {
                case "1":
                    this.TipsUI.Label_Tips.text = "本账号已登录";
                    break;
                case "2":
                    this.TipsUI.Label_Tips.text = "账号或密码错误.";
                    break;
                case "3":
                    this.TipsUI.Label_Tips.text = "账号或密码错误";
                    break;
                case "4":
                    this.TipsUI.Label_Tips.text = "房间人数已满";
                    break;
                case "5":
                    this.TipsUI.Label_Tips.text = "正在登录...";
                    break;
                case "6":
                    this.TipsUI.Label_Tips.text = "连接超时，请检查网络";
                    break;
                case "7":
                    this.TipsUI.Label_Tips.text = "本账号被禁用";
                    break;
                case "8":
                    this.TipsUI.Label_Tips.text = "账号或密码不能为空";
                    break;
                case "9":
                    this.TipsUI.Label_Tips.text = "登录平台不匹配";
                    break;
                case "16":
                    this.TipsUI.Label_Tips.text = "连接失败，请检查网络";
                    break;               
                case "17":
                    this.TipsUI.Label_Tips.text = "此IP已经登录!";
                    break;                
                case "10":
                    this.TipsUI.Label_Tips.text = "账号不能为空";
                    break;
                case "11":
                    this.TipsUI.Label_Tips.text = "昵称不能为空";
                    break;
                case "12":
                    this.TipsUI.Label_Tips.text = "登录密码不能为空";
                    break;
                case "13":
                    this.TipsUI.Label_Tips.text = "两次输入密码不同";
                    break;
                case "14":
                    this.TipsUI.Label_Tips.text = this.loginClass.str_register_ReturnMessage;
                    break;
                case "15":
                    this.TipsUI.Label_Tips.text = "您未同意隐私政策，\r\n无法注册！";
                    break;
                case "18":
                    this.TipsUI.Label_Tips.text = "未知错误...";
                    break;
                case "19":
                    this.TipsUI.Label_Tips.text = "账号登录错误！";
                    break;
                case "20":
                    this.TipsUI.Label_Tips.text = "此账号已经登录！";
                    break;
                default:
                    this.TipsUI.Label_Tips.text = "未知错误...";
                    break;
            }
            // Timers are measured in seconds of frame time accumulated while the tip is shown.
            this.loginClass.f_publicTime += Time.deltaTime;
            // Code "5" is set when the login message is sent. If no reply replaces it within 8 s,
            // it turns into "6" without resetting the timer. For example, at 8.02 s the code
            // becomes "6", and the tip closes once the timer passes 12, about 4 s later.
            if (this.loginClass.str_errorCause == "5")
            {
                if (this.loginClass.f_publicTime > 8)
                {
                    this.loginClass.str_errorCause = "6";
                }
            }
            else if (this.loginClass.str_errorCause == "6" || this.loginClass.str_errorCause == "16" || this.loginClass.str_errorCause =="17")
            {
                // Close thresholds are 12 s for "6", 4 s for "16" and 2 s for "17". Until the
                // threshold passes, the tip stays up and the login button stays disabled.
                if ((this.loginClass.str_errorCause == "6" && this.loginClass.f_publicTime > 12) || (this.loginClass.str_errorCause == "16" && this.loginClass.f_publicTime > 4) || (this.loginClass.str_errorCause == "17" && this.loginClass.f_publicTime > 2))
                {
                    this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = true;
                    this.TipsUI.Go_TipsPanel.SetActive(false);
                    this.loginClass.isshowTip = false;
                    this.loginClass.f_publicTime = 0;

                    // On platform 4 the plugin login is requested again with a second fixed key
                    // string, so the player is sent back to the platform login after a failure.
                    if (GlobalClass.ServerInfo.str_platformID == "4")
                    {
                        PluginsSDK.PlatformLogin("BAIDU_APP_KEY_PLACEHOLDER#2");
                    }
                    else if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12")
                    {
                        // str_360LoginID is "2" only for this one call. It is set back to "1"
                        // straight away, so later plugin logins use "1".
                        GlobalClass.ServerInfo.str_360LoginID = "2";
                        PluginsSDK.PlatformLogin(GlobalClass.ServerInfo.str_360LoginID);
                        GlobalClass.ServerInfo.str_360LoginID = "1";
                    }
 
                    // A connection failure ("16") runs the network status check again, which
                    // reports back through isConnectByAndroid.
                    if (this.loginClass.str_errorCause == "16")
                    {
                        PluginsSDK.ISCONNECTIONBYANDROID();
                    }
                    // Disconnecting and raising bDisConnected makes the next frame's check at the
                    // top of Update open a new socket.
                    if (this.loginClass.str_errorCause == "16" || this.loginClass.str_errorCause == "6")
                    {
                        ServerClass.messagedistribute.Disconnect();
                        GlobalClass.ServerInfo.bDisConnected = true;
                    }

                    // AnySDK builds return to the SDK-only login panel after a timeout, with every
                    // other login button hidden.
                    if (ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK && this.loginClass.str_errorCause == "6")
                    {
                        this.LoginUI.Go_iOSLoginPanel.SetActive(true);
                        this.LoginUI.Btn_LoginByAnySDK.SetActive(true);
                        this.LoginUI.Btn_QQLogin.SetActive(false);
                        this.LoginUI.Btn_WeChatLogin.SetActive(false);
                        this.LoginUI.Btn_AccountLogin.SetActive(false);
                        this.LoginUI.Btn_AnonymousLogin.SetActive(false);
                    }
                }
            }
            else if (this.loginClass.str_errorCause == "7")
            {
                // Code "7" stays up for 6 s. The password box is then cleared so the same
                // credentials are not sent again by Enter.
                if (this.loginClass.f_publicTime > 6)
                {
                    this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = true;
                    this.TipsUI.Go_TipsPanel.SetActive(false);
                    this.loginClass.isshowTip = false;
                    this.loginClass.f_publicTime = 0;
                    this.LoginUI.Input_Password.value = string.Empty;

                    if (GlobalClass.ServerInfo.str_platformID == "4")
                    {
                        PluginsSDK.PlatformLogin("BAIDU_APP_KEY_PLACEHOLDER#2");
                    }
                    else if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12")
                    {
                        GlobalClass.ServerInfo.str_360LoginID = "2";
                        PluginsSDK.PlatformLogin(GlobalClass.ServerInfo.str_360LoginID);
                        GlobalClass.ServerInfo.str_360LoginID = "1";
                    }

                    if (ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK)
                    {
                        this.LoginUI.Go_iOSLoginPanel.SetActive(true);
                        this.LoginUI.Btn_LoginByAnySDK.SetActive(true);
                        this.LoginUI.Btn_QQLogin.SetActive(false);
                        this.LoginUI.Btn_WeChatLogin.SetActive(false);
                        this.LoginUI.Btn_AccountLogin.SetActive(false);
                        this.LoginUI.Btn_AnonymousLogin.SetActive(false);
                    }
                }
            }
            
            else if (this.loginClass.str_errorCause == "8")
            {
                // Code "8" (empty account or password) closes after 2 s. The password box is also
                // cleared, even though it may already be empty.
                if (this.loginClass.f_publicTime > 2)
                {
                    this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = true;
                    this.TipsUI.Go_TipsPanel.SetActive(false);
                    this.loginClass.isshowTip = false;
                    this.loginClass.f_publicTime = 0;
                    this.LoginUI.Input_Password.value = string.Empty;

                    if (GlobalClass.ServerInfo.str_platformID == "4")
                    {
                        PluginsSDK.PlatformLogin("BAIDU_APP_KEY_PLACEHOLDER#2");
                    }
                    else if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12")
                    {
                        GlobalClass.ServerInfo.str_360LoginID = "2";
                        PluginsSDK.PlatformLogin(GlobalClass.ServerInfo.str_360LoginID);
                        GlobalClass.ServerInfo.str_360LoginID = "1";
                    }

                    if (ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK)
                    {
                        this.LoginUI.Go_iOSLoginPanel.SetActive(true);
                        this.LoginUI.Btn_LoginByAnySDK.SetActive(true);
                        this.LoginUI.Btn_QQLogin.SetActive(false);
                        this.LoginUI.Btn_WeChatLogin.SetActive(false);
                        this.LoginUI.Btn_AccountLogin.SetActive(false);
                        this.LoginUI.Btn_AnonymousLogin.SetActive(false);
                    }
                }
            }    
            else if (this.loginClass.str_errorCause == "1")
            {
                // On platforms 4, 5 and 12, "already logged in" becomes a prompt with Sure and
                // Cancel. Clearing isshowTip stops this switch from rewriting the label on later
                // frames, and leaves the panel open until a button is pressed. Sure retries the
                // login through OnBtn_TipsSureClick.
                if (GlobalClass.ServerInfo.str_platformID == "4" || GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12")
                {
                    this.TipsUI.Label_Tips.text = "本账号已登录，\r\n是否重新登录？";
                    this.TipsUI.Btn_TipsCancel.SetActive(true);
                    this.TipsUI.Btn_TipsSure.SetActive(true);
                    this.loginClass.f_publicTime = 0f;
                    this.loginClass.isshowTip = false;
                }
                else if (this.loginClass.f_publicTime > 2.5)
                {
                    this.loginClass.f_publicTime = 0;
                    this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = true;
                    this.TipsUI.Go_TipsPanel.SetActive(false);
                    this.loginClass.isshowTip = false;
                    this.LoginUI.Input_Password.value = string.Empty;
                    if (ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK)
                    {
                        this.LoginUI.Go_iOSLoginPanel.SetActive(true);
                        this.LoginUI.Btn_LoginByAnySDK.SetActive(true);
                        this.LoginUI.Btn_QQLogin.SetActive(false);
                        this.LoginUI.Btn_WeChatLogin.SetActive(false);
                        this.LoginUI.Btn_AccountLogin.SetActive(false);
                        this.LoginUI.Btn_AnonymousLogin.SetActive(false);
                    }                 
                }
            }
            //登录指令错误
            else if (this.loginClass.str_errorCause == "2" || this.loginClass.str_errorCause == "3" || this.loginClass.str_errorCause == "4" || this.loginClass.str_errorCause == "9" || this.loginClass.str_errorCause == "20")
            {
                if (this.loginClass.f_publicTime > 2.5)
                {
                    this.loginClass.f_publicTime = 0;
                    this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = true;
                    this.TipsUI.Go_TipsPanel.SetActive(false);
                    this.loginClass.isshowTip = false;
                    this.LoginUI.Input_Password.value = string.Empty;

                    if (GlobalClass.ServerInfo.str_platformID == "4")
                    {
                        PluginsSDK.PlatformLogin("BAIDU_APP_KEY_PLACEHOLDER#2");
                    }
                    else if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12")
                    {
                        GlobalClass.ServerInfo.str_360LoginID = "2";
                        PluginsSDK.PlatformLogin(GlobalClass.ServerInfo.str_360LoginID);
                        GlobalClass.ServerInfo.str_360LoginID = "1";
                    }
                    if (ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK)
                    {
                        this.LoginUI.Go_iOSLoginPanel.SetActive(true);
                        this.LoginUI.Btn_LoginByAnySDK.SetActive(true);
                        this.LoginUI.Btn_QQLogin.SetActive(false);
                        this.LoginUI.Btn_WeChatLogin.SetActive(false);
                        this.LoginUI.Btn_AccountLogin.SetActive(false);
                        this.LoginUI.Btn_AnonymousLogin.SetActive(false);
                    }                   
                }
            }
            //账号或昵称为空，或者密码为空
            else if (this.loginClass.str_errorCause == "10" || this.loginClass.str_errorCause == "11" || this.loginClass.str_errorCause == "12" || this.loginClass.str_errorCause == "13" || this.loginClass.str_errorCause == "15" || this.loginClass.str_errorCause == "18")
            {
                if (this.loginClass.f_publicTime > 2)
                {
                    this.loginClass.f_publicTime = 0;
                    this.TipsUI.Go_TipsPanel.SetActive(false);
                    this.loginClass.isshowTip = false;
                }
            }
            //注册指令
            else if (this.loginClass.str_errorCause == "14")
            {
                // Code "14" carries a message from registration or guest login and closes after 3
                // s. Only a message exactly equal to "注册成功！" goes on to log in with the newly
                // registered account.
                if (this.loginClass.f_publicTime > 3)
                {
                    this.loginClass.f_publicTime = 0;
                    this.TipsUI.Go_TipsPanel.SetActive(false);
                    this.loginClass.isshowTip = false;
                    //调用登录指令登陆游戏
                    if (this.TipsUI.Label_Tips.text == "注册成功！")
                    {
                        //关闭注册面板
                        this.OnBtn_CloseRegisterClick(this.gameObject);

                        // The register panel's account and confirm-password values are copied into
                        // the login form. Remember is switched on, so OnBtn_LoginClick saves them
                        // to PlayerPrefs before sending the login.
                        this.LoginUI.Input_Account.value = this.RegisterUI.Input_Account.value;
                        this.LoginUI.Input_Password.value = this.RegisterUI.Input_ConfirmPassword.value;
                        GlobalClass.LoginClass.isrememberAccount = true;
                        this.LoginUI.Toggle_Account.value = true;
                        OnBtn_LoginClick(this.gameObject);
                    }
                }
            }
            else
            {
                //TIP消失
                if (this.loginClass.f_publicTime > 3)
                {
                    this.loginClass.f_publicTime = 0;
                    this.TipsUI.Go_TipsPanel.SetActive(false);
                    this.loginClass.isshowTip = false;
                }
            }
        }
        
        // Enter starts a login only when no tip is pending, the update panel is hidden and the
        // tips panel is hidden. This keeps a key press from sending a second login while one is in
        // progress.
        if (!this.loginClass.isshowTip && !this.UpdateUI.Go_UpdatePanel.activeSelf && !this.TipsUI.Go_TipsPanel.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                OnBtn_LoginClick(this.gameObject);
            }
        }
    }
    //平台数据设置
    public void Platform()
    {
        GlobalClass.ServerInfo.str_Domain = "http://" + ServerClass.str_WebName + "/";
        GlobalClass.ServerInfo.str_AnonymousLoginURL = GlobalClass.ServerInfo.str_Domain + "AnonymousLogin.aspx";
    }

    //读取键位表的信息，如果没有则给Input提示，如果有则给Input设置
    public void SaveAccountInfo__InitScene()
    {
        //取出本地存储的账号铭文
        if (PlayerPrefs.GetString("account") != string.Empty)
        {
            GlobalClass.LoginClass.isrememberAccount = true;
            this.LoginUI.Toggle_Account.value = true;
            this.LoginUI.Input_Account.value = PlayerPrefs.GetString("account");
            // The saved password is the plain text that OnBtn_LoginClick stored, so it can be put
            // back into the input and hashed again on the next login.
            this.LoginUI.Input_Password.value = PlayerPrefs.GetString("password");
            GlobalClass.UserInfo.str_UserPassword = PlayerPrefs.GetString("password");
            GlobalClass.UserInfo.str_UserAccount = PlayerPrefs.GetString("account");
        }
        else
        {
            GlobalClass.LoginClass.isrememberAccount = false;
            this.LoginUI.Toggle_Account.value = false;
            this.LoginUI.Input_Account.value = string.Empty;
            this.LoginUI.Input_Password.value = string.Empty;
            GlobalClass.UserInfo.str_UserAccount = string.Empty;
            GlobalClass.UserInfo.str_UserPassword = string.Empty;
        }
    }

    /// <summary>
    /// Hashes the password with MD5 over Encoding.Default bytes and returns the 16 digest bytes as
    /// 32 lowercase hex characters. Encoding.Default depends on the platform, so non-ASCII input
    /// can give different bytes, and therefore a different hash, on different systems. A null
    /// argument makes GetBytes throw.
    /// </summary>
    public string Encrypt(string strPwd)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] bytes = Encoding.Default.GetBytes(strPwd);
        byte[] array = md5.ComputeHash(bytes);
        md5.Clear();

        string newPwd = string.Empty;
        for (var i = 0; i < array.Length; i++)
        {
            // ToString("x") drops leading zeros, and PadLeft puts them back. For example, 0x0A
            // becomes "a" and then "0a", while 0xFF stays "ff", so each byte always adds exactly
            // two characters.
            newPwd += array[i].ToString("x").PadLeft(2, '0');
        }
        return newPwd;
    }

    /// <summary>
    /// Platforms 5, 7 and 12 hand quitting over to the plugin. Every other platform reports the
    /// level as failed and then quits the application.
    /// </summary>
    void OnBtn_CloseLoginClick(GameObject go)
    {
        if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "7" || GlobalClass.ServerInfo.str_platformID == "12")
        {
            PluginsSDK.QUIT_3ND();
        }
        else
        {
            debug.Log("disconnect");
            //游戏结束时调用一次
            PluginsSDK.FailLevel("Login_Phone");
            Application.Quit();
        }
    }

    //360退出游戏回调
    public void QIHOO_360QUIT()
    {
        Debug.Log("disconnect");
        //游戏结束时调用一次
        PluginsSDK.FailLevel("Login_Phone");
        Application.Quit();
    }

    /// <summary>
    /// Opens registration. The login button, register button and remember toggle are disabled, and
    /// the login inputs are hidden so they do not show through the register panel.
    /// OnBtn_CloseRegisterClick undoes all of this.
    /// </summary>
    void OnBtn_RegisterClick(GameObject go)
    {
        this.RegisterUI.Go_RegisterPanel.SetActive(true);
        this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = false;
        this.LoginUI.Btn_Register.GetComponent<UIButton>().isEnabled = false;
        this.LoginUI.Toggle_Account.gameObject.GetComponent<UIButton>().isEnabled = false;
        this.LoginUI.Input_Account.gameObject.SetActive(false);
        this.LoginUI.Input_Password.gameObject.SetActive(false);
        //进入注册面板时重置编辑框
        OnBtn_ResetClick(this.gameObject);
    }

    /// <summary>
    /// Brings the iOS login panel back over the account form that OnBtn_AccountLoginClick exposed.
    /// </summary>
    void OnBtn_CloseLoginPanelClick(GameObject _go)
    {
        this.LoginUI.Go_iOSLoginPanel.SetActive(true);
        Debug.Log("关闭返回ios登录面板");
    }
    
    /// <summary>
    /// Shared entry point for every login request: the button, Enter, the Sure prompt, the
    /// registration follow-up, the first-status fallback and the connection-success reply. Empty
    /// inputs post tip "8". Otherwise the saved credentials in PlayerPrefs are written or cleared
    /// according to remember, and LoginGame sends the hashed password.
    /// </summary>
    public void OnBtn_LoginClick(GameObject go)
    {
        if (this.LoginUI.Input_Account.value == string.Empty || this.LoginUI.Input_Password.value == string.Empty)
        {
            this.loginClass.str_errorCause = "8";
            this.loginClass.f_publicTime = 0;
            this.loginClass.isshowTip = true;
        }
        else
        {
            GlobalClass.UserInfo.str_lastUserAccount = this.LoginUI.Input_Account.value;
            //记住密码
            if (GlobalClass.LoginClass.isrememberAccount)
            {
                PlayerPrefs.SetString("account", GlobalClass.UserInfo.str_lastUserAccount);
                // PlayerPrefs holds the plain password so that SaveAccountInfo__InitScene can
                // refill the box on the next scene load.
                PlayerPrefs.SetString("password", this.LoginUI.Input_Password.value);
            }
            else
            {
                PlayerPrefs.SetString("account", string.Empty);
                PlayerPrefs.SetString("password", string.Empty);
            }
            LoginGame(this.LoginUI.Input_Account.value, Encrypt(this.LoginUI.Input_Password.value), GlobalClass.ServerInfo.str_platformID);
        }
    }
    /// <summary>
    /// Hiding the iOS panel reveals the account form. If the account should not be cleared and an
    /// account is already known, login starts at once without a second tap.
    /// </summary>
    private void OnBtn_AccountLoginClick(GameObject _go)
    {
        this.LoginUI.Go_iOSLoginPanel.SetActive(false);
        if (GlobalClass.LoginClass.isclearEdit == false && GlobalClass.UserInfo.str_UserAccount != string.Empty)
        {
            OnBtn_LoginClick(this.gameObject);
        }
    }
    /// <summary>
    /// Opens the guest confirmation panel and switches str_platformID to the guest ID for BSFB or
    /// LHDB iOS builds. Other builds keep their current ID. getAnonymousData applies the same
    /// mapping again when the reply arrives.
    /// </summary>
    void OnBtn_AnonymousLoginClick(GameObject _go)
    {
        this.LoginUI.Go_AnonymousTipsPanel.SetActive(true);
        switch (ServerClass.serverClass.platformLoginID) 
        {
            case ServerClass.PlatformLoginID.Platform_BSFB_iOS:
                {
                    GlobalClass.ServerInfo.str_platformID = "6";
                }
                break;
            case ServerClass.PlatformLoginID.Platform_LHDB_iOS:
                {
                    GlobalClass.ServerInfo.str_platformID = "15";
                }break;
        }
    }

    void OnBtn_QQLoginClick(GameObject go)
    {
        PluginsSDK.PlatformLogin("QQ");
    }

    void OnBtn_WeChatLoginClick(GameObject go)
    {
        PluginsSDK.PlatformLogin("WeChat");
    }

    //AnySDK微信登录
    void OnBtn_LoginByAnySDKClick(GameObject go)
    {
        MyAnySDK.AnySDK_login();        
    }

    private void OnBtn_AnonymousCancelClick(GameObject _go)
    {
        this.LoginUI.Go_AnonymousTipsPanel.SetActive(false);
    }
    /// <summary>
    /// Shows a "loading" tip with no buttons and asks the plugin for the device UUID. The answer is
    /// expected through GetiOSUUIDCallback. CloseTips hides the tip after 8 s if it is still
    /// showing "loading".
    /// </summary>
    private void OnBtn_AnonymousSureClick(GameObject _go)
    {
        this.LoginUI.Go_AnonymousTipsPanel.SetActive(false);
        this.TipsUI.Go_TipsPanel.SetActive(true);
        this.TipsUI.Btn_TipsCancel.SetActive(false);
        this.TipsUI.Btn_TipsSure.SetActive(false);
        this.TipsUI.Label_Tips.text = "正在加载中...";
        PluginsSDK.SendMsgGetiOSUUID();
        StartCoroutine("CloseTips");
    }

    /// <summary>
    /// Waits 8 s, then acts according to the label. A "loading" label becomes a failure notice and
    /// is hidden 2 s later. A "logging in to server" or "reconnecting" label shows a failure,
    /// switches to "reconnecting", disconnects, and starts a new run. This repeats every 9 s or so
    /// until other code changes the label, as the "10009" reply does.
    /// </summary>
    IEnumerator CloseTips()
    {
        yield return new WaitForSeconds(8);
        if (this.TipsUI.Label_Tips.text == "正在加载中...")
        {
            this.TipsUI.Label_Tips.text = "加载失败...";
            yield return new WaitForSeconds(2);
            this.TipsUI.Go_TipsPanel.SetActive(false);
        }
        if (this.TipsUI.Label_Tips.text == "正在登录服务器..." || this.TipsUI.Label_Tips.text == "正在重新连接...")
        {
            this.TipsUI.Label_Tips.text = "登录失败...";
            yield return new WaitForSeconds(1);
            this.TipsUI.Label_Tips.text = "正在重新连接...";
            // This run only disconnects. It does not open a new socket itself.
            ServerClass.messagedistribute.Disconnect();
            StartCoroutine("CloseTips");
        }
    }



    /// <summary>
    /// Public so that it can be called by name with the UUID string. It passes the UUID on to the
    /// guest web login.
    /// </summary>
    public void GetiOSUUIDCallback(string uuid)
    {
        Debug.Log("iOS回调UUID_____"+uuid);
        StartCoroutine(getAnonymousData(uuid));
    }

    /// <summary>
    /// Posts the MD5 of the UUID and the platform ID to the guest login page. A reply such as
    /// "0|guest01" logs in as "guest01" with the same UUID hash as password. A reply whose first
    /// field is not "0" posts tip "14" with the second field as its message. An error reply, or one
    /// with no "|", changes nothing, and the CloseTips watchdog then reports the failure.
    /// </summary>
    IEnumerator getAnonymousData(string uuid)
    {
        debug.Log("发送游客登录信息_____"+uuid);
        WWWForm form = new WWWForm();
        form.AddField("machinesign", Encrypt(uuid));
        form.AddField("PlatformID", GlobalClass.ServerInfo.str_platformID);

        WWW getData = new WWW(GlobalClass.ServerInfo.str_AnonymousLoginURL, form);
        yield return getData;
        debug.Log("接收游客登录信息___" + getData.text);

        debug.Log("getData.text" + getData.text);
        if (getData.error == null && getData.text != null && (getData.text.Contains("|") == true))
        {
            // RemoveEmptyEntries drops empty fields, so "0||guest01" also gives ["0","guest01"].
            // The account is always read from the second non-empty field.
            string[] _strArray = getData.text.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (_strArray[0] == "0")
            {
                switch (ServerClass.serverClass.platformLoginID)
                {
                    case ServerClass.PlatformLoginID.Platform_BSFB_iOS:
                        {
                            GlobalClass.ServerInfo.str_platformID = "6";
                        }
                        break;
                    case ServerClass.PlatformLoginID.Platform_LHDB_iOS:
                        {
                            GlobalClass.ServerInfo.str_platformID = "15";
                        }
                        break;
                }
                LoginUI.Input_Account.value = _strArray[1];
                // The guest password is the UUID hash sent as machinesign, so the same device logs
                // in with the same credentials each time.
                LoginGame(LoginUI.Input_Account.value, Encrypt(uuid), GlobalClass.ServerInfo.str_platformID);
            }
            else
            {
                this.loginClass.str_errorCause = "14";
                this.loginClass.str_register_ReturnMessage = _strArray[1];
                this.loginClass.isshowTip = true;
            }
        }
    }

    /// <summary>
    /// Flips the static remember flag and sets the toggle to match. The flag is what
    /// OnBtn_LoginClick and OnLogin check when deciding whether to write PlayerPrefs.
    /// </summary>
    void OnToggle_AccountClcick(GameObject go)
    {
        if (GlobalClass.LoginClass.isrememberAccount == true)
        {
            GlobalClass.LoginClass.isrememberAccount = false;
            LoginUI.Toggle_Account.value = false;
        }
        else
        {
            GlobalClass.LoginClass.isrememberAccount = true;
            LoginUI.Toggle_Account.value = true;
        }
    }

    /// <summary>
    /// The key and value arrays are paired by index: account, password (already hashed by every
    /// caller), MAC, platform ID and device ID. They are sent as message "90", the same ID that
    /// OnExtensionResponse handles for the login reply. It then disables the login button and posts
    /// code "5", so Update shows "logging in" and turns it into a timeout after 8 s with no reply.
    /// </summary>
    public void LoginGame(string str_UserAccount, string str_UserPassword, string str_ptID)
    {
        //发送账号和密码
        string[] str_SendKeyList = new string[5];
        string[] str_Send = new string[5];
        str_SendKeyList[0] = "account";
        str_SendKeyList[1] = "password";
        str_SendKeyList[2] = "mac";
        str_SendKeyList[3] = "ptid";
        str_SendKeyList[4] = "deviceID";

        str_Send[0] = str_UserAccount;
        str_Send[1] = str_UserPassword;
        str_Send[2] = ComClass.GetMac();
        str_Send[3] = str_ptID;
        str_Send[4] = SystemInfo.deviceUniqueIdentifier;
        debug.Log("deviceID__" + SystemInfo.deviceUniqueIdentifier);

        JsonEvent.getInstance().SendJsonMsg(str_SendKeyList, str_Send, "90");
        LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = false;
        this.TipsUI.Btn_TipsSure.SetActive(false);
        this.TipsUI.Btn_TipsCancel.SetActive(false);
        loginClass.isshowTip = true;
        loginClass.str_errorCause = "5";
        loginClass.f_publicTime = 0f;
        //保存当前账号，当用户登录错误时，不更新此账号
        GlobalClass.UserInfo.str_lastUserAccount = str_UserAccount;
    }

    /// <summary>
    /// Prepares for a login without sending anything. It stores the account and the hashed password
    /// in the globals, updates PlayerPrefs according to remember, and posts code "5". If anything
    /// throws, for example hashing a null password, it posts code "16" instead, which Update turns
    /// into a reconnect after 4 s.
    /// </summary>
    void OnLogin()
    {
        GlobalClass.UserInfo.str_UserAccount = this.LoginUI.Input_Account.value;
        try
        {
            //MD5加密
            GlobalClass.UserInfo.str_UserPassword = Encrypt(this.LoginUI.Input_Password.value);
            GlobalClass.UserInfo.str_lastUserAccount = this.LoginUI.Input_Account.value;
            //记住密码
            if (GlobalClass.LoginClass.isrememberAccount)
            {
                PlayerPrefs.SetString("account", GlobalClass.UserInfo.str_lastUserAccount);
                PlayerPrefs.SetString("password", this.LoginUI.Input_Password.value);
            }
            else
            {
                PlayerPrefs.SetString("account", string.Empty);
                PlayerPrefs.SetString("password", string.Empty);
            }

            this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = false;
            loginClass.isshowTip = true;
            loginClass.str_errorCause = "5";
            loginClass.f_publicTime = 0f;
        }
        catch (Exception e)
        {
            Debug.Log("Connect error: " + e.ToString());
            this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = false;
            loginClass.isshowTip = true;
            loginClass.str_errorCause = "16";
            loginClass.f_publicTime = 0f;
        }
    }

    /// <summary>
    /// Posts a connection failure. Update shows it for 4 s, then re-enables login, checks network
    /// status again, disconnects and flags a reconnect.
    /// </summary>
    public void ConnectError()
    {
        loginClass.isshowTip = true;
        loginClass.str_errorCause = "16";
        loginClass.f_publicTime = 0f;
    }   

    /// <summary>
    /// Clears the four registration inputs. It is also called whenever the register panel is
    /// opened, so no earlier entry remains.
    /// </summary>
    void OnBtn_ResetClick(GameObject go)
    {
        this.RegisterUI.Input_Account.value = null;
        this.RegisterUI.Input_Nickname.value = null;
        this.RegisterUI.Input_LoginPassword.value = null;
        this.RegisterUI.Input_ConfirmPassword.value = null;
    }

    /// <summary>
    /// Validates the form in a fixed order and returns at the first failure, so only one message
    /// shows. For example, an empty account and an empty nickname post only "10". The passwords are
    /// compared exactly. Once every check passes, the request is sent with the confirm password,
    /// which by then equals the login password, and the reply goes to RegBallCall.
    /// </summary>
    void OnBtn_RegisterCompleteClick(GameObject go)
    {
        // Zeroing the timer first means any code posted below reopens the tips panel on the next
        // frame.
        loginClass.f_publicTime = 0f;
        if (this.RegisterUI.Input_Account.value == string.Empty)
        {
            loginClass.isshowTip = true;
            loginClass.str_errorCause = "10";
            return;
        }
        if (this.RegisterUI.Input_Nickname.value == string.Empty)
        {
            loginClass.isshowTip = true;
            loginClass.str_errorCause = "11";
            return;
        }
        if (this.RegisterUI.Input_LoginPassword.value == string.Empty)
        {
            loginClass.isshowTip = true;
            loginClass.str_errorCause = "12";
            return;
        }
        if (this.RegisterUI.Input_LoginPassword.value != this.RegisterUI.Input_ConfirmPassword.value)
        {
            loginClass.isshowTip = true;
            loginClass.str_errorCause = "13";
            return;
        }
        if (this.RegisterUI.Toggle_PrivacyPolicy.value != true)
        {
            loginClass.isshowTip = true;
            loginClass.str_errorCause = "15";
            return;
        }
        
        this.TipsUI.Go_TipsPanel.SetActive(true);

        this.TipsUI.Label_Tips.text = "正在加载中...";
        // Started by name while the label reads "正在加载中...", the exact text that CloseRegisterTips
        // checks 10 s later.
        StartCoroutine("CloseRegisterTips");
        debug.Log(this.RegisterUI.Input_Account.value + "|__" + this.RegisterUI.Input_Nickname.value + "___" + GlobalClass.ServerInfo.str_platformID);
        SendMsgForWebService.ProMobileReg(this.RegisterUI.Input_Account.value, this.RegisterUI.Input_ConfirmPassword.value, this.RegisterUI.Input_Nickname.value, GlobalClass.ServerInfo.str_platformID, GlobalClass.ServerInfo.int_AgencyId,RegBallCall);
    }

    /// <summary>
    /// If no reply has changed the label within 10 s, it shows a registration failure for 2 s and
    /// then hides the tip. A reply that arrived in time has already replaced the label through code
    /// "14".
    /// </summary>
    IEnumerator CloseRegisterTips()
    {
        yield return new WaitForSeconds(10);
        if (this.TipsUI.Label_Tips.text == "正在加载中...")
        {
            this.TipsUI.Label_Tips.text = "对不起，注册失败";
            yield return new WaitForSeconds(2);
            this.TipsUI.Go_TipsPanel.SetActive(false);
        }
}

    //注册回调
    private void RegBallCall(string str)
    {
        debug.Log("STR__" + str);

        if (str != null && (str.Contains("|") == true))
        {
            string[] _strArray = str.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            loginClass.str_errorCause = "14";
            loginClass.str_register_ReturnMessage = _strArray[1];
            loginClass.isshowTip = true;
        }
    }

    /// <summary>
    /// Reverses OnBtn_RegisterClick: the panel is hidden, the login controls are re-enabled and the
    /// login inputs are shown again.
    /// </summary>
    void OnBtn_CloseRegisterClick(GameObject go)
    {
        this.RegisterUI.Go_RegisterPanel.SetActive(false);
        this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = true;
        this.LoginUI.Btn_Register.GetComponent<UIButton>().isEnabled = true;
        this.LoginUI.Toggle_Account.gameObject.GetComponent<UIButton>().isEnabled = true;
        this.LoginUI.Input_Account.gameObject.SetActive(true);
        this.LoginUI.Input_Password.gameObject.SetActive(true);
    }

    /// <summary>
    /// While the policy panel is open, the register panel's close, submit and reset buttons are
    /// disabled, so the form cannot change underneath it.
    /// </summary>
    void OnBtn_PrivacyPolicyClick(GameObject go)
    {
        this.RegisterUI.Go_PrivacyPolicyPanel.SetActive(true);
        this.RegisterUI.Btn_CloseRegister.GetComponent<UIButton>().isEnabled = false;
        this.RegisterUI.Btn_RegisterComplete.GetComponent<UIButton>().isEnabled = false;
        this.RegisterUI.Btn_Reset.GetComponent<UIButton>().isEnabled = false;
    }

    void OnBtn_ClosePrivacyPolicyClick(GameObject go)
    {
        this.RegisterUI.Go_PrivacyPolicyPanel.SetActive(false);
        this.RegisterUI.Btn_CloseRegister.GetComponent<UIButton>().isEnabled = true;
        this.RegisterUI.Btn_RegisterComplete.GetComponent<UIButton>().isEnabled = true;
        this.RegisterUI.Btn_Reset.GetComponent<UIButton>().isEnabled = true;
    }

    void OnBtn_UpdateClick(GameObject go)
    {
        Debug.Log("更新按钮");
        this.UpdateUI.Go_UpdatePanel.SetActive(false);
    }

    /// <summary>
    /// Used by the "already logged in" prompt and the "10002" notice. It re-enables login, hides
    /// the panel and its buttons, and retries the login with the current inputs.
    /// </summary>
    void OnBtn_TipsSureClick(GameObject go)
    {
        this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = true;
        this.TipsUI.Go_TipsPanel.SetActive(false);
        this.TipsUI.Btn_TipsCancel.SetActive(false);
        this.TipsUI.Btn_TipsSure.SetActive(false);
        OnBtn_LoginClick(this.gameObject);
    }

    /// <summary>
    /// Same cleanup as Sure, without retrying the login.
    /// </summary>
    void OnBtn_TipsCancelClick(GameObject go)
    {
        this.LoginUI.Btn_Login.GetComponent<UIButton>().isEnabled = true;
        this.TipsUI.Go_TipsPanel.SetActive(false);
        this.TipsUI.Btn_TipsCancel.SetActive(false);
        this.TipsUI.Btn_TipsSure.SetActive(false);
    }

    /// <summary>
    /// Decodes the payload with ComClass.ByteToString and acts only on text containing "%". Fields
    /// are split on "%" with empty entries removed, so "a%%b" gives ["a","b"] and an empty field
    /// shifts every later index. The MainID picks the handler: "90" is the login result, while the
    /// 1000x IDs cover the forced-logout notice, the port list, moving to the next port and the
    /// connection-success signal.
    /// </summary>
    public void OnExtensionResponse(AnalyseDataStruct dataObj, string type)
    {
        string str = ComClass.ByteToString(dataObj.Data);
        debug.Log("LoginOnExtensionResponse____" + str);
        if (str.Contains("%"))
        {
            string[] _strArray = str.Split(new Char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            switch (dataObj.MainID.ToString())
            {
                case "90":
                    {
                        // Field 2 is the result. "0" stores the user ID and nickname from fields 3
                        // and 4 and sets isloginSuccess for Update to act on. If field 5 is "1",
                        // the user is marked as a guest.
                        if (_strArray[2] == "0")
                        {
                            //获取该用户的ID, 游戏昵称
                            GlobalClass.UserInfo.str_UserID = _strArray[3];
                            GlobalClass.UserInfo.str_UserNickname = _strArray[4];
                            //标记登录成功
                            loginClass.isloginSuccess = true;
                            if (_strArray[5] == "1")
                            {
                                GlobalClass.UserInfo.isAnonymous = true;
                            }
                        }
                        else
                        {
                            // Server results map to tip codes: 1→"17", 2→"2", 3→"7", 4→"3", 5→"1",
                            // 6→"9", 7→"20", and any other value →"18". For example, a result of
                            // "5" posts "1", which on platforms 4, 5 and 12 becomes a re-login
                            // prompt.
                            if(_strArray[2] == "1")
                            {
                                loginClass.str_errorCause = "17";
                            }
                            else if (_strArray[2] == "2")
                            {
                                loginClass.str_errorCause = "2";
                            }
                            else if (_strArray[2] == "3")
                            {
                                loginClass.str_errorCause = "7";
                            }
                            else if (_strArray[2] == "4")
                            {
                                loginClass.str_errorCause = "3";
                            }
                            else if (_strArray[2] == "5")
                            {
                                loginClass.str_errorCause = "1";
                            }
                            else if (_strArray[2] == "6")
                            {
                                loginClass.str_errorCause = "9";
                            }
                            else if (_strArray[2] == "7")
                            {
                                loginClass.str_errorCause = "20";
                            }
                            else
                            {
                                loginClass.str_errorCause = "18";
                            }
                            loginClass.isshowTip = true;
                            loginClass.f_publicTime = 0f;
                        }
                        // Fields 6 and 7 are optional. When present, they set the newbie flag ("0"
                        // means newbie) and the binding value. They are read for failure replies
                        // as well as for successful ones.
                        if (_strArray.Length > 6)
                        {
                            //新手标志，0为新手，否则非新手
                            if (_strArray[6] == "0")
                            {
                                GlobalClass.UserInfo.isNewbie = true;
                            }
                            else
                            {
                                GlobalClass.UserInfo.isNewbie = false;
                            }
                        }

                        if(_strArray.Length > 7)
                        {
                            GlobalClass.HallClass.str_OpenBinding = _strArray[7];
                        }
                        
                        break;
                    }
                //顶号指令
                case "10002":
                    {
                        // Shows the "logged in elsewhere" notice with only the Sure button.
                        // Pressing it hides the notice and tries the login again.
                        this.TipsUI.Go_TipsPanel.SetActive(true);
                        this.TipsUI.Label_Tips.text = "本账号已在其他地方登录，如果不是本人操作，请及时修改密码。";
                        this.TipsUI.Btn_TipsSure.SetActive(true);
                        break;
                    }
                //断开与登录服务器之间的链路，改用下发的端口列表重新连接
                case "10003":
                    {
                        // Replaces the tip text, drops the current link, and reads field 2 as a
                        // comma list of ports. For example, "8001,8002" sets the counter to 0 and
                        // the port to 8001. The new port is only stored here, and connecting to it
                        // is left to other code.
                        this.TipsUI.Label_Tips.text = "当前人数较多,\n\r正在拼命为你加载...";
                        ServerClass.messagedistribute.Disconnect();
                        GlobalClass.ServerInfo.str_PortList = _strArray[2].Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.ServerInfo.int_counter = 0;
                        ServerClass.int_serverPort = int.Parse(GlobalClass.ServerInfo.str_PortList[GlobalClass.ServerInfo.int_counter]);
                        break;
                    }
                //重连指令
                case "10004":
                    {
                        ServerClass.messagedistribute.Disconnect();
                        // Moves to the next port while one remains. For example, with two ports
                        // and the counter at 1, the port stays as it is, and only the disconnect
                        // takes effect.
                        if (GlobalClass.ServerInfo.int_counter < GlobalClass.ServerInfo.str_PortList.Length - 1)
                        {
                            GlobalClass.ServerInfo.int_counter++;
                            ServerClass.int_serverPort = int.Parse(GlobalClass.ServerInfo.str_PortList[GlobalClass.ServerInfo.int_counter]);
                        }
                        break;
                    }
                //连接成功指令，与心跳同时发出
                case "10009":
                    {
                        // Hiding the panel and changing the label ends the CloseTips retry loop,
                        // because its text comparison no longer matches. The heartbeat is sent
                        // straight away.
                        this.TipsUI.Go_TipsPanel.SetActive(false);
                        this.TipsUI.Label_Tips.text = "加载中...";
                        GlobalPanel.globalpanel.HeatBeatMSG();
                        //如果clearEdit == false 说明不自动清空账号和密码
                        if (GlobalClass.LoginClass.isclearEdit == false && GlobalClass.UserInfo.str_UserAccount != string.Empty && GlobalClass.ServerInfo.str_platformID != "4" && GlobalClass.ServerInfo.str_platformID != "7" && GlobalClass.ServerInfo.str_platformID != "5" && this.LoginUI.Go_iOSLoginPanel.activeSelf == false)
                        {
                            OnBtn_LoginClick(this.gameObject);
                        }
                        if (GlobalClass.ServerInfo.str_platformID == "4" || GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12")
                        {
                            //成功回调，执行登录
                            if (GlobalClass.ServerInfo.str_platformID == "4")
                            {
                                PluginsSDK.PlatformLogin("BAIDU_APP_KEY_PLACEHOLDER#1");
                                debug.Log("####____百度登录");
                            }
                            else if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12")
                            {
                                PluginsSDK.PlatformLogin(GlobalClass.ServerInfo.str_360LoginID);
                                
                                //删除上线提示
                                GlobalClass.UserInfo.Go_WebAddictionBy360 = (GameObject)Resources.Load("WebPrefabs360/WebAddictionBy360");
                                if (GlobalClass.UserInfo.Go_WebAddictionBy360Clone != null)
                                {
                                    Destroy(GlobalClass.UserInfo.Go_WebAddictionBy360Clone);
                                }
                            }
                        }
                        else if (GlobalClass.ServerInfo.str_platformID == "7")
                        {
                            // Hashes the current tick count with Md5HashTo16, so each connection
                            // produces a new value. The same value is stored globally and passed
                            // to the plugin login.
                            GlobalClass.HeGameLoginHash = EncryptClass.md5EncryptClass.Md5HashTo16(DateTime.Now.Ticks.ToString());
                            PluginsSDK.PlatformLogin(GlobalClass.HeGameLoginHash);
                            this.LoginUI.Go_iOSLoginPanel.SetActive(true);
                            this.LoginUI.Btn_AccountLogin.SetActive(false);
                            this.LoginUI.Btn_AnonymousLogin.SetActive(false);

                            Debug.Log("####____和游戏登录");
                            GlobalPanel.isLoginHeGame = true;
                        }

                        if (ServerClass.serverClass.platformLoginID == ServerClass.PlatformLoginID.Platform_AnySDK)
                        {
                            debug.Log("My ChannelId == " + GlobalClass.UserInfo.str_AnySDKChannelID);
                            // The AnySDK channel "160002" gets the full account form with the
                            // account and guest buttons. Every other channel shows only the SDK
                            // login button.
                            if (GlobalClass.UserInfo.str_AnySDKChannelID == "160002")
                            {
                                this.LoginUI.Go_iOSLoginPanel.SetActive(false);
                                this.LoginUI.Toggle_Account.gameObject.SetActive(true);
                                this.LoginUI.Btn_Login.SetActive(true);
                                this.LoginUI.Btn_Register.SetActive(true);
                                this.LoginUI.Input_Account.gameObject.SetActive(true);
                                this.LoginUI.Input_Password.gameObject.SetActive(true);
                                this.LoginUI.Btn_AccountLogin.SetActive(true);
                                this.LoginUI.Btn_AnonymousLogin.SetActive(true);
                            }
                            else
                            {
                                this.LoginUI.Go_iOSLoginPanel.SetActive(true);
                                this.LoginUI.Btn_QQLogin.SetActive(false);
                                this.LoginUI.Btn_WeChatLogin.SetActive(false);
                                this.LoginUI.Btn_LoginByAnySDK.SetActive(true);
                                this.LoginUI.Toggle_Account.gameObject.SetActive(false);
                                this.LoginUI.Btn_Login.SetActive(false);
                                this.LoginUI.Btn_Register.SetActive(false);
                                this.LoginUI.Input_Account.gameObject.SetActive(false);
                                this.LoginUI.Input_Password.gameObject.SetActive(false);
                                this.LoginUI.Btn_AccountLogin.SetActive(false);
                                this.LoginUI.Btn_AnonymousLogin.SetActive(false);
                            }
                        }                        
                        break;
                    }
            }
        }
    }
}
