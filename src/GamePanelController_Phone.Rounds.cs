/*
 * Runs the round loop of the phone game panel. A coroutine polls flags that other code sets on
 * gameClass, GlobalClass and GlobalPanel; it clears each flag and reacts by showing tips, videos,
 * ranklist data or speaker messages, or by driving the round. A round starts when isnewRound is
 * set: the turn data is parsed, the board is built, and NewGroup or ShowRoundBallance is scheduled
 * with Invoke according to the level. NewGroup only sets isnewGroup, so each group is handled on a
 * later pass. That pass shows the explosion and balance, then schedules ShowUpFall and one of
 * NewGroup, FallBallance or DiggerFallBallance. Once every turn is used up, ShowRoundBallance
 * updates the score, level banner, slot, auto-pay and newbie steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Linq;

public partial class GamePanelController_Phone : MonoBehaviour {

    #region *Update方法

    /// <summary>
    /// Loops forever, handling at most one request per flag on each pass, because each branch
    /// clears its own flag. Branches run in the fixed order below, so two flags set in the same
    /// frame are handled in that order on one pass.
    /// </summary>
    IEnumerator MyUpdate()
    {
        while (true)
        {
            //显示排行榜
            if (GlobalClass.Ranklist.isCreatRanklistInfo)
            {
                // The flag is cleared before the call, so a request raised again while
                // CreateRanklistInfo runs is kept for the next pass.
                GlobalClass.Ranklist.isCreatRanklistInfo = false;
                CreateRanklistInfo();
            }

            //视频播放_公共视频
            if (GlobalClass.GameClass.isPlayPublicVedio == true)
            {
                GlobalClass.GameClass.isPlayPublicVedio = false;
                // Each '&' in the public video data becomes '%' before it reaches PlayVedio; the
                // player's own video data below is passed unchanged.
                StartCoroutine(PlayVedio(GlobalClass.GameClass.str_PublicVedioDataBy102.Replace('&', '%')));
            }

            //视频播放_自己牌型
            if (GlobalClass.GameClass.isPlayMyVedio)
            {
                GlobalClass.GameClass.isPlayMyVedio = false;
                StartCoroutine(PlayVedio(GlobalClass.GameClass.str_MyVedioData));
            }

            // Pay error tip: it has no confirm button and uses cause "35". ShowTip is started by
            // name, so StopCoroutine("ShowTip") can stop it.
            if(GlobalPanel.isOpenPayShowError){
                GlobalPanel.isOpenPayShowError = false;
                TipsUI.Go_TipsPanel.SetActive(true);
                TipsUI.Btn_TipsSure.SetActive(false);
                gameClass.isshowTip = true;
                gameClass.str_errorCause = "35";
                StartCoroutine("ShowTip"); 
            }

			// The iOS pay error text is written straight into the label instead of going through
			// str_errorCause and ShowTip, and the confirm button stays visible.
			if(GlobalPanel.isPayiOS){
				GlobalPanel.isPayiOS = false;
				TipsUI.Go_TipsPanel.SetActive(true);
				TipsUI.Label_Tips.text = GlobalPanel.str_PayiOSError;
				TipsUI.Btn_TipsSure.SetActive(true);
				GlobalPanel.isPayError = true;
			}


            //显示支付信息
            if (GlobalPanel.isShowPayTip)
            {
                // Maps the pay result code to a tip cause, with two codes sharing each cause:
                // "9000"/"1001" give "30", "8000"/"1004" give "31", "4000"/"1002" give "32" and
                // "6001"/"1003" give "33". "6002" alone gives "34", and any other value falls back
                // to "32". Only the "30" branch calls PluginsSDK.Pay, using the stored money and
                // score.
                if (GlobalClass.PayInfo.str_Pay_errorCause == "9000" || GlobalClass.PayInfo.str_Pay_errorCause == "1001")
                {
                    gameClass.str_errorCause = "30";
                    PluginsSDK.Pay(GlobalClass.PayInfo.double_PayMoney, GlobalClass.PayInfo.double_PayScore);
                }
                else if (GlobalClass.PayInfo.str_Pay_errorCause == "8000" || GlobalClass.PayInfo.str_Pay_errorCause == "1004")
                {
                    gameClass.str_errorCause = "31";
                }
                else if (GlobalClass.PayInfo.str_Pay_errorCause == "4000" || GlobalClass.PayInfo.str_Pay_errorCause == "1002")
                {
                    gameClass.str_errorCause = "32";
                }
                else if (GlobalClass.PayInfo.str_Pay_errorCause == "6001" || GlobalClass.PayInfo.str_Pay_errorCause == "1003")
                {
                    gameClass.str_errorCause = "33";
                }
                else if (GlobalClass.PayInfo.str_Pay_errorCause == "6002")
                {
                    gameClass.str_errorCause = "34";
                }
                else
                {
                    gameClass.str_errorCause = "32";
                }
                debug.Log("GlobalClass.PayInfo.str_Pay_errorCause:"+GlobalClass.PayInfo.str_Pay_errorCause+"____str_errorCause:"+gameClass.str_errorCause);                
                TipsUI.Go_TipsPanel.SetActive(true);
                TipsUI.Btn_TipsSure.SetActive(true);
                gameClass.isshowTip = true;
                StartCoroutine("ShowTip");                
                
                // Cleared only after the tip has been started, so the whole pay result is handled
                // in this single pass.
                GlobalPanel.isShowPayTip = false;
            }

            //更新游戏分数
            if (gameClass.isupdateScore)
            {
                // While a video is playing, the score refresh is skipped but the flag is still
                // cleared, so that update is dropped rather than deferred.
                if (!gameClass.isPlayVedio)
                {
                    UpdateLastScore();
                }
                gameClass.isupdateScore = false;
            }

            //判断余额是否足够
            if (gameClass.isenoughfunds)
            {
                // Shows the insufficient-funds tip with cause "1". Unlike the other tip branches,
                // this one leaves the confirm button in whatever state it already has.
                TipsUI.Go_TipsPanel.SetActive(true);
                gameClass.str_errorCause = "1";
                gameClass.f_publicTime = 0;
                gameClass.isshowTip = true;
                StartCoroutine("ShowTip");
                gameClass.isenoughfunds = false;
            }

            //更新任务信息
            if (GlobalClass.TaskClass.isUpdateTaskInfo)
            {
                // Task type "0" fills the free-claim labels. Type "1" maps message "0".."7" to
                // causes "40".."47", with anything else shown as "43". Any other type only clears
                // the flag.
                if (GlobalClass.TaskClass.str_TaskType == "0")
                {
                    if (GlobalClass.TaskClass.str_ReceiveTimes != "0")
                    {
                        // The [RRGGBB] codes are NGUI colour tags around the remaining claim
                        // count.
                        TaskUI.Label_ReceiveTimes.text = "[000000]今天还剩余 [114433]" + GlobalClass.TaskClass.str_ReceiveTimes + " [000000]次免费领取点数机会";
                    }
                    else if (GlobalClass.TaskClass.str_ReceiveTimes == "0")
                    {
                        TaskUI.Label_ReceiveTimes.text = "[000000]今天免费领取次数已达上限";
                    }

                    // If str_OpenBinding is neither "0" nor "1", this label keeps its previous
                    // text.
                    if (GlobalClass.HallClass.str_OpenBinding == "0")
                    {
                        TaskUI.Label_ReceiveConditions.text = "领取条件：点数少于" + GlobalClass.TaskClass.str_ReceiveConditions + "\n\r并且没有摆擂台";
                    }
                    else if (GlobalClass.HallClass.str_OpenBinding == "1")
                    {
                        TaskUI.Label_ReceiveConditions.text = "领取条件：绑定手机后点数少于" + GlobalClass.TaskClass.str_ReceiveConditions + "\n\r并且没有摆擂台";
                    }

                    TaskUI.Label_ReceiveScore.text = "[114433]" + GlobalClass.TaskClass.str_ReceiveScore + "点数";
                }
                else if (GlobalClass.TaskClass.str_TaskType == "1")
                {
                    switch (GlobalClass.TaskClass.str_TaskMssage)
                    {
                        case "0":
                            gameClass.str_errorCause = "40";
                            break;

                        case "1":
                            gameClass.str_errorCause = "41";
                            break;

                        case "2":
                            gameClass.str_errorCause = "42";
                            break;

                        case "3":
                            gameClass.str_errorCause = "43";
                            break;

                        case "4":
                            gameClass.str_errorCause = "44";
                            break;
							
						case "5":
							gameClass.str_errorCause = "45";
							break;

                        case "6":
                            gameClass.str_errorCause = "46";
                            break;

                        case "7":
                            gameClass.str_errorCause = "47";
                            break;

                        // Unknown messages reuse the cause of case "3".
                        default:
                            gameClass.str_errorCause = "43";
                            break;
                    }
                    TipsUI.Go_TipsPanel.SetActive(true);
                    TipsUI.Btn_TipsSure.SetActive(false);
                    gameClass.isshowTip = true;
                    gameClass.f_publicTime = 0;
                    StartCoroutine("ShowTip");
                }
                GlobalClass.TaskClass.isUpdateTaskInfo = false;
            }

            //喇叭信息
            if (gameClass.isLoudSpeaker && LoudSpeakerList_StrGame.Count > 0 && !GlobalClass.UserInfo.isNewbie)
            {
                // Shows one queued message per pass: the head of LoudSpeakerList_StrGame is
                // displayed and then dequeued. Newbies get none. Message type "3" also turns on
                // the slot sprite.
                if (gameClass.str_LoudSpeaker_type == "3")
                {
                    if (!GameUI.Go_Slot_Sprite.activeSelf)
                    {
                        GameUI.Go_Slot_Sprite.SetActive(true);
                    }
                }

                // Line breaks and spaces in the head message are replaced with the character of
                // code 8 before it is displayed.
                LoudSpeakerList_StrGame[0] = LoudSpeakerList_StrGame[0].Replace('\n', (char)8).Replace(' ', (char)8);
                // The text is wrapped in colour tags; for example, colour "FF0000" and text "Hi"
                // give "[FF0000]Hi[-]".
                GameUI.Label_LoudSpeaker.text = "[" + gameClass.str_LoudSpeaker_Color + "]" + LoudSpeakerList_StrGame[0] + "[-]";

                // The template label only holds the latest text. The clone is the object that is
                // kept and tracked in LoudSpeakerList_Game.
                GameObject _go_LoudSpeaker = (GameObject)Instantiate(GameUI.Label_LoudSpeaker.gameObject, GameUI.Label_LoudSpeaker.transform.localPosition, Quaternion.identity);
                if (gameClass.str_LoudSpeaker_VIPorNO == "1")
                {
                    _go_LoudSpeaker.transform.Find("Sprite").gameObject.SetActive(true);
                }

                // Assigning transform.parent keeps world scale, so localScale is set back to 1
                // under the panel.
                _go_LoudSpeaker.transform.parent = GameUI.Go_LoudSpeakerPanel.transform;
                _go_LoudSpeaker.transform.localScale = new Vector3(1f, 1f, 1f);
                LoudSpeakerList_Game.Add(_go_LoudSpeaker);

                // Remove drops the first string equal to the head, and the head is that first
                // match.
                LoudSpeakerList_StrGame.Remove(LoudSpeakerList_StrGame[0]);
                if (!GameUI.Go_Sprite_LoudSpeakerBg.activeSelf)
                {
                    GameUI.Go_Sprite_LoudSpeakerBg.SetActive(true);
                }

                // The "LoudSpeaker" coroutine starts only when the displayed list has just gone
                // from empty to one item. Clones added while it runs only join the list.
                if (LoudSpeakerList_Game.Count == 1)
                {
                    gameClass.f_LoudSpeakerTime = 0f;
                    StartCoroutine("LoudSpeaker");
                }
            }

            //显示领取排行榜奖励时间
            if (gameClass.isShowRecieveRanklistCount)
            {
                // Receive type "0" enables or disables the claim button from isReceive. Type "1"
                // shows a tip without setting str_errorCause here, so ShowTip uses whatever cause
                // is already stored.
                gameClass.isShowRecieveRanklistCount = false;
                if (GlobalClass.Ranklist.str_ReceiveType == "0")
                {
                    if (GlobalClass.Ranklist.isReceive)
                    {
                        RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = true;
                    }
                    else if (!GlobalClass.Ranklist.isReceive)
                    {
                        RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
                    }
                }
                else if (GlobalClass.Ranklist.str_ReceiveType == "1")
                {
                    gameClass.isshowTip = true;
                    TipsUI.Go_TipsPanel.SetActive(true);
                    TipsUI.Btn_TipsSure.SetActive(false);
                    StartCoroutine("ShowTip");
                }
            }

            //重读道具数量
            if (gameClass.isUpdatePropsAmount)
            {
                // Cleared before UpdatePropsAmount, so a new request raised during it is kept.
                gameClass.isUpdatePropsAmount = false;
                UpdatePropsAmount();
            }

            //使用道具提示信息
            if (gameClass.isShowPropsTips)
            {
                // As with ranklist type "1", no cause is set here; the prop tip text depends on a
                // cause already stored.
                gameClass.isshowTip = true;
                TipsUI.Go_TipsPanel.SetActive(true);
                TipsUI.Btn_TipsSure.SetActive(false);
                StartCoroutine("ShowTip");
                gameClass.isShowPropsTips = false;
            }

            //创建结算
            if (gameClass.isnewRound)
            {
                //加载结算视频
                if (!GlobalClass.UserInfo.isNewbie && !gameClass.isPlayVedio && GlobalClass.GameClass.str_groupBallanceData != "null")
                {
                    // Settlement data such as "2,5;3,4;" splits into the groups "2,5" and "3,4",
                    // and each group gives a type and a piece count to VedioData. Empty entries
                    // are dropped, so a trailing ';' adds no group. Each group needs at least two
                    // comma fields, or index [1] throws. The literal string "null" skips this
                    // block.
                    string[] str_groupBallanceDataArray = GlobalClass.GameClass.str_groupBallanceData.Split(new char[1] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

                    int i_arrayLength = str_groupBallanceDataArray.Length;

                    string[][] str_groupFields = new string[i_arrayLength][];

                    string[] str_groupTypes = new string[i_arrayLength];

                    string[] str_groupPieceCounts = new string[i_arrayLength];

                    for (int i = 0; i < i_arrayLength; i++)
                    {
                        str_groupFields[i] = str_groupBallanceDataArray[i].Split(new char[1] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

                        str_groupTypes[i] = str_groupFields[i][0];

                        str_groupPieceCounts[i] = str_groupFields[i][1];

                        VedioData(str_groupTypes[i], str_groupPieceCounts[i]);
                    }
                }

                // Turn data must be parsed first, because the branch below and the group handling
                // read gameClass.turnDesData. The board is then built from the init and supplement
                // strings, and the bricks are shown.
                gameClass.turnDesData = GetTurnDesData(GlobalClass.GameClass.str_turnDesData);
                ShowLevel();
                CreateAndShow(GlobalClass.GameClass.str_init, GlobalClass.GameClass.str_suppliment);
                ShowBrick();


                // Counts the groups shown in this round; it is incremented with int_currentGroup
                // after each group balance.
                gameClass.int_groupInRound = 0;

                //新手引导，游戏界面显示
                if (GlobalClass.UserInfo.isNewbie)
                {
                    // The waits in steps 2 and 3 yield inside MyUpdate itself, so the whole
                    // polling loop pauses for 3 seconds (step 2) or 4 seconds (step 3), and no
                    // other flag is handled meanwhile. Steps 4 to 7 do nothing here.
                    switch (int_NewBitID)
                    {
                        case 2:
                            yield return new WaitForSeconds(1f);

                            GameUI.Bg_NewBie.SetActive(true);
                            GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12, 135, 0);

                            GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(-12, 60, 0);
                            GameUI.Label_NewBie.text = "[00FF00]            拍出[F6FF00]4个[-]        连线\n\r  横竖相邻不少于4个时即可中奖[-]";

                            GameUI.Go_Jewel_NewBie.transform.localPosition = new Vector2(8f, 16);

                            GameUI.Go_Tips_NewBie.SetActive(true);
                            GameUI.Go_Jewel_NewBie.SetActive(true);
                            GameUI.Go_Drill_NewBie.SetActive(false);
                            GameUI.Go_Bricks_NewBie.SetActive(false);

                            yield return new WaitForSeconds(2f);

                            break;

                        case 3:
                            yield return new WaitForSeconds(1f);

                            GameUI.Bg_NewBie.SetActive(true);

                            GameUI.Go_Arrow_NewBie.SetActive(true);

                            GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12, 135, 0);

                            GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(15, 60, 0);

                            GameUI.Go_Drill_NewBie.SetActive(true);

                            GameUI.Go_Bricks_NewBie.SetActive(true);

                            GameUI.Go_Jewel_NewBie.SetActive(false);

                            GameUI.Go_Drill_NewBie.transform.localPosition = new Vector2(-90f, 2f);

                            GameUI.Go_Bricks_NewBie.transform.localPosition = new Vector2(86f, 1f);

                            // Keeps this object's x and y euler angles and sets the arrow's z
                            // rotation to 0, pointing it straight. The second placement below
                            // turns it to -90.
                            GameUI.Go_Arrow_NewBie.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, 0);
                            GameUI.Label_NewBie.text = "[00FF00]               爆炸消除一个[-]";

                            yield return new WaitForSeconds(3f);

                            GameUI.Go_Drill_NewBie.transform.localPosition = new Vector2(-110f, 2);

                            GameUI.Go_Bricks_NewBie.transform.localPosition = new Vector2(1.5f, 1f);

                            GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(194, 175, 0);

                            GameUI.Go_Arrow_NewBie.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, -90);
                            GameUI.Label_NewBie.text = "[00FF00]         爆完[F6FF00]15个[-]        杀入下一关[-]";

                            break;
                        case 4:
                            break;
                        case 5:
                            break;
                        case 6:
                            break;
                        case 7:
                            break;
                    }
                }

                // This reduces to "turn data exists or a digger is pending". In that case groups
                // follow; otherwise the round goes straight to its balance. Only levels 0, 1 and 2
                // schedule anything, so any other level value leaves nothing scheduled.
                if (gameClass.turnDesData != null || (gameClass.turnDesData == null && gameClass.Go_digger_obj != null))
                {
                    if (GlobalClass.GameClass.int_level == 0)
                    {
                        Invoke("NewGroup", PieceSpeed.Speed.StartNewGroup0);
                    }
                    else if (GlobalClass.GameClass.int_level == 1)
                    {
                        Invoke("NewGroup", PieceSpeed.Speed.StartNewGroup1);
                    }
                    else if (GlobalClass.GameClass.int_level == 2)
                    {
                        Invoke("NewGroup", PieceSpeed.Speed.StartNewGroup2);
                    }
                }
                else
                {
                    if (GlobalClass.GameClass.int_level == 0)
                    {
                        Invoke("ShowRoundBallance", PieceSpeed.Speed.StartShowRoundBallance0);
                    }
                    else if (GlobalClass.GameClass.int_level == 1)
                    {
                        Invoke("ShowRoundBallance", PieceSpeed.Speed.StartShowRoundBallance1);
                    }
                    else if (GlobalClass.GameClass.int_level == 2)
                    {
                        Invoke("ShowRoundBallance", PieceSpeed.Speed.StartShowRoundBallance2);
                    }
                }

                // Cleared after the newbie waits. A new round requested during those waits is
                // absorbed by this same clear.
                gameClass.isnewRound = false;
            }

            //创建新的组
            if (gameClass.isnewGroup)
            {
                //爆炸动画效果后创建新的组
                if (gameClass.Go_digger_obj != null)
                {
                    // Digger path: explosion, one brick off the current level if its count is
                    // above zero, then the refill fall and DiggerFallBallance. The group and turn
                    // counters are not advanced here.
                    ShowDiggerExplosion();
                    Invoke("DeleteDiggerAni", PieceSpeed.Speed.DeleteDiggerAni);

                    // For example, at level 1 with bricks {0, 15, 15}, this becomes {0, 14, 15}; a
                    // count already at 0 stays at 0.
                    if (GlobalClass.GameClass.int_level == 0 && GlobalClass.GameClass.f_brickArray[0] > 0)
                    {
                        GlobalClass.GameClass.f_brickArray[0]--;
                    }
                    else if (GlobalClass.GameClass.int_level == 1 && GlobalClass.GameClass.f_brickArray[1] > 0)
                    {
                        GlobalClass.GameClass.f_brickArray[1]--;
                    }
                    else if (GlobalClass.GameClass.int_level == 2 && GlobalClass.GameClass.f_brickArray[2] > 0)
                    {
                        GlobalClass.GameClass.f_brickArray[2]--;
                    }
                    ShowBrick();

                    Invoke("ShowUpFall", PieceSpeed.Speed.ShowUpFall);
                    // DiggerFallBallance reads f_upFallDelayTime computed by ShowUpFall, so it
                    // relies on running after ShowUpFall.
                    Invoke("DiggerFallBallance", PieceSpeed.Speed.DiggerFallBallance);
                }
                else
                {
                    //显示组结算
                    ShowGroupExplosion();
                    ShowGroupBallance();
                    Invoke("DeleteAnimation", PieceSpeed.Speed.DeleteAnimation);

                    // A turn with 3 groups schedules NewGroup after group indexes 0 and 1. After
                    // the third group the index is 3, which is not below 3, so the fall and
                    // FallBallance follow, and FallBallance moves to the next turn.
                    gameClass.int_currentGroup++;
                    gameClass.int_groupInRound++;
                    if (gameClass.int_currentGroup < gameClass.turnDesData[gameClass.int_currentTurn].Length)
                    {
                        Invoke("NewGroup", PieceSpeed.Speed.NewGroup);
                    }
                    else
                    {
                        Invoke("ShowUpFall", PieceSpeed.Speed.ShowUpFall);
                        Invoke("FallBallance", PieceSpeed.Speed.FallBallance);
                    }
                }

                gameClass.isnewGroup = false;
            }

            //判断结算飘出什么时候下落
            if (groupBallanceList != null)
            {
                // With 1 to 6 floating balance labels and isjudgeStop set, each label that reaches
                // its stop height is halted. The stop heights step down by 80 only for each halted
                // label: 400, then 320, then 240. The check ends once the last label in the list
                // is halted.
                if (groupBallanceList.Count >= 1 && groupBallanceList.Count <= 6 && gameClass.isjudgeStop == true)
                {
                    float f_stopY = 400f;

                    for (int i = 0; i < groupBallanceList.Count; i++)
                    {
                        if (groupBallanceList[i].transform.localPosition.y >= f_stopY)
                        {
                            groupBallanceList[i].rigidbody.velocity = new Vector3(0, 0, 0);
                            if (i == groupBallanceList.Count - 1)
                            {
                                gameClass.isjudgeStop = false;
                            }
                            f_stopY -= 80;
                        }
                    }
                }

                //结算组飘出结算
				for (int i=0; i<groupBallanceList.Count; i++)
				{
					GameObject g = groupBallanceList[i];

					// A label above 230 is destroyed only while other labels remain or
					// isremoveBallanceObj is set, so a single remaining label stays until that
					// flag is raised. Labels between -300 and 230 are held at x = -10.
					if (g.transform.localPosition.y > 230 && (groupBallanceList.Count > 1 || gameClass.isremoveBallanceObj))
					{
						groupBallanceList.Remove(g);
						Destroy(g);
					}
					else if (g.transform.localPosition.y<230 && g.transform.localPosition.y >= -300)
					{
						g.transform.localPosition = new Vector3(-10, g.transform.localPosition.y, 0);
					}
				}
            }

            // WaitForSeconds resumes no earlier than the next frame, so this runs at most one pass
            // per frame.
            yield return new WaitForSeconds(0.001f);
        }
    }

    /// <summary>
    /// 产生补充下落数据
    /// </summary>
    void ShowUpFall()
    {
        // Reset here, then grown by FallTime0 for each piece started. The total is the start time
        // of the last piece, which the balance methods use as their wait.
        gameClass.f_upFallDelayTime = 0f;

        int i_randomIndex;
        List<GameObject> supplimentPieceList = new List<GameObject>();
        // Scans int_grid + 1 rows (y from 0 to int_grid) by int_grid columns, passing x and y as
        // strings. Every lookup must return an object, since GetComponent is called on it
        // directly.
        for (int i = 0; i < GlobalClass.GameClass.int_grid + 1; i++)
        {
            for (int j = 0; j < GlobalClass.GameClass.int_grid; j++)
            {
                GameObject go = GetPieceByTargetXY(j + "", i + "");
                if (go.GetComponent<Piece>() != null)
                {
                    Piece p = go.GetComponent<Piece>();
                    // A piece whose target row is below its current row still has to fall into
                    // place.
                    if (int.Parse(p.targetY) < int.Parse(p.currentY))
                    {
                        supplimentPieceList.Add(go);
                    }
                }
            }
        }

        // Each outer pass starts exactly one piece. Random picks are retried until one is found
        // that has not started and whose targetY is the lowest among pieces not yet started.
        // Pieces therefore start in ascending targetY order, with ties in random order. For
        // example, targetYs 0, 0 and 1 give the two 0s at delays 0 and FallTime0, then the 1 at 2
        // × FallTime0.
        for (int i = 0; i < supplimentPieceList.Count; i++)
        {
            bool isRemove = false;
            while (!isRemove)
            {
                i_randomIndex = Random.Range(0, supplimentPieceList.Count);

                GameObject candidatePiece = supplimentPieceList[i_randomIndex];
                Piece p = candidatePiece.GetComponent<Piece>();

                bool isok = true;
                foreach (GameObject g in supplimentPieceList)
                {
                    Piece p2 = g.GetComponent<Piece>();
                    if (int.Parse(p2.targetY) < int.Parse(p.targetY) && !p2.supplimentFall)
                    {
                        isok = false;
                        break;
                    }
                }

                if (!p.supplimentFall && isok)
                {
                    // BeginToFall receives its start delay. Any component on the piece with that
                    // method handles it.
                    candidatePiece.SendMessage("BeginToFall", gameClass.f_upFallDelayTime);
                    p.supplimentFall = true;
                    gameClass.f_upFallDelayTime += PieceSpeed.Speed.FallTime0;
                    isRemove = true;
                }
            }
        }

        // Resets the started marks so that the next refill starts from none.
        foreach (GameObject go in supplimentPieceList)
        {
            Piece p = go.GetComponent<Piece>();
            p.supplimentFall = false;
        }
        supplimentPieceList.Clear();
        supplimentPieceList = null;
    }

    /// <summary>
    /// 产生新的组
    /// </summary>
    void NewGroup()
    {
        // Only sets the flag: the group is built on MyUpdate's next pass, which lets Invoke
        // schedule it.
        gameClass.isnewGroup = true;
    }

    //挖掘机爆炸数据
    void DiggerFallBallance()
    {
        // Any turn data other than "null$" means more groups follow. Either way, the fall sound
        // stops when the last refill piece starts, and the next step comes 0.6 seconds after that.
        if (GlobalClass.GameClass.str_turnDesData != "null$")
        {
            Debug.Log("有宝石消除");
            Invoke("FallSoundStop", gameClass.f_upFallDelayTime);
            Invoke("NewGroup", gameClass.f_upFallDelayTime + 0.6f);
        }
        else
        {
            Invoke("FallSoundStop", gameClass.f_upFallDelayTime);
            Invoke("ShowRoundBallance", gameClass.f_upFallDelayTime + 0.6f);
        }
    }

    void InvokeNewBie()
	{
	}

    void FallBallance()
    {
        // Moves to the next turn and back to its first group. With int_turnsThisRound = 2, turn 0
        // becomes 1 and a new group follows; turn 1 becomes 2, which is greater than 1, so the
        // round balance follows 0.3 seconds after the last refill piece starts.
        gameClass.int_currentTurn++;
        gameClass.int_currentGroup = 0;
        if (gameClass.int_currentTurn > gameClass.int_turnsThisRound - 1)
        {
            Invoke("ShowRoundBallance", gameClass.f_upFallDelayTime + 0.3f);
            Invoke("FallSoundStop", gameClass.f_upFallDelayTime);
        }
        else
        {
            Invoke("FallSoundStop", gameClass.f_upFallDelayTime);
            Invoke("NewGroup", gameClass.f_upFallDelayTime + 0.3f);
        }
    }

    /// <summary>
    /// 删除动画
    /// </summary>
    void DeleteAnimation()
    {
        // Destroys every animation object from the group balance, then empties the list so that
        // the next group starts with none.
        if (aniList != null)
        {
            foreach (GameObject go in aniList)
            {
                Destroy(go);
            }
            aniList.Clear();
        }
    }

    void DeleteDiggerAni()
    {
        // Destroys only the digger object and then empties aniList.
        Destroy(gameClass.Go_digger_obj);
        aniList.Clear();
    }

    /// <summary>
    /// 显示一轮结算
    /// </summary>
    void ShowRoundBallance()
    {
        // Resets isMakeSure at the start of every round balance.
        gameClass.isMakeSure = false;


        // Round winnings are the difference between the two today-score strings: "1500" minus
        // "1000" shows 500. A zero difference leaves the label as it was. A non-numeric string
        // makes int.Parse throw.
        int i_scoreWin = int.Parse(GlobalClass.UserInfo.str_Game_currentTodayScore) - int.Parse(GlobalClass.UserInfo.str_Game_lastTodayScore);

        if (i_scoreWin != 0)
        {
            GameUI.Label_WinningScore.gameObject.SetActive(true);
            GameUI.Label_WinningScore.text = i_scoreWin + "";

            // The win message is queued for the speaker only once per isOpenWinLoudSpeaker, and
            // never in video mode.
            if (!gameClass.isPlayVedio && gameClass.isOpenWinLoudSpeaker)
            {
                gameClass.isLoudSpeaker = true;
                gameClass.isOpenWinLoudSpeaker = false;
            }
        }

        //更新进度条
        if (!gameClass.isPlayVedio)
        {
            UpdateCurrentScore();

            // Each level start is reported once, guarded by isSendStartLevelN. Level 1 is reported
            // while the first counter is non-zero and the second is still at 15. Level 2 is
            // reported when the first is 0 and the third is still at 15. Level 3 is reported when
            // the first two are 0. For levels 2 and 3, the background object is deactivated and
            // reactivated around the sprite change.
            if(gameClass.isSendStartLevel1==false&&GlobalClass.GameClass.f_brickArray[0]!=0&&GlobalClass.GameClass.f_brickArray[1]==15){
				PluginsSDK.StartLevel("Level1");
                GameUI.Bg_GameLevel.spriteName = "Game_Level1";
				gameClass.isSendStartLevel1=true;
            }else if(gameClass.isSendStartLevel2==false&&GlobalClass.GameClass.f_brickArray[0]==0&&GlobalClass.GameClass.f_brickArray[1]!=0&&GlobalClass.GameClass.f_brickArray[2]==15){
                PluginsSDK.StartLevel("Level2");
                GameUI.Bg_GameLevel.gameObject.SetActive(false);
                GameUI.Bg_GameLevel.gameObject.SetActive(true);
                GameUI.Bg_GameLevel.spriteName = "Game_Level2";
				gameClass.isSendStartLevel2=true;
            }else if(gameClass.isSendStartLevel3==false && GlobalClass.GameClass.f_brickArray[0]==0&&GlobalClass.GameClass.f_brickArray[1]==0&&GlobalClass.GameClass.f_brickArray[2]!=0){
                PluginsSDK.StartLevel("Level3");
                GameUI.Bg_GameLevel.gameObject.SetActive(false);
                GameUI.Bg_GameLevel.gameObject.SetActive(true);
                GameUI.Bg_GameLevel.spriteName = "Game_Level3";
				gameClass.isSendStartLevel3=true;
            }

            // Dragon entry takes priority over the clearing panel, which opens only when the third
            // brick counter is 0. Both paths turn auto-pay off.
            if (gameClass.isenterDragon)
            {
                GameUI.Go_Sprite_enterLevel.SetActive(true);
                GameUI.Go_Sprite_enterLevel.GetComponent<UISprite>().spriteName = "lztb_17";
                GameUI.Label_WinningScore.gameObject.SetActive(false);

                if (gameClass.isAutoPay)
                {
                    gameClass.isAutoPay = false;
                }

                StartCoroutine(EnterSearch());
                gameClass.isenterDragon = false;
            }
            else if (GlobalClass.GameClass.f_brickArray[2] == 0)
            {
                if (gameClass.isAutoPay)
                {
                    gameClass.isAutoPay = false;
                }
                ClearingUI.Go_ClearingPanel.SetActive(true);
                ClearingUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Game_currentTodayScore;
                ClearingUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Game_currentTotalScore;
            }
        }

        // The slot runs for 20 seconds unless StopSlotEnd ends it early. While it runs, auto-pay
        // and the button display wait for OnSlotEnd, which makes the same choice.
        if (gameClass.isSlot)
        {
            GameUI.Go_Slot.audio.playOnAwake = true;
            GameUI.Go_Slot.SetActive(true);
            GameUI.Label_Go_Slot.text = GlobalClass.UserInfo.str_Game_slotScore;
            Invoke("OnSlotEnd", 20f);
        }

        if (!gameClass.isSlot)
        {
            //自动支付
            if (gameClass.isAutoPay)
            {
                Invoke("OnPayPress", PieceSpeed.Speed.OnPayPress);
            }
            else
            {
                if (!GlobalClass.UserInfo.isNewbie)
                {
                    GameBtnDisPlay();
                }
                else if (GlobalClass.UserInfo.isNewbie)
                {
                    // Each newbie step re-enables the confirm and skip buttons, and step 2 also
                    // moves its hint. Step 7 instead runs the closing NewbieOver sequence.
                    switch (int_NewBitID)
                    {
                        case 2:
                            GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12, 100f, 0);
                            GameUI.Label_NewBie.text = "[00FF00]         恭喜您赢得[F6FF00]100点数[-]！\n\r                请继续投注[-]";

                            GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(231, -100, 0);
                            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
                            GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
                            GameUI.Go_Jewel_NewBie.SetActive(false);
                            GameUI.Go_Tips_NewBie.SetActive(false);

                            break;
                        case 3:
                            GameUI.Go_Arrow_NewBie.SetActive(true);

                            GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
                            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
                            break;
                        case 4:
                            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
                            GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
                            break;
                        case 5:
                            GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
                            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
                            break;
                        case 6:
                            GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
                            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
                            break;
                        case 7:
                            StartCoroutine("NewbieOver");
                            break;
                    }
                }
            }
        }
        if (gameClass.isPlayVedio)
        {
            // Video mode clears isShowPlay and re-enables the close button once the replayed round
            // has finished.
            GlobalClass.GameClass.isShowPlay = false;

            VedioPanel.vedioPanel.VedioUI.Btn_CloseVedio.GetComponent<UIButton>().isEnabled = true;
        }
    }


    IEnumerator NewbieOver()
    {
        // Waits one second, then shows the completion message. The binding setting decides what
        // follows: "0" goes to ShowNewBie after 5 seconds, while "1" shows the binding buttons
        // after 4 seconds. Any other value goes straight to the final button changes.
        yield return new WaitForSeconds(1f);

        GameUI.Bg_NewBie.SetActive(true);

        GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12, 110, 0);
        GameUI.Label_NewBie.text = "[00FF00]          哇!居然连续中了三次！\n\r           恭喜您完成新手引导！\n\r               获得[F6FF00]18000点数[-]！[-]";

        GameUI.Go_Drill_NewBie.SetActive(false);
        GameUI.Go_Bricks_NewBie.SetActive(false);
        GameUI.Go_Arrow_NewBie.SetActive(true);

        GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(-12, 45, 0);

        GameUI.Go_Arrow_NewBie.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, 0);


        if (GlobalClass.HallClass.str_OpenBinding == "0")
        {
            yield return new WaitForSeconds(5f);
            ShowNewBie();
        }
        else if (GlobalClass.HallClass.str_OpenBinding == "1")
        {
            yield return new WaitForSeconds(4f);

            GameUI.Label_NewBie.text = "[00FF00]      绑定手机即可保留新手引导\n\r              中获得的点数。[-]";
            GameUI.Btn_NoBinding.SetActive(true);
            GameUI.Btn_NewBieBinding.SetActive(true);
            GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12, 138, 0);
        }

        // The skip button is enabled and then hidden, so it is in an enabled state the next time
        // it is shown.
        GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_NewBieSkip.SetActive(false);
        GameUI.Go_Jewel_NewBie.SetActive(false);
        GameUI.Go_Arrow_NewBie.SetActive(false);
    }

    /// <summary>
    /// 清空list里的所有物体
    /// </summary>
    void ClearList()
    {
        //每次消除后重新赋值
        if (pieceList != null)
        {
            // Destroy takes effect only at the end of the frame. The rename keeps the dying piece
            // from matching any lookup by its old name before then.
            foreach (GameObject go in pieceList)
            {
                if (go)
                {
                    go.name = "tmpGo";
                    Destroy(go);
                }
            }

            pieceList.Clear();
        }

        // Balance labels and animations are destroyed too, and every list is emptied, so the next
        // round starts with no leftovers.
        if (groupBallanceList != null)
        {
            foreach (GameObject go in groupBallanceList)
            {
                if (go)
                {
                    Destroy(go);
                }
            }

            groupBallanceList.Clear();
        }

        if (aniList != null)
        {
            foreach (GameObject go in aniList)
            {
                if (go)
                {
                    Destroy(go);
                }
            }

            aniList.Clear();
        }
    }

    public void StopSlotEnd()
    {
        // Cancelling the pending call keeps OnSlotEnd from running a second time when the
        // 20-second timer expires.
        CancelInvoke("OnSlotEnd");
        OnSlotEnd();
    }

    public void OnSlotEnd()
    {
        // Auto-pay continues straight to OnPayPress; otherwise the game buttons are shown again.
        GameUI.Go_Slot.SetActive(false);
        if (gameClass.isAutoPay)
        {
            OnPayPress();
        }
        else
        {
            GameBtnDisPlay();
        }

        // Cleared last, after the follow-up action has run.
        gameClass.isSlot = false;
    }

    void FallSoundStop()
    {
        // Called when the last refill piece starts falling, which ends the falling sound.
        GlobalClass.MusicInfo.Go_Radio_Down.audio.Stop();
    }

    #endregion
}
