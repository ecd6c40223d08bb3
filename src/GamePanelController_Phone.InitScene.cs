/*
 * Fetches the game scene's UI objects by name once and stores them in fields reached through
 * GameUI, ExitUI, HelpUI, SettingUI, TipsUI, ClearingUI, TaskUI, RanklistUI, UpLoadingUI and
 * ExitSureUI, so later code reads those fields instead of searching the hierarchy again. Top-level
 * panels are found with GameObject.Find, and their controls with Transform.Find beneath them.
 * Overlay panels are gathered into PanelList and all hidden at the end, after every lookup has
 * run. The method also loads jewel and effect prefabs into gameClass, creates the sound objects,
 * and collects each control's UIPlaySound into SoundVolumeList.
 */
using UnityEngine;
using LitJson;
public partial class GamePanelController_Phone : MonoBehaviour {
	/// <summary>
	/// Every lookup is chained straight into .gameObject or GetComponent. If a name is missing,
	/// Find returns null and the chained call throws, so the rest of this method does not run. A
	/// renamed object in the scene therefore has to be renamed here as well.
	/// </summary>
	private void GameUI_InitScene(){

		/*初始化Panel*/
		ExitUI.Go_ExitPanel=GameObject.Find("ExitPanel");
		GameUI.Go_GamePanel=GameObject.Find("GamePanel");
		HelpUI.Go_HelpPanel=GameObject.Find("HelpPanel");
		SettingUI.Go_SettingPanel=GameObject.Find("SettingPanel");
		TipsUI.Go_TipsPanel=GameObject.Find("TipsPanel");
		ClearingUI.Go_ClearingPanel=GameObject.Find ("ClearingPanel");
		GameUI.Go_InfoPanel=GameObject.Find ("InfoPanel");
		GameUI.Go_LoudSpeakerPanel=GameObject.Find ("LoudSpeakerPanel");
		GameUI.Go_SlotHelpPanel=GameObject.Find ("SlotHelpPanel");
		TaskUI.Go_TaskPanel=GameObject.Find ("TaskPanel");
		RanklistUI.Go_RanklistPanel=GameObject.Find ("RanklistPanel");
		UpLoadingUI.Go_UpLoadingPanel=GameObject.Find ("UpLoadingPanel");
		ExitSureUI.Go_ExitSurePanel= GameObject.Find ("ExitSurePanel");
		// Transform.Find searches only under InfoPanel, so this runs after Go_InfoPanel is set.
		// The same holds for every child lookup below, which depends on its parent being found
		// first.
		GameUI.Go_Sprite_enterLevel = GameUI.Go_InfoPanel.transform.Find ("Bg_Sprite_enterLevel").gameObject;
		GameUI.Go_Bg_Trusteeship = GameUI.Go_InfoPanel.transform.Find ("Bg_Trusteeship").gameObject;

		// The close button is found under the trusteeship background, not under a panel, so it
		// depends on the line above.
		GameUI.Btn_CloseTrusteeship= GameUI.Go_Bg_Trusteeship.transform.Find("Btn_CloseTrusteeship").gameObject;
		GameUI.Btn_CloseSlotHelp=GameUI.Go_SlotHelpPanel.transform.Find("Btn_CloseSlotHelp").gameObject;

		// PanelList collects what the loop at the end hides. The two InfoPanel children are listed
		// with the overlay panels. GamePanel, InfoPanel and LoudSpeakerPanel are not listed, so
		// they stay visible.
		PanelList.Add(GameUI.Go_Sprite_enterLevel);
		PanelList.Add(GameUI.Go_Bg_Trusteeship);
		PanelList.Add(TaskUI.Go_TaskPanel);
		PanelList.Add(ClearingUI.Go_ClearingPanel);
		PanelList.Add(TipsUI.Go_TipsPanel);
		PanelList.Add(ExitUI.Go_ExitPanel);
		PanelList.Add(HelpUI.Go_HelpPanel);
		PanelList.Add(SettingUI.Go_SettingPanel);
		PanelList.Add(RanklistUI.Go_RanklistPanel);
		PanelList.Add(UpLoadingUI.Go_UpLoadingPanel);
		PanelList.Add(ExitSureUI.Go_ExitSurePanel);
		PanelList.Add(GameUI.Go_SlotHelpPanel);
		// The binding panel is not looked up in this method. It must already be assigned when this
		// runs, or the hiding loop at the end has a null entry to call SetActive on.
		PanelList.Add(BindingPanel.BindingUI.Go_BindingPanel);



		GameUI.Bg_Gauanqia = GameUI.Go_InfoPanel.transform.Find ("Bg_Gauanqia").GetComponent <UISprite>(); 	//关卡BG

		GameUI.Bg_GameLevel =  GameUI.Go_InfoPanel.transform.Find ("Bg_GameLevel").GetComponent <UISprite>();	//游戏关卡精灵
		// The level sprite is found while active and then hidden straight away.
		GameUI.Bg_GameLevel.gameObject.SetActive(false);
		GameUI.Label_LoudSpeaker =GameUI.Go_LoudSpeakerPanel.transform.Find ("Label_LoudSpeaker").GetComponent <UILabel>();
		GameUI.Go_Sprite_LoudSpeakerBg = GameUI.Go_InfoPanel.transform.Find ("Sprite_LoudSpeakerBg").gameObject;//小喇叭背景
		GameUI.Go_Slot = GameUI.Go_InfoPanel.transform.Find ("Go_Slot").gameObject;		//添加老虎机
		// The label is found under Go_Slot, so it relies on the line above.
		GameUI.Label_Go_Slot = GameUI.Go_Slot.transform.Find("Label_Go_Slot").GetComponent <UILabel>();		//老虎机倍数
		GameUI.Label_WinningScore=GameUI.Go_InfoPanel.transform.Find ("Label_WinningScore").GetComponent <UILabel>();	//游戏输赢分数


		//退出游戏面板
		ExitUI.Btn_CloseExit= ExitUI.Go_ExitPanel.transform.Find ("Btn_CloseExit").gameObject;
		ExitUI.Btn_GiveUpExit= ExitUI.Go_ExitPanel.transform.Find ("Btn_GiveUpExit").gameObject;
		ExitUI.Btn_KeepExit= ExitUI.Go_ExitPanel.transform.Find ("Btn_KeepExit").gameObject;
		ExitUI.Label_TodayScore=ExitUI.Go_ExitPanel.transform.Find ("Label_TodayScore").GetComponent<UILabel>();
		ExitUI.Label_TotalScore=ExitUI.Go_ExitPanel.transform.Find ("Label_TotalScore").GetComponent<UILabel>();

		//玩法界面
		GameUI.Btn_Addcount = GameUI.Go_GamePanel.transform.Find ("Btn_Addcount").gameObject;
		GameUI.Btn_Addline = GameUI.Go_GamePanel.transform.Find ("Btn_Addline").gameObject;
		GameUI.Btn_ExitGame = GameUI.Go_GamePanel.transform.Find ("Btn_ExitGame").gameObject;
		GameUI.Btn_HelpGame = GameUI.Go_GamePanel.transform.Find ("Btn_HelpGame").gameObject;
		GameUI.Btn_MakeSure = GameUI.Go_GamePanel.transform.Find ("Btn_MakeSure").gameObject;
		GameUI.Btn_Minusline = GameUI.Go_GamePanel.transform.Find ("Btn_Minusline").gameObject;
		GameUI.Btn_Minuscount = GameUI.Go_GamePanel.transform.Find ("Btn_Minuscount").gameObject;
		GameUI.Btn_PropsGame = GameUI.Go_GamePanel.transform.Find ("Btn_PropsGame").gameObject;
		GameUI.Btn_TaskGame = GameUI.Go_GamePanel.transform.Find ("Btn_TaskGame").gameObject;
		GameUI.Btn_VedioGame  = GameUI.Go_GamePanel.transform.Find ("Btn_VedioGame").gameObject;
		GameUI.Btn_Ranklist = GameUI.Go_GamePanel.transform.Find ("Btn_Ranklist").gameObject;
		// This tip sits under the video button, not under the panel, and starts hidden.
		GameUI.Go_VedioTip1 = GameUI.Btn_VedioGame.transform.Find("Go_VedioTip1").gameObject;
		GameUI.Go_VedioTip1.SetActive(false);

		//超级投注界面
		GameUI.Btn_SuperBet=GameUI.Go_GamePanel.transform.Find ("Btn_SuperBet").gameObject;
		// The array length sets both how many toggles are read and the name suffixes. With length
		// 4, the names are Toggle_Count0 to Toggle_Count3 under Btn_SuperBet.
		GameUI.Toggle_Count = new UIToggle[4];
		for (int i=0;i<GameUI.Toggle_Count.Length;i++) {
			GameUI.Toggle_Count [i] = GameUI.Btn_SuperBet.transform.Find ("Toggle_Count" + i.ToString ()).GetComponent <UIToggle> ();
			// Each toggle's UIPlaySound goes into SoundVolumeList. GetComponent returns null when
			// a toggle has none, and that null is still added to the list.
			SoundVolumeList.Add(GameUI.Toggle_Count[i].GetComponent<UIPlaySound>());
		}


		GameUI.Sprite_50W = GameUI.Btn_SuperBet.transform.Find ("Sprite_50W").gameObject;

		//玩法界面
		GameUI.Btn_Setting = GameUI.Go_GamePanel.transform.Find ("Btn_Setting").gameObject;
		GameUI.Btn_SoltHelp=GameUI.Go_GamePanel.transform.Find ("Btn_SoltHelp").gameObject;
		GameUI.Btn_Trusteeship=GameUI.Go_GamePanel.transform.Find ("Btn_Trusteeship").gameObject;
		GameUI.Btn_TrusteeshipCancel=GameUI.Go_GamePanel.transform.Find ("Btn_TrusteeshipCancel").gameObject;
		GameUI.Pro_WallButton =GameUI.Go_GamePanel.transform.Find ("Pro_WallButton").GetComponent<UIProgressBar>();
		GameUI.Pro_WallLeft =GameUI.Go_GamePanel.transform.Find ("Pro_WallLeft").GetComponent<UIProgressBar>();
		GameUI.Pro_WallRight=GameUI.Go_GamePanel.transform.Find ("Pro_WallRight").GetComponent<UIProgressBar>();
		GameUI.Slider_Count=GameUI.Go_GamePanel.transform.Find("Slider_Count").GetComponent<UISlider>();
		GameUI.Label_Line =GameUI.Go_GamePanel.transform.Find ("Label_Line").GetComponent<UILabel>();
		// The path names a parent called Label_Count and a child with the same name. The parent's
		// numbered siblings are read by the Go_Label_Line loop below.
		GameUI.Label_Count=GameUI.Go_GamePanel.transform.Find ("Label_Count/Label_Count").GetComponent<UILabel>();
		GameUI.Label_SlotScore=GameUI.Go_GamePanel.transform.Find ("Label_SlotScore").GetComponent<UILabel>();
		GameUI.Label_TodayScore = GameUI.Go_GamePanel.transform.Find ("Label_TodayScore").GetComponent<UILabel> ();
		GameUI.Label_TotalScore=GameUI.Go_GamePanel.transform.Find ("Label_TotalScore").GetComponent<UILabel> ();//界面右侧宝石余额

		// This is a scene-wide search, not one under GamePanel. Go_groupBallance must be active at
		// this point, which is before the panels in PanelList are hidden.
		GameUI.Go_groupBallance=GameObject.Find ("Go_groupBallance");//界面右侧小图标
		GameUI.Label_groupAmount = GameUI.Go_groupBallance.transform.Find ("Label_groupAmount").GetComponent <UILabel>();//钻石余额
		GameUI.Label_groupScore = GameUI.Go_groupBallance.transform.Find ("Label_groupScore").GetComponent <UILabel>();//BingBall余额
		GameUI.Sprite_jewel =GameUI.Go_groupBallance.transform.Find ("Sprite_jewel").GetComponent <UISprite>();//宝石背景

		GameUI.Btn_LoudSpeaker = GameUI.Go_GamePanel.transform.Find ("Btn_LoudSpeaker").gameObject;
		GameUI.Btn_Lucky=GameUI.Go_GamePanel.transform.Find ("Btn_Lucky").gameObject;
		GameUI.Go_Slot_Sprite=GameUI.Go_GamePanel.transform.Find ("Go_Slot_Sprite").gameObject;
		GameUI.Go_Slot_Sprite.SetActive(false);

		// Five entries are read from under the Label_Count parent. For example, i = 3 reads
		// "Label_Count/Label_Count3".
		GameUI.Go_Label_Line=new GameObject[5];
		for (int i=0;i<GameUI.Go_Label_Line.Length;i++) {
			GameUI.Go_Label_Line [i] = GameUI.Go_GamePanel.transform.Find ("Label_Count/Label_Count"+i.ToString()).gameObject;
		}

		// The same pattern is used under Sprite_Line, giving Sprite_Line0 to Sprite_Line4.
		GameUI.Go_Sprite_Line=new GameObject[5];
		for (int i=0;i<GameUI.Go_Sprite_Line.Length;i++) {
			GameUI.Go_Sprite_Line [i] = GameUI.Go_GamePanel.transform.Find ("Sprite_Line/Sprite_Line"+i.ToString()).gameObject;
		}

		GameUI.Label_LoudSpeakerAmount=GameUI.Go_GamePanel.transform.Find ("Label_LoudSpeakerAmount").GetComponent <UILabel>();
		GameUI.Label_LuckyAmount=GameUI.Go_GamePanel.transform.Find ("Label_LuckyAmount").GetComponent <UILabel>();
		GameUI.Go_Props_LoudSpeaker=GameUI.Go_InfoPanel.transform.Find ("Props_LoudSpeaker").gameObject;
		GameUI.Go_Props_Lucky=GameUI.Go_InfoPanel.transform.Find ("Props_Lucky").gameObject;
		// The four confirm and cancel buttons and the input field are found under the two props
		// dialogs. Those dialogs are then hidden at the end of this block.
		GameUI.Btn_LoudSpeakerCancel=GameUI.Go_Props_LoudSpeaker.transform.Find ("Btn_LoudSpeakerCancel").gameObject;
		GameUI.Btn_LoudSpeakerSure=GameUI.Go_Props_LoudSpeaker.transform.Find ("Btn_LoudSpeakerSure").gameObject;
		GameUI.Btn_LuckyCancel=GameUI.Go_Props_Lucky.transform.Find ("Btn_LuckyCancel").gameObject;
		GameUI.Btn_LuckySure=GameUI.Go_Props_Lucky.transform.Find ("Btn_LuckySure").gameObject;
		GameUI.Input_LoudSpeaker=GameUI.Go_Props_LoudSpeaker.transform.Find ("Input_LoudSpeaker").GetComponent<UIInput>();
		GameUI.Go_Props_LoudSpeaker.SetActive(false);
		GameUI.Go_Props_Lucky.SetActive(false);



		/*NewBie UI*/
		GameUI.Go_NewBie=GameObject.Find ("Go_NewBie");
		GameUI.Bg_NewBie=GameUI.Go_NewBie.transform.Find ("Bg_NewBie").gameObject;
		GameUI.Go_Add_NewBie=GameUI.Bg_NewBie.transform.Find ("Go_Add_NewBie").gameObject;
		GameUI.Go_Minus_NewBie=GameUI.Bg_NewBie.transform.Find ("Go_Minus_NewBie").gameObject;
		GameUI.Label_NewBie=GameUI.Bg_NewBie.transform.Find ("Label_NewBie").GetComponent<UILabel>();
		GameUI.Go_Bricks_NewBie=GameUI.Bg_NewBie.transform.Find ("Go_Bricks_NewBie").gameObject;
		GameUI.Go_Drill_NewBie=GameUI.Bg_NewBie.transform.Find ("Go_Drill_NewBie").gameObject;
		GameUI.Go_Jewel_NewBie=GameUI.Bg_NewBie.transform.Find ("Go_Jewel_NewBie").gameObject;
		GameUI.Btn_NewBieSkip=GameUI.Go_NewBie.transform.Find ("Btn_NewBieSkip").gameObject;
		GameUI.Btn_NewBieBinding=GameUI.Go_NewBie.transform.Find ("Btn_NewBieBinding").gameObject;
		GameUI.Btn_NoBinding=GameUI.Go_NewBie.transform.Find ("Btn_NoBinding").gameObject;
		GameUI.Go_Hand_NewBie=GameUI.Go_NewBie.transform.Find ("Go_Hand_NewBie").gameObject;
		GameUI.Go_Tips_NewBie=GameUI.Go_NewBie.transform.Find ("Go_Tips_NewBie").gameObject;
		GameUI.Go_Arrow_NewBie=GameUI.Go_NewBie.transform.Find ("Go_Arrow_NewBie").gameObject;
		GameUI.Go_Sp_NewBie1=GameUI.Go_NewBie.transform.Find ("Go_Sp_NewBie1").gameObject;
		GameUI.Go_Sp_NewBie2=GameUI.Go_NewBie.transform.Find ("Go_Sp_NewBie2").gameObject;
		// Both newbie sprites are fetched and then hidden, so they start invisible.
		GameUI.Go_Sp_NewBie1.SetActive(false);
		GameUI.Go_Sp_NewBie2.SetActive(false);


		//排行榜
		RanklistUI.Btn_CloseRanklist = RanklistUI.Go_RanklistPanel.transform.Find ("Btn_CloseRanklist").gameObject;
		// The two five-element arrays share one loop because they have the same length. The four
		// labels need their own loop.
		RanklistUI.Go_Panel_Ranklist=new GameObject[5];
		RanklistUI.Go_RanklistInfo=new GameObject[5];
		RanklistUI.Label_RanklistPanel=new UILabel[4];
		// For example, i = 0 fills both RanklistPanel0 and RanklistInfo0. The loop depends on both
		// arrays having the same length.
		for (int i=0;i<RanklistUI.Go_Panel_Ranklist.Length;i++) {
			RanklistUI.Go_Panel_Ranklist [i] =RanklistUI.Go_RanklistPanel.transform.Find ("RanklistPanel" + i.ToString ()).gameObject;
			RanklistUI.Go_RanklistInfo [i] = RanklistUI.Go_RanklistPanel.transform.Find ("RanklistInfo" + i.ToString ()).gameObject;
		}
		for (int i = 0; i < RanklistUI.Label_RanklistPanel.Length;i++) {
			RanklistUI.Label_RanklistPanel [i] =RanklistUI.Go_RanklistPanel.transform.Find("Label_RanklistPanel" + i.ToString ()).GetComponent<UILabel>();
		}
		RanklistUI.Toggle_Ranklist=new UIToggle[4];
		for (int i=0;i<RanklistUI.Toggle_Ranklist.Length;i++) {
			// The extra .gameObject step does not change the lookup; GetComponent reaches the same
			// UIToggle either way. Each of the four rank toggles also adds its sound to
			// SoundVolumeList.
			RanklistUI.Toggle_Ranklist [i] = RanklistUI.Go_RanklistPanel.transform.Find("Toggle_Ranklist"+i.ToString()).gameObject.GetComponent<UIToggle>();
			SoundVolumeList.Add(RanklistUI.Toggle_Ranklist[i].GetComponent<UIPlaySound>());
		}
		//我的排行榜
		RanklistUI.Label_MyRanklistInfo_CFPH = RanklistUI.Go_RanklistPanel.transform.Find("Label_MyRanklistInfo_CFPH").GetComponent<UILabel>();
		RanklistUI.Label_MyRanklistInfo_JRXYX_Tips = RanklistUI.Go_RanklistPanel.transform.Find("Label_MyRanklistInfo_JRXYX_Tips").GetComponent<UILabel>();
		RanklistUI.Label_MyRanklistInfo_JRXYX = RanklistUI.Go_RanklistPanel.transform.Find("Label_MyRanklistInfo_JRXYX").GetComponent<UILabel>();
		RanklistUI.Label_MyRanklistInfo_ZRXYX = RanklistUI.Go_RanklistPanel.transform.Find("Label_MyRanklistInfo_ZRXYX").GetComponent<UILabel>();
		RanklistUI.Btn_Pay = RanklistUI.Go_RanklistPanel.transform.Find("Btn_Pay").gameObject;
		RanklistUI.Btn_Receive = RanklistUI.Go_RanklistPanel.transform.Find("Btn_Receive").gameObject;

		//点赞
		RanklistUI.Btn_Like = RanklistUI.Go_RanklistInfo[1].transform.Find("Btn_Like").gameObject;
		RanklistUI.Btn_UnLike = RanklistUI.Go_RanklistInfo[1].transform.Find("Btn_UnLike").gameObject;

		//奖池按钮
		RanklistUI.Toggle_JackPot = RanklistUI.Go_RanklistPanel.transform.Find("Toggle_JackPot").gameObject.GetComponent<UIToggle>();
		RanklistUI.Toggle_AwardFixed = RanklistUI.Go_RanklistPanel.transform.Find("Toggle_AwardFixed").GetComponent<UIToggle>();
		//视频上传界面
		UpLoadingUI.Btn_CloseUpLoading = UpLoadingUI.Go_UpLoadingPanel.transform.Find ("Btn_CloseUpLoading").gameObject;
		UpLoadingUI.Btn_Up = UpLoadingUI.Go_UpLoadingPanel.transform.Find ("Btn_Up").gameObject;
		UpLoadingUI.Input_VedioTitle= UpLoadingUI.Go_UpLoadingPanel.transform.Find ("Input_VedioTitle").GetComponent<UIInput>();


		//帮助面板
		HelpUI.Go_Bg_Help =new GameObject[5];
		for (int i=0;i<HelpUI.Go_Bg_Help.Length;i++) {
			HelpUI.Go_Bg_Help [i] = HelpUI.Go_HelpPanel.transform.Find ("Bg_Help" + i.ToString ()).gameObject;
		}
		HelpUI.Btn_CloseHelp=HelpUI.Go_HelpPanel.transform.Find("Btn_CloseHelp").gameObject;
		HelpUI.Btn_PageDown=HelpUI.Go_HelpPanel.transform.Find("Btn_PageDown").gameObject;
		HelpUI.Btn_PageUp=HelpUI.Go_HelpPanel.transform.Find("Btn_PageUp").gameObject;
		HelpUI.Label_Pages=HelpUI.Go_HelpPanel.transform.Find("Label_Pages").GetComponent<UILabel>();
		HelpUI.Label_CurrentPage=HelpUI.Go_HelpPanel.transform.Find("Label_CurrentPage").GetComponent<UILabel>();
		HelpUI.Toggle_Explain=HelpUI.Go_HelpPanel.transform.Find("Toggle_Explain").GetComponent<UIToggle>();
		// The field and object names use "Toogle" as written. Changing either spelling alone
		// breaks the lookup.
		HelpUI.Toogle_Introduce=HelpUI.Go_HelpPanel.transform.Find("Toogle_Introduce").GetComponent<UIToggle>();


		//任务界面
		TaskUI.Btn_CloseTask= TaskUI.Go_TaskPanel.transform.Find("Btn_CloseTask").gameObject;
		TaskUI.Btn_ReceiveGame=TaskUI.Go_TaskPanel.transform.Find("Btn_ReceiveGame").gameObject;
		TaskUI.Label_ReceiveScore=TaskUI.Go_TaskPanel.transform.Find("Label_ReceiveScore").GetComponent<UILabel> ();
		TaskUI.Label_ReceiveConditions=TaskUI.Go_TaskPanel.transform.Find("Label_ReceiveConditions").GetComponent<UILabel> ();
		TaskUI.Label_ReceiveTimes=TaskUI.Go_TaskPanel.transform.Find("Label_ReceiveTimes").GetComponent<UILabel> ();

		//设置界面
		SettingUI.Toggle_Music = SettingUI.Go_SettingPanel.transform.Find("Toggle/Toggle_Music").GetComponent<UIToggle>();
		SettingUI.Toggle_Sound = SettingUI.Go_SettingPanel.transform.Find("Toggle/Toggle_Sound").GetComponent<UIToggle>();
		SettingUI.Btn_CloseSetting = SettingUI.Go_SettingPanel.transform.Find("Btn_CloseSetting").gameObject;

		//Tips界面
		TipsUI.Label_Tips=TipsUI.Go_TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
		TipsUI.Btn_TipsSure=TipsUI.Go_TipsPanel.transform.Find("Btn_TipsSure").gameObject;


		//结算界面
		ClearingUI.Btn_BackHall=ClearingUI. Go_ClearingPanel.transform.Find("Btn_BackHall").gameObject;
		ClearingUI.Label_TodayScore=ClearingUI.Go_ClearingPanel.transform.Find("Label_TodayScore").GetComponent<UILabel>();
		ClearingUI.Label_TotalScore=ClearingUI.Go_ClearingPanel.transform.Find("Label_TotalScore").GetComponent<UILabel>();


		//退出界面
		ExitSureUI.Btn_ExitSure= ExitSureUI.Go_ExitSurePanel.transform.Find("Btn_ExitSure").gameObject;
		ExitSureUI.Btn_ExitCancel=ExitSureUI.Go_ExitSurePanel.transform.Find("Btn_ExitCancel").gameObject;


		// This hides every listed panel only after all the lookups above, including the
		// GameObject.Find calls, have run. If this loop moved earlier, a later GameObject.Find for
		// an object under a listed panel would return null and throw.
		for(int i=0;i<PanelList.Count;i++){
			PanelList [i].SetActive (false);
		}



		// Resources.Load returns prefab assets, not scene instances. These stay templates for code
		// that clones jewels. If a path is missing, the result is null.
		gameClass.Go_jewel1_White = (GameObject) Resources.Load("JewelPrefabs/jewel1_White");
		gameClass.Go_jewel1_Green = (GameObject) Resources.Load("JewelPrefabs/jewel1_Green");
		gameClass.Go_jewel1_Black = (GameObject) Resources.Load("JewelPrefabs/jewel1_Black");
		gameClass.Go_jewel1_Agate = (GameObject) Resources.Load("JewelPrefabs/jewel1_Agate");
		gameClass.Go_jewel1_Amber = (GameObject) Resources.Load("JewelPrefabs/jewel1_Amber");
		gameClass.Go_jewel2_emerald = (GameObject) Resources.Load("JewelPrefabs/jewel2_emerald");
		gameClass.Go_jewel2_CatEye = (GameObject) Resources.Load("JewelPrefabs/jewel2_CatEye");
		gameClass.Go_jewel2_Amethyst = (GameObject) Resources.Load("JewelPrefabs/jewel2_Amethyst");
		gameClass.Go_jewel2_Jade = (GameObject) Resources.Load("JewelPrefabs/jewel2_Jade");
		gameClass.Go_jewel2_Pearl = (GameObject) Resources.Load("JewelPrefabs/jewel2_Pearl");
		gameClass.Go_jewel3_Ruby = (GameObject) Resources.Load("JewelPrefabs/jewel3_Ruby");
		gameClass.Go_jewel3_Green = (GameObject) Resources.Load("JewelPrefabs/jewel3_Green");
		gameClass.Go_jewel3_Topaz = (GameObject) Resources.Load("JewelPrefabs/jewel3_Topaz");
		gameClass.Go_jewel3_Sapphire = (GameObject) Resources.Load("JewelPrefabs/jewel3_Sapphire");
		gameClass.Go_jewel3_Diamond = (GameObject)Resources.Load("JewelPrefabs/jewel3_Diamond");
		gameClass.Go_digger = (GameObject)Resources.Load("JewelPrefabs/digger");
		gameClass.Go_ani_obj = (GameObject)Resources.Load("JewelPrefabs/effect_blow");

		// This sets a field on the loaded prefab asset itself, so every later clone of the green
		// jewel prefab starts with isRotate false.
		gameClass.Go_jewel1_Green.GetComponent<Piece> ().isRotate = false;

		// Unlike the jewel prefabs, the sound prefabs are instantiated right away, so live sound
		// objects exist in the scene from this point on.
		GlobalClass.MusicInfo.Go_Radio_Down = (GameObject)Instantiate(Resources.Load("MusicPrefabs/Radio_down"));
		GlobalClass.MusicInfo.Go_Radio_Bomb = (GameObject)Instantiate(Resources.Load("MusicPrefabs/Radio_bomb"));
		GlobalClass.MusicInfo.Go_Radio_GemSpreadOut = (GameObject)Instantiate(Resources.Load("MusicPrefabs/Radio_GemSpreadOut"));

		// The rest of the method adds each control's UIPlaySound to SoundVolumeList. Together with
		// the toggle loops above, this gathers the click sounds into one list. Any control without
		// the component adds a null entry.
		SoundVolumeList.Add(GameUI.Btn_Addcount.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_Addline.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_ExitGame.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_HelpGame.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_LoudSpeaker.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_Lucky.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_MakeSure.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_Minuscount.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_Minusline.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_PropsGame.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_TaskGame.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_VedioGame.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_Ranklist.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_SuperBet.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_SoltHelp.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_Setting.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_Trusteeship.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_TrusteeshipCancel.GetComponent<UIPlaySound>());
		// The slider's thumb carries its own UIPlaySound, so it is found by path instead of
		// through a stored field.
		SoundVolumeList.Add(GameUI.Go_GamePanel.transform.Find("Slider_Count/Thumb").GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_NewBieBinding.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_NoBinding.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_NewBieSkip.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_LoudSpeakerCancel.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_LoudSpeakerSure.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_LuckySure.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_LuckyCancel.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_CloseTrusteeship.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(GameUI.Btn_CloseSlotHelp.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(ClearingUI.Btn_BackHall.GetComponent<UIPlaySound>());

		// The exit panel's three buttons are added even though that panel is hidden by now.
		// GetComponent works on inactive objects.
		SoundVolumeList.Add(ExitUI.Btn_CloseExit.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(ExitUI.Btn_GiveUpExit.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(ExitUI.Btn_KeepExit.GetComponent<UIPlaySound>());

		SoundVolumeList.Add(HelpUI.Btn_CloseHelp.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(HelpUI.Btn_PageDown.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(HelpUI.Btn_PageUp.GetComponent<UIPlaySound>());

		// Both help tab toggles are added, including the one spelled "Toogle".
		SoundVolumeList.Add(HelpUI.Toggle_Explain.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(HelpUI.Toogle_Introduce.GetComponent<UIPlaySound>());

		SoundVolumeList.Add(TaskUI.Btn_CloseTask.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(TaskUI.Btn_ReceiveGame.GetComponent<UIPlaySound>());

		// The rank list's close, pay and receive buttons and both prize-pool toggles join the same
		// sound list.
		SoundVolumeList.Add(RanklistUI.Btn_CloseRanklist.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(RanklistUI.Btn_Pay.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(RanklistUI.Btn_Receive.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(RanklistUI.Toggle_JackPot.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(RanklistUI.Toggle_AwardFixed.GetComponent<UIPlaySound>());

		SoundVolumeList.Add(UpLoadingUI.Btn_CloseUpLoading.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(UpLoadingUI.Btn_Up.GetComponent<UIPlaySound>());

		// The music and sound toggles are themselves added to the list of sounds they sit beside.
		SoundVolumeList.Add(SettingUI.Toggle_Music.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(SettingUI.Toggle_Sound.GetComponent<UIPlaySound>());
		SoundVolumeList.Add(SettingUI.Btn_CloseSetting.GetComponent<UIPlaySound>());


		// The tips confirm button is the last entry. The order of SoundVolumeList follows the
		// order of these calls and the loops above.
		SoundVolumeList.Add(TipsUI.Btn_TipsSure.GetComponent<UIPlaySound>());
	}
}
