/*
 * Drives the phone lobby scene: it binds UI objects and click handlers, requests account, sign-in,
 * VIP, shop, activity and bulletin data from the server, and switches to the game scenes. Requests
 * go out through JsonEvent.SendJsonMsg with a message ID. OnExtensionResponse splits each
 * '%'-separated reply, stores the fields in GlobalClass statics and raises flags on hallClass,
 * gameClass or GlobalPanel. Update polls those flags every frame, applies the UI change or scene
 * load, and clears each flag so it acts once. The ShowTip coroutine shows the shared tips panel
 * for the code in hallClass.str_errorCause and closes it on a timer chosen per code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Awake must run before Start: it finds the panels while they are still active and wires the click
/// handlers, and Start then sends the initial requests.
/// </summary>
public class HallPanelController_Phone : MonoBehaviour {

//#region hallUI
	public UIElement_Phone.HallElement HallUI;
	public UIElement_Phone.HelpElement HelpUI;
	public UIElement_Phone.TaskElement TaskUI;
	/// <summary>
	/// Static, so every instance and any other class reading it share one tips panel;
	/// HallScene_InitUI fills it on each Awake.
	/// </summary>
	public static UIElement_Phone.TipsElement TipsUI;
	public UIElement_Phone.SettingElement SettingUI;

	public GlobalClass.HallClass hallClass;
	public GlobalClass.GameClass gameClass;
	public UIElement_Phone.AnonymousElement AnonymousUI;
	/// <summary>
	/// Set in Awake to the instance that woke last, giving other classes a static handle to this
	/// controller.
	/// </summary>
	public static HallPanelController_Phone hallpanelcontroller;
	/// <summary>
	/// Activity ID from the last successful 177 reply; ShowTip reads it when a cause 40 or 45 tip
	/// closes, to disable that activity's receive button.
	/// </summary>
	private string str_177ActivityID;
	/// <summary>
	/// Red packet amount from field 5 of a 177 reply, shown in the cause 45 tip text.
	/// </summary>
	private string str_177ActivityRedPacket;
	/// <summary>
	/// Hall background whose UITexture colour is dimmed to 0.2 grey while the activity panel is
	/// open and set back to white when it closes.
	/// </summary>
	private GameObject Go_Bg_Hall;
	public List<string> BulletinLabel = new List<string>();
	/// <summary>
	/// Bulletin text keyed by bulletin ID, filled by 179 replies and read by ShowBulletinInfoText.
	/// This map and the two below are static, so they outlive the scene; Start clears all three on
	/// each hall entry.
	/// </summary>
	public static Dictionary<string, string> LabelBulletinDictionary = new Dictionary<string, string>();
	/// <summary>
	/// Instantiated activity rows keyed by activity ID; CreatActivity keeps the first row for a
	/// repeated ID.
	/// </summary>
	public static Dictionary<string, GameObject> GoActivityDictionary = new Dictionary<string, GameObject>();
	/// <summary>
	/// Each bulletin's button object keyed by bulletin ID; the bulletin's description label is
	/// found through the button's parent.
	/// </summary>
	public static Dictionary<string, GameObject> GoBulletinDictionary = new Dictionary<string, GameObject>();

	/// <summary>
	/// Popup panels that HallScene_InitUI hides together once all their children have been found.
	/// </summary>
	private List<GameObject> PanelList = new List<GameObject>();

	//经验值UI
	private float f_LevelExp;
	/// <summary>
	/// f_LevelExp is the target bar fraction within the current level, and f_LevelExpStep is one
	/// tenth of it, added on each ChangeLevelExp tick.
	/// </summary>
	private float f_LevelExpStep;
	/// <summary>
	/// One cached 0.05 second wait, reused by every ChangeLevelExp tick instead of allocating a new
	/// one each time.
	/// </summary>
	private WaitForSeconds wait = new WaitForSeconds(0.05f);
	//#endregion

	void Awake(){
		// Order matters here: UI references are looked up before the handlers are attached,
		// because Hall_AddButtonEnvent passes those objects to UIEventListener.Get, and Go_Bg_Hall
		// needs Go_HallPanel from the lookup.
		hallpanelcontroller = this;
		HallScene_InitUI();
		Hall_AddButtonEnvent();
		Go_Bg_Hall = HallUI.Go_HallPanel.transform.Find("Bg_Hall").gameObject;
	}

//#region start函数内容
	void Start(){
		// In maintenance mode the tips panel opens with a fixed login-restriction message, but the
		// rest of Start still runs.
		if(GlobalClass.ServerInfo.isMaintain){
			TipsUI.Go_TipsPanel.SetActive(true);
			TipsUI.Label_Tips.text = "电脑端已限制登录！\n\r请联系客服或使用手机端登录！";
		}

		PluginsSDK.StartLevel("Hall_Phone");
		HallUI.Label_UserAccount.text = GlobalClass.UserInfo.str_UserNickname;

		// Per-entry state is reset here because these values sit in statics or shared objects that
		// keep them when the hall is entered again. A leftover true in ischange or isloadStone
		// would make Update leave the hall on its first frame.
		GlobalClass.UserInfo.str_Hall_totalScore = "0";
		GlobalClass.SearchClass.str_dragonOption = new string[5];
		//总有一些奇怪的变量要初始化一下，不然第二次进游戏不刷新
		hallClass.ischange = false;
		hallClass.isshowTip = false;
		hallClass.isloadStone = false;	
		GlobalClass.GameClass.isquitAtOnce = false;
		GlobalClass.PayInfo.isPay = false;
		gameClass.isLoudSpeaker = false;
		// Clearing the static maps keeps rows from an earlier visit from being looked up, and
		// keeps CreatBulletin's Dictionary.Add from hitting IDs that are already present.
		LabelBulletinDictionary.Clear();
		GoActivityDictionary.Clear();
		GoBulletinDictionary.Clear();
		// Loads the saved music and sound choices into the two toggles; isPlay_Music_Sound then
		// pushes those values to the audio.
		SoundVolumeEvent.GetSoundVolume();
		SoundVolumeEvent.SetVolume(SettingUI.Toggle_Music, SettingUI.Toggle_Sound);
		isPlay_Music_Sound();
		// Starts the tip loop. Because isshowTip was just cleared, its first pass ends at once
		// unless isshowTip is set again before that frame passes.
		StartCoroutine("ShowTip");
		isinitHall();
	}

	/// <summary>
	/// Sends the initial data requests. Their replies arrive through OnExtensionResponse, which
	/// sets the flags that Update acts on.
	/// </summary>
	public void isinitHall(){
		HallUI.Label_UserID.text = GlobalClass.UserInfo.str_UserID;
		
		if(GlobalClass.ServerInfo.isOpen360Web_Addiction){
			// On platforms 5 and 12 the online-time query 162 is sent once, because clearing
			// isOpen360Web_Addiction stops a later call from sending it again.
			if(GlobalClass.ServerInfo.str_platformID == "5" || 
				GlobalClass.ServerInfo.str_platformID == "12"){
				GlobalClass.ServerInfo.isOpen360Web_Addiction = false;
				JsonEvent.SendJsonMsg("162");
			}
		}
		
		JsonEvent.SendJsonMsg("113");
		JsonEvent.SendJsonMsg("128");
		
		// Message 174 is requested only on the first sign-in pass. Its handler opens the binding
		// panel only while isOpenSignInPanel is still true, and Sign_Vip_Info clears that flag
		// after 0.5 seconds, so a later reply updates the data without the popup.
		if(GlobalClass.HallClass.isOpenSignInPanel){
			JsonEvent.SendJsonMsg("174");
		}	
		
		JsonEvent.SendJsonMsg("125");
		JsonEvent.SendJsonMsg("126");
		JsonEvent.SendJsonMsg("158");
		
		// These flags are cleared after the requests are sent, so a flag left by an earlier reply
		// that Update has not yet consumed is dropped here.
		hallClass.issetCurrentTotalScore = false;
		hallClass.isUpdate_SystemSignInInfo = false;
		hallClass.isUpdate_MySignInInfo = false;
		hallClass.isUpdate_MyLevelExp = false;
		
		StartCoroutine("Sign_Vip_Info");
		
		if(GlobalClass.ServerInfo.str_platformID == "7"){
			SettingUI.Btn_LogOut.SetActive(false);
		}
		
		//进大厅检测是否开放绑定
		if(GlobalClass.HallClass.str_OpenBinding == "0"){
			// A str_OpenBinding value other than "0" or "1" leaves the button as it is; the 174
			// reply handler later normalises the value.
			HallUI.Btn_Binding.gameObject.SetActive(false);
		}
		else if(GlobalClass.HallClass.str_OpenBinding == "1"){
			HallUI.Btn_Binding.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// After 0.1 s this plays the hall intro animation and raises two child renderers to render
	/// queue 3200. Because it writes to sharedMaterial, every object using those materials is
	/// affected. After 2 more seconds it opens the activity panel with its scale animation and
	/// clears isOpenSignInPanel.
	/// </summary>
	IEnumerator ScaleShow(){	
		yield return new WaitForSeconds(0.1f);
		HallUI.Go_HallPanel.GetComponent<Animation>().Play("NewYearAnim");		
		HallUI.Go_HallPanel.transform.Find("Win_Count").GetComponent<Renderer>().sharedMaterial.renderQueue = 3200;
		HallUI.Go_HallPanel.transform.Find("Win_Count2").GetComponent<Renderer>().sharedMaterial.renderQueue = 3200;		
		yield return new WaitForSeconds(2f);
		OnBtn_Activity_BulletinClick(gameObject);
		TaskUI.Go_Activity_Bulletin_Panel.GetComponent<Animation>().Play("ScaleShow");
		GlobalClass.HallClass.isOpenSignInPanel = false;
	}
	
	/// <summary>
	/// Started by isinitHall. After 0.5 s it requests VIP rows (160), activities (176) and
	/// bulletins (178). On the first sign-in pass it also requests the shop list (150) and item
	/// counts (151). One second later it shows the arena counter if str_ArenaCount, filled from a
	/// 174 reply, is neither "0" nor empty.
	/// </summary>
	IEnumerator Sign_Vip_Info(){	
		yield return new WaitForSeconds(0.5f);
		JsonEvent.SendJsonMsg("160");
		JsonEvent.SendJsonMsg("176");
		JsonEvent.SendJsonMsg("178");
		
		if(GlobalClass.HallClass.isOpenSignInPanel){			
			JsonEvent.SendJsonMsg("150");
			JsonEvent.SendJsonMsg("151");
			
			GlobalClass.HallClass.isOpenSignInPanel = false;
			//首登签到优先级比匿名玩家优先级低
			if(GlobalClass.UserInfo.isAnonymous){
				GlobalClass.UserInfo.isAnonymous = false;
				GlobalPanel.isCreatAnonymousPanel = true;
			}
		}
		
		yield return new WaitForSeconds(1f);
		
		if(GlobalClass.HallClass.str_ArenaCount != "0" && GlobalClass.HallClass.str_ArenaCount != string.Empty){
			HallUI.Go_ArenaCount.SetActive(true);
			HallUI.Go_ArenaCount.transform.Find("Label").GetComponent<UILabel>().text = GlobalClass.HallClass.str_ArenaCount;
		}
	}
	
	//360检测在线时间
	void OnLineTime(){
		// Runs when a 162 reply has set isCloneWebAddiction360. It calls the PluginsSDK check
		// every time but instantiates the prefab only once, at this object's position, because the
		// clone reference is kept in GlobalClass.
		PluginsSDK.QIHOO_360Web_Addiction();
		Debug.Log("查询360用户在线时间");
		
		if(GlobalClass.UserInfo.Go_WebAddictionBy360Clone == null){	
			GlobalClass.UserInfo.Go_WebAddictionBy360Clone = (GameObject)Instantiate(GlobalClass.UserInfo.Go_WebAddictionBy360,transform.position,transform.rotation);
		}
	}

	//创建签到信息
	void CreateSignInInfo(){
		// Fills the seven prize slots from the 125 reply, so that reply must carry at least seven
		// entries. Type "1" is a points prize: slot 0, for example, gets sprite "store_jinbi01"
		// with the price as its label. Type "2" uses the price field to pick the item, "1" for lb
		// and "2" for sq, and shows the amount as the count. Any other type leaves the slot
		// unchanged.
		for(int i = 0; i < TaskUI.Sprite_Prize.Length; i++){
			if(GlobalClass.UserInfo.str_Hall_SignIn_PrizeType[i] == "1"){
				TaskUI.Sprite_Prize[i].spriteName = "store_jinbi0" + (i+1);
				TaskUI.Label_PrizeAccount[i].text = "点数" + GlobalClass.UserInfo.str_Hall_SignIn_PrizePrices[i];
			}
			else if(GlobalClass.UserInfo.str_Hall_SignIn_PrizeType[i] == "2"){
				if(GlobalClass.UserInfo.str_Hall_SignIn_PrizePrices[i] == "1"){
					TaskUI.Sprite_Prize[i].spriteName = "lb";
				TaskUI.Label_PrizeAccount[i].text = "喇叭 X " + GlobalClass.UserInfo.str_Hall_SignIn_PrizeAmount[i];				
			}
			else if(GlobalClass.UserInfo.str_Hall_SignIn_PrizePrices[i] == "2"){
				TaskUI.Sprite_Prize[i].spriteName = "sq";
				TaskUI.Label_PrizeAccount[i].text = "手气 X " + GlobalClass.UserInfo.str_Hall_SignIn_PrizeAmount[i];	
				}
			}
		}
	}

	//道具数量
	public void UpdatePropsAmount(){
		// Copies the first two item counts from the 151 reply into the shop labels by position,
		// not by item ID. With fewer than two entries, the labels keep their old text.
		if(GlobalClass.GameClass.str_PropsAmount.Length > 1){
			PropsPanel.PropsUI.Label_LoudSpeakerAmount.text = GlobalClass.GameClass.str_PropsAmount[0];
			PropsPanel.PropsUI.Label_LuckyAmount.text = GlobalClass.GameClass.str_PropsAmount[1];
		}
	}
	
	/// <summary>
	/// Moves the level bar toward f_LevelExp. Every 0.05 s it adds f_LevelExpStep and restarts
	/// itself while the value is at or below the target. From an empty bar with target 0.25 and
	/// step 0.025 this takes about ten ticks, and because the test comes before the add, the last
	/// tick can leave the bar one step past the target.
	/// </summary>
	IEnumerator ChangeLevelExp(){
		yield return wait;
		if(HallUI.Pro_LevelExp.value <= f_LevelExp){
			HallUI.Pro_LevelExp.value = HallUI.Pro_LevelExp.value + f_LevelExpStep;
			StartCoroutine("ChangeLevelExp");
		}
	}
//#endregion start函数内容

//#region Update函数内容
	void Update () {
		// Each block below consumes a flag set elsewhere, mostly by OnExtensionResponse, and
		// clears it so the action runs once. An iOS pay error opens the tips panel with its OK
		// button and sets isPayError, which makes OnBtn_TipsSureClick only close the panel.
		if(GlobalPanel.isPayiOS){
			GlobalPanel.isPayiOS = false;
			TipsUI.Go_TipsPanel.SetActive(true);
			TipsUI.Label_Tips.text = GlobalPanel.str_PayiOSError;
			TipsUI.Btn_TipsSure.SetActive(true);
			GlobalPanel.isPayError = true;
		}
		
		if(GlobalPanel.isQuit){
			GlobalPanel.isQuit = false;
		}
		
		if(GlobalClass.UserInfo.isCloneWebAddiction360){
			GlobalClass.UserInfo.isCloneWebAddiction360 = false;			
			OnLineTime();
		}
		
		//显示活动公告内容
		if(GlobalClass.TaskClass.isCreatActivity){
			debug.Log("活动公告内容活动公告内容活动公告内容");
			// Activity rows are built only after a 176 reply; the hall's activity button stays
			// hidden until then.
			HallUI.Btn_Activity_Bulletin.SetActive(true);
			CreatActivity();
			GlobalClass.TaskClass.isCreatActivity = false;
		}
		
		// Set by a 179 reply; writes that bulletin's stored text into its row.
		if(GlobalClass.TaskClass.isShowBulletinInfo){
			GlobalClass.TaskClass.isShowBulletinInfo = false;
			ShowBulletinInfoText(GlobalClass.TaskClass.str_InputBulletinID);
		}

		//表示在CP充了钱
		if(GlobalPanel.isOpenPayShowError){
			GlobalPanel.isOpenPayShowError = false;
			hallClass.str_errorCause = "35";
			hallClass.f_publicTime = 0;
			hallClass.isshowTip = true;
			StartCoroutine("ShowTip");
		}

		// Set after each 151 reply.
		if(gameClass.isUpdatePropsAmount){
			gameClass.isUpdatePropsAmount = false;
			UpdatePropsAmount();
		}
		
		// Set by a 152 purchase reply after it has stored the result cause (23, 24, 25 or 36).
		// Resetting the timer makes the tip start over.
		if(gameClass.isShowPropsTips){
			gameClass.isShowPropsTips = false;
			hallClass.isshowTip = true;
			hallClass.f_publicTime = 0;
			StartCoroutine("ShowTip");
		}
		
		// Platform pay result codes are mapped to hall tip causes. Success is cause "30"
		// and every unknown code falls back to the failure tip "32".
		if(GlobalPanel.isShowPayTip){
			if(GlobalClass.PayInfo.str_Pay_errorCause == "9000" ||
				GlobalClass.PayInfo.str_Pay_errorCause == "1001"){	
				//用数据统计方法统计充值金额。
				PluginsSDK.Pay(GlobalClass.PayInfo.double_PayMoney,GlobalClass.PayInfo.double_PayScore);
				hallClass.str_errorCause = "30";
			}
			else if(GlobalClass.PayInfo.str_Pay_errorCause == "8000" ||
				GlobalClass.PayInfo.str_Pay_errorCause == "1004"){
				hallClass.str_errorCause = "31";
			}
			else if(GlobalClass.PayInfo.str_Pay_errorCause == "4000" ||
				GlobalClass.PayInfo.str_Pay_errorCause == "1002"){
				hallClass.str_errorCause = "32";
			}
			else if(GlobalClass.PayInfo.str_Pay_errorCause == "6001" ||
				GlobalClass.PayInfo.str_Pay_errorCause == "1003"){
				hallClass.str_errorCause = "33";
			}
			else if(GlobalClass.PayInfo.str_Pay_errorCause == "6002"){
				hallClass.str_errorCause = "34";
			}
			else{
				hallClass.str_errorCause = "32";
			}
			debug.Log("GlobalClass.PayInfo.str_Pay_errorCause:" + GlobalClass.PayInfo.str_Pay_errorCause +
				"____str_errorCause:" + hallClass.str_errorCause);
			GlobalPanel.isShowPayTip = false;
			// Resetting f_publicTime to 0 is what makes ShowTip write the new text on its next
			// pass.
			hallClass.f_publicTime = 0;
			hallClass.isshowTip = true;
			StartCoroutine("ShowTip");
		}

		// Lets a reply handler ask for a tip. The handler sets the cause and isshowTip first, and
		// Update starts ShowTip here.
		if(hallClass.isShowTipPanel){
			StartCoroutine("ShowTip");
			hallClass.isShowTipPanel = false;
		}
		//用户经验值
		if(hallClass.isUpdate_MyLevelExp){
			if(GlobalClass.UserInfo.str_MyUserExp != null ||
				GlobalClass.UserInfo.str_NextLevelExp != null){
				// Progress fraction within the current level: (exp - last) / (next - last). For
				// example, exp 150, last 100, next 300 gives 0.25. f_LevelExpStep then steps the bar
				// by 0.025 per tick.
				f_LevelExp = (float.Parse(GlobalClass.UserInfo.str_MyUserExp) - float.Parse(GlobalClass.UserInfo.str_LastLevelExp)) / 
						(float.Parse(GlobalClass.UserInfo.str_NextLevelExp) - float.Parse(GlobalClass.UserInfo.str_LastLevelExp));
				f_LevelExpStep = f_LevelExp / 10f;
				HallUI.Label_UserLevel.text = GlobalClass.UserInfo.str_UserLevel;
				
				// Because the flag is cleared inside the check, ChangeLevelExp is started once per
				// 128 reply.
				hallClass.isUpdate_MyLevelExp = false;
				StartCoroutine("ChangeLevelExp");
			}
		}	
		
		if(hallClass.isShowVIPLogo){
			hallClass.isShowVIPLogo = false;
			// This only switches the VIP badge on; a status of "0" from a 158 reply does not hide
			// it here.
			HallUI.Pro_LevelExp.transform.Find("Sprite_VIP").gameObject.SetActive(true);
		}
		
		if(hallClass.issetCurrentTotalScore){
			HallUI.Label_UserScore.text = GlobalClass.UserInfo.str_Hall_totalScore;
			//同时刷新商城
			PropsPanel.PropsUI.Label_Props_TotalScore.text = GlobalClass.UserInfo.str_Hall_totalScore;
			hallClass.issetCurrentTotalScore = false;
		}

		if(hallClass.isUpdate_SystemSignInInfo){
			// Set by a 125 reply.
			CreateSignInInfo();
			hallClass.isUpdate_SystemSignInInfo = false;
		}
		if(hallClass.isUpdate_MySignInInfo){
			if(GlobalClass.UserInfo.str_Hall_SignInDays != null 
				&& GlobalClass.UserInfo.str_Hall_SignInDays != string.Empty){
				// Marks the first str_Hall_SignInDays slots as done. For example, days "3" ticks
				// slots 0 to 2, and if today is not yet claimed, slot 3 then gets the highlight
				// background below.
				for(int i = 0; i < int.Parse(GlobalClass.UserInfo.str_Hall_SignInDays); i++){
						TaskUI.Sprite_SignIn_Bg[i].spriteName = "Task_qiandaokuan01";
						TaskUI.Go_Tick[i].SetActive(true);
				}
			}
			TaskUI.Label_SignInInfo.text = "尊敬的 [FFFF00]" + GlobalClass.UserInfo.str_UserNickname + "[-] ,您已连续登录 [FFFF00]" 
				+ GlobalClass.UserInfo.str_Hall_SignInDays + "[-] 天！" ;
			if(GlobalClass.UserInfo.str_Hall_isSignIn == "0"){
				if(GlobalClass.HallClass.isOpenSignInPanel &&
					GlobalClass.UserInfo.str_MyUserExp != null && 
					GlobalClass.UserInfo.str_MyUserExp != "0" &&
					GlobalClass.UserInfo.str_Hall_isSignIn != "1"){
				}
				if (GlobalClass.UserInfo.str_Hall_SignInDays != "0"){//判断是否签到
					TaskUI.Sprite_SignIn_Bg[int.Parse(GlobalClass.UserInfo.str_Hall_SignInDays)].spriteName = "Task_qiandaokuan02";					
				}
				// The receive button stays enabled until a 126 reply reports "1". Clicking it
				// sends 122, whose reply sets cause 13 or 14.
				TaskUI.Btn_ReceiveHall.GetComponent<UIButton>().isEnabled = true;
			}
			else if(GlobalClass.UserInfo.str_Hall_isSignIn == "1"){
				TaskUI.Btn_ReceiveHall.GetComponent<UIButton>().isEnabled = false;
			}
			hallClass.isUpdate_MySignInInfo = false;
		}

		if(hallClass.ischange){
			// int_planeID comes from the 100 or 101 reply: 1 loads the game scene and 2 the search
			// scene, both asynchronously. Any other value loads nothing, but FinishLevel still
			// runs and the flag is cleared.
			switch(hallClass.int_planeID){
			case 1:
				Application.LoadLevelAsync("Game_Phone");break;
			case 2:
				Application.LoadLevelAsync("Search_Phone");break;
			}
			PluginsSDK.FinishLevel("Hall_Phone");
			hallClass.ischange = false;
		}
		
		if(hallClass.isloadStone){
			// The stone and five scenes load synchronously, after a 301 or 201 reply with result
			// "0".
			Application.LoadLevel("Stone_Phone");
			PluginsSDK.FinishLevel("Hall_Phone");
			hallClass.isloadStone = false;
		}
		
		if(hallClass.isloadFive){
			Application.LoadLevel("Five_Phone");
			PluginsSDK.FinishLevel("Hall_Phone");
			hallClass.isloadFive = false;
		}
	}

	//#endregion Update函数内容

#region 与UI有关的内容
	/// <summary>
	/// 界面初始化
	/// </summary>
	void HallScene_InitUI(){
		// GameObject.Find returns only active objects, so every panel looked up here must be
		// active in the scene when Awake runs. They are hidden only at the end, after all their
		// children have been found.
		HallUI.Go_HallPanel = GameObject.Find("HallPanel");
		
		TipsUI.Go_TipsPanel = GameObject.Find("TipsPanel");
		TaskUI.Go_SignInPanel = GameObject.Find("SignInPanel");
		TaskUI.Go_VIPPanel = GameObject.Find("VIPPanel");
		TaskUI.Go_Activity_Bulletin_Panel = GameObject.Find("Activity_Bulletin_Panel");
		SettingUI.Go_SettingPanel = GameObject.Find("SettingPanel");
		
		// BindingPanel.BindingUI.Go_BindingPanel must already be set when this runs, since it is
		// added here and hidden with the other panels.
		PanelList.Add(TipsUI.Go_TipsPanel);
		PanelList.Add(TaskUI.Go_SignInPanel);
		PanelList.Add(SettingUI.Go_SettingPanel);
		PanelList.Add(TaskUI.Go_VIPPanel);
		PanelList.Add(TaskUI.Go_Activity_Bulletin_Panel);
		PanelList.Add(BindingPanel.BindingUI.Go_BindingPanel);

		HallUI.Btn_Start = HallUI.Go_HallPanel.transform.Find("Btn_Start").gameObject;
		HallUI.Btn_FeedBackHall = HallUI.Go_HallPanel.transform.Find("Btn_FeedBackHall").gameObject;
		HallUI.Btn_Setting = HallUI.Go_HallPanel.transform.Find("Btn_SettingHall").gameObject;
		HallUI.Btn_Stone = HallUI.Go_HallPanel.transform.Find("Btn_Stone").gameObject;
		HallUI.Btn_Signin = HallUI.Go_HallPanel.transform.Find("Btn_Signin").gameObject;
		HallUI.Btn_VIPHall = HallUI.Go_HallPanel.transform.Find("Btn_VIPHall").gameObject;
		HallUI.Btn_Binding = HallUI.Go_HallPanel.transform.Find("Btn_Binding").gameObject;
		HallUI.Go_Sprite_Binding = HallUI.Btn_Binding.transform.Find("Go_Sprite_Binding").gameObject;
		// These start hidden: the binding badge, the activity button until a 176 reply arrives,
		// and the arena counter until Sign_Vip_Info shows it.
		HallUI.Go_Sprite_Binding.SetActive(false);
		HallUI.Btn_Five = HallUI.Go_HallPanel.transform.Find("Btn_Five").gameObject;
		HallUI.Btn_Activity_Bulletin = HallUI.Go_HallPanel.transform.Find("Btn_Activity_Bulletin").gameObject;
		HallUI.Btn_Activity_Bulletin.SetActive(false);		
		HallUI.Btn_Mall = HallUI.Go_HallPanel.transform.Find("Btn_Mall").gameObject;
		HallUI.Label_UserAccount = HallUI.Go_HallPanel.transform.Find("Label_UserAccount").GetComponent<UILabel>();
		HallUI.Label_UserScore = HallUI.Go_HallPanel.transform.Find("Label_UserScore").GetComponent<UILabel>();
		HallUI.Label_UserLevel = HallUI.Go_HallPanel.transform.Find("Label_UserLevel").GetComponent<UILabel>();
		HallUI.Label_UserID = HallUI.Go_HallPanel.transform.Find("Label_UserID").GetComponent<UILabel>();
		HallUI.Pro_LevelExp = HallUI.Go_HallPanel.transform.Find("Pro_LevelExp").GetComponent<UISlider>();
		HallUI.Go_ArenaCount = HallUI.Go_HallPanel.transform.Find("Go_ArenaCount").gameObject;
		HallUI.Go_ArenaCount.SetActive(false);

		SettingUI.Toggle_Music = SettingUI.Go_SettingPanel.transform.Find("Toggle/Toggle_Music").GetComponent<UIToggle>();
		SettingUI.Toggle_Sound = SettingUI.Go_SettingPanel.transform.Find("Toggle/Toggle_Sound").GetComponent<UIToggle>();
		SettingUI.Btn_CloseSetting = SettingUI.Go_SettingPanel.transform.Find("Btn_CloseSetting").gameObject;
		SettingUI.Btn_LogOut = SettingUI.Go_SettingPanel.transform.Find("Btn_LogOut").gameObject;

		TipsUI.Label_Tips = TipsUI.Go_TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
		TipsUI.Btn_TipsSure = TipsUI.Go_TipsPanel.transform.Find("Btn_TipsSure").gameObject;

		TaskUI.Btn_CloseSignIn = TaskUI.Go_SignInPanel.transform.Find("Btn_CloseSignIn").gameObject;
		TaskUI.Btn_ReceiveHall = TaskUI.Go_SignInPanel.transform.Find("Btn_Receive").gameObject;
		TaskUI.Label_SignInInfo = TaskUI.Go_SignInPanel.transform.Find("Label_SignInInfo").GetComponent<UILabel>();
		// Seven sign-in days. Each group has children named Sprite0 to Sprite6 (Label0 to Label6
		// for the prize labels), and CreateSignInInfo and the sign-in block in Update index these
		// arrays from 0.
		TaskUI.Sprite_Prize = new UISprite[7];
		TaskUI.Sprite_SignIn_Bg = new UISprite[7];
		TaskUI.Label_PrizeAccount = new UILabel[7];
		TaskUI.Go_Tick = new GameObject[7];
		for(int i = 0; i < TaskUI.Sprite_Prize.Length; i++){
			TaskUI.Sprite_Prize[i] = TaskUI.Go_SignInPanel.transform.Find("Sprite_Prize/Sprite" + i).GetComponent<UISprite>();
			TaskUI.Sprite_SignIn_Bg[i] = TaskUI.Go_SignInPanel.transform.Find("Sprite_SignIn_Bg/Sprite" + i).GetComponent<UISprite>();
			TaskUI.Label_PrizeAccount[i] = TaskUI.Go_SignInPanel.transform.Find("Label_PrizeAccount/Label" + i).GetComponent<UILabel>();
			TaskUI.Go_Tick[i] = TaskUI.Go_SignInPanel.transform.Find("Tick/Sprite" + i).gameObject;
			TaskUI.Go_Tick[i].SetActive(false);
		}
		
		TaskUI.Btn_CloseVIP = TaskUI.Go_VIPPanel.transform.Find("Btn_CloseVIP").gameObject;
		TaskUI.Btn_BecomeVIP = TaskUI.Go_VIPPanel.transform.Find("Btn_BecomeVIP").gameObject;		
		TaskUI.Btn_NotToBeVIP = TaskUI.Go_VIPPanel.transform.Find("Btn_NotToBeVIP").gameObject;
		TaskUI.Btn_RenewVIP = TaskUI.Go_VIPPanel.transform.Find("Btn_RenewVIP").gameObject;
		TaskUI.Btn_VIPWeek = TaskUI.Go_VIPPanel.transform.Find("Btn_VIPWeek").gameObject;
		TaskUI.Btn_VIPMonth = TaskUI.Go_VIPPanel.transform.Find("Btn_VIPMonth").gameObject;
		TaskUI.Btn_VIPQuarter = TaskUI.Go_VIPPanel.transform.Find("Btn_VIPQuarter").gameObject;
		TaskUI.Btn_VIPYear = TaskUI.Go_VIPPanel.transform.Find("Btn_VIPYear").gameObject;
		TaskUI.Label_VIPWeek = TaskUI.Btn_VIPWeek.transform.Find("Label").GetComponent<UILabel>();
		TaskUI.Label_VIPMonth = TaskUI.Btn_VIPMonth.transform.Find("Label").GetComponent<UILabel>();
		TaskUI.Label_VIPQuarter = TaskUI.Btn_VIPQuarter.transform.Find("Label").GetComponent<UILabel>();
		TaskUI.Label_VIPYear = TaskUI.Btn_VIPYear.transform.Find("Label").GetComponent<UILabel>();
		TaskUI.Label_VIPTimes = TaskUI.Go_VIPPanel.transform.Find("Label_VIPTimes").GetComponent<UILabel>();

		TaskUI.Toggle_VIPInfo = TaskUI.Go_VIPPanel.transform.Find("Toggle_VIPInfo").GetComponent<UIToggle>();
		TaskUI.Toggle_VIPPrivilege = TaskUI.Go_VIPPanel.transform.Find("Toggle_VIPPrivilege").GetComponent<UIToggle>();
		TaskUI.Label_VIPPrivilege = TaskUI.Go_VIPPanel.transform.Find("Label_VIPPrivilege").GetComponent<UILabel>();
		
		TaskUI.Btn_CloseActivityPanel = TaskUI.Go_Activity_Bulletin_Panel.transform.Find("Btn_CloseActivityPanel").gameObject;
		TaskUI.Go_Hongbao = TaskUI.Go_Activity_Bulletin_Panel.transform.Find("Go_Hongbao").gameObject;
		TaskUI.Go_Hongbao.SetActive(false);
		// Activity rows go under ActivityPanel/Grid and bulletin rows under the hall's
		// BulletinPanel/Table. The two Info objects are the templates cloned for each row.
		TaskUI.Go_ActivityPanel = TaskUI.Go_Activity_Bulletin_Panel.transform.Find("ActivityPanel/Grid").gameObject;
		TaskUI.Go_Activity_Info = TaskUI.Go_Activity_Bulletin_Panel.transform.Find("Go_Activity_Info").gameObject;
		TaskUI.Go_BulletinPanel = HallUI.Go_HallPanel.transform.Find("Bulletin Log/BulletinPanel/Table").gameObject;
		TaskUI.Go_Bulletin_Info = HallUI.Go_HallPanel.transform.Find("Bulletin Log/Go_Bulletin_Info").gameObject;
		//界面开关初始化
		for(int i = 0;i < PanelList.Count;i++){
			PanelList[i].SetActive(false);
		}
		
		
		#region 音效控制
		// Each button's UIPlaySound is registered in the shared list so OnToggle_SoundClick can
		// mute or unmute every click sound at once. A button added to the hall needs its entry
		// here too.
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_Setting.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_Activity_Bulletin.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_Mall.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_FeedBackHall.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_Signin.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_VIPHall.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_Start.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_Stone.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_Five.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(HallUI.Btn_Binding.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TipsUI.Btn_TipsSure.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_CloseSignIn.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_ReceiveHall.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_CloseVIP.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_BecomeVIP.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_NotToBeVIP.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_RenewVIP.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_VIPWeek.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_VIPMonth.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_VIPQuarter.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_VIPYear.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Toggle_VIPInfo.gameObject.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Toggle_VIPPrivilege.gameObject.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(TaskUI.Btn_CloseActivityPanel.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(SettingUI.Toggle_Music.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(SettingUI.Toggle_Sound.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(SettingUI.Btn_CloseSetting.GetComponent<UIPlaySound>());
		GlobalPanel.SoundVolumeList.Add(SettingUI.Btn_LogOut.GetComponent<UIPlaySound>());		
		#endregion
	}
	
	/// <summary>
	/// 大厅面板事件监听
	/// </summary>
	public void Hall_AddButtonEnvent(){
		// Assigning onClick with = replaces any earlier handler on that object, so repeat calls do
		// not stack handlers. This must run after HallScene_InitUI has filled the references.
		UIEventListener.Get(HallUI.Btn_Start).onClick = OnBtn_StartClick;
		UIEventListener.Get(HallUI.Btn_FeedBackHall).onClick = OnBtn_FeedBackHallClick;
		UIEventListener.Get(HallUI.Btn_Activity_Bulletin).onClick = OnBtn_Activity_BulletinClick;
		UIEventListener.Get(HallUI.Btn_Setting).onClick = OnBtn_SettingHallClick;
		UIEventListener.Get(HallUI.Btn_Binding).onClick = OnBtn_BindingClick;
		UIEventListener.Get(HallUI.Btn_Stone).onClick = OnBtn_StoneClick;
		UIEventListener.Get(HallUI.Btn_Five).onClick = OnBtn_FiveClick;
		UIEventListener.Get(HallUI.Btn_VIPHall).onClick = OnBtn_VIPHallClick;
		UIEventListener.Get(HallUI.Btn_Mall).onClick = OnBtn_MallClick;
		UIEventListener.Get(HallUI.Btn_Signin).onClick = OnBtn_SigninClick;
		
		UIEventListener.Get(SettingUI.Toggle_Music.gameObject).onClick = OnToggle_MusicClick;
		UIEventListener.Get(SettingUI.Toggle_Sound.gameObject).onClick = OnToggle_SoundClick;
		UIEventListener.Get(SettingUI.Btn_CloseSetting.gameObject).onClick = OnBtn_CloseSettingClick;
		UIEventListener.Get(SettingUI.Btn_LogOut.gameObject).onClick = OnBtn_LogOutClick;
		
		UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;

		UIEventListener.Get(TaskUI.Btn_CloseSignIn).onClick = OnBtn_CloseSignInClick;
		UIEventListener.Get(TaskUI.Btn_ReceiveHall).onClick = OnBtn_ReceiveHallClick;
		
		UIEventListener.Get(TaskUI.Btn_CloseVIP).onClick = OnBtn_CloseVIPClick;
		UIEventListener.Get(TaskUI.Btn_BecomeVIP).onClick = OnBtn_BecomeVIPClick;
		UIEventListener.Get(TaskUI.Btn_RenewVIP).onClick = OnBtn_RenewVIPClick;
		UIEventListener.Get(TaskUI.Btn_NotToBeVIP).onClick = OnBtn_NotToBeVIPClick;
		UIEventListener.Get(TaskUI.Btn_VIPMonth).onClick = OnBtn_VIPMonthClick;
		UIEventListener.Get(TaskUI.Btn_VIPWeek).onClick = OnBtn_VIPWeekClick;
		UIEventListener.Get(TaskUI.Btn_VIPQuarter).onClick = OnBtn_VIPQuarterClick;
		UIEventListener.Get(TaskUI.Btn_VIPYear).onClick = OnBtn_VIPYearClick;
		UIEventListener.Get(TaskUI.Toggle_VIPInfo.gameObject).onClick = OnToggle_VIPInfoClick;
		UIEventListener.Get(TaskUI.Toggle_VIPPrivilege.gameObject).onClick = OnToggle_VIPPrivilegeClick;
		
		UIEventListener.Get(TaskUI.Btn_CloseActivityPanel).onClick = OnBtn_CloseActivityPanelClick;
	}
#endregion

#region 监听函数
	/// <summary>
	/// The OK button's action depends on the pending cause. A pay error only closes the panel, and
	/// pay results 30 to 34 close it too. Cause 14 closes the tip and the sign-in panel on platform
	/// 9 and opens the VIP panel elsewhere. Any other cause, such as disconnect tips 2 and 3, marks
	/// the login fields to be cleared and returns to the login scene.
	/// </summary>
	private void OnBtn_TipsSureClick(GameObject go){
		if(GlobalPanel.isPayError){
			GlobalPanel.isPayError = false;
			TipsUI.Go_TipsPanel.SetActive(false);
			return;
		}
		if(hallClass.str_errorCause == "30" ||		
		   hallClass.str_errorCause == "31" ||		
		   hallClass.str_errorCause == "32" ||		
		   hallClass.str_errorCause == "33" || 
		   hallClass.str_errorCause == "34"){
			TipsUI.Go_TipsPanel.SetActive(false);
		}
        else if (hallClass.str_errorCause == "14")
        {
            if (GlobalClass.ServerInfo.str_platformID == "9")
            {
                TipsUI.Go_TipsPanel.SetActive(false);
                TaskUI.Go_SignInPanel.SetActive(false);
            }
            else if (GlobalClass.ServerInfo.str_platformID != "9")
            {
                TipsUI.Go_TipsPanel.SetActive(false);
                OnBtn_VIPHallClick(gameObject);
            }
        }
		else{
			GlobalClass.LoginClass.isclearEdit = true;		
			PluginsSDK.FailLevel("Hall_Phone");	
			Application.LoadLevel("Login_Phone");
		}
	}

	private void OnBtn_SettingClick(GameObject go){
		SettingUI.Go_SettingPanel.SetActive(true);
	}
	
	private void OnBtn_SigninClick(GameObject go){
		TaskUI.Go_SignInPanel.SetActive(true);
	}
	
	/// <summary>
	/// Dims the hall background while the activity panel is open; OnBtn_CloseActivityPanelClick
	/// restores it.
	/// </summary>
	private void OnBtn_Activity_BulletinClick(GameObject go){
		Go_Bg_Hall.GetComponent<UITexture>().color = new Color(0.2f,0.2f,0.2f);
		TaskUI.Go_Activity_Bulletin_Panel.SetActive(true);
		TaskUI.Go_ActivityPanel.SetActive(true);//解决变白问题
	}
	
	/// <summary>
	/// Opens the shop on the score tab and runs that tab's handler so its contents refresh.
	/// </summary>
	private void OnBtn_MallClick(GameObject go){
		PropsPanel.PropsUI.Go_PropsPanel.SetActive(true);
		PropsPanel.PropsUI.Toggle_GameScore.value = true;
		PropsPanel.OnToggle_GameScoreClick(gameObject);//进商城刷新提示
		PropsPanel.PropsUI.Label_Props_NickName.text = GlobalClass.UserInfo.str_UserNickname;
	}
	
	/// <summary>
	/// Shows the loading tip (cause 4) and requests message 100; its reply sets ischange, and
	/// Update loads the game scene. If the scene has not changed within 20 seconds, ShowTip
	/// switches the tip to cause 5.
	/// </summary>
	private void OnBtn_StartClick(GameObject go){
		hallClass.isshowTip = true;
		hallClass.str_errorCause = "4";
		hallClass.f_publicTime = 0;
		StartCoroutine("ShowTip");
		JsonEvent.SendJsonMsg("100");
	}

	private void OnBtn_FeedBackHallClick(GameObject go){
		PluginsSDK.Feedback();
	}
	
	
	/// <summary>
	/// Opens help on its first page through OnToogle_IntroduceClick.
	/// </summary>
	private void OnBtn_HelpHallClick(GameObject go){
		HelpUI.Go_HelpPanel.SetActive(true);
		HelpUI.Toogle_Introduce.value = true;
		OnToogle_IntroduceClick(gameObject);
	}
	
	private void OnBtn_BindingClick(GameObject _go){
		BindingPanel.BindingUI.Go_BindingPanel.SetActive(true);
		BindingPanel.bindingPanel.UpdateInfo();
	}
	
	private void OnBtn_SettingHallClick(GameObject _go){
		SettingUI.Go_SettingPanel.SetActive(true);
	}
	
	private void OnBtn_StoneClick(GameObject go){
		JsonEvent.SendJsonMsg("301");	
	}
	
	private void OnBtn_FiveClick(GameObject _go){
		JsonEvent.SendJsonMsg("201");
	}

	private void OnBtn_ExitHallClick(GameObject go){		
		QuitPanel.QuitUI.Go_QuitPanel.SetActive(true);
	}

	/// <summary>
	/// Platforms 7 to 10 go through the weekly-only loop below. Other platforms select the quarter
	/// option first and take the month, quarter and year prices from rows 0, 1 and 2 of the 160
	/// reply. OnToggle_VIPInfoClick then decides which options are visible.
	/// </summary>
	private void OnBtn_VIPHallClick(GameObject _go){
		TaskUI.Go_VIPPanel.SetActive(true);
		
		if(GlobalClass.ServerInfo.str_platformID == "7" ||
			GlobalClass.ServerInfo.str_platformID == "8" ||
			GlobalClass.ServerInfo.str_platformID == "9" ||
			GlobalClass.ServerInfo.str_platformID == "10"){
			// On platforms 7 to 10 only the weekly offer is shown. Its label is priced from each
			// row matching the platform, and VIPChoice runs once per match.
			for(int i = 0; i < GlobalClass.TaskClass.str_VIPType.Length; i++){
				if(GlobalClass.TaskClass.str_VIPType[i] == GlobalClass.ServerInfo.str_platformID){
					OnBtn_VIPWeekClick(gameObject);
					TaskUI.Label_VIPWeek.text = "[FFFF00]" + GlobalClass.TaskClass.str_VIPPrice[i] + "[F4A460]元/周";
				}
			}
		}
		else{	//360一周以上VIP选项
			OnBtn_VIPQuarterClick(gameObject);	//360屏蔽周数选项
			TaskUI.Label_VIPMonth.text = "[FFFF00]" + GlobalClass.TaskClass.str_VIPPrice[0] + "[F4A460]元/月";
			TaskUI.Label_VIPQuarter.text = "[FFFF00]" + GlobalClass.TaskClass.str_VIPPrice[1] + "[F4A460]元/季";
			TaskUI.Label_VIPYear.text = "[FFFF00]" + GlobalClass.TaskClass.str_VIPPrice[2] + "[F4A460]元/年";
		}		

		OnToggle_VIPInfoClick(gameObject);
	}

	/// <summary>
	/// Help pages are 1-based in Label_CurrentPage, and page n shows Go_Bg_Help[n - 1] while hiding
	/// the rest. This handler jumps to page 1, and the next one jumps to page 2.
	/// </summary>
	private void OnToogle_IntroduceClick(GameObject go){
		HelpUI.Label_CurrentPage.text = "1";
		for(int i = 0; i < HelpUI.Go_Bg_Help.Length; i++){
			if(i == int.Parse(HelpUI.Label_CurrentPage.text) - 1){
				HelpUI.Go_Bg_Help[i].SetActive(true);
			}
			else{
				HelpUI.Go_Bg_Help[i].SetActive(false);
			}
		}
		ButtonColorControl();
	}

	private void OnToggle_ExplainClick(GameObject go){
		HelpUI.Label_CurrentPage.text = "2";
		for(int i = 0; i < HelpUI.Go_Bg_Help.Length; i++){
			if(i == int.Parse(HelpUI.Label_CurrentPage.text) - 1){
				HelpUI.Go_Bg_Help[i].SetActive(true);
			}
			else{
				HelpUI.Go_Bg_Help[i].SetActive(false);
			}
		}
		ButtonColorControl();
	}

	private void OnBtn_CloseHelpClick(GameObject go){
		HelpUI.Go_HelpPanel.SetActive(false);
	}

	/// <summary>
	/// Advances only while the page is 4 or less, so the label tops out at 5; on page 5 a click
	/// just redraws the same page.
	/// </summary>
	private void OnBtn_PageDownClick(GameObject go){	
		if(int.Parse(HelpUI.Label_CurrentPage.text) <= 4){
			HelpUI.Label_CurrentPage.text = (int.Parse(HelpUI.Label_CurrentPage.text) + 1).ToString();
		}		
		for(int i = 0; i < HelpUI.Go_Bg_Help.Length; i++){
			if(i == int.Parse(HelpUI.Label_CurrentPage.text) - 1){
				HelpUI.Go_Bg_Help[i].SetActive(true);
			}
			else{
				HelpUI.Go_Bg_Help[i].SetActive(false);
			}
		}
		ButtonColorControl();
	}

	/// <summary>
	/// Goes back only from page 2 or higher, so page 1 is the lowest page.
	/// </summary>
	private void OnBtn_PageUpClick(GameObject go){	
		if(int.Parse(HelpUI.Label_CurrentPage.text) >= 2){
			HelpUI.Label_CurrentPage.text = (int.Parse(HelpUI.Label_CurrentPage.text) - 1).ToString();
		}	
		for(int i = 0; i < HelpUI.Go_Bg_Help.Length; i++){
			if(i == int.Parse(HelpUI.Label_CurrentPage.text) - 1){
				HelpUI.Go_Bg_Help[i].SetActive(true);
			}
			else{
				HelpUI.Go_Bg_Help[i].SetActive(false);
			}
		}
		ButtonColorControl();
	}
	
	

	/// <summary>
	/// Disables Page Up on page 1 and Page Down when the current page equals the total in
	/// Label_Pages.
	/// </summary>
	private void ButtonColorControl(){
		if(int.Parse(HelpUI.Label_CurrentPage.text) == 1){
			HelpUI.Btn_PageUp.GetComponent<UIButton>().isEnabled = false;
		}
		else{
			HelpUI.Btn_PageUp.GetComponent<UIButton>().isEnabled = true;
		}
		if(int.Parse(HelpUI.Label_CurrentPage.text) == int.Parse(HelpUI.Label_Pages.text)){
			HelpUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = false;
		}
		else{
			HelpUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = true;
		}
	}
	
	
	private void OnBtn_CloseSignInClick(GameObject _go){
		TaskUI.Go_SignInPanel.SetActive(false);
	}
	
	/// <summary>
	/// Sends claim request 122. Its reply sets cause 13 on success, after which points and sign-in
	/// state are requested again, or cause 14 when the user is not a VIP.
	/// </summary>
	private void OnBtn_ReceiveHallClick(GameObject _go){
		JsonEvent.SendJsonMsg("122");
	}
	
	/// <summary>
	/// Shows either the days left with a renew button (status "1") or the join text (status "0");
	/// any other status keeps the previous text and buttons. Platforms 7 to 10 see only the weekly
	/// option, and all others see month, quarter and year.
	/// </summary>
	private void OnToggle_VIPInfoClick(GameObject _go){
		TaskUI.Toggle_VIPInfo.value = true;
		TaskUI.Label_VIPPrivilege.gameObject.SetActive(false);
		TaskUI.Label_VIPTimes.gameObject.SetActive(true);
		
		if(GlobalClass.TaskClass.str_VIPStatus == "1"){
			TaskUI.Label_VIPTimes.text = "[F4A460]尊敬的VIP用户：  [FFFF00]" + GlobalClass.UserInfo.str_UserNickname + 
				"[F4A460]，\n\r您的VIP还剩[FFFF00]" + GlobalClass.TaskClass.str_VIPDays + 
				"[F4A460]天到期，\n\r您可以在此基础上累加天数!";
			TaskUI.Btn_RenewVIP.SetActive(true);
			TaskUI.Btn_BecomeVIP.SetActive(false);	
		}
		else if(GlobalClass.TaskClass.str_VIPStatus == "0"){
			TaskUI.Label_VIPTimes.text = "[F4A460]马上成为VIP会员，获得\n\r每日签到特权，免费领取超值礼包!";
			TaskUI.Btn_RenewVIP.SetActive(false);
			TaskUI.Btn_BecomeVIP.SetActive(true);
		}
		
		//360屏蔽周数选项、7829、7867显示周数
		if(GlobalClass.ServerInfo.str_platformID == "7" ||
			GlobalClass.ServerInfo.str_platformID == "8" ||
			GlobalClass.ServerInfo.str_platformID == "9" ||
			GlobalClass.ServerInfo.str_platformID == "10"){
			TaskUI.Label_VIPWeek.gameObject.SetActive(true);
			TaskUI.Btn_VIPWeek.gameObject.SetActive(true);
			
			TaskUI.Label_VIPMonth.gameObject.SetActive(false);
			TaskUI.Label_VIPQuarter.gameObject.SetActive(false);
			TaskUI.Label_VIPYear.gameObject.SetActive(false);
			
			TaskUI.Btn_VIPMonth.gameObject.SetActive(false);
			TaskUI.Btn_VIPQuarter.gameObject.SetActive(false);
			TaskUI.Btn_VIPYear.gameObject.SetActive(false);
		}
		else{
			TaskUI.Label_VIPWeek.gameObject.SetActive(false);
			TaskUI.Btn_VIPWeek.gameObject.SetActive(false);
			
			TaskUI.Label_VIPMonth.gameObject.SetActive(true);
			TaskUI.Label_VIPQuarter.gameObject.SetActive(true);
			TaskUI.Label_VIPYear.gameObject.SetActive(true);
			
			TaskUI.Btn_VIPMonth.gameObject.SetActive(true);
			TaskUI.Btn_VIPQuarter.gameObject.SetActive(true);
			TaskUI.Btn_VIPYear.gameObject.SetActive(true);
		}
		
		TaskUI.Btn_NotToBeVIP.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Privilege view: shows only the privilege text and hides every purchase control.
	/// </summary>
	private void OnToggle_VIPPrivilegeClick(GameObject _go){
		TaskUI.Label_VIPPrivilege.gameObject.SetActive(true);
		TaskUI.Label_VIPTimes.gameObject.SetActive(false);
		
		TaskUI.Btn_RenewVIP.SetActive(false);
		TaskUI.Btn_BecomeVIP.SetActive(false);
		
		TaskUI.Label_VIPWeek.gameObject.SetActive(false);
		TaskUI.Label_VIPMonth.gameObject.SetActive(false);
		TaskUI.Label_VIPQuarter.gameObject.SetActive(false);
		TaskUI.Label_VIPYear.gameObject.SetActive(false);
		
		TaskUI.Btn_NotToBeVIP.gameObject.SetActive(false);
		TaskUI.Btn_VIPWeek.gameObject.SetActive(false);
		TaskUI.Btn_VIPMonth.gameObject.SetActive(false);
		TaskUI.Btn_VIPQuarter.gameObject.SetActive(false);
		TaskUI.Btn_VIPYear.gameObject.SetActive(false);
	}
	
	private void OnBtn_CloseVIPClick(GameObject _go){
		TaskUI.Go_VIPPanel.SetActive(false);
	}
	
	/// <summary>
	/// The week and quarter clicks set their own toggle before VIPChoice reads the toggles.
	/// </summary>
	private void OnBtn_VIPWeekClick(GameObject _go){
		TaskUI.Btn_VIPWeek.GetComponent<UIToggle>().value = true;
		VIPChoice();
	}
	
	private void OnBtn_VIPMonthClick(GameObject _go){
		VIPChoice();
	}
	private void OnBtn_VIPQuarterClick(GameObject _go){	
		TaskUI.Btn_VIPQuarter.GetComponent<UIToggle>().value = true;
		VIPChoice();
	}
	private void OnBtn_VIPYearClick(GameObject _go){
		VIPChoice();
	}
	///门户网和服务器提供的id下标不一致
	private void VIPChoice(){
		// Picks the product ID and price for the selected term from the 160 rows. A platform's own
		// rows are used if any row's type matches the platform ID, otherwise the rows of type "1".
		// Month takes the first row of that type, quarter the next, and year the one after.
		// Example: types "1","1","1","7" on platform "5" give index 0, so quarter picks row 1.
		int int_VIPCount = GlobalClass.TaskClass.str_VIPID_Group.Length;
		int int_VIPIndex = 0;	//VIPID下标
		string str_platform = "1";
		for(int k = 0; k < int_VIPCount; k++){
			if(GlobalClass.TaskClass.str_VIPType[k] == GlobalClass.ServerInfo.str_platformID){
				str_platform = GlobalClass.ServerInfo.str_platformID;
				break;
			}
			
		}
		for(int k = 0; k < int_VIPCount; k++){
			if(GlobalClass.TaskClass.str_VIPType[k] == str_platform){
				int_VIPIndex = k;
				break;
			}			
		}
		if(TaskUI.Btn_VIPMonth.GetComponent<UIToggle>().value){
			GlobalClass.TaskClass.str_VIPID = GlobalClass.TaskClass.str_VIPID_Group[int_VIPIndex];
			GlobalClass.TaskClass.str_VIP_Price = GlobalClass.TaskClass.str_VIPPrice[int_VIPIndex];
		}
		else if(TaskUI.Btn_VIPQuarter.GetComponent<UIToggle>().value){
			GlobalClass.TaskClass.str_VIPID = GlobalClass.TaskClass.str_VIPID_Group[int_VIPIndex + 1];
			GlobalClass.TaskClass.str_VIP_Price = GlobalClass.TaskClass.str_VIPPrice[int_VIPIndex + 1];
		}
		else if(TaskUI.Btn_VIPYear.GetComponent<UIToggle>().value){
			GlobalClass.TaskClass.str_VIPID = GlobalClass.TaskClass.str_VIPID_Group[int_VIPIndex + 2];
			GlobalClass.TaskClass.str_VIP_Price = GlobalClass.TaskClass.str_VIPPrice[int_VIPIndex + 2];
		}
		else if(TaskUI.Btn_VIPWeek.GetComponent<UIToggle>().value){
			// The week loop has no break, so on platforms 7 to 10 the last row whose type equals
			// the platform wins; types "1","1","1","7" on platform "7" pick row 3.
			for(int k = 0; k < int_VIPCount; k++){
				if(GlobalClass.ServerInfo.str_platformID == "7" ||
				   GlobalClass.ServerInfo.str_platformID == "8" ||
				   GlobalClass.ServerInfo.str_platformID == "9" ||
				   GlobalClass.ServerInfo.str_platformID == "10"){
					if(GlobalClass.TaskClass.str_VIPType[k] == GlobalClass.ServerInfo.str_platformID){
						GlobalClass.TaskClass.str_VIPID = GlobalClass.TaskClass.str_VIPID_Group[k];
						GlobalClass.TaskClass.str_VIP_Price =  GlobalClass.TaskClass.str_VIPPrice[k];
					}
				}
			}	
		}

		//str_urlVIPLevel第1和第2支付类型两端统一			
		GlobalClass.TaskClass.str_urlVIPLevel = "vip3";		//第三方支付类型a
	}

	private void OnBtn_NotToBeVIPClick(GameObject _go){
		OnBtn_CloseVIPClick(gameObject);
	}
	
	private void OnBtn_BecomeVIPClick(GameObject _go){//vip购买",AnySDK没屏蔽商品都和它上传
		// On platform 9, the purchase goes through the in-game confirm dialog with isBuyVip set.
		// All other platforms call SendPayAndroid with the product chosen by VIPChoice.
		if(GlobalClass.ServerInfo.str_platformID == "9"){	//目前72AnySDK渠道无vip，购买用服务器的商品执行
			BuyTipsPanel.Go_BuyTipsPanel.SetActive(true);
			BuyTipsPanel.Label_Tips.text = "花费" + GlobalClass.TaskClass.str_VIP_Price + "元购买一周VIP？";
			GlobalClass.GameClass.isBuyVip = true;
		}
		else{
			//ProductIdentifier,应用程序唯一标识，usename游戏id , password playerId , amount支付金额
			SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID,
				GlobalClass.UserInfo.str_lastUserAccount,
				"VIP" , 
				GlobalClass.TaskClass.str_VIP_Price);
		}		
	}

	/// <summary>
	/// Renewing uses the same purchase path as joining.
	/// </summary>
	private void OnBtn_RenewVIPClick(GameObject _go){
		OnBtn_BecomeVIPClick(gameObject);
	}

	private void OnBtn_CloseActivityPanelClick(GameObject _go){
		Go_Bg_Hall.GetComponent<UITexture>().color = new Color(1f,1f,1f);
		TaskUI.Go_Activity_Bulletin_Panel.SetActive(false);
	}
	
	/// <summary>
	/// Writes the stored text for a bulletin into the description label beside its button, turning
	/// each '#' into a line break. It does nothing until some text is stored; after that, an ID
	/// missing from either map makes the dictionary indexer throw KeyNotFoundException.
	/// </summary>
	private void ShowBulletinInfoText(string str_BulletinID){
		if(LabelBulletinDictionary.Count > 0){
			string str_BulletinInfo = LabelBulletinDictionary[str_BulletinID];
			GoBulletinDictionary[str_BulletinID].transform.parent.Find("Tween/Label_Description").GetComponent<UILabel>().text  
				= str_BulletinInfo.Replace("#","\n\r");
		}
	}
#endregion
	
	
#region 点击游戏背景图片控制音乐音效状态
	/// <summary>
	/// Re-applies the loaded toggle states to the audio. Each branch keeps the toggle's value and
	/// calls the matching click handler, which sets the volumes from it.
	/// </summary>
	private void isPlay_Music_Sound(){
		if(SettingUI.Toggle_Music.value){
			SettingUI.Toggle_Music.value = true;
			OnToggle_MusicClick(gameObject);
		}
		else if(!SettingUI.Toggle_Music.value){
			SettingUI.Toggle_Music.value = false;
			OnToggle_MusicClick(gameObject);
		}
		
		if(SettingUI.Toggle_Sound.value){
			SettingUI.Toggle_Sound.value = true;
			OnToggle_SoundClick(gameObject);
		}
		else if(!SettingUI.Toggle_Sound.value){
			SettingUI.Toggle_Sound.value = false;
			OnToggle_SoundClick(gameObject);
		}
	}
	
	//设置界面
	private void OnToggle_MusicClick(GameObject _go){
		// Music is either fully on or off: the shared music object's AudioSource volume is 1 when
		// the toggle is set and 0 otherwise.
		if(SettingUI.Toggle_Music.value){
			GlobalClass.MusicInfo.Go_Clone_lhdb.audio.volume = 1;
		}
		else if(!SettingUI.Toggle_Music.value){
			GlobalClass.MusicInfo.Go_Clone_lhdb.audio.volume = 0;
		}	
	}
	
	//设置界面
	private void OnToggle_SoundClick(GameObject _go){
		// Sets every registered UIPlaySound to volume 1 or 0, which covers only the sounds added
		// to SoundVolumeList.
		if(SettingUI.Toggle_Sound.value){
			foreach(UIPlaySound us in GlobalPanel.SoundVolumeList){
				us.volume = 1;
			}
		}
		else if(!SettingUI.Toggle_Sound.value){
			foreach(UIPlaySound us in GlobalPanel.SoundVolumeList){
				us.volume = 0;
			}
		}
	}
	
	//切换账号
	private void OnBtn_LogOutClick(GameObject _go){		
		Debug.Log("AnySDK切换功能");
		// Tries an SDK log-out first, then an account switch. Only when both return false does it
		// send 10001, disconnect, reset the server port to 10000 and return to the login scene; on
		// platforms 5 and 12 it also sets str_360LoginID to "2".
		if(!MyAnySDK.AnySDK_logout()){
			Debug.Log("无法登出");
			//两种方法都不能用只能发消息断线
			if(!MyAnySDK.AnySDK_accountSwitch()){				
				Debug.Log("无法同时无法切换");
				JsonEvent.SendJsonMsg("10001");
				ServerClass.messagedistribute.Disconnect();
				if(GlobalClass.ServerInfo.str_platformID == "5" ||
					GlobalClass.ServerInfo.str_platformID == "12"){
					GlobalClass.ServerInfo.str_360LoginID = "2";
				}
				GlobalClass.LoginClass.isclearEdit = true;
				ServerClass.int_serverPort = 10000;
				Application.LoadLevel("Login_Phone");
			}
		}
	}
	
	private void OnBtn_CloseSettingClick(GameObject go){
		debug.Log("#########" + SettingUI.Toggle_Music.value.ToString());
		debug.Log("#########" + SettingUI.Toggle_Sound.value.ToString());
		// bool.ToString stores "True" or "False", so anything that reads these keys must compare
		// against those exact strings.
		PlayerPrefs.SetString("Toggle_Music",SettingUI.Toggle_Music.value.ToString());
		PlayerPrefs.SetString("Toggle_Sound",SettingUI.Toggle_Sound.value.ToString());
		SettingUI.Go_SettingPanel.SetActive(false);
	}
#endregion
	
#region 每日任务，活动公告
	private void CreatActivity(){
		// Builds one row per activity from the 176 reply by cloning the template, then enables the
		// UIGrid so it lays the rows out.
		for(int j = 0; j < GlobalClass.TaskClass.str_ActivityInfo_Group.Length; j++){
			// Each clone starts 2 units lower per index, so row 3 sits at the template's y minus
			// 6, then takes the grid as its parent with unit scale.
			GameObject _go = (GameObject)Instantiate(TaskUI.Go_Activity_Info.gameObject,
				new Vector3(TaskUI.Go_Activity_Info.transform.localPosition.x,
					TaskUI.Go_Activity_Info.transform.localPosition.y - 2 * j,
					0),Quaternion.identity); 
			_go.transform.parent = TaskUI.Go_ActivityPanel.transform;
			_go.transform.localScale = Vector3.one;
			
			Btn_Activity_Bulletin Btn_Activity = _go.transform.Find("Btn_ReceiveActivity").GetComponent<Btn_Activity_Bulletin>();
			Btn_Activity.str_Activity_ID = GlobalClass.TaskClass.str_Activity_ID[j];	
			
			_go.transform.Find("Label_ActivityTime").GetComponent<UILabel>().text = "活动时间:[EEC591]" + 
				GlobalClass.TaskClass.str_Activity_StartTime[j] + "[-]到[EEC591]" + 
				GlobalClass.TaskClass.str_Activity_EndTime[j] + "[-]";
			_go.transform.Find("Label_ActivityInfo").GetComponent<UILabel>().text = 
				GlobalClass.TaskClass.str_Activity_Info[j];
			Btn_Activity.str_Activity_isTopID = GlobalClass.TaskClass.str_Activity_isTop[j];
			Btn_Activity.str_Activity_isReceiveID = GlobalClass.TaskClass.str_Activity_isReceive[j];
			Btn_Activity.str_Activity_HasReceiveID = GlobalClass.TaskClass.str_Activity_HasReceive[j];
			
			// Only the first row for a given activity ID is kept in the map; a closing cause 40 or
			// 45 tip disables that row's button.
			if(!GoActivityDictionary.ContainsKey(GlobalClass.TaskClass.str_Activity_ID[j])){
				GoActivityDictionary.Add(GlobalClass.TaskClass.str_Activity_ID[j],_go);
			}
			// A claimed activity ("1") shows just its title; otherwise the title is followed by
			// the progress field and a percent sign.
			if(GlobalClass.TaskClass.str_Activity_HasReceive[j] == "1"){
				_go.transform.Find("Label_ActivityTitle").GetComponent<UILabel>().text = GlobalClass.TaskClass.str_Activity_Title[j];
			}
			else{
				_go.transform.Find("Label_ActivityTitle").GetComponent<UILabel>().text = GlobalClass.TaskClass.str_Activity_Title[j] + 
					"(当前进度[FF3030]" + GlobalClass.TaskClass.str_Activity_Progress[j] +
						"%[-])";
			}
			
			_go.transform.Find("Sprite_ActivityIcon").GetComponent<UISprite>().spriteName = "Task_GG_icon0" + GlobalClass.TaskClass.str_Activity_IconID[j];
		}
		TaskUI.Go_ActivityPanel.GetComponent<UIGrid>().enabled = true;
	}
	
	private void CreatBulletin(){
		// Clones the bulletin template once per 178 entry, records the index in int_ToggleID and
		// registers the button under its ID. Dictionary.Add throws ArgumentException on a repeated
		// ID, which ends the loop early.
		for(int j = 0; j < GlobalClass.TaskClass.str_BulletinInfo_Group.Length; j++){
			GameObject _go = (GameObject)Instantiate(TaskUI.Go_Bulletin_Info.gameObject,
				TaskUI.Go_Bulletin_Info.transform.localPosition,Quaternion.identity); 
			
			Btn_Activity_Bulletin Btn_Bulletin = _go.transform.Find("Button").GetComponent<Btn_Activity_Bulletin>();
			Btn_Bulletin.str_Bulletin_ID = GlobalClass.TaskClass.str_Bulletin_ID[j];
			Btn_Bulletin.int_ToggleID = j;
			GoBulletinDictionary.Add(GlobalClass.TaskClass.str_Bulletin_ID[j],Btn_Bulletin.gameObject);
			
			UILabel Label_BulletinTitle = _go.transform.Find("Label_Title").GetComponent<UILabel>();
			Label_BulletinTitle.text = GlobalClass.TaskClass.str_Bulletin_Title[j];
			
			_go.transform.parent = TaskUI.Go_BulletinPanel.transform;
			_go.transform.localScale = Vector3.one;
			_go.transform.localPosition = Vector3.zero;
		}
		TaskUI.Go_BulletinPanel.SetActive(true);
	}
#endregion
	
#region 测试连接
	/// <summary>
	/// Shows the disconnect tip (cause 3), which keeps its OK button; pressing it returns to the
	/// login scene.
	/// </summary>
	public void TestConnection(){
		hallClass.isshowTip = true;
		hallClass.str_errorCause = "3";
		hallClass.f_publicTime = 0;
		StartCoroutine("ShowTip");
	}
#endregion

	/// <summary>
	/// Server admin text is shown as cause 7 for about six seconds, and empty text or the "player
	/// invaild" text is ignored. StopCoroutine first ends any running tip loop, so the timer
	/// restarts from the new message.
	/// </summary>
	private void OnAdminMessage(string message){
		Debug.Log("adminMessage:" + message);
		if(message != string.Empty && message != "player invaild"){
			hallClass.str_adminMessage = message;
			hallClass.str_errorCause = "7";
			hallClass.isshowTip = true;
			hallClass.f_publicTime = 0;
			StopCoroutine("ShowTip");
			StartCoroutine("ShowTip");
		}
	}
	
	/// <summary>
	/// Shows a pay error without an OK button, hides the pay panel, and closes the tip after 3
	/// seconds through CloseTips.
	/// </summary>
	public void ShowPayError(string str){
		TipsUI.Go_TipsPanel.SetActive(true);
		PayPanel.PayUI.Go_PayPanel.SetActive(false);
		TipsUI.Btn_TipsSure.SetActive(false);
		TipsUI.Label_Tips.text = str;		
		StartCoroutine("CloseTips");

	}
	
	IEnumerator CloseTips(){
		yield return new WaitForSeconds(3f);
		TipsUI.Go_TipsPanel.SetActive(false);
	}

#region 提示方法
	/// <summary>
	/// Each pass waits one frame. While isshowTip is set, it writes the tip text when f_publicTime
	/// is 0, adds the frame time, applies the close rule for the cause and starts the next pass;
	/// clearing isshowTip ends the chain on the following pass. Cause 4 is the connect wait: after
	/// more than 20 seconds it becomes cause 5 with the timer at 0, so the next pass shows the
	/// failure text, which closes after 3 more seconds.
	/// </summary>
	IEnumerator ShowTip(){
		yield return null;
		if(hallClass.isshowTip){
			if(hallClass.f_publicTime == 0){
				TipsUI.Go_TipsPanel.SetActive(true);
				// The OK button starts hidden; only the causes below that set it active wait for
				// the user.
				TipsUI.Btn_TipsSure.SetActive(false);
				string str = null;
				switch(hallClass.str_errorCause){
					case "1":
					str = "您余额不足，请充值";
					break;
					case "2":
					case "3":
					str = "您已断线，请重新登录";
					TipsUI.Btn_TipsSure.SetActive(true);				
					break;
					case "4":
					str = "正在加载中…";
					break;
					case "5":
					str = "加载失败，请重新进入!";
					break;
					case "7":
					str = hallClass.str_adminMessage;
					break;
					case "12":
					str = "请前往" + GlobalClass.ServerInfo.str_GameName + "放弃点数,\r\n清除游戏进度后再来进入!";
					break;
					case "13":
					str = "签到成功!\r\n您已获得奖励!";
					break;
					case "14":
                        if (GlobalClass.ServerInfo.str_platformID != "9")
                        {
                            str = "您不是VIP，无法领取每日奖励!\r\n是否升级成为VIP？";
                        }
                        else if (GlobalClass.ServerInfo.str_platformID == "9")
                        {
                            str = "您不是VIP，无法领取每日奖励!";
                        }		
					TipsUI.Btn_TipsSure.SetActive(true);
					break;
					case "15":
					// Cause 15 reads the required level from entry 0 of the 174 reply.
					str = "您的等级需达到  [000000]" + GlobalClass.HallClass.str_Hall_IntLevel[0] + "级[-]  才能进入石头剪刀布！";
					break;
					case "16":
					str = "五星宏辉正在维护中...\n\r无法进入！";
					break;
					case "17":
					str = "消息异常，请重新登录!";
					TipsUI.Btn_TipsSure.SetActive(true);
					break;
					case "23":
					str = "购买成功！";
					break;
					case "24":
					str = "购买失败！";
					break;
					case "25":
					str = "点数不足！";
					break;
					case "30":
					str = "订单支付成功！\r\n稍后到账！";
					TipsUI.Btn_TipsSure.SetActive(true);
					break;
					case "31":
					str = "正在处理中..";
					TipsUI.Btn_TipsSure.SetActive(true);
					break;
					case "32":
					str = "订单支付失败！";
					TipsUI.Btn_TipsSure.SetActive(true);
					break;
					case "33":
					TipsUI.Btn_TipsSure.SetActive(true);
					str = "用户中途取消！";
					break;
					case "34":
					TipsUI.Btn_TipsSure.SetActive(true);
					str = "网络连接出错！";
					break;
					case "35":
					str = "请勿重复提交订单！";
					break;
					case "36":
					str = "手气道具暂时停止开放...";
					break;
					case "40":
					str = "领取成功！";
					break;
					case "41":
					str = "活动已过期！";
					break;
					case "42":
					str = "已领取过奖励！";
					break;
					case "43":
					str = "条件不符！";
					break;
					case "45":	
					// Cause 45 shows the red packet amount from the 177 reply and starts the
					// particle effect, which the close rule stops again.
					str = "您成功抢得" + str_177ActivityRedPacket + "点数的红包！";
					TaskUI.Go_Hongbao.SetActive(true);
					TaskUI.Go_Hongbao.transform.GetComponent<ParticleEmitter>().emit = true;
					break;
					case "46":
					str = "红包已被抢空！";
					break;
					case "50":
					str = "修改成功！\r\n请重新登录...";
					break;			
					case "51":
					str = "修改失败";
					break;		
					case "52":
					str = "账号已存在";
					break;		
					case "53":
					str = "昵称已存在";
					break;		
					case "54":
					str = "用户名长度不符合要求";
					break;		
					case "55":
					str = "密码长度不符合要求";
					break;
					case "56":
					str = "昵称长度不符合要求";
					break;
					case "57":
					str = "账号/密码/昵称不能为空";
					break;
					case "58":
					str = "此账号不是游客账号！";
					break;
					case "59":
					str = "账号/密码/昵称带有特殊符号！";
					break;
					case "37":
					case "44":
					case "510":
					str = "未知错误！";
					break;
					default:
					// Unlisted causes show the code itself. A 181 reply builds "5" plus its field,
					// so "0" gives 50 and "10" gives 510, the unknown-error text.
					str = hallClass.str_errorCause;
					break;
				}
				TipsUI.Label_Tips.text = str;
			}
			hallClass.f_publicTime = hallClass.f_publicTime + Time.deltaTime;
			// Causes 1 to 3 end the loop after 3 seconds without hiding the panel, because the
			// timer is reset here before the general 3-second rule further down tests it.
			if(hallClass.str_errorCause == "1" ||
				hallClass.str_errorCause == "2"  ||
				hallClass.str_errorCause == "3" ){
				if(hallClass.f_publicTime > 3){
					hallClass.isshowTip = false;
					hallClass.f_publicTime = 0;
					StopCoroutine("ShowTip");
				}
			}
			else if(hallClass.str_errorCause == "4"){
				if(hallClass.f_publicTime > 20){//连接超时时间
					hallClass.str_errorCause = "5";
					hallClass.f_publicTime = 0;
				}
			}
			else if(hallClass.str_errorCause == "5"){
				if(hallClass.f_publicTime > 3){
					TipsUI.Go_TipsPanel.SetActive(false);
					hallClass.isshowTip = false;
					hallClass.f_publicTime = 0;
					StopCoroutine("ShowTip");
				}
			}
			else if(hallClass.str_errorCause == "7"){
				// Admin messages stay for 6 seconds. Causes 4 and 7 are excluded from the general
				// rule below, so only their own timers apply.
				if(hallClass.f_publicTime > 6){
					TipsUI.Go_TipsPanel.SetActive(false);
					hallClass.isshowTip = false;
					hallClass.f_publicTime = 0;
					StopCoroutine("ShowTip");
				}
			}
			else if(hallClass.str_errorCause == "12"||
				hallClass.str_errorCause == "37"||
				hallClass.str_errorCause == "15"||
				hallClass.str_errorCause == "16"){
				if(hallClass.f_publicTime > 2){
					TipsUI.Go_TipsPanel.SetActive(false);
					hallClass.isshowTip = false;
					hallClass.f_publicTime = 0;
					StopCoroutine("ShowTip");
				}
			}
			else if(hallClass.str_errorCause == "13" ||
				hallClass.str_errorCause == "23" ||
				hallClass.str_errorCause == "24" ||
				hallClass.str_errorCause == "25" ||
				hallClass.str_errorCause == "36" ||
				hallClass.str_errorCause == "40" ||
				hallClass.str_errorCause == "41" ||
				hallClass.str_errorCause == "42" ||
				hallClass.str_errorCause == "43" ||
				hallClass.str_errorCause == "44" ||
				hallClass.str_errorCause == "45" ||
				hallClass.str_errorCause == "46" ||
				hallClass.str_errorCause == "50" ||
				hallClass.str_errorCause == "51" ||
				hallClass.str_errorCause == "52" ||
				hallClass.str_errorCause == "53" ||
				hallClass.str_errorCause == "54" ||
				hallClass.str_errorCause == "55" ||
				hallClass.str_errorCause == "56" ||
				hallClass.str_errorCause == "57" ||
				hallClass.str_errorCause == "58"){
				if(hallClass.f_publicTime > 2){
					TipsUI.Go_TipsPanel.SetActive(false);
					hallClass.isshowTip = false;
					hallClass.f_publicTime = 0;
					// On close, a successful claim (40 or 45) disables the activity row's button
					// with the claimed sprite, provided that activity ID has a row.
					if(hallClass.str_errorCause == "40" ||
						hallClass.str_errorCause == "45"){
						//改变活动最后Btn状态					
						if(GoActivityDictionary.ContainsKey(str_177ActivityID)){					
							GameObject go = GoActivityDictionary[str_177ActivityID];
							go.transform.Find("Btn_ReceiveActivity").GetComponent<UIButton>().disabledSprite = "Task_ylq_04";
							go.transform.Find("Btn_ReceiveActivity").GetComponent<UIButton>().isEnabled = false;
						}
						if(hallClass.str_errorCause == "45"){
							//红包方法
							TaskUI.Go_Hongbao.transform.GetComponent<ParticleEmitter>().emit = false;
						}
					}
					else if(hallClass.str_errorCause == "23" ||
						hallClass.str_errorCause == "24" ||
						hallClass.str_errorCause == "25"
						){
						// A successful purchase (23) is reported to PluginsSDK.Buy, for item index
						// 1 or 2 only.
						if(hallClass.str_errorCause == "23"){
							//AnySDK支付功能现在要求都用AnySDK支付
							if(GlobalClass.GameClass.str_PropsIDindex == "1"){
								PluginsSDK.Buy("1", 
									GlobalClass.GameClass.int_Accountindex,
									GlobalClass.GameClass.double_PropsPrices);
							}	
							else if(GlobalClass.GameClass.str_PropsIDindex == "2"){
								PluginsSDK.Buy("2", 
									GlobalClass.GameClass.int_Accountindex,
									GlobalClass.GameClass.double_PropsPrices);
							}
						}
					}

				}
			}

			// Cause 14 and pay results 30 to 34 end the loop after the first pass and leave the
			// panel open for OK. A successful payment (30) also requests points and VIP status
			// again.
			if(hallClass.str_errorCause == "14"){
				hallClass.isshowTip = false;
				hallClass.f_publicTime = 0;
				StopCoroutine("ShowTip");
			}
			else if(hallClass.str_errorCause == "30" || 
				hallClass.str_errorCause == "31" ||		
				hallClass.str_errorCause == "32" ||		
				hallClass.str_errorCause == "33" || 
				hallClass.str_errorCause == "34"){
				hallClass.isshowTip = false;
				hallClass.f_publicTime = 0;
				StopCoroutine("ShowTip");
				if(hallClass.str_errorCause == "30"){
					//点数改变后更新点数
					JsonEvent.SendJsonMsg("113");
					JsonEvent.SendJsonMsg("158");
				}
			}
			else if(hallClass.str_errorCause == "35"){
				//此代码目的为了延长提示时间
				if(hallClass.f_publicTime > 3){
					TipsUI.Go_TipsPanel.SetActive(false);
					hallClass.isshowTip = false;
					hallClass.f_publicTime = 0;
					StopCoroutine("ShowTip");
				}
			}
			else if(hallClass.str_errorCause != "4" && hallClass.str_errorCause != "7"){
				if(hallClass.f_publicTime > 3){
					TipsUI.Go_TipsPanel.SetActive(false);
					hallClass.isshowTip = false;
					hallClass.f_publicTime = 0;
					StopCoroutine("ShowTip");
				}
			}
			// Re-launches itself so the check runs once per frame.
			StartCoroutine("ShowTip");
		}
	}
#endregion

#region 返回json
	/// <summary>
	/// Decodes a server reply to text and handles it only if it contains '%'. Fields are split on
	/// '%' with empty entries removed, so an empty field shifts all later indexes; the handlers
	/// read from index 2. Most cases only store data and raise flags for Update, and some send
	/// follow-up requests directly.
	/// </summary>
	public void OnExtensionResponse(AnalyseDataStruct dataObj,string type){
		string json = ComClass.ByteToString(dataObj.Data);
		#region
		if(json.Contains("%")){
			string[] _str_returnData = json.Split(new char[]{'%'},StringSplitOptions.RemoveEmptyEntries);
			switch (dataObj.MainID.ToString())
			{
			case "100":
				// The reply to 100 carries scores, the level, a comma list with at least three
				// brick values, and a save flag where "0" means not saved; Update then loads the
				// game scene.
				GlobalClass.UserInfo.str_Game_lastTotalScore = _str_returnData[2];
				GlobalClass.UserInfo.str_Game_lastTodayScore = _str_returnData[3];
				GlobalClass.GameClass.int_level = int.Parse(_str_returnData[4]);
				string[] _str_array = _str_returnData[5].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.GameClass.f_brickArray = new float[3];
				GlobalClass.GameClass.f_brickArray[0] = float.Parse(_str_array[0]);
				GlobalClass.GameClass.f_brickArray[1] = float.Parse(_str_array[1]);
				GlobalClass.GameClass.f_brickArray[2] = float.Parse(_str_array[2]);
				GlobalClass.UserInfo.str_Game_lastSlotScore = _str_returnData[6];
				if(_str_returnData[7] == "0"){
					gameClass.isSaved = false;
				}
				else{
					gameClass.isSaved = true;
				}
				hallClass.ischange = true;
				hallClass.int_planeID = 1;
				break;
			case "101":
				Debug.Log("game resume!!!");
				Debug.Log("Hall___继续游戏");
				// Result "0" resumes the game scene with the same layout shifted two fields; "1"
				// resumes the search scene with its dragon options. Any other result is ignored.
				if(_str_returnData[2] == "0"){
					GlobalClass.UserInfo.str_Game_lastTotalScore = _str_returnData[4];
					GlobalClass.UserInfo.str_Game_lastTodayScore = _str_returnData[5];
					GlobalClass.GameClass.int_level = int.Parse(_str_returnData[6]);
					string[] _str_array2 = _str_returnData[7].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.GameClass.f_brickArray = new float[3];
					GlobalClass.GameClass.f_brickArray[0] = float.Parse(_str_array2[0]);
					GlobalClass.GameClass.f_brickArray[1] = float.Parse(_str_array2[1]);
					GlobalClass.GameClass.f_brickArray[2] = float.Parse(_str_array2[2]);
					GlobalClass.UserInfo.str_Game_lastSlotScore = _str_returnData[8];
					hallClass.ischange = true;
					hallClass.int_planeID = 1;
				}
				else if(_str_returnData[2] == "1"){
					GlobalClass.SearchClass.str_dragonOption = _str_returnData[3].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.UserInfo.str_Search_lastTotalScore = _str_returnData[4];
					GlobalClass.UserInfo.str_Search_lastTodayScore = _str_returnData[5];
					GlobalClass.UserInfo.str_Search_lastSlotScore = _str_returnData[8];
					hallClass.ischange = true;
					hallClass.int_planeID = 2;
				}
				break;
                //更新当前的总点数
			case "113":
				GlobalClass.UserInfo.str_Hall_totalScore = _str_returnData[2];
				hallClass.issetCurrentTotalScore = true;
				break;
			case "301":
				// Result "0" loads the stone scene; "1" and "2" refuse entry with causes 12 and
				// 15.
				if(_str_returnData[2] == "0"){
					hallClass.isloadStone = true;
				}
				else if(_str_returnData[2] == "1" ||
					_str_returnData[2] == "2"){
					if(_str_returnData[2] == "1"){
						hallClass.str_errorCause = "12";
					}
					else if(_str_returnData[2] == "2"){
						hallClass.str_errorCause = "15";
					}
					hallClass.f_publicTime = 0;
					hallClass.isshowTip = true;
					hallClass.isShowTipPanel = true;
				}
				break;
			case "122":
				if(_str_returnData[2] == "0"){
					hallClass.str_errorCause = "13";
					hallClass.isshowTip = true;
					JsonEvent.SendJsonMsg("113");
					JsonEvent.SendJsonMsg("126");
				}
				else if(_str_returnData[2] == "4"){
					hallClass.str_errorCause = "14";
					hallClass.isshowTip = true;
				}
				hallClass.isShowTipPanel = true;
				break;	
			case "125":				
				// Each comma entry is "type#price#amount"; CreateSignInInfo turns them into the
				// prize slots.
				GlobalClass.UserInfo.str_Hall_SignIn_Group = _str_returnData[2].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.UserInfo.str_Hall_SignIn_PrizeType = new string[GlobalClass.UserInfo.str_Hall_SignIn_Group.Length];
				GlobalClass.UserInfo.str_Hall_SignIn_PrizePrices =  new string[GlobalClass.UserInfo.str_Hall_SignIn_Group.Length];
				GlobalClass.UserInfo.str_Hall_SignIn_PrizeAmount = new string[GlobalClass.UserInfo.str_Hall_SignIn_Group.Length];
				for(int i = 0; i < GlobalClass.UserInfo.str_Hall_SignIn_Group.Length; i++){
					string[] _array = GlobalClass.UserInfo.str_Hall_SignIn_Group[i].Split(new char[]{'#'},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.UserInfo.str_Hall_SignIn_PrizeType[i] = _array[0];
					GlobalClass.UserInfo.str_Hall_SignIn_PrizePrices[i] = _array[1];
					GlobalClass.UserInfo.str_Hall_SignIn_PrizeAmount[i] = _array[2];
				}
				hallClass.isUpdate_SystemSignInInfo = true;
				break;
			case "126":			
				// An isSignIn of "1" disables the receive button in Update, and the day count sets
				// how many slots are ticked.
				GlobalClass.UserInfo.str_Hall_isSignIn = _str_returnData[2];
				GlobalClass.UserInfo.str_Hall_SignInDays = _str_returnData[3];
				hallClass.isUpdate_MySignInInfo = true;
				break;
			case "128":
				// The level, current exp and the exp bounds of that level feed the bar fraction
				// computed in Update.
				GlobalClass.UserInfo.str_UserLevel = _str_returnData[2];
				GlobalClass.UserInfo.str_MyUserExp = _str_returnData[3];
				GlobalClass.UserInfo.str_LastLevelExp = _str_returnData[4];
				GlobalClass.UserInfo.str_NextLevelExp = _str_returnData[5];
				hallClass.isUpdate_MyLevelExp = true;
				break;
			case "150":				
				Debug.Log("Hall___道具商城列表  " + json);
				// The shop list is parsed only while no buy buttons exist, so later 150 replies
				// are ignored once the shop is built. Props take their price from field 1 and VIP
				// price from field 4; score packs take their ID from field 0 and price from field
				// 1.
				if(PropsPanel.BuyButtonList.Count == 0){
					GlobalClass.GameClass.Str_PropsGroup = _str_returnData[2].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.GameClass.Str_ScoreGroup = _str_returnData[3].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.GameClass.str_PropsPrices = new string [GlobalClass.GameClass.Str_PropsGroup.Length];
					GlobalClass.GameClass.str_PropsVIPPrices = new string[GlobalClass.GameClass.Str_PropsGroup.Length];
					GlobalClass.GameClass.str_PropsType = new string [GlobalClass.GameClass.Str_PropsGroup.Length];
					GlobalClass.GameClass.str_PropsName = new string [GlobalClass.GameClass.Str_PropsGroup.Length];
					GlobalClass.GameClass.str_PropsData = new string [GlobalClass.GameClass.Str_PropsGroup.Length][];
					
					GlobalClass.GameClass.str_PropsId = new string[2];
					
					GlobalClass.GameClass.str_ScoreId = new string [GlobalClass.GameClass.Str_ScoreGroup.Length];
					GlobalClass.GameClass.str_ScorePrices = new string [GlobalClass.GameClass.Str_ScoreGroup.Length];
					GlobalClass.GameClass.str_ScoreName = new string [GlobalClass.GameClass.Str_ScoreGroup.Length];
					GlobalClass.GameClass.str_ScoreType = new string [GlobalClass.GameClass.Str_ScoreGroup.Length];
					GlobalClass.GameClass.str_ScoreData = new string [GlobalClass.GameClass.Str_ScoreGroup.Length][];
					
					for(int i = 0; i < GlobalClass.GameClass.Str_PropsGroup.Length; i++){	//服务器传回数据死板
						string[] _array = GlobalClass.GameClass.Str_PropsGroup[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
						GlobalClass.GameClass.str_PropsPrices[i] = _array[1];
						GlobalClass.GameClass.str_PropsVIPPrices[i] = _array[4];
					}
					
					for(int i = 0; i < GlobalClass.GameClass.Str_ScoreGroup.Length; i++){
						string[] array = GlobalClass.GameClass.Str_ScoreGroup[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
						GlobalClass.GameClass.str_ScoreId[i] = array[0];
						GlobalClass.GameClass.str_ScorePrices[i] = array[1];
					}
					
					GlobalPanel.isCreatPropsPanel = true;
				}
				break;
			case "151":
				// A length of 2 means nothing follows the two header fields, so both counts
				// default to "0".
				if(_str_returnData.Length == 2){
					GlobalClass.GameClass.str_PropsAmount = new string[2];
					GlobalClass.GameClass.str_PropsId = new string[2];
					GlobalClass.GameClass.str_PropsAmount[0] = "0";
					GlobalClass.GameClass.str_PropsAmount[1] = "0";
				}
				else{
					// Each entry is "id,count".
					string[] _array = _str_returnData[2].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.GameClass.str_PropsAmount = new string [_array.Length];
					GlobalClass.GameClass.str_PropsId = new string [_array.Length];
					for(int i = 0; i < _array.Length; i++){
						string[] _str_idCount = _array[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
						GlobalClass.GameClass.str_PropsId[i] = _str_idCount[0];
						GlobalClass.GameClass.str_PropsAmount[i] = _str_idCount[1];
					}
				}
				gameClass.isUpdatePropsAmount = true;
				break;
			case "152":
				// Field 4 is the purchase result: "0" maps to 23, "1" to 24, "2" to 25 and "3" to
				// 36. On success the current game scores become the last ones, or "0" when there
				// is no current total.
				if(_str_returnData[4] == "0")
				{
					hallClass.str_errorCause = "23";
					if(GlobalClass.UserInfo.str_Game_currentTotalScore != string.Empty){
						GlobalClass.UserInfo.str_Game_lastTodayScore = GlobalClass.UserInfo.str_Game_currentTodayScore;
						GlobalClass.UserInfo.str_Game_lastTotalScore = GlobalClass.UserInfo.str_Game_currentTotalScore;
					}
					else{
						GlobalClass.UserInfo.str_Game_lastTodayScore = "0";
						GlobalClass.UserInfo.str_Game_lastTotalScore = "0";
					}
				}
				else if(_str_returnData[4] == "1"){
					hallClass.str_errorCause = "24";
				}
				else if(_str_returnData[4] == "2"){
					hallClass.str_errorCause = "25";
				}
				else if(_str_returnData[4] == "3"){
					hallClass.str_errorCause = "36";
				}
				// Item counts and total points are requested again whatever the result.
				JsonEvent.SendJsonMsg("151");
				JsonEvent.SendJsonMsg("113");
                //返回道具商城购买是否成功的消息
				gameClass.isShowPropsTips = true;
				break;
			case "156":
				// Takes the raw reply text after its first seven characters, not the split fields.
				GlobalPanel.str_substring = json.Substring(7);//去前7项
				GlobalClass.GameClass.isOpenPay = true;
				break;
			case "158":
				// "1" stores the days left and turns the VIP badge on; anything else sets the
				// status to "0".
				if(_str_returnData[2] == "1"){
					GlobalClass.TaskClass.str_VIPStatus = "1";
					GlobalClass.TaskClass.str_VIPDays = _str_returnData[3];
					hallClass.isShowVIPLogo = true;
				}
				else{
					GlobalClass.TaskClass.str_VIPStatus = "0";
				}
				break;
			case "160":
				GlobalClass.TaskClass.str_VIPInfo_Group = _str_returnData[2].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.TaskClass.str_VIPID_Group = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
				GlobalClass.TaskClass.str_VIPName_Group = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
				GlobalClass.TaskClass.str_VIPPrice = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
				GlobalClass.TaskClass.str_VIPType = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
				// Field 3 is stored as Str_IsOpenIAP.
				GlobalClass.GameClass.Str_IsOpenIAP = _str_returnData[3];
				
				for(int i = 0; i < GlobalClass.TaskClass.str_VIPInfo_Group.Length; i++){
					// Each VIP row is "id,name,price,?,type". Field 3 is skipped, and the type in
					// field 4 is what VIPChoice and the price labels match against the platform
					// ID.
					string[] array = GlobalClass.TaskClass.str_VIPInfo_Group[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.TaskClass.str_VIPID_Group[i] = array[0];					
					GlobalClass.TaskClass.str_VIPName_Group[i] = array[1];
					GlobalClass.TaskClass.str_VIPPrice[i] = array[2];
					GlobalClass.TaskClass.str_VIPType[i] = array[4];
				}
				break;
			case "162":				//查询服务器在线时间
				// Client and server online time both start from the server value, the client level
				// is set to "0", and Update then runs OnLineTime.
				GlobalClass.UserInfo.str_360OnLineTime_Server =  _str_returnData[2];				//检测在线时间
				GlobalClass.UserInfo.str_360OnLineTime_Client = GlobalClass.UserInfo.str_360OnLineTime_Server;	
				GlobalClass.UserInfo.str_360OnLineLevel_Client = "0";
				GlobalClass.UserInfo.isCloneWebAddiction360 = true;
				break;				
			case "174":
				// The 174 reply is one comma list read by position, so it needs at least 14
				// entries; entry 13 is itself a '#'-separated list.
				GlobalClass.HallClass.str_Hall_IntLevel = _str_returnData[2].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.HallClass.str_ArenaCount = GlobalClass.HallClass.str_Hall_IntLevel[4];
				GlobalClass.HallClass.str_isOpenSlot = GlobalClass.HallClass.str_Hall_IntLevel[5];
				GlobalClass.HallClass.str_BindingPhone = GlobalClass.HallClass.str_Hall_IntLevel[8];
				GlobalClass.HallClass.str_BindingPrice = GlobalClass.HallClass.str_Hall_IntLevel[9];
				GlobalClass.HallClass.str_UnBindingPrice = GlobalClass.HallClass.str_Hall_IntLevel[10];
				GlobalClass.HallClass.str_UnBindingTips = GlobalClass.HallClass.str_Hall_IntLevel[11];
				GlobalClass.HallClass.str_SuperBetCount = GlobalClass.HallClass.str_Hall_IntLevel[12];//超级投注次数
				GlobalClass.HallClass.str_BetCount = GlobalClass.HallClass.str_Hall_IntLevel[13].Split(new char[]{'#'},StringSplitOptions.RemoveEmptyEntries);//投注档次 
				
				// Any str_OpenBinding other than "0" is normalised to "1" and the binding button
				// is shown; UpdateInfo refreshes the binding panel in both cases.
				if(GlobalClass.HallClass.str_OpenBinding == "0"){
					HallUI.Btn_Binding.gameObject.SetActive(false);
				}
				else{
					GlobalClass.HallClass.str_OpenBinding = "1";
					HallUI.Btn_Binding.gameObject.SetActive(true);
				}
				
				BindingPanel.bindingPanel.UpdateInfo();
				
				//检测签到界面
				if(GlobalClass.HallClass.isOpenSignInPanel && GlobalClass.HallClass.str_BindingPhone == "0" &&
					!GlobalClass.UserInfo.isNewbie && GlobalClass.HallClass.str_OpenBinding == "1"){//新手引导时不弹出绑定界面
					BindingPanel.BindingUI.Go_BindingPanel.SetActive(true);
				}
				break;
			case "176":		
				// Activities are '#'-separated, each with ten comma fields in the order stored
				// below; isCreatActivity then makes Update build the rows.
				GlobalClass.TaskClass.str_ActivityInfo_Group = _str_returnData[2].Split(new char[]{'#'},StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.TaskClass.str_Activity_ID = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
				GlobalClass.TaskClass.str_Activity_Title = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
				GlobalClass.TaskClass.str_Activity_StartTime = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
				GlobalClass.TaskClass.str_Activity_EndTime = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
                GlobalClass.TaskClass.str_Activity_Info = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
				GlobalClass.TaskClass.str_Activity_isTop = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
				GlobalClass.TaskClass.str_Activity_isReceive = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
				GlobalClass.TaskClass.str_Activity_HasReceive = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
                GlobalClass.TaskClass.str_Activity_Progress = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
				GlobalClass.TaskClass.str_Activity_IconID = new string[GlobalClass.TaskClass.str_ActivityInfo_Group.Length];
				
				for(int i = 0; i < GlobalClass.TaskClass.str_ActivityInfo_Group.Length; i++){
					string[] _array = GlobalClass.TaskClass.str_ActivityInfo_Group[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.TaskClass.str_Activity_ID[i] = _array[0];
					GlobalClass.TaskClass.str_Activity_Title[i] = _array[1];
					GlobalClass.TaskClass.str_Activity_StartTime[i] = _array[2];
					GlobalClass.TaskClass.str_Activity_EndTime[i] = _array[3];
					GlobalClass.TaskClass.str_Activity_Info[i] = _array[4];
					GlobalClass.TaskClass.str_Activity_isTop[i] = _array[5];
					GlobalClass.TaskClass.str_Activity_isReceive[i] = _array[6];
					GlobalClass.TaskClass.str_Activity_HasReceive[i] = _array[7];
					GlobalClass.TaskClass.str_Activity_Progress[i] = _array[8];
					GlobalClass.TaskClass.str_Activity_IconID[i] = _array[9];
				}
				GlobalClass.TaskClass.isCreatActivity = true;
				break;
			case "177":
				// "0" is success: field 4 "-4" requests VIP status and any other value requests
				// total points, and field 5 other than "-1" is a red packet amount that upgrades
				// the tip to 45. "1" maps to 44, "-1" to 41, "-2" to 42, "-3" to 43 and "-5" to
				// 46; any other result keeps the previous cause.
				if(_str_returnData[2] == "1"){
					hallClass.str_errorCause = "44";
				}
				else if(_str_returnData[2] == "0"){
					str_177ActivityID = _str_returnData[3];	            //活动ID用于更改状态
					hallClass.str_errorCause = "40";//领取成功
					if(_str_returnData[4] == "-4"){
						JsonEvent.SendJsonMsg("158");
					}
					else{
						JsonEvent.SendJsonMsg("113");
					}				
					
					if(_str_returnData[5] != "-1"){
						str_177ActivityRedPacket = _str_returnData[5];
						hallClass.str_errorCause = "45";
					}
				}
				else if(_str_returnData[2] == "-1"){
					hallClass.str_errorCause = "41";
				}
				else if(_str_returnData[2] == "-2"){
					hallClass.str_errorCause = "42";
				}
				else if(_str_returnData[2] == "-3"){
					hallClass.str_errorCause = "43";
				}
				else if(_str_returnData[2] == "-5"){
					hallClass.str_errorCause = "46";
				}
				
				hallClass.isshowTip = true;
				hallClass.isShowTipPanel = true;
				break;
			case "178":
				// Bulletins are '#'-separated "id,title" pairs. The first ID becomes the default
				// selection before the rows are built, so an empty list throws at index 0.
				GlobalClass.TaskClass.str_BulletinInfo_Group = _str_returnData[2].Split(new char[]{'#'},StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.TaskClass.str_Bulletin_ID = new string[GlobalClass.TaskClass.str_BulletinInfo_Group.Length];
				GlobalClass.TaskClass.str_Bulletin_Title = new string[GlobalClass.TaskClass.str_BulletinInfo_Group.Length];
				for(int i = 0; i < GlobalClass.TaskClass.str_BulletinInfo_Group.Length; i++){
					string[] _array = GlobalClass.TaskClass.str_BulletinInfo_Group[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.TaskClass.str_Bulletin_ID[i] = _array[0];
					GlobalClass.TaskClass.str_Bulletin_Title[i] = _array[1];
				}
				GlobalClass.TaskClass.str_InputBulletinID = GlobalClass.TaskClass.str_Bulletin_ID[0];//默认显示第一个消息
				CreatBulletin();
				break;
			case "179":
				// Stores the text for one bulletin and asks Update to show it; Dictionary.Add
				// throws if that ID already has text.
				LabelBulletinDictionary.Add(_str_returnData[2],_str_returnData[3]);
				GlobalClass.TaskClass.str_InputBulletinID = _str_returnData[2];
				GlobalClass.TaskClass.isShowBulletinInfo = true;
				break;
			case "180":		//刷新金币
				JsonEvent.SendJsonMsg("113");
				break;
			case "181":
				// The result field is appended to "5", so "3" becomes cause 53; ShowTip then finds
				// that cause in its list or shows it raw.
				hallClass.str_errorCause = "5" + _str_returnData[2];
				hallClass.f_publicTime = 0;
				hallClass.isshowTip = true;
				hallClass.isShowTipPanel = true;
				break;
			case "201":
				// Result "0" shows the loading tip and loads the five scene; "1", "2" and "3" map
				// to causes 5, 12 and 16, and anything else maps to 37.
				if(_str_returnData[2] == "0"){
					hallClass.str_errorCause = "4";
					hallClass.isloadFive = true;
				}
				else if(_str_returnData[2] == "1"){
					hallClass.str_errorCause = "5";
				}
				else if(_str_returnData[2] == "2"){
					hallClass.str_errorCause = "12";
				}
				else if(_str_returnData[2] == "3"){
					hallClass.str_errorCause = "16";
				}
				else{
					hallClass.str_errorCause = "37";
				}//乱字符串，保险起见
				hallClass.f_publicTime = 0;
				hallClass.isshowTip = true;
				hallClass.isShowTipPanel = true;
				break;
			case "10002":
				// Shows the notice with its OK button; what OK does then follows whatever cause is
				// pending.
				TipsUI.Go_TipsPanel.SetActive(true);
				TipsUI.Label_Tips.text = "本账号已在其他地方登录，如果不是本人操作，请及时修改密码并保护账号信息。";
				TipsUI.Btn_TipsSure.SetActive(true);
				break;
			}
#endregion
		}
	}
#endregion
}
