/*
 * Handles server responses for the phone game panel and builds the ranking lists from their data.
 * OnExtensionResponse turns each payload into a string, splits it on '%' and dispatches on MainID.
 * It writes the fields into GlobalClass and gameClass, raises flags such as isnewRound,
 * isupdateScore, isShowPropsTips and isCreatRanklistInfo, and sometimes sends follow-up requests
 * through JsonEvent.SendJsonMsg. CreateRanklistInfo reads the ranking type, rows and own-rank
 * fields that response 170 stores, and the liked-user ids that response 173 stores. It clones one
 * template item per row into the grid of the chosen board and then fills the player's own summary
 * label.
 */
using UnityEngine;
using System;
using LitJson;

public partial class GamePanelController_Phone : MonoBehaviour {

	/// <summary>
	/// 创建排行榜列表
	/// </summary>
	private void CreateRanklistInfo()
	{
		// Parallel arrays with one slot per row, so index i in each of them describes the same
		// row. They are reallocated on every call, so data from the previous build is dropped.
		GlobalClass.Ranklist.str_RanklistData = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length][];
		GlobalClass.Ranklist.str_Ranklist = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
		GlobalClass.Ranklist.str_UserID = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
		GlobalClass.Ranklist.str_NickName = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
		GlobalClass.Ranklist.str_UserCount = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
		GlobalClass.Ranklist.str_UserCP = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
		
		int rowCount = GlobalClass.Ranklist.str_RanklistInfo_Group.Length;
		// The server's type is 1-based while the templates, panels and item lists are 0-based. For
		// example, type "2" gives index 1, the contribution board, and type "3" gives index 2,
		// yesterday's board.
		int index = int.Parse (GlobalClass.Ranklist.str_Ranklist_Type) - 1;
		for (int i = 0; i < rowCount; i++) 
		{
			// Each row is a comma-separated record read as rank, user id, nickname, count and a
			// fifth field whose meaning depends on the board. RemoveEmptyEntries drops empty
			// fields, so a blank field shifts the later ones left. For example, "3,u7,nick,880,12"
			// gives rank "3", id "u7" and fifth field "12".
			GlobalClass.Ranklist.str_RanklistData [i] = GlobalClass.Ranklist.str_RanklistInfo_Group [i].Split (new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
			GlobalClass.Ranklist.str_Ranklist [i] = GlobalClass.Ranklist.str_RanklistData [i] [0];
			GlobalClass.Ranklist.str_UserID [i] = GlobalClass.Ranklist.str_RanklistData [i] [1];
			GlobalClass.Ranklist.str_NickName [i] = GlobalClass.Ranklist.str_RanklistData [i] [2];
			GlobalClass.Ranklist.str_UserCount [i] = GlobalClass.Ranklist.str_RanklistData [i] [3];
			GlobalClass.Ranklist.str_UserCP [i] = GlobalClass.Ranklist.str_RanklistData [i] [4];
			
			// A fresh copy of the board's template is made for every row and kept in that board's
			// list. An index outside 0 to 4 matches no list branch, so the clone goes into none of
			// them.
			GameObject go = (GameObject)Instantiate (RanklistUI.Go_RanklistInfo[index].gameObject,RanklistUI.Go_RanklistInfo[index].transform.localPosition,Quaternion.identity);
			if(index == 0)
			{
				Go_RanklistInfoList_CFPH.Add(go);
			}
			else if(index == 1)
			{
				Go_RanklistInfoList_JRXYX.Add(go);
			}
			else if(index == 2)
			{
				Go_RanklistInfoList_ZRXYX.Add(go);
			}
			else if(index == 3)
			{
				Go_RanklistInfoList_LJJ.Add(go);
			}
			else if(index == 4)
			{
				Go_RanklistInfoList_GDJ.Add(go);
			}
			// Unity keeps the world transform when the parent is set this way, so the local scale
			// is reset to one at the end of the loop so that clones match the grid.
			go.transform.parent = RanklistUI.Go_Panel_Ranklist[index].transform.Find("Grid");
			go.transform.Find("Label_NickName").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_NickName[i];
			go.transform.Find("Label_Count").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_UserCount[i];

			// Boards 3 and 4 have no rank label. On the other boards, ranks "1", "2" and "3" are
			// compared as strings and drawn bold in a highlight colour.
			if(index != 3 && index !=4)
			{
				UILabel rankLabel = go.transform.Find("Label_Rank").GetComponent<UILabel>();
				rankLabel.text = GlobalClass.Ranklist.str_Ranklist[i];
				if(GlobalClass.Ranklist.str_Ranklist[i] == "1" || GlobalClass.Ranklist.str_Ranklist[i] == "2" || GlobalClass.Ranklist.str_Ranklist[i] =="3" )
				{
					rankLabel.color = new Color(1f,216f/255f,0f);
					rankLabel.fontStyle = FontStyle.Bold;
				}
			}
			// Only the contribution board has like and unlike buttons. The row's user id and fifth
			// field are handed to its Ranklist_LikeOrUnLike component, and both buttons are
			// enabled before the per-user checks below may turn them off.
			if(index == 1)
			{
				go.transform.Find("Label_UserCP").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_UserCP[i];
				//贡献值排行榜玩家可对排行榜的人进行点赞或吐巢
				go.transform.GetComponent<Ranklist_LikeOrUnLike>().str_UserID = GlobalClass.Ranklist.str_UserID[i];
				go.transform.GetComponent<Ranklist_LikeOrUnLike>().str_UserCP = GlobalClass.Ranklist.str_UserCP[i];
				//当打开排行榜界面前，将按钮设置为可点击状态
				go.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = true;
				go.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = true;
				// Two sound components and two buttons are appended per row, so on a board of 10
				// rows each list grows by 20 every time the board is built.
				SoundVolumeList.Add(go.transform.Find("Btn_Like").GetComponent<UIPlaySound>());
				SoundVolumeList.Add(go.transform.Find("Btn_UnLike").GetComponent<UIPlaySound>());

				Btn_MyLikeOrUnLikeList.Add(go.transform.Find("Btn_Like").gameObject);
				Btn_MyLikeOrUnLikeList.Add(go.transform.Find("Btn_UnLike").gameObject);

				// str_MyLikeOrUnLikeID holds the user ids the player has already liked or unliked,
				// and its length is recorded as the use count. With one or two ids, only rows
				// whose user id matches are disabled. For example, {"u7"} disables only the row
				// for u7. With three ids, every row's buttons are disabled.
				if(GlobalClass.Ranklist.str_MyLikeOrUnLikeID != null && GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length !=0)
				{
					GlobalClass.Ranklist.int_MyLikeOrUnLikeTime = GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length;
					if(GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length == 1)
					{
						if(GlobalClass.Ranklist.str_UserID[i] == GlobalClass.Ranklist.str_MyLikeOrUnLikeID[0])
						{
							go.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = false;
							go.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = false;
						}

					}
					else if(GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length == 2)
					{
						if(GlobalClass.Ranklist.str_UserID[i] == GlobalClass.Ranklist.str_MyLikeOrUnLikeID[0])
						{
							go.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = false;
							go.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = false;
						}
						if(GlobalClass.Ranklist.str_UserID[i] == GlobalClass.Ranklist.str_MyLikeOrUnLikeID[1])
						{
							go.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = false;
							go.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = false;
						}

					}else if(GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length == 3)
					{
						go.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = false;
						go.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = false;
					}
					
				}else
				{
					// A null or empty id list resets the count to zero and leaves both buttons
					// usable.
					GlobalClass.Ranklist.int_MyLikeOrUnLikeTime = 0;
					go.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = true;
					go.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = true;
				}
			}
			// On yesterday's board the fifth field is the reward. A value of exactly "0" shows the
			// fixed no-reward text instead of a number.
			if(index == 2)
			{
				if(GlobalClass.Ranklist.str_UserCP[i] != "0")
				{
					go.transform.Find("Label_AwardCount").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_UserCP[i];
				}else
				{
					go.transform.Find("Label_AwardCount").GetComponent<UILabel>().text = "无奖励";
				}
			}
			// Boards 3 and 4 show the fifth field in their time label.
			if(index == 3 || index == 4)
			{
				go.transform.Find("Label_Time").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_UserCP[i];
			}
			go.transform.localScale = Vector3.one;
		}
		// The grid component is enabled only after every row has been parented under it.
		RanklistUI.Go_Panel_Ranklist [index].transform.Find ("Grid").GetComponent<UIGrid> ().enabled = true;
		

		
		// The own-rank text depends on str_Ranklist_MyRanklist as an integer. Rank 1 shows points
		// and rank, ranks 2 to 100 also show the gap to the next-higher rank, and 0 shows the
		// not-ranked text. The [FF3030]...[-] pairs are NGUI colour tags around each value. For
		// example, rank "5", CP "1200" and gap "30" show 1200, 5 and 30 in that colour. A rank
		// above 100 matches no branch and leaves the label as it was.
		if(index == 0)//财富排行榜
		{
			if (int.Parse(GlobalClass.Ranklist.str_Ranklist_MyRanklist) == 1)
			{
				RanklistUI.Label_MyRanklistInfo_CFPH.text = "您当前拥有[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyCP+"[-]点数，排名[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyRanklist+"[-]";
			}
			else if(int.Parse(GlobalClass.Ranklist.str_Ranklist_MyRanklist) >= 2 &&int.Parse( GlobalClass.Ranklist.str_Ranklist_MyRanklist) <=100)
			{
				RanklistUI.Label_MyRanklistInfo_CFPH.text = "您当前拥有[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyCP+"[-]点数，排名[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyRanklist+"[-]，与前一名相差[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyLessCount+"[-]点数";
			}
			else if(int.Parse(GlobalClass.Ranklist.str_Ranklist_MyRanklist) == 0 || GlobalClass.Ranklist.str_Ranklist_MyRanklist == string.Empty || GlobalClass.Ranklist.str_Ranklist_MyRanklist == null)
			{
				RanklistUI.Label_MyRanklistInfo_CFPH.text = "您当前拥有的点数未进入排行榜，请继续努力。";
			}
		}else if(index == 1)//贡献榜
		{
			if (int.Parse(GlobalClass.Ranklist.str_Ranklist_MyRanklist) == 1)
			{
				RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累计中奖[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyCP+"[-]点数，排名[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyRanklist+"[-]";
			}
			else if(int.Parse(GlobalClass.Ranklist.str_Ranklist_MyRanklist) >= 2 &&int.Parse( GlobalClass.Ranklist.str_Ranklist_MyRanklist) <=100)
			{
				RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累计中奖[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyCP+"[-]点数，排名[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyRanklist+"[-]，与前一名相差[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyLessCount+"[-]点数";
			}
			else if(int.Parse(GlobalClass.Ranklist.str_Ranklist_MyRanklist) == 0 || GlobalClass.Ranklist.str_Ranklist_MyRanklist == string.Empty || GlobalClass.Ranklist.str_Ranklist_MyRanklist == null)
			{
				RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累计中奖点数不够进入排行榜，请继续努力";
			}
		}else if(index == 2)//昨日贡榜
		{
			// On yesterday's board the fields swap roles: MyLessCount holds yesterday's winnings
			// and MyCP holds the reward. A rank from 1 to 100 is shown; a nonzero reward enables the
			// claim button only while isReceive is true.
			if (int.Parse(GlobalClass.Ranklist.str_Ranklist_MyRanklist) >= 1 && int.Parse(GlobalClass.Ranklist.str_Ranklist_MyRanklist) <= 100)
			{
				// The reward is parsed as an integer, so "0" shows the plain rank line with the
				// claim button off.
				if(int.Parse(GlobalClass.Ranklist.str_Ranklist_MyCP) != 0)
				{
					if(GlobalClass.Ranklist.isReceive)
					{
						RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计中奖[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyLessCount+"[-]点数，排名[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyRanklist+"[-]，可领取奖励[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyCP+"[-]点数";
						RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = true;
					}else if(!GlobalClass.Ranklist.isReceive)
					{
						RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计中奖[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyLessCount+"[-]点数，排名[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyRanklist+"[-]，已领取奖励[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyCP+"[-]点数";
						RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
					}
				}else
				{
					RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计中奖[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyLessCount+"[-]点数，排名[FF3030]"+GlobalClass.Ranklist.str_Ranklist_MyRanklist+"[-]";
					RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
				}
			}
			else
			{
				// Any rank outside 1 to 100, including 0, ends here and the claim button is turned
				// off.
				RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计中奖点数不够进入排行榜前[FF3030]"+"100"+"[-]名，请继续努力";
				RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
			}
		}
	}
	
	/// <summary>
	/// Shows the tips panel with error cause "3", resets f_publicTime to zero and starts ShowTip by
	/// name. A coroutine started by name can later be stopped with StopCoroutine("ShowTip").
	/// </summary>
	public void TestConnection()
	{
		TipsUI.Go_TipsPanel.SetActive(true);
		gameClass.isshowTip = true;
		gameClass.str_errorCause = "3";
		gameClass.f_publicTime = 0f;
		StartCoroutine("ShowTip");//开启协程 实现在时间上错开的显示所有提示
	}

	public void OnExtensionResponse(AnalyseDataStruct dataObj,string type)
	{
		// A payload with no '%' is ignored completely. The split drops empty entries, so an empty
		// field moves the later indices. Fields 0 and 1 are never read here, and the data starts
		// at index 2. A MainID matching no case is ignored.
		string recv = ComClass.ByteToString (dataObj.Data);
		if (recv.Contains ("%")) {
			
			string[] strArray = recv.Split(new char[]{'%'}, StringSplitOptions.RemoveEmptyEntries);
			switch (dataObj.MainID.ToString ()) {
				//游戏基本数据
			case "102":
				// Unless a replay is playing, response 102 asks for message 106 at once.
				if(!gameClass.isPlayVedio)//当如果不是回收视频，发送106获取最新节目信息
				{
					JsonEvent.SendJsonMsg("106");
				}
				// For non-newbies, the raw message is kept with "@" and the current tick count.
				// The key joins the decimal lengths of the whole message and of fields 10, 14 and
				// 15. For example, lengths 120, 8, 15 and 6 give "1208156".
				if(!GlobalClass.UserInfo.isNewbie)
				{
					GlobalClass.GameClass.str_Game_DataBy102Value = recv+"@"+DateTime.Now.Ticks;
					GlobalClass.GameClass.str_Game_DataBy102Key = recv.Length.ToString()+strArray[10].Length.ToString()+strArray[14].Length.ToString()+strArray[15].Length.ToString();//102协议 、输赢按钮补充数据、中奖数据、游戏结算动画的数据
				}
				// The old round's data is cleared and these coroutines are stopped before the new
				// values are written. StopCoroutine with a name affects only coroutines that were
				// started by name.
				ClearList();//清理新一轮的数据
				StopCoroutine("NewGroup");
				StopCoroutine("ShowRoundBallance");
				StopCoroutine("DeleteDiggerAni");
				StopCoroutine("ShowUpFall");
				StopCoroutine("DiggerFallBallance");
				//更新玩家财富值数据
				GlobalClass.UserInfo.str_Game_lastTotalScore = strArray[2];
				GlobalClass.UserInfo.str_Game_lastTodayScore = strArray[3];
				GlobalClass.UserInfo.str_Game_lastSlotScore = strArray[4];
				GlobalClass.UserInfo.str_Game_currentTotalScore = strArray[5];
				GlobalClass.UserInfo.str_Game_currentTodayScore = strArray[6];
				GlobalClass.UserInfo.str_Game_currentSlotScore = strArray[7];
				GlobalClass.GameClass.int_level = int.Parse(strArray[8]);
				//程序表现用的参数
				GlobalClass.GameClass.str_init = strArray[9];
				GlobalClass.GameClass.str_suppliment = strArray[10];
				// Field 13 needs at least three comma-separated numbers. float.Parse throws on
				// fewer numbers or on text that is not a number, and that stops the rest of this
				// case.
				string[] brickstringArray = strArray[13].Split(new char[]{','});
				GlobalClass.GameClass.f_brickArray = new float[3];
				GlobalClass.GameClass.f_brickArray[0] = float.Parse(brickstringArray[0]);
				GlobalClass.GameClass.f_brickArray[1] = float.Parse(brickstringArray[1]);
				GlobalClass.GameClass.f_brickArray[2] = float.Parse(brickstringArray[2]);
				GlobalClass.GameClass.str_groupBallanceData = strArray[14];
				GlobalClass.GameClass.str_turnDesData = strArray[15];
				//表现老虎机的数据
				if(strArray[16] != "0")
				{
					gameClass.isSlot = true;
					string[] slotFields= strArray[16].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.UserInfo.str_Game_slotScore = slotFields[1];
				}
				//更新龙珠数据
				string[] dragonOption = strArray[17].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
				//判断是否存在通灵信息,存在的话对龙珠数据进行更新
				if(dragonOption[0] == "1")
				{
					if(!gameClass.isPlayVedio)
					{
						gameClass.isenterDragon = true;
					}
					//配置龙珠属性
					GlobalClass.SearchClass.str_dragonOption = dragonOption[1].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					//跟新游戏界面玩家财富值
					GlobalClass.UserInfo.str_Search_lastTotalScore = GlobalClass.UserInfo.str_Game_currentTotalScore;
					GlobalClass.UserInfo.str_Search_lastTodayScore = GlobalClass.UserInfo.str_Game_currentTodayScore;
					GlobalClass.UserInfo.str_Search_lastSlotScore = GlobalClass.UserInfo.str_Game_currentSlotScore;
					
				}
				// Both flags are raised after all the fields above are written, so every value is
				// in place before they are set.
				gameClass.isupdateScore = true;
				//开始新一轮
				gameClass.isnewRound = true;
				break;
				//投注的请求返回不够
			case "105":
				// Response 105 only raises the insufficient-funds flag.
				gameClass.isenoughfunds = true;
				break;
				//更新玩家财富值
			case "113":
				// Response 113 refreshes only the previous total score, then flags a score update.
				GlobalClass.UserInfo.str_Game_lastTotalScore = strArray[2];
				gameClass.isupdateScore = true;
				break;
			case "127":
				// The task fields come from positions 2, 3, 4, 6 and 7; field 5 is not read.
				GlobalClass.TaskClass.str_TaskType = strArray[2];
				GlobalClass.TaskClass.str_TaskMssage = strArray[3];
				GlobalClass.TaskClass.str_ReceiveTimes = strArray[4];
				GlobalClass.TaskClass.str_ReceiveConditions = strArray[6];
				GlobalClass.TaskClass.str_ReceiveScore = strArray[7];
				GlobalClass.TaskClass.isUpdateTaskInfo = true;
				break;
			case"150":	//玩家得到道具列表
				Debug.Log ("150__Game___-道具商城列表");
				// The shop lists are parsed only while PropsPanel.BuyButtonList is empty. Field 2
				// holds ';'-separated props and field 3 holds ';'-separated score items, each one
				// comma-separated. For props, positions 1 and 4 are the normal and VIP prices. For
				// score items, positions 0 and 1 are the id and price.
				if(PropsPanel.BuyButtonList.Count == 0)
				{
					GlobalClass.GameClass.Str_PropsGroup = strArray [2].Split (new char[]{';' }, StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.GameClass.Str_ScoreGroup = strArray[3].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.GameClass.str_PropsId = new string[2];
					GlobalClass.GameClass.str_PropsPrices = new string[GlobalClass.GameClass.Str_PropsGroup.Length];
					GlobalClass.GameClass.str_PropsVIPPrices = new string[GlobalClass.GameClass.Str_PropsGroup.Length];
					GlobalClass.GameClass.str_PropsType = new string[GlobalClass.GameClass.Str_PropsGroup.Length];
					GlobalClass.GameClass.str_PropsName = new string[GlobalClass.GameClass.Str_PropsGroup.Length];
					GlobalClass.GameClass.str_PropsData = new string[GlobalClass.GameClass.Str_PropsGroup.Length][];
					GlobalClass.GameClass.str_ScoreId = new string[GlobalClass.GameClass.Str_ScoreGroup.Length];
					GlobalClass.GameClass.str_ScorePrices = new string[GlobalClass.GameClass.Str_ScoreGroup.Length];
					GlobalClass.GameClass.str_ScoreName = new string[GlobalClass.GameClass.Str_ScoreGroup.Length];
					GlobalClass.GameClass.str_ScoreData = new string[GlobalClass.GameClass.Str_ScoreGroup.Length][];
					for (int i = 0; i < GlobalClass.GameClass.Str_PropsGroup.Length; i++) 
					{
						//先发道具数据否则数据错乱
						string[] sArray = GlobalClass.GameClass.Str_PropsGroup[i].Split (new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
						GlobalClass.GameClass.str_PropsPrices[i] = sArray[1];
						GlobalClass.GameClass.str_PropsVIPPrices[i] = sArray[4];
					}
					for (int i = 0; i < GlobalClass.GameClass.Str_ScoreGroup.Length; i++) 
					{
						string[] sArray = GlobalClass.GameClass.Str_ScoreGroup[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
						GlobalClass.GameClass.str_ScoreId[i] = sArray[0];//钻石id
						GlobalClass.GameClass.str_ScorePrices[i] = sArray[1];//钻石价格
					}
				}
				break;
				//在道具商城界面中添加数量文字
			case "151"://获得玩家道具类型和个数列表
				//长度为2时为空列表，长度不为2时，进行解析
				Debug.Log ("151__Game___-获得玩家道具列表");
				// A message with exactly two fields carries no item list, so two zero amounts are
				// set. Otherwise field 2 is a ';' list of "id,amount" pairs. For example,
				// "5,2;6,0" gives ids {5,6} and amounts {2,0}.
				if(strArray.Length == 2)
				{
					GlobalClass.GameClass.str_PropsAmount = new string[2];
					GlobalClass.GameClass.str_PropsId = new string[2];
					GlobalClass.GameClass.str_PropsAmount[0] = "0";
					GlobalClass.GameClass.str_PropsAmount[1] = "0";
				}else
				{
					string[] propsStr = strArray[2].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.GameClass.str_PropsAmount = new string[propsStr.Length];
					GlobalClass.GameClass.str_PropsId = new string[propsStr.Length];
					for(int i = 0; i<propsStr.Length;i++)
					{
						//得到道具的id和数量并分别赋值给str_PropsId和str_PropsAmount
						string[] str = propsStr[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
						GlobalClass.GameClass.str_PropsId[i] = str[0];
						GlobalClass.GameClass.str_PropsAmount[i] = str[1];
					}
				}
				//更新道具数量
				gameClass.isUpdatePropsAmount = true;
				break;
			case "152":
				//使用道具
				if(strArray[4] =="0"){//1小时再来转一转
					gameClass.str_errorCause = "23";
					if(GlobalClass.UserInfo.str_Game_currentTotalScore != string.Empty)
					{
						GlobalClass.UserInfo.str_Game_lastTodayScore = GlobalClass.UserInfo.str_Game_currentTodayScore;
						GlobalClass.UserInfo.str_Game_lastTotalScore = GlobalClass.UserInfo.str_Game_currentTotalScore;
					}else
					{
						GlobalClass.UserInfo.str_Game_lastTodayScore = "0";
						GlobalClass.UserInfo.str_Game_lastTotalScore = "0";
					}
					
				}else if(strArray[4] == "1")//道具使用失败
				{
					gameClass.str_errorCause = "24";
				}
				else if(strArray[4] == "2")//道具不足使用失败
				{
					gameClass.str_errorCause = "25";
				}else if (strArray[4] == "3")
				{
					gameClass.str_errorCause = "36";//次数达到上限，不能使用该道具
				}
				JsonEvent.SendJsonMsg("151");
				JsonEvent.SendJsonMsg("113");
				gameClass.isShowPropsTips = true;
				break;
			case "153":
				// Field 3 is the purchase result mapped to an error cause. Only a successful
				// purchase asks for the item list again.
				if(strArray[3] == "0")//购买道具成功
				{
					gameClass.str_errorCause = "19";
					JsonEvent.SendJsonMsg("151");
					//底层接收道具信息，钻石不足会自带弹出提示并返回现有道具信息
				}else if(strArray[3] == "1")//参数有误
				{
					gameClass.str_errorCause = "20";
				}else if ( strArray[3] == "2")
				{
					gameClass.str_errorCause = "21";
				}else if ( strArray[3] == "3" )
				{
					gameClass.str_errorCause = "22";
				}else if (strArray[3] == "4")
				{
					gameClass.str_errorCause = "26";
				}else if (strArray[3] == "5")
				{
					gameClass.str_errorCause = "27";
				}else if (strArray[3] == "6")
				{
					gameClass.str_errorCause = "29";
				}
				gameClass.isShowPropsTips = true;
				break;
			case "154":
				// Every broadcast text is added to LoudSpeakerList_StrGame. A message of type "2"
				// addressed to this player's account opens the win announcement instead of the
				// normal loudspeaker.
				gameClass.str_LoudSpeaker_userName = strArray[2];
				gameClass.str_LoudSpeaker = strArray[3];
				LoudSpeakerList_StrGame.Add(strArray[3]);
				gameClass.str_LoudSpeaker_Color = strArray[4];
				gameClass.str_LoudSpeaker_type = strArray[5];		//0为全体玩家，1为贵族玩家，2为单个玩家
				gameClass.str_LoudSpeaker_VIPorNO = strArray[6];		//0为特权用户，1为普通用户
				if(gameClass.str_LoudSpeaker_userName == GlobalClass.UserInfo.str_UserAccount && gameClass.str_LoudSpeaker_type == "2")
				{
					gameClass.isLoudSpeaker = false;
					gameClass.isOpenWinLoudSpeaker = true;
				}else
				{
					gameClass.isLoudSpeaker = true;
				}
				break;
			case "156":
				Debug.Log("Game接收156__________");
				// The payment text is cut from the raw message, not from the split fields, by
				// skipping its first seven characters. Substring throws if the message is shorter
				// than that.
				GlobalPanel.str_substring = recv.Substring (7);
				GlobalClass.GameClass.isOpenPay = true;
				break;
			case "158":
				// Only status "1" stores a day count in field 3; any other value sets the status
				// to "0" and keeps the old days.
				if(strArray[2] == "1")
				{
					GlobalClass.TaskClass.str_VIPStatus = "1";
					GlobalClass.TaskClass.str_VIPDays = strArray[3];
				}else
				{
					GlobalClass.TaskClass.str_VIPStatus = "0";
				}
				break;
			case "160":
				// Field 2 is a ';' list of "id,name,price" records copied into three parallel
				// arrays.
				GlobalClass.TaskClass.str_VIPInfo_Group = strArray[2].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.TaskClass.str_VIPID_Group = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
				GlobalClass.TaskClass.str_VIPName_Group = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
				GlobalClass.TaskClass.str_VIPPrice = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
				for(int i = 0,a = GlobalClass.TaskClass.str_VIPInfo_Group.Length; i < a; i++)
				{
					string[] str = GlobalClass.TaskClass.str_VIPInfo_Group[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.TaskClass.str_VIPID_Group[i] = str[0];
					GlobalClass.TaskClass.str_VIPName_Group[i] = str[1];
					GlobalClass.TaskClass.str_VIPPrice[i] = str[2];
				}
				break;
			case "170":
				// Field 2 is the board type and field 4 is "rank,gap,points" for the player. When
				// field 3 is the literal "null", the rows are not replaced and no build is
				// requested, but the type and own-rank values are still updated.
				GlobalClass.Ranklist.str_Ranklist_Type = strArray[2];
				GlobalClass.Ranklist.str_MyRanklistInfo = strArray[4].Split (new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.Ranklist.str_Ranklist_MyRanklist = GlobalClass.Ranklist.str_MyRanklistInfo [0];
				GlobalClass.Ranklist.str_Ranklist_MyLessCount = GlobalClass.Ranklist.str_MyRanklistInfo [1];
				GlobalClass.Ranklist.str_Ranklist_MyCP = GlobalClass.Ranklist.str_MyRanklistInfo [2];
				if(strArray[3] != null && strArray[3] != "null")
				{
					GlobalClass.Ranklist.str_RanklistInfo_Group = strArray[3].Split (new char[]{ ';' }, StringSplitOptions.RemoveEmptyEntries);
					GlobalClass.Ranklist.isCreatRanklistInfo = true;//创建排行榜信息
				}
				
				break;
			case "172":
				// A type "0" reply is a status query, and isReceive becomes true only when field 3
				// is "2". Any other type is a claim result: the type is normalised to "1",
				// isReceive becomes false, and field 3 picks the error cause. Both paths raise the
				// same display flag.
				GlobalClass.Ranklist.str_ReceiveType = strArray[2];
				if(GlobalClass.Ranklist.str_ReceiveType == "0")
				{
					if(strArray[3] == "0")
					{
						GlobalClass.Ranklist.isReceive = false;
					}else if(strArray[3] == "1")
					{
						GlobalClass.Ranklist.isReceive = false;
					}else if(strArray[3] == "2")
					{
						GlobalClass.Ranklist.isReceive = true;
					}
				}else
				{
					GlobalClass.Ranklist.str_ReceiveType = "1";
					GlobalClass.Ranklist.isReceive = false;
					if(strArray[3] == "0")
					{
						gameClass.str_errorCause = "50";
					}else if(strArray[3] == "1")
					{
						gameClass.str_errorCause = "51";
					}else if(strArray[3] == "2")
					{
						gameClass.str_errorCause = "52";
					}else
					{
						gameClass.str_errorCause = "53";
					}
				}
				gameClass.isShowRecieveRanklistCount = true;
				break;
			case "173":
				//点赞或吐槽时服务器返回，解析存储在按钮中获取需要点赞的玩家ID和
				if(strArray.Length >2)
				{
					if( (strArray[2] != null || strArray[2] !=string.Empty) ) 
					{
						GlobalClass.Ranklist.str_LikeOrUnLike_Group = strArray[2].Split (new char[]{ ';' }, StringSplitOptions.RemoveEmptyEntries);
						int likeOrUnLikeCount = GlobalClass.Ranklist.str_LikeOrUnLike_Group.Length;
						GlobalClass.Ranklist.str_MyLikeOrUnLikeID = new string[likeOrUnLikeCount];
						
						for(int i = 0;i<likeOrUnLikeCount;i++)
						{
							string[] str = GlobalClass.Ranklist.str_LikeOrUnLike_Group[i].Split (new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
							GlobalClass.Ranklist.str_MyLikeOrUnLikeID[i]= str[0];
						}
					}
					
				}
				break;
			case "180":
				// Response 180 only asks the server for a fresh score with 113.
				JsonEvent.SendJsonMsg("113");
				break;
			case "186":
				GameUI.Go_VedioTip1.SetActive(true);
				break;
			case "188":
				// Every field from index 2 onward is copied in order, so a message split into 6
				// fields gives 4 entries.
				int length = strArray.Length-2;
				GlobalClass.GameClass.str_Newbie_102Data = new string[length];
				for(int i = 0; i< length;i++)
				{
					GlobalClass.GameClass.str_Newbie_102Data[i] = strArray[2+i];
				}
				break;
			case "10002":
				// Shows the tips panel with a fixed notice that the account was logged in
				// elsewhere, plus its confirm button.
				TipsUI.Go_TipsPanel.SetActive(true);
				TipsUI.Label_Tips.text = "本账号已在其他地方登录，如果不是本人操作，请及时修改密码并保护账号信息。";
				TipsUI.Btn_TipsSure.SetActive(true);
				break;
			}
		}
	}
}
