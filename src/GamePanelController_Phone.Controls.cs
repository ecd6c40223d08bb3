/*
 * Handles the phone game panel's clicks, sliders and toggles: it sets the per-line bet and line
 * count, opens and closes sub-panels, sends numbered JSON messages through JsonEvent, switches
 * scenes and sets sound volumes. The texts of GameUI.Label_Count and GameUI.Label_Line hold the
 * current bet, so other methods read the bet from these labels. The flags on gameClass (isAutoPay,
 * isMakeSure, str_errorCause) choose what the tips and trusteeship handlers do. While
 * GlobalClass.UserInfo.isNewbie is set, int_NewBitID tracks the tutorial step. OnSplitEnd advances
 * that step and replays stored response data instead of sending a bet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public partial class GamePanelController_Phone : MonoBehaviour {

	/// <summary>
	/// Runs after a round's split. In newbie mode, each step 1 to 6 picks str_Newbie_102Data[step -
	/// 1], turns every '&amp;' into '%', and moves int_NewBitID to the next step. At step 7 or any
	/// other value, no case matches, so the previous str_NewBit_102 is used again.
	/// </summary>
	void OnSplitEnd()
	{
		ClearList();
		
		gameClass.isremoveBallanceObj = false;

		if (GlobalClass.UserInfo.isNewbie) {
						switch (int_NewBitID) {
						case 1:
								GameUI.Bg_NewBie.SetActive (false);
								str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data [0].Replace ('&', '%');
								int_NewBitID = 2;
								break;
						case 2:
								GameUI.Bg_NewBie.SetActive (false);
								GameUI.Go_Arrow_NewBie.SetActive (false);
								str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data [1].Replace ('&', '%');
								int_NewBitID = 3;
								break;
						case 3:
								GameUI.Bg_NewBie.SetActive (false);
								GameUI.Go_Arrow_NewBie.SetActive (false);
				str_NewBit_102 =  GlobalClass.GameClass.str_Newbie_102Data [2].Replace ('&', '%');
								int_NewBitID = 4;
				
				break;
						case 4:

								GameUI.Go_Arrow_NewBie.SetActive (false);
								str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data [3].Replace ('&', '%');
								int_NewBitID = 5;
				
				break;
						case 5: 
								GameUI.Go_Arrow_NewBie.SetActive (false);
								str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data [4].Replace ('&', '%');
								int_NewBitID = 6;	
				break;

						case 6:
								GameUI.Bg_NewBie.SetActive (false);
				str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data [5].Replace ('&', '%');
								int_NewBitID = 7;
				break;
		}
				
				// Builds a message with MainID 102 and AssistantID 0 and passes it straight to
				// OnExtensionResponse with a null second argument. The tutorial round is therefore
				// processed locally, and no bet message is sent in this branch.
				AnalyseDataStruct newbieData = new AnalyseDataStruct ();
				newbieData.MainID = 102;
				newbieData.AssistantID = 0;
				newbieData.Data = ComClass.StringToByte (str_NewBit_102);
				OnExtensionResponse (newbieData, null);
		} else {
            
            // For platform IDs "5" and "12", the bet message carries an extra 360LineLevel field.
            // Both branches send the label texts as they stand, so the labels must already show
            // the final bet.
            if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "12") {
                JsonEvent.getInstance().SendJsonMsg("Count", "Line", "360LineLevel", GameUI.Label_Count.text, GameUI.Label_Line.text, GlobalClass.UserInfo.str_360OnLineLevel_Client, "102"); 
			    Debug.Log("### 102投注  在线等级：" + GlobalClass.UserInfo.str_360OnLineLevel_Client);     
              } else {
                JsonEvent.getInstance().SendJsonMsg("Count", "Line", GameUI.Label_Count.text, GameUI.Label_Line.text, "102"); 
              }
		}

		
	}
    /// <summary>
    /// The result depends on pending state, checked in order. isPayError comes first and only hides
    /// the panel. Error cause "1" opens the props panel on the score tab and clears auto-pay and
    /// isMakeSure. Causes "30" to "34" close the panel. Any cause not matched, including an empty
    /// one, leads to the login scene.
    /// </summary>
    private void OnBtn_TipsSureClick(GameObject go) {
		if(GlobalPanel.isPayError)
		{
			GlobalPanel.isPayError = false;
			TipsUI.Go_TipsPanel.SetActive(false);
			return;
		}
		if (gameClass.str_errorCause == "1") {
			OnBtn_PropsGameClick (this.gameObject);
			gameClass.isAutoPay = false;
			gameClass.isMakeSure = false;
			TipsUI.Go_TipsPanel.SetActive (false);
		} else if (gameClass.str_errorCause == "30" || gameClass.str_errorCause == "31" || gameClass.str_errorCause == "32" || gameClass.str_errorCause == "33" || gameClass.str_errorCause == "34") {
			TipsUI.Go_TipsPanel.SetActive (false);
			if (gameClass.str_errorCause == "30") {
				// Only cause "30" sends the two follow-up messages, "113" and then "158".
				JsonEvent.SendJsonMsg ("113");
				JsonEvent.SendJsonMsg ("158");
			}
		}
        
        else if (GlobalClass.ServerInfo.str_platformID == "9" && gameClass.str_errorCause == "101") {
            // Each purchase flag is cleared before the pay request is sent, so a second press does
            // not resend it. If neither flag is set, the panel just closes.
            if(GlobalClass.GameClass.isBuyScore){
                GlobalClass.GameClass.isBuyScore = false;
                SendMsgForWebService.SendPayAndroid(GlobalClass.GameClass.str_ScoreIDindex, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "点数",GlobalClass.GameClass.str_RealMoney);
            }
            else if(GlobalClass.GameClass.isBuyVip){
                GlobalClass.GameClass.isBuyVip = false;
                SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "VIP",GlobalClass.TaskClass.str_VIP_Price);
            }
             TipsUI.Go_TipsPanel.SetActive (false);
        } else {
			// Marks the login inputs to be cleared and reports the level as failed before loading
			// Login_Phone.
			GlobalClass.LoginClass.isclearEdit=true;
			PluginsSDK.FailLevel("Game_Phone");
			Application.LoadLevel ("Login_Phone");
		}
	}




	
	//加减+线 
	public void ControllerCount()
	{
		// Maps the slider's 0 to 1 range onto multiples of 10 from 0 to 200: the value is
		// multiplied by 20, rounded, then multiplied by 10. For example, 0.35 gives 7 and shows
		// "70".
		GameUI.Label_Count.text = (Mathf.Round(GameUI.Slider_Count.value * 20) * 10).ToString();
		// Below 0.026 the rounding would give 0 (0.025 × 20 = 0.5, which rounds to 0), so the
		// slider snaps to 0.05 and the label to "10". This makes 10 the minimum bet.
		if (GameUI.Slider_Count.value < 0.026) {
						GameUI.Slider_Count.value = 0.05f;
			GameUI.Label_Count.text = "10";
				}
		// Every line label mirrors the per-line count.
		for (int i = 0; i < GameUI.Go_Label_Line.Length; i++) {
						GameUI.Go_Label_Line [i].GetComponent<UILabel> ().text = GameUI.Label_Count.text;
				}
		// In the tutorial, the bet is capped at 20. Reaching the cap moves the tutorial on: the
		// hand hint hides, the arrow shows at the bet button, and that button is enabled. This
		// runs again on each slider change at or above 20.
		if (GlobalClass.UserInfo.isNewbie && int.Parse(GameUI.Label_Count.text) >= 20) {
						GameUI.Label_Count.text = "20";
						for (int i = 0; i < GameUI.Go_Label_Line.Length; i++) {
								GameUI.Go_Label_Line [i].GetComponent<UILabel> ().text = "20";
						}
						
						GameBtnCancelDisPlay ();
						GameUI.Go_Hand_NewBie.SetActive (false);
						GameUI.Go_Arrow_NewBie.SetActive (true);
			GameUI.Btn_MakeSure.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Bg_NewBie.transform.localPosition = new Vector3 (221, -30, 0);
						GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3 (226, -100, 0);
						GameUI.Label_NewBie.text = "[00FF00]                    开始投注[-]";

			
				}
	}
	/// <summary>
	/// One step of 0.05 equals 10 points in ControllerCount's mapping. Once the value reaches 1
	/// (200), the next press wraps it to 0.05 (10).
	/// </summary>
	void OnBtn_AddcountClick(GameObject go)
	{
		if (GameUI.Slider_Count.value < 1) {
						GameUI.Slider_Count.value += 0.05f;
				} else {
						GameUI.Slider_Count.value = 0.05f;
				}
	}
	/// <summary>
	/// The 0.074 threshold treats the lowest step, about 0.05, as the floor. From there a press
	/// wraps to 1 (200); from 0.1 a press steps down to 0.05.
	/// </summary>
	void OnBtn_MinuscountClick(GameObject go)
	{
		if (GameUI.Slider_Count.value > 0.074f) {
						GameUI.Slider_Count.value -= 0.05f;
				} else {
						GameUI.Slider_Count.value = 1f;
				}
	}

	/// <summary>
	/// Parses Label_Line as an integer, so the label must hold digits or int.Parse throws. Entries
	/// with an index below that count are shown with the "zhuantou" sprite; the rest are hidden and
	/// get "zhuantou02". Go_Sprite_Line must be at least as long as Go_Label_Line.
	/// </summary>
	public void Show_Go_Label_Line()
	{
		for (int i=0; i<GameUI.Go_Label_Line.Length; i++) {
			if(i<int.Parse(GameUI.Label_Line.text)){
				GameUI.Go_Label_Line[i].SetActive(true);
				GameUI.Go_Sprite_Line[i].GetComponent<UISprite>().spriteName = "zhuantou";
			}else{
				GameUI.Go_Label_Line[i].SetActive(false);
				GameUI.Go_Sprite_Line[i].GetComponent<UISprite>().spriteName = "zhuantou02";
			}		
		}
	}
	void OnBtn_AddlineClick(GameObject go)
	{
		// Lines are capped at 5; the markers are refreshed even when the cap blocks the increase.
		if (int.Parse (GameUI.Label_Line.text) < 5) {
			GameUI.Label_Line.text = (int.Parse (GameUI.Label_Line.text) + 1).ToString ();
		}
		Show_Go_Label_Line ();
		// In the tutorial, reaching 5 lines moves on to the bet slider. The count buttons are
		// enabled, along with the slider's collider, its component and its Foreground and Thumb
		// children, and the hint moves next to the slider.
		if (GlobalClass.UserInfo.isNewbie && GameUI.Label_Line.text == "5") {
			GameBtnCancelDisPlay ();
			GameUI.Go_Add_NewBie.SetActive (false);
			GameUI.Go_Minus_NewBie.SetActive (false);
			GameUI.Go_Hand_NewBie.SetActive (true);
			GameUI.Go_Arrow_NewBie.SetActive (false);
			GameUI.Btn_Addcount.GetComponent<UIButton> ().isEnabled = true;
			GameUI.Btn_Minuscount.GetComponent<UIButton> ().isEnabled = true;
			GameUI.Slider_Count.gameObject.GetComponent<BoxCollider> ().enabled = true;
			GameUI.Slider_Count.gameObject.GetComponent<UISlider> ().enabled = true;
			GameUI.Slider_Count.transform.Find ("Foreground").gameObject.SetActive (true);
			GameUI.Slider_Count.transform.Find ("Thumb").gameObject.SetActive (true);
			GameUI.Bg_NewBie.transform.localPosition = new Vector3 (48, -70, 0);
			GameUI.Label_NewBie.text = "[00FF00]       拖动滑块选择单线点数！[-]";
		}
		
	}
	void OnBtn_MinuslineClick(GameObject go)
	{
		// Lines never go below 1.
		if (int.Parse (GameUI.Label_Line.text) > 1) {
			GameUI.Label_Line.text = (int.Parse (GameUI.Label_Line.text) - 1).ToString ();
		}
		Show_Go_Label_Line ();
	}
	//退出界面
	void OnBtn_ExitGameClick(GameObject go)
	{
		ExitUI.Go_ExitPanel.SetActive (true);
		
		// Copies the score texts into the exit panel when it opens.
		ExitUI.Label_TotalScore.text = GameUI.Label_TotalScore.text;
		ExitUI.Label_TodayScore.text = GameUI.Label_TodayScore.text;


	}

	void OnBtn_HelpGameClick (GameObject go) {
		HelpUI.Go_HelpPanel.SetActive (true);
		// Sets the intro toggle and calls its handler directly, so the intro content is shown
		// right away.
		HelpUI.Toogle_Introduce.value = true;
		OnToogle_IntroduceClick(this.gameObject);
	}




	//打开道具
	void OnBtn_ShopGameClick(GameObject _go)
	{
		// Opens the props panel on its game-props tab. OnBtn_PropsGameClick opens the same panel
		// on the score tab.
		PropsPanel.PropsUI.Go_PropsPanel.SetActive(true);
		PropsPanel.PropsUI.Toggle_GameProps.value = true;
		PropsPanel.OnToggle_GamePropsClick (this.gameObject);
		// The shown total is the last total minus today's score, so both strings must parse as
		// integers. For example, "1500" and "300" show "1200".
		PropsPanel.PropsUI.Label_Props_TotalScore.text = (int.Parse (GlobalClass.UserInfo.str_Game_lastTotalScore) - int.Parse (GlobalClass.UserInfo.str_Game_lastTodayScore)).ToString ();
		PropsPanel.PropsUI.Label_Props_NickName.text = GlobalClass.UserInfo.str_UserNickname;
	}

	void OnBtn_VedioGameClick(GameObject _go)
	{
		VedioPanel.vedioPanel.VedioUI.Go_VedioPanel.SetActive (true);
		if(GameUI.Go_VedioTip1.activeSelf)
		{
			GameUI.Go_VedioTip1.SetActive(false);
		}
		// Takes a copy of the first three f_brickArray values in a new 3-element array before the
		// video panel opens. f_brickArray must hold at least three entries.
		gameClass.isPlayVedio = true;
		gameClass.f_brickBeforeVedio = new float[3];
		gameClass.f_brickBeforeVedio [0] = GlobalClass.GameClass.f_brickArray [0];
		gameClass.f_brickBeforeVedio [1] = GlobalClass.GameClass.f_brickArray [1];
		gameClass.f_brickBeforeVedio [2] = GlobalClass.GameClass.f_brickArray [2];
        VedioPanel.vedioPanel.InitOpenVedioPanel();

        // Selects the public-video toggle and hides the shared-by label each time the panel opens.
        VedioPanel.vedioPanel.VedioUI.Tg_PublicVedio.GetComponent<UIToggle>().value = true;
        VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.gameObject.SetActive(false);
    }



	void OnBtn_PropsGameClick(GameObject go)
	{
		PropsPanel.PropsUI.Go_PropsPanel.SetActive(true);
		PropsPanel.PropsUI.Toggle_GameScore.value = true;
		PropsPanel.OnToggle_GameScoreClick (this.gameObject);
		
		// Same score calculation as the shop button; integer parsing applies here too.
		PropsPanel.PropsUI.Label_Props_TotalScore.text = (int.Parse (GlobalClass.UserInfo.str_Game_lastTotalScore) - int.Parse (GlobalClass.UserInfo.str_Game_lastTodayScore)).ToString ();
		PropsPanel.PropsUI.Label_Props_NickName.text = GlobalClass.UserInfo.str_UserNickname;

	
	}
	void OnBtn_TaskGameClick(GameObject _go)
	{

		TaskUI.Go_TaskPanel.SetActive(true);
		// Opens the task panel and requests its data with message "127".
		JsonEvent.getInstance ().SendJsonMsg ("KEY","0","127");
	}

	//打开游戏设置界面
	void OnBtn_SettingClick(GameObject go)
	{
		SettingUI.Go_SettingPanel.SetActive(true);
	}
	
	//游戏规则
	void OnBtn_SoltHelpClick(GameObject _go)
	{
		GameUI.Go_SlotHelpPanel.SetActive(true);
	}
	//退出游戏规则
	void OnBtn_CloseSlotHelpClick(GameObject _go)
	{
		GameUI.Go_SlotHelpPanel.SetActive(false);
	}

    void OnBtn_RanklistClick(GameObject _go)
    {
        RanklistUI.Go_RanklistPanel.SetActive(true);
        RanklistUI.Toggle_Ranklist[3].value = true;
        // Opens the rank list on its fourth toggle (index 3) and calls the toggle handler so that
        // list loads.
        OnToggle_RanklistClick(RanklistUI.Toggle_Ranklist[3].gameObject);
    }

    //游戏中最高点击多线显示模块
    void OnBtn_SuperBetClick(GameObject _go) {

        // An x other than 218 means the button is not at its left position. In that case the other
        // game buttons are disabled, this button stays enabled, and it slides left. Otherwise the
        // buttons come back and it slides to f_SuperBetLocalPosition_x.
        if (GameUI.Btn_SuperBet.transform.localPosition.x != 218f) {
            GameBtnCancelDisPlay();
            GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = true;
            StartCoroutine("MoveLeft_SuperBet");
        } else {
            GameBtnDisPlay();
            StartCoroutine("MoveRight_SuperBet");
           
        }
    }

    /// <summary>
    /// Moves at most 10 units per frame and restarts itself by name until x equals the target.
    /// MoveTowards lands exactly on the target once within 10, so the exact comparison ends the
    /// loop. For example, going from 300 to 218 takes 9 frames.
    /// </summary>
    IEnumerator MoveLeft_SuperBet() {
        yield return null;
        GameUI.Btn_SuperBet.transform.localPosition = Vector3.MoveTowards(GameUI.Btn_SuperBet.transform.localPosition, new Vector3(218f, -55, 0), 10f);
        if (GameUI.Btn_SuperBet.transform.localPosition.x != 218)
            StartCoroutine("MoveLeft_SuperBet");
    }
    IEnumerator MoveRight_SuperBet() {
        yield return null;
        GameUI.Btn_SuperBet.transform.localPosition = Vector3.MoveTowards(GameUI.Btn_SuperBet.transform.localPosition, new Vector3(GlobalClass.GameClass.f_SuperBetLocalPosition_x, -55, 0), 10f);
        if (GameUI.Btn_SuperBet.transform.localPosition.x != GlobalClass.GameClass.f_SuperBetLocalPosition_x)
            StartCoroutine("MoveRight_SuperBet");
    }


	//投注
	void OnBtn_MakeSureClick(GameObject go)
	{
		// OnPayPress runs only while the bet button is enabled. The tutorial and auto-pay disable
		// this button.
		if (GameUI.Btn_MakeSure.GetComponent<UIButton> ().isEnabled) {
			OnPayPress ();
		}
		
	}

	//一键投注
	void OnBtn_TrusteeshipClick(GameObject go)
	{ 
		// Swaps the bet and auto buttons for the cancel button. It disables the bet, super-bet,
		// video and prop-buy buttons and shows each prop tip label.
		GameUI.Btn_Trusteeship.SetActive (false);
		GameUI.Btn_MakeSure.SetActive (false);
		GameUI.Btn_TrusteeshipCancel.SetActive (true);
        
		GameUI.Btn_MakeSure.GetComponent<UIButton> ().isEnabled = false;
		GameUI.Btn_Trusteeship.GetComponent<UIButton> ().isEnabled = false;
        GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = false;
		GameUI.Btn_VedioGame.GetComponent<UIButton> ().isEnabled = false;

		for (int i=0; i<PropsPanel.List_BtnBuyProps.Count; i++) {
			PropsPanel.List_BtnBuyProps [i].GetComponent<UIButton> ().isEnabled = false;
		}

		for (int i = 0; i<PropsPanel.List_Label_Tips.Count; i++) {
			PropsPanel.List_Label_Tips[i].SetActive(true);
		}
		// Users below level 3 also see the trusteeship background. str_UserLevel must parse as an
		// integer.
		if (int.Parse (GlobalClass.UserInfo.str_UserLevel) < 3) {
						GameUI.Go_Bg_Trusteeship.SetActive (true);
				}

		// isAutoPay is set before the first OnPayPress, so that call already runs in auto mode.
		gameClass.isAutoPay = true;
		OnPayPress ();
	} 
	//取消一键投注
	void OnBtn_TrusteeshipCancelClick(GameObject go)
	{
		GameUI.Btn_TrusteeshipCancel.SetActive (false);
		GameUI.Btn_Trusteeship.SetActive (true);
		GameUI.Btn_MakeSure.SetActive (true);
		GameBtnDisPlay ();
		GameUI.Go_Bg_Trusteeship.SetActive (false);
		// Restores the manual buttons and clears isAutoPay.
		gameClass.isAutoPay = false;
	}

	void OnBtn_CloseTrusteeshipClick(GameObject _go)
	{
		GameUI.Go_Bg_Trusteeship.SetActive (false);
	}


	/// <summary>
	/// Re-enables buttons after a sub-panel closes, based on the current mode. The two checks are
	/// independent, so both blocks run if both buttons are active.
	/// </summary>
	public void isTrusteeship()
	{
		if (GameUI.Btn_Trusteeship.activeSelf) {
				// While isMakeSure is set, only the menu and line buttons come back and the bet
				// controls are left as they are. Otherwise GameBtnDisPlay restores the whole set.
				if (gameClass.isMakeSure) {
						GameUI.Btn_HelpGame.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_Setting.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_PropsGame.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_TaskGame.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_ExitGame.GetComponent<UIButton> ().isEnabled = true;
                        GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = true;
						GameUI.Btn_Addline.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_Minusline.GetComponent<UIButton> ().isEnabled = true;
			
				} else {
						GameBtnDisPlay ();
				}
		}
		// In auto mode, the cancel button comes back along with the menu and line buttons.
		if (GameUI.Btn_TrusteeshipCancel.activeSelf) {
				GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_HelpGame.GetComponent<UIButton> ().isEnabled = true;
            			GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = true;
						GameUI.Btn_ExitGame.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_Setting.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_PropsGame.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_TaskGame.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_Addline.GetComponent<UIButton> ().isEnabled = true;
						GameUI.Btn_Minusline.GetComponent<UIButton> ().isEnabled = true;
		}
	}
	
	void OnLoudSpeakerBgClick(GameObject _go)
	{
		debug.Log (GameUI.Go_Sprite_LoudSpeakerBg.GetComponent<UISprite> ().pixelSize);
		debug.Log (GameUI.Go_Sprite_LoudSpeakerBg.GetComponent<UISprite> ().localSize);
		// Keeps the child slider in _slider, the field SpeakerOpen and SpeakerClose animate.
		_slider = GameUI.Go_Sprite_LoudSpeakerBg.transform.Find("GameObject").GetComponent<UISlider>();
		// From closed (0.02 or less), it starts opening and widens the collider to 366 by 76,
		// centred at x 183 so it starts at x 0. From fully open (1 or more), it hides the panel at
		// once, starts closing and shrinks the collider to 60 wide. Any value in between is
		// ignored, so clicks during the animation do nothing.
		if (_slider.value <= 0.02f) {
			InvokeRepeating ("SpeakerOpen", 0f, 0.001f);
			GameUI.Go_Sprite_LoudSpeakerBg.GetComponent<BoxCollider>().size = new Vector3(366, 76,1);
			GameUI.Go_Sprite_LoudSpeakerBg.GetComponent<BoxCollider>().center = new Vector3(183, 0, 0);
		} else if (_slider.value >= 1) {
			InvokeRepeating ("SpeakerClose",0,0.001f);
			GameUI.Go_LoudSpeakerPanel.SetActive(false);
			GameUI.Go_Sprite_LoudSpeakerBg.GetComponent<BoxCollider>().size = new Vector3(60, 76,1);
			GameUI.Go_Sprite_LoudSpeakerBg.GetComponent<BoxCollider>().center = new Vector3(30, 0, 0);
		}

	}

	void SpeakerClose()
	{
		// Each call moves the slider by 0.01, about 100 calls for a full slide. The repeat is
		// cancelled at the threshold.
		_slider.value-=0.01f;
		if (_slider.value <= 0.02f) {
			CancelInvoke("SpeakerClose");
				}
	}


	void SpeakerOpen()
	{
		_slider.value+=0.01f;
		if (_slider.value >= 1) {
			CancelInvoke("SpeakerOpen");
			// The speaker panel appears only after the slider is fully open.
			GameUI.Go_LoudSpeakerPanel.SetActive(true);
				}
	}

	void OnToggle_CountClick(GameObject _go)
	{
		// Toggles 0 to 3 map to 500, 1000, 2000 and 5000. If several toggles are on, the highest
		// index wins; with none on, the label keeps its text. Indices above 3 change nothing.
		for(int i=0;i<GameUI.Toggle_Count.Length;i++)
		{
			if(GameUI.Toggle_Count[i].value)
			{
				if(i==0)
				{
					GameUI.Label_Count.text = "500";
				}
				else if(i==1)
				{
					GameUI.Label_Count.text = "1000";
				}
				else if(i==2)
				{
					GameUI.Label_Count.text = "2000";
				}else if(i==3)
				{
					GameUI.Label_Count.text = "5000";
				}
			}
		}
		// The chosen count is copied to every line label.
		for(int j=0;j<GameUI.Go_Label_Line.Length;j++)
		{
			GameUI.Go_Label_Line[j].GetComponent<UILabel>().text = GameUI.Label_Count.text;
		}
	}
	//新手绑定界面
	void OnBtn_NewBieBindingClick(GameObject _go)
	{
		BindingPanel.BindingUI.Go_BindingPanel.SetActive(true);
	}
	//新手不绑定按钮
	void OnBtn_NoBindingClick(GameObject _go)
	{
		// Hides both binding buttons and shows a message for 4 seconds before ShowNewBie ends the
		// tutorial.
		StartCoroutine("SkipNewBie");
		GameUI.Btn_NewBieBinding.SetActive(false);
		GameUI.Btn_NoBinding.SetActive(false);
	}
	IEnumerator SkipNewBie()
	{
		GameUI.Label_NewBie.text = "[00FF00]      如果想要获取点数,可以在\n\r         游戏大厅界面继续绑定。[-]";
		yield return new WaitForSeconds(4f);
		ShowNewBie();
	}
	//显示OK后的新手界面
	public void ShowNewBie()
	{
		// Ends the tutorial. It sends "180", restores the buttons, sets the first brick value to
		// 15 and redraws the bricks.
		JsonEvent.SendJsonMsg ("180");
			GameUI.Go_NewBie.SetActive(false);
			GameBtnDisPlay();
			GlobalClass.GameClass.f_brickArray [0] = 15;
			ShowBrick ();
			// Takes the hall total as the game's last total and resets today's score to "0". The
			// score-update coroutine is stopped before UpdateLastScore so the two do not both
			// write the labels.
			GlobalClass.UserInfo.str_Game_lastTotalScore = GlobalClass.UserInfo.str_Hall_totalScore;
			GameUI.Label_WinningScore.gameObject.SetActive(false);
			ClearList ();
			GlobalClass.UserInfo.str_Game_lastTodayScore = "0";
			StopCoroutine("UpdateCurrentToday_TotalScore");
			UpdateLastScore ();
			// isNewbie is cleared before the final OnBtn_AddlineClick call, so that call skips the
			// tutorial block.
			GlobalClass.UserInfo.isNewbie = false;
			GameUI.Btn_NewBieSkip.SetActive(false);
			GameUI.Btn_NewBieBinding.SetActive(false);
			GameUI.Btn_NoBinding.SetActive(false);
			GameUI.Btn_Setting.SetActive(true);
			GameUI.Btn_HelpGame.SetActive(true);
			GameUI.Btn_PropsGame.SetActive(true);
        GameUI.Btn_Ranklist.SetActive(true);
        GameUI.Btn_SuperBet.SetActive(true);
			GameUI.Btn_TaskGame.SetActive(true);
			GameUI.Btn_VedioGame.SetActive(true);
			GameUI.Btn_ExitGame.SetActive(true);
			GameUI.Bg_GameLevel.gameObject.SetActive(true);
		// With the line count set to 5, the add-line call cannot raise it and only refreshes the
		// line markers.
		GameUI.Label_Line.text = "5";
		OnBtn_AddlineClick (null);
	}
	//新手跳过按钮
	void OnBtn_NewBieSkipClick(GameObject go)
	{
		ShowNewBie ();
		// The binding panel opens only when str_OpenBinding is "1"; "0" or any other value does
		// nothing more.
		if (GlobalClass.HallClass.str_OpenBinding == "0") {
				} else if (GlobalClass.HallClass.str_OpenBinding == "1") {
						BindingPanel.BindingUI.Go_BindingPanel.SetActive (true);
				}
	}
	//显示道具按钮是否可点
	void isshowPropsBtn()
	{
		// A prop button is disabled only when its amount text is exactly "0"; any other text,
		// including empty, enables it.
		if (GameUI.Label_LoudSpeakerAmount.text == "0") {
						GameUI.Btn_LoudSpeaker.GetComponent<UIButton> ().isEnabled = false;
				} else {
						GameUI.Btn_LoudSpeaker.GetComponent<UIButton> ().isEnabled = true;
				}
		if (GameUI.Label_LuckyAmount.text == "0") {
			GameUI.Btn_Lucky.GetComponent<UIButton>().isEnabled = false;
				} else {
			GameUI.Btn_Lucky.GetComponent<UIButton>().isEnabled = true;
				}
	}
	//点击小喇叭
	void OnBtn_LoudSpeakerClick(GameObject go)
	{
		GameUI.Go_Props_LoudSpeaker.SetActive(true);
	}
	 //点击幸运符
	void OnBtn_LuckyClick(GameObject go)
	{
		GameUI.Go_Props_Lucky.SetActive(true);
	}
	//点击小喇叭的取消按钮
	void OnBtn_LoudSpeakerCancelClick(GameObject go)
	{
		GameUI.Go_Props_LoudSpeaker.SetActive(false);
		isTrusteeship ();
	}
	//点击小喇叭内容的确定按钮
	void OnBtn_LoudSpeakerSureClick(GameObject go)
	{
		if (GameUI.Input_LoudSpeaker.value !=string.Empty) {
			gameClass.str_LoudSpeaker=GameUI.Input_LoudSpeaker.value;
			JsonEvent.getInstance().SendJsonMsg("PropsID", "LoudSpeakerInfo", GlobalClass.GameClass.str_PropsId[0], gameClass.str_LoudSpeaker, "153");
			PluginsSDK.Use(GlobalClass.GameClass.str_PropsId[0],1,System.Convert.ToDouble(GlobalClass.GameClass.str_PropsPrices[0]));
			GameUI.Go_Props_LoudSpeaker.SetActive(false);
		} else {
			// Empty text shows the tips panel with its confirm button hidden, sets error cause
			// "28" and starts ShowTip.
			TipsUI.Go_TipsPanel.SetActive(true);
			TipsUI.Btn_TipsSure.SetActive(false);
			gameClass.isshowTip = true;
			gameClass.str_errorCause = "28";
			StartCoroutine("ShowTip");
		}
	}
	//点击幸运符的确定按钮
	void OnBtn_LuckySureClick(GameObject go)
	{
		// Uses prop ID 1 and price 1, with no text field.
		JsonEvent.getInstance().SendJsonMsg("PropsID", GlobalClass.GameClass.str_PropsId[1], "153");
		PluginsSDK.Use(GlobalClass.GameClass.str_PropsId[1],1,System.Convert.ToDouble(GlobalClass.GameClass.str_PropsPrices[1]));
		GameUI.Go_Props_Lucky.SetActive(false);
	}
	//点击幸运符的取消按钮
	void OnBtn_LuckyCancelClick(GameObject go)
	{
		GameUI.Go_Props_Lucky.SetActive(false);
		isTrusteeship ();
	}

	//退出游戏界面中的关闭按钮
	void OnBtn_CloseExitClick(GameObject go)
	{
		ExitUI.Go_ExitPanel.SetActive(false);
		isTrusteeship ();
	
	}
	//退出游戏界面中的放弃按钮
	void OnBtn_GiveUpExitClick(GameObject go)
	{
		ExitSureUI.Go_ExitSurePanel.SetActive(true);
	}
	//退出游戏界面中的确认的保留按钮
	void OnBtn_KeepExitClick(GameObject go)
	{
		ClearList ();
		// Both exit paths sent earlier differ only in the message: "104" here, "114" in
		// OnBtn_ExitSureClick. The argument-free CancelInvoke stops every pending Invoke on this
		// component, including the speaker animation, before the hall scene loads.
		JsonEvent.SendJsonMsg ("104");
		CancelInvoke ();
		PluginsSDK.FailLevel ("Game_Phone");
		Application.LoadLevel ("Hall_Phone");
	}
	//退出游戏界面中的确认退出按钮
	void OnBtn_ExitSureClick(GameObject _go)
	{
		ClearList ();
		// Auto-pay is cleared before leaving the game.
		if (gameClass.isAutoPay) {
			gameClass.isAutoPay=false;
		}
		
		JsonEvent.SendJsonMsg ("114");
		CancelInvoke ();
		PluginsSDK.FailLevel ("Game_Phone");
		Application.LoadLevel ("Hall_Phone");
	}

	//退出游戏界面中的取消按钮
	void OnBtn_ExitCancelClick(GameObject _go)
	{
		ExitSureUI.Go_ExitSurePanel.SetActive(false);
	}


	void isPlay_Music_Sound()
	{
		// Sets each toggle to its own value and calls its handler, so the current toggle states
		// are applied to the audio volumes.
		if(SettingUI.Toggle_Music.value){
			SettingUI.Toggle_Music.value = true;
			OnToggle_MusicClick (this.gameObject);
		}else if(!SettingUI.Toggle_Music.value){
			SettingUI.Toggle_Music.value = false;
			OnToggle_MusicClick (this.gameObject);
		}
		if(SettingUI.Toggle_Sound.value){
			SettingUI.Toggle_Sound.value = true;
			OnToggle_SoundClick (this.gameObject);
		}else if(!SettingUI.Toggle_Sound.value){
			SettingUI.Toggle_Sound.value = false;
			OnToggle_SoundClick (this.gameObject);
		}

	}

	void OnToggle_MusicClick(GameObject _go) {
		if (SettingUI.Toggle_Music.value) {
			// Music volume is either full (1) or muted (0).
			GlobalClass.MusicInfo.Go_Clone_lhdb.audio.volume = 1f;
		} else if (!SettingUI.Toggle_Music.value) {
			GlobalClass.MusicInfo.Go_Clone_lhdb.audio.volume = 0f;
		}
	}

	void OnToggle_SoundClick(GameObject _go) {
		if (SettingUI.Toggle_Sound.value) {
			// Sound effects cover the three effect sources and each UIPlaySound in this panel's
			// list and in GlobalPanel's list.
			GlobalClass.MusicInfo.Go_Radio_Down.audio.volume = 1f;
			GlobalClass.MusicInfo.Go_Radio_Bomb.audio.volume = 1f;
        	GlobalClass.MusicInfo.Go_Radio_GemSpreadOut.audio.volume = 1f;
			foreach(UIPlaySound playSound in SoundVolumeList)
			{
				playSound.volume = 1f;
			}

			foreach(UIPlaySound globalSound in GlobalPanel.SoundVolumeList)
			{
				globalSound.volume = 1f;
			}
		} else if (!SettingUI.Toggle_Sound.value) {
			GlobalClass.MusicInfo.Go_Radio_Down.audio.volume = 0f;
			GlobalClass.MusicInfo.Go_Radio_Bomb.audio.volume = 0f;
        	GlobalClass.MusicInfo.Go_Radio_GemSpreadOut.audio.volume = 0f;
			foreach(UIPlaySound playSound in SoundVolumeList)
			{
				playSound.volume = 0f;
			}

			foreach(UIPlaySound globalSound in GlobalPanel.SoundVolumeList)
			{
				globalSound.volume = 0f;
			}
		}  
	}
	void OnBtn_CloseSettingClick(GameObject go)
	{
		// Stores the settings as bool.ToString results, "True" or "False", then closes the panel
		// and restores the buttons.
		PlayerPrefs.SetString ("Toggle_Music", SettingUI.Toggle_Music.value.ToString ());
		PlayerPrefs.SetString ("Toggle_Sound", SettingUI.Toggle_Sound.value.ToString ());
		SettingUI.Go_SettingPanel.SetActive(false);
		isTrusteeship ();
	}
}
