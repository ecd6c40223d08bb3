/*
 * Wires the game panel's buttons and popups to their click handlers, resets the shared game state
 * when the panel opens, and scrolls queued loudspeaker labels across the screen.
 * Game_AddButtonEnvent binds one handler per control through UIEventListener. Game_InitSet picks
 * the grid size from the level, hides the overlays, starts InitSuperBet, clears the flags and
 * counters held in gameClass and GlobalClass, and sends three JsonEvent messages. LoudSpeaker
 * moves the first queued label one step per run and restarts itself until that label scrolls out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using static UIElement_Phone;

public partial class GamePanelController_Phone : MonoBehaviour
{	
	/// <summary>
	/// Assigning onClick with "=" replaces any handler already on that object, so running this
	/// again swaps handlers rather than stacking them.
	/// </summary>
	void Game_AddButtonEnvent()
	{
		//退出
		UIEventListener.Get(ExitUI.Btn_CloseExit).onClick = OnBtn_CloseExitClick;
		UIEventListener.Get(ExitUI.Btn_GiveUpExit).onClick = OnBtn_GiveUpExitClick;
		UIEventListener.Get(ExitUI.Btn_KeepExit).onClick = OnBtn_KeepExitClick;
		
		//游戏中
		UIEventListener.Get(GameUI.Btn_Addcount).onClick = OnBtn_AddcountClick;
		UIEventListener.Get(GameUI.Btn_Addline).onClick=OnBtn_AddlineClick;
		UIEventListener.Get(GameUI.Btn_ExitGame).onClick = OnBtn_ExitGameClick;
		UIEventListener.Get(GameUI.Btn_HelpGame).onClick = OnBtn_HelpGameClick;
		UIEventListener.Get(GameUI.Btn_MakeSure).onClick = OnBtn_MakeSureClick;
		UIEventListener.Get(GameUI.Btn_Minusline).onClick = OnBtn_MinuslineClick;
		UIEventListener.Get(GameUI.Btn_Minuscount).onClick = OnBtn_MinuscountClick;
		// Unlike the buttons, the slider reports through NGUI's onChange delegate list, so
		// ControllerCount runs on value changes rather than on clicks.
		EventDelegate.Add(GameUI.Slider_Count.onChange, ControllerCount);
		UIEventListener.Get(GameUI.Btn_PropsGame).onClick = OnBtn_PropsGameClick;
		UIEventListener.Get(GameUI.Btn_Setting).onClick = OnBtn_SettingClick;
		UIEventListener.Get(GameUI.Btn_SoltHelp).onClick = OnBtn_SoltHelpClick;
		UIEventListener.Get(GameUI.Btn_Ranklist).onClick = OnBtn_RanklistClick;
		UIEventListener.Get(GameUI.Btn_Trusteeship).onClick = OnBtn_TrusteeshipClick;
		UIEventListener.Get(GameUI.Btn_TrusteeshipCancel).onClick = OnBtn_TrusteeshipCancelClick;
		UIEventListener.Get(GameUI.Btn_LoudSpeaker).onClick = OnBtn_LoudSpeakerClick;
		UIEventListener.Get(GameUI.Btn_Lucky).onClick = OnBtn_LuckyClick;
		UIEventListener.Get(GameUI.Btn_LoudSpeakerSure).onClick = OnBtn_LoudSpeakerSureClick;
		UIEventListener.Get(GameUI.Btn_LoudSpeakerCancel).onClick = OnBtn_LoudSpeakerCancelClick;
		UIEventListener.Get(GameUI.Btn_LuckySure).onClick = OnBtn_LuckySureClick;
		UIEventListener.Get(GameUI.Btn_LuckyCancel).onClick = OnBtn_LuckyCancelClick;
		UIEventListener.Get(GameUI.Btn_TaskGame).onClick = OnBtn_TaskGameClick;
		UIEventListener.Get(GameUI.Btn_VedioGame).onClick = OnBtn_VedioGameClick;
		UIEventListener.Get(GameUI.Btn_SuperBet).onClick = OnBtn_SuperBetClick;
		UIEventListener.Get(GameUI.Btn_CloseTrusteeship).onClick = OnBtn_CloseTrusteeshipClick;
		// All bet-count toggles share OnToggle_CountClick, so the handler must tell them apart by
		// the GameObject it receives.
		for(int int_num = 0; int_num < GameUI.Toggle_Count.Length; int_num ++)
		{
			UIEventListener.Get(GameUI.Toggle_Count[int_num].gameObject).onClick = OnToggle_CountClick;
		}
		UIEventListener.Get(GameUI.Go_Sprite_LoudSpeakerBg).onClick = OnLoudSpeakerBgClick;
		UIEventListener.Get(GameUI.Btn_CloseSlotHelp).onClick = OnBtn_CloseSlotHelpClick;
		UIEventListener.Get(GameUI.Btn_NewBieSkip).onClick = OnBtn_NewBieSkipClick;
		UIEventListener.Get(GameUI.Btn_NewBieBinding).onClick = OnBtn_NewBieBindingClick;
		UIEventListener.Get(GameUI.Btn_NoBinding).onClick = OnBtn_NoBindingClick;
		
		//帮助
		UIEventListener.Get(HelpUI.Btn_CloseHelp).onClick = OnBtn_CloseHelpClick;
		UIEventListener.Get(HelpUI.Btn_PageDown).onClick = OnBtn_PageDownClick;
		UIEventListener.Get(HelpUI.Btn_PageUp).onClick = OnBtn_PageUpClick;
		// Toggles are bound through their gameObject because UIEventListener attaches to a
		// GameObject, not to the toggle component.
		UIEventListener.Get(HelpUI.Toggle_Explain.gameObject).onClick = OnToggle_ExplainClick;
		UIEventListener.Get(HelpUI.Toogle_Introduce.gameObject).onClick = OnToogle_IntroduceClick;
		
		//设置
		UIEventListener.Get(SettingUI.Toggle_Music.gameObject).onClick = OnToggle_MusicClick;
		UIEventListener.Get(SettingUI.Toggle_Sound.gameObject).onClick = OnToggle_SoundClick;
		UIEventListener.Get(SettingUI.Btn_CloseSetting).onClick = OnBtn_CloseSettingClick;
		
		//提示板子
		UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;
		
		//结算
		UIEventListener.Get(ClearingUI.Btn_BackHall).onClick = OnBtn_BackHallClick;
		
		//任务
		UIEventListener.Get(TaskUI.Btn_CloseTask).onClick = OnBtn_CloseTaskClick;
		UIEventListener.Get(TaskUI.Btn_ReceiveGame).onClick = OnBtn_ReceiveGameClick;
		
		
		//排行榜
		UIEventListener.Get(RanklistUI.Btn_CloseRanklist).onClick = OnBtn_CloseRanklistClick;
		for(int int_num = 0; int_num < RanklistUI.Toggle_Ranklist.Length; int_num ++)
		{
			// The ranking tabs share one handler, which tells them apart by the clicked
			// GameObject.
			UIEventListener.Get(RanklistUI.Toggle_Ranklist[int_num].gameObject).onClick = OnToggle_RanklistClick;
		}
		UIEventListener.Get(RanklistUI.Btn_Receive).onClick = OnBtn_ReceiveClick;
		UIEventListener.Get(RanklistUI.Btn_Pay).onClick = OnRanklistBtn_PayClick;
		UIEventListener.Get(RanklistUI.Toggle_AwardFixed.gameObject).onClick = OnToggle_AwardFixedClick;
		UIEventListener.Get(RanklistUI.Toggle_JackPot.gameObject).onClick = OnToggle_JackPotClick;
		
		//更换头像
		UIEventListener.Get(UpLoadingUI.Btn_CloseUpLoading).onClick = OnBtn_CloseUpLoadingClick;
		UIEventListener.Get(UpLoadingUI.Btn_Up).onClick = OnBtn_UpClick;
		
		//退出页面
		UIEventListener.Get(ExitSureUI.Btn_ExitSure).onClick = OnBtn_ExitSureClick;
		UIEventListener.Get(ExitSureUI.Btn_ExitCancel).onClick = OnBtn_ExitCancelClick;
	}

	void Game_InitSet()
	{
		// Levels 0, 1 and 2 map to grids of 4, 5 and 6. Any other level leaves int_grid at its
		// previous value.
		switch (GlobalClass.GameClass.int_level) 
		{
		case 0:
			GlobalClass.GameClass.int_grid = 4;
			break;
		case 1:
			GlobalClass.GameClass.int_grid = 5;
			break;
		case 2:
			GlobalClass.GameClass.int_grid = 6;
			break;
		}
		GameUI.Btn_TrusteeshipCancel.SetActive(false);
		GameUI.Go_Sprite_LoudSpeakerBg.SetActive(false);
		GameUI.Label_WinningScore.gameObject.SetActive(false);
		GameUI.Go_Slot.SetActive(false);
		GameUI.Go_NewBie.SetActive(false);
		// Runs as a coroutine because InitSuperBet waits before it records the super-bet button's
		// position.
		StartCoroutine(InitSuperBet());
		ShowLevel();
		ShowBrick();
		UpdateLastScore();
		// Setting both inputs to KeyCode.None drops any key left pending from an earlier session.
		gameClass.gameInput = KeyCode.None;
		gameClass.configInput = KeyCode.None;
		GlobalClass.UserInfo.str_Game_currentTotalScore = string.Empty;
		GlobalClass.UserInfo.str_Game_currentTodayScore = string.Empty;
		GameUI.Label_Line.text = "5";
		GameUI.Slider_Count.value = 0.1f;
		gameClass.f_publicTime = 0;
		gameClass.f_LoudSpeakerTime = 0;
		gameClass.isFirstRound = true;
		gameClass.isremoveBallanceObj = false;
		gameClass.isupdateScore = false;
		gameClass.isshowTip = false;
		gameClass.isenterDragon = false;
		gameClass.isnewRound = false;
		gameClass.isnewGroup = false;
		gameClass.isAutoPay = false;
		GlobalClass.GameClass.isquitAtOnce = false;
		gameClass.isLoudSpeaker = false;
		gameClass.isenoughfunds = false;
		GlobalClass.GameClass.isShowPlay = false;
		GlobalClass.PayInfo.isPay = false;
		GlobalClass.TaskClass.isUpdateTaskInfo = false;
		gameClass.isSendStartLevel1 = false;
		gameClass.isSendStartLevel2 = false;
		gameClass.isSendStartLevel3 = false;
		gameClass.int_currentTurn = 0;
		gameClass.int_currentGroup = 0;
		// A new list replaces the old one, so the previous group objects are no longer referenced
		// here.
		groupBallanceList = new List<GameObject>();
		ClearList();
		// The flag is cleared right after sending, so message 161 goes out only once per time the
		// flag is set.
		if(GlobalClass.GameClass.isSendVIPLoginMessage)
		{
			JsonEvent.SendJsonMsg("161");
			GlobalClass.GameClass.isSendVIPLoginMessage = false;
		}
		JsonEvent.SendJsonMsg("173");
		JsonEvent.getInstance().SendJsonMsg("KEY","0","172");
		GameObject[] objList = new GameObject[]{GlobalClass.MusicInfo.Go_Radio_Down, GlobalClass.MusicInfo.Go_Radio_Bomb, GlobalClass.MusicInfo.Go_Radio_GemSpreadOut};
		SoundVolumeEvent.SetMusicVolume(objList);
		SoundVolumeEvent.SetVolume(SettingUI.Toggle_Music, SettingUI.Toggle_Sound);
		isPlay_Music_Sound();

		// The slot sprite is shown for any value except "0", including an empty or null string.
		if(GlobalClass.HallClass.str_isOpenSlot!="0")
		{
			GameUI.Go_Slot_Sprite.SetActive(true);
		}
	}

	IEnumerator InitSuperBet()
	{
		// The label text tells the player they need at least str_SuperBetCount points to use this.
		GameUI.Sprite_50W.GetComponent<UILabel>().text="玩家现有点数大于等于" + GlobalClass.HallClass.str_SuperBetCount + "才能使用。";
		// int.Parse throws if either string is empty or not numeric. With a last score of 600000
		// and a threshold of 500000, all four toggles show and the notice sprite hides.
		if(int.Parse(GlobalClass.UserInfo.str_Game_lastTotalScore) >= int.Parse(GlobalClass.HallClass.str_SuperBetCount))
		{
			// Only indices 0 to 3 are switched, regardless of how long Toggle_Count is.
			GameUI.Toggle_Count[0].gameObject.SetActive(true);
			GameUI.Toggle_Count[1].gameObject.SetActive(true);
			GameUI.Toggle_Count[2].gameObject.SetActive(true);
			GameUI.Toggle_Count[3].gameObject.SetActive(true);
			GameUI.Sprite_50W.SetActive(false);
		}
		else
		{
			GameUI.Toggle_Count[0].gameObject.SetActive(false);
			GameUI.Toggle_Count[1].gameObject.SetActive(false);
			GameUI.Toggle_Count[2].gameObject.SetActive(false);
			GameUI.Toggle_Count[3].gameObject.SetActive(false);
			GameUI.Sprite_50W.SetActive(true);
		}
		yield return new WaitForSeconds(0.01f);
		// The x position is recorded after the short wait rather than right after the toggles
		// change.
		GlobalClass.GameClass.f_SuperBetLocalPosition_x = GameUI.Btn_SuperBet.transform.localPosition.x;
	}
	
	//轮翻喇叭
	IEnumerator LoudSpeaker()
	{
		yield return null;
		// A time of 0 marks a new message, because it is reset to 0 whenever a label is removed.
		// This block reads LoudSpeakerList_Game[0] without a check, so the list must not be empty
		// when the coroutine starts.
		if(gameClass.f_LoudSpeakerTime == 0)
		{
			// Types 0 to 2 start the counter at 3, which blocks the wrap-around below, so they
			// scroll once. Type 3 starts at 1 and wraps at counts 1 and 2, so it scrolls three
			// times. Any other type keeps the previous count.
			if(gameClass.str_LoudSpeaker_type == "0" || gameClass.str_LoudSpeaker_type == "1" || gameClass.str_LoudSpeaker_type == "2")
			{
				gameClass.int_LoudSpeakerTime = 3;
			}
			else if(gameClass.str_LoudSpeaker_type == "3")
			{
				gameClass.int_LoudSpeakerTime = 1;
			}
			gameClass.int_LoudSpeaker_x = 156;
			LoudSpeakerList_Game[0].transform.localPosition = new Vector3(156, 170, 0);
		}
		// Adding deltaTime makes the time nonzero after the first run, so the start block runs
		// only once per message.
		gameClass.f_LoudSpeakerTime += Time.deltaTime;
		// Moves one unit left per run. Each run lasts about a frame because of the yield at the
		// top.
		gameClass.int_LoudSpeaker_x--;
		LoudSpeakerList_Game[0].transform.localPosition = new Vector3(gameClass.int_LoudSpeaker_x,170,0);
		
		// The wrap threshold is reached before the removal threshold. For a label 100 wide, it
		// wraps below x -310 and is removed below x -360, so a repeating label jumps back to 156
		// before it can be destroyed.
		if(LoudSpeakerList_Game[0].transform.localPosition.x < -210 - LoudSpeakerList_Game[0].GetComponent<UILabel>().width && gameClass.int_LoudSpeakerTime < 3)
		{
			gameClass.int_LoudSpeakerTime ++;
			gameClass.int_LoudSpeaker_x = 156;
		}
		
		if(LoudSpeakerList_Game[0].transform.localPosition.x < -260 - LoudSpeakerList_Game[0].GetComponent<UILabel>().width)
		{
			Destroy(LoudSpeakerList_Game[0]);
			// Remove takes out the first matching entry, which is the label just destroyed, so the
			// next queued label becomes index 0.
			LoudSpeakerList_Game.Remove(LoudSpeakerList_Game[0]);
			if(LoudSpeakerList_Game.Count == 0 )
			{
				GameUI.Go_Sprite_LoudSpeakerBg.SetActive(false);
				gameClass.f_LoudSpeakerTime = 0;
			}
			else
			{
				gameClass.f_LoudSpeakerTime = 0;
			}
		}

		// When the queue empties, the coroutine ends, and something else must start it again for
		// later messages.
		if(LoudSpeakerList_Game.Count != 0)
		{
			if(LoudSpeakerList_Game[0].transform.localPosition.x > -280 - LoudSpeakerList_Game[0].GetComponent<UILabel>().width)
			{
				// Starting by string name means StopCoroutine("LoudSpeaker") can stop this chain.
				StartCoroutine("LoudSpeaker");
			}
		}
	}
}
