/*
 * Drives the phone game panel's timed tip popup. A numeric code in gameClass.str_errorCause picks
 * the text shown in TipsUI.Label_Tips, and gameClass.f_publicTime counts how long the tip has been
 * up. ShowTip runs one check per frame and restarts itself at the end, so it keeps looping while
 * gameClass.isshowTip is true. Each group of codes has its own display time and its own closing
 * actions. Callers set the code, show the panel, set isshowTip, zero the timer and restart the
 * coroutine, as OnAdminMessage does.
 */
using System.Collections;
using System.Collections.Generic;
using static GlobalClass;
using LitJson;
using static UIElement_Phone;
using UnityEngine;

public partial class GamePanelController_Phone : MonoBehaviour
{
	/// <summary>
	/// StartCoroutine and StopCoroutine refer to this method by the string "ShowTip", so renaming
	/// it breaks those calls.
	/// </summary>
	private IEnumerator ShowTip()
	{
		// Yielding first puts each pass one frame apart, so f_publicTime grows by about one
		// deltaTime per loop.
		yield return null;
		if (gameClass.isshowTip)
		{
			// f_publicTime is 0 only on the first pass after a reset, so auto-play is cancelled
			// once per tip rather than every frame.
			if (gameClass.f_publicTime == 0f && gameClass.isAutoPay)
			{
				OnBtn_TrusteeshipCancelClick(base.gameObject);
			}
			if (gameClass.str_errorCause == "1")
			{
				TipsUI.Btn_TipsSure.SetActive(true);
				TipsUI.Label_Tips.text = "您余额不足，请充值！";
				// An insufficient balance disables the confirm and trusteeship buttons, and
				// nothing in this method enables them again.
				GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = false;
				GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = false;
			}
			else if (gameClass.str_errorCause == "2")
			{
				TipsUI.Btn_TipsSure.SetActive(true);
				TipsUI.Label_Tips.text = "您已断线，请重新登录！";
			}
			else if (gameClass.str_errorCause == "3")
			{
				TipsUI.Btn_TipsSure.SetActive(true);
				TipsUI.Label_Tips.text = "您已断线，请重新登录！";
			}
			else if (gameClass.str_errorCause == "4")
			{
				// Codes that have no case in the closing chain below, such as this one, fall to
				// the final 3-second branch.
				TipsUI.Label_Tips.text = "正在加载中...";
			}
			else if (gameClass.str_errorCause == "7")
			{
				// Shows the text that OnAdminMessage stored before setting code 7.
				TipsUI.Label_Tips.text = gameClass.str_adminMessage;
			}
			else if (gameClass.str_errorCause == "19")
			{
				TipsUI.Label_Tips.text = "使用道具成功！";
			}
			else if (gameClass.str_errorCause == "20")
			{
				TipsUI.Label_Tips.text = "使用道具失败！";
			}
			else if (gameClass.str_errorCause == "21")
			{
				TipsUI.Label_Tips.text = "该道具每局只能使用一次！";
			}
			else if (gameClass.str_errorCause == "22")
			{
				TipsUI.Label_Tips.text = "道具数量为0, 请购买！";
			}
			else if (gameClass.str_errorCause == "23")
			{
				TipsUI.Label_Tips.text = "购买成功！";
			}
			else if (gameClass.str_errorCause == "24")
			{
				TipsUI.Label_Tips.text = "购买失败！";
			}
			else if (gameClass.str_errorCause == "25")
			{
				TipsUI.Label_Tips.text = "点数不足！";
			}
			else if (gameClass.str_errorCause == "26")
			{
				TipsUI.Label_Tips.text = "道具必须是下注状态\r\n或游戏状态中才能使用！";
			}
			else if (gameClass.str_errorCause == "27")
			{
				TipsUI.Label_Tips.text = "大喇叭消息发送过快,\r\n请您稍后再发！";
			}
			else if (gameClass.str_errorCause == "28")
			{
				TipsUI.Label_Tips.text = "喇叭消息不能为空！";
			}
			else if (gameClass.str_errorCause == "29")
			{
				TipsUI.Label_Tips.text = "您发的消息存在非法字符！";
			}
			else if (gameClass.str_errorCause == "30")
			{
				TipsUI.Label_Tips.text = "订单支付成功！\r\n稍后到账！";
			}
			else if (gameClass.str_errorCause == "31")
			{
				TipsUI.Label_Tips.text = "正在处理中..";
			}
			else if (gameClass.str_errorCause == "32")
			{
				TipsUI.Label_Tips.text = "订单支付失败！";
			}
			else if (gameClass.str_errorCause == "33")
			{
				TipsUI.Label_Tips.text = "用户中途取消！";
			}
			else if (gameClass.str_errorCause == "34")
			{
				TipsUI.Label_Tips.text = "网络连接出错！";
			}
			else if (gameClass.str_errorCause == "35")
			{
				TipsUI.Label_Tips.text = "请勿重复提交订单！";
			}
			else if (gameClass.str_errorCause == "36")
			{
				TipsUI.Label_Tips.text = "手气道具暂时停止开放...";
			}
			else if (gameClass.str_errorCause == "40")
			{
				TipsUI.Label_Tips.text = "领取成功！";
			}
			else if (gameClass.str_errorCause == "41")
			{
				TipsUI.Label_Tips.text = "玩家ID不存在！";
			}
			else if (gameClass.str_errorCause == "42")
			{
				TipsUI.Label_Tips.text = "不属于活动时间！";
			}
			else if (gameClass.str_errorCause == "43")
			{
				TipsUI.Label_Tips.text = "不符合赠送点数的条件！";
			}
			else if (gameClass.str_errorCause == "44")
			{
				TipsUI.Label_Tips.text = "达到领取次数上限！";
			}
			else if (gameClass.str_errorCause == "45")
			{
				TipsUI.Label_Tips.text = "此设备今天已经有账号领取过!";
			}
			else if (gameClass.str_errorCause == "46")
			{
				TipsUI.Label_Tips.text = "未绑定手机不能领取低保!";
			}
			else if (gameClass.str_errorCause == "47")
			{
				TipsUI.Label_Tips.text = "同个手机号只能有一个账号可以领取低保!";
			}
			else if (gameClass.str_errorCause == "50")
			{
				TipsUI.Label_Tips.text = "成功领取！";
			}
			else if (gameClass.str_errorCause == "51")
			{
				TipsUI.Label_Tips.text = "不存在此记录！";
			}
			else if (gameClass.str_errorCause == "52")
			{
				TipsUI.Label_Tips.text = "已领取，不可重复领取！";
			}
			else if (gameClass.str_errorCause == "53")
			{
				TipsUI.Label_Tips.text = "未知错误...";
			}
			else if (gameClass.str_errorCause == "60")
			{
				TipsUI.Label_Tips.text = "视频上传成功";
			}
			else if (gameClass.str_errorCause == "61")
			{
				TipsUI.Label_Tips.text = "视频上传失败";
			}
			else if (gameClass.str_errorCause == "62")
			{
				TipsUI.Label_Tips.text = "该视频记录已存在";
			}
			else if (gameClass.str_errorCause == "63")
			{
				TipsUI.Label_Tips.text = "视频提交过于频繁";
			}
			else if (gameClass.str_errorCause == "64")
			{
				TipsUI.Label_Tips.text = "该视频标题已存在";
			}
			else if (gameClass.str_errorCause == "65")
			{
				TipsUI.Label_Tips.text = "视频加载失败";
			}
			else if (gameClass.str_errorCause == "66")
			{
				TipsUI.Label_Tips.text = "已全部加载完毕...";
			}
			else if (gameClass.str_errorCause == "67")
			{
				TipsUI.Label_Tips.text = GameClass.str_VedioReturn;
			}
			// At 60 fps deltaTime is about 0.0167, so a tip with a 2-second limit closes after
			// roughly 120 passes.
			gameClass.f_publicTime += Time.deltaTime;
			// Each branch compares the accumulated time with its own limit. Past that limit, it
			// clears isshowTip and sets the timer back to 0 so the next tip starts fresh.
			// Disconnect codes and code 1 leave Go_TipsPanel active, with the sure button still
			// shown.
			if (gameClass.str_errorCause == "2" || gameClass.str_errorCause == "3")
			{
				if (gameClass.f_publicTime > 3f)
				{
					GameBtnDisPlay();
					gameClass.isshowTip = false;
					gameClass.isAutoPay = false;
					StopCoroutine("ShowTip");
					gameClass.f_publicTime = 0f;
				}
			}
			else if (gameClass.str_errorCause == "1")
			{
				if (gameClass.f_publicTime > 3f)
				{
					gameClass.isshowTip = false;
					gameClass.isAutoPay = false;
					StopCoroutine("ShowTip");
					gameClass.f_publicTime = 0f;
				}
			}
			else if (gameClass.str_errorCause == "7")
			{
				// Admin messages stay up the longest, for more than 8 seconds.
				if (gameClass.f_publicTime > 8f)
				{
					TipsUI.Go_TipsPanel.SetActive(false);
					gameClass.isshowTip = false;
					gameClass.isAutoPay = false;
					StopCoroutine("ShowTip");
					gameClass.f_publicTime = 0f;
				}
			}
			else if (gameClass.str_errorCause == "19" || gameClass.str_errorCause == "20" || gameClass.str_errorCause == "21" || gameClass.str_errorCause == "22" || gameClass.str_errorCause == "26" || gameClass.str_errorCause == "27")
			{
				// After hiding, prop-use results also refresh the prop and trusteeship buttons and
				// clear auto-play.
				if (gameClass.f_publicTime > 2f)
				{
					TipsUI.Go_TipsPanel.SetActive(false);
					gameClass.isshowTip = false;
					gameClass.isAutoPay = false;
					StopCoroutine("ShowTip");
					isshowPropsBtn();
					isTrusteeship();
					gameClass.f_publicTime = 0f;
				}
			}
			else if (gameClass.str_errorCause == "28" || gameClass.str_errorCause == "29" || gameClass.str_errorCause == "60" || gameClass.str_errorCause == "61" || gameClass.str_errorCause == "62" || gameClass.str_errorCause == "63" || gameClass.str_errorCause == "64" || gameClass.str_errorCause == "65")
			{
				// Unlike the prop group, this group leaves isAutoPay as it is.
				if (gameClass.f_publicTime > 2f)
				{
					TipsUI.Go_TipsPanel.SetActive(false);
					gameClass.isshowTip = false;
					StopCoroutine("ShowTip");
					gameClass.f_publicTime = 0f;
					// The upload panel closes only for code 60; the other codes in this group
					// leave it unchanged.
					if (gameClass.str_errorCause == "60")
					{
						UpLoadingUI.Go_UpLoadingPanel.SetActive(false);
					}
				}
			}
			else if (gameClass.str_errorCause == "66" || gameClass.str_errorCause == "67")
			{
				// Codes 66 and 67 use the shortest wait, just over 1 second.
				if (gameClass.f_publicTime > 1f)
				{
					TipsUI.Go_TipsPanel.SetActive(false);
					gameClass.isshowTip = false;
					StopCoroutine("ShowTip");
					gameClass.f_publicTime = 0f;
				}
			}
			else if (gameClass.str_errorCause == "23" || gameClass.str_errorCause == "24" || gameClass.str_errorCause == "25" || gameClass.str_errorCause == "36" || gameClass.str_errorCause == "40" || gameClass.str_errorCause == "41" || gameClass.str_errorCause == "42" || gameClass.str_errorCause == "43" || gameClass.str_errorCause == "44" || gameClass.str_errorCause == "45" || gameClass.str_errorCause == "46" || gameClass.str_errorCause == "47" || gameClass.str_errorCause == "50" || gameClass.str_errorCause == "51" || gameClass.str_errorCause == "52" || gameClass.str_errorCause == "53")
			{
				if (gameClass.f_publicTime > 2f)
				{
					TipsUI.Go_TipsPanel.SetActive(false);
					gameClass.isshowTip = false;
					gameClass.isAutoPay = false;
					StopCoroutine("ShowTip");
					gameClass.f_publicTime = 0f;
					// Code 23 starts the SDK purchase once the tip closes, and only when the prop
					// index is 1 or 2. Any other index makes no Buy call.
					if (gameClass.str_errorCause == "23")
					{
						if (GameClass.str_PropsIDindex == "1")
						{
							PluginsSDK.Buy("1", GameClass.int_Accountindex, GameClass.double_PropsPrices);
						}
						else if (GameClass.str_PropsIDindex == "2")
						{
							PluginsSDK.Buy("2", GameClass.int_Accountindex, GameClass.double_PropsPrices);
						}
					}
					if (gameClass.str_errorCause == "40")
					{
						// Code 40 sends two JSON messages through JsonEvent after closing.
						global::JsonEvent.getInstance().SendJsonMsg("KEY", "0", "127");
						global::JsonEvent.SendJsonMsg("113");
					}
					if (gameClass.str_errorCause == "50")
					{
						RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
						global::JsonEvent.SendJsonMsg("113");
						// Rebuilds the ranking label, wrapping the player's Ranklist values in
						// NGUI colour tags ([FF3030] … [-]).
						RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计中奖[FF3030]" + Ranklist.str_Ranklist_MyLessCount + "[-]点数，排名[FF3030]" + Ranklist.str_Ranklist_MyRanklist + "[-]，已领取奖励[FF3030]" + Ranklist.str_Ranklist_MyCP + "[-]点数";
					}
				}
			}
			else if (gameClass.str_errorCause == "30" || gameClass.str_errorCause == "31" || gameClass.str_errorCause == "32" || gameClass.str_errorCause == "33" || gameClass.str_errorCause == "34")
			{
				// Payment codes 30 to 34 close on the first pass with no wait and without hiding
				// Go_TipsPanel. Only code 30 sends follow-up messages.
				if (gameClass.str_errorCause == "30")
				{
					global::JsonEvent.SendJsonMsg("113");
					global::JsonEvent.SendJsonMsg("158");
				}
				gameClass.isshowTip = false;
				StopCoroutine("ShowTip");
				gameClass.f_publicTime = 0f;
			}
			else if (gameClass.str_errorCause == "35")
			{
				// Code 35 hides the panel after 3 seconds but leaves isAutoPay unchanged.
				if (gameClass.f_publicTime > 3f)
				{
					TipsUI.Go_TipsPanel.SetActive(false);
					gameClass.isshowTip = false;
					StopCoroutine("ShowTip");
					gameClass.f_publicTime = 0f;
				}
			}
			else if (gameClass.f_publicTime > 3f)
			{
				// This is the default for codes not matched above, for example "4".
				TipsUI.Go_TipsPanel.SetActive(false);
				gameClass.isshowTip = false;
				StopCoroutine("ShowTip");
				gameClass.f_publicTime = 0f;
			}
			// Restarts itself on every pass. Once isshowTip is false, the new instance ends after
			// its one-frame wait, unless isshowTip was set again during that frame.
			StartCoroutine("ShowTip");
		}
	}

	/// <summary>
	/// Shows server text as code 7 for over 8 seconds. Empty text and the literal "player invaild"
	/// are ignored.
	/// </summary>
	private void OnAdminMessage(string message)
	{
		print("adminMessage:" + message);
		if (message != string.Empty && message != "player invaild")
		{
			gameClass.str_adminMessage = message;
			gameClass.str_errorCause = "7";
			TipsUI.Go_TipsPanel.SetActive(true);
			gameClass.isshowTip = true;
			gameClass.f_publicTime = 0f;
			// Stopping before starting keeps a single ShowTip loop running. The zeroed timer also
			// makes the first pass cancel auto-play if it is on.
			StopCoroutine("ShowTip");
			StartCoroutine("ShowTip");
		}
	}
}
