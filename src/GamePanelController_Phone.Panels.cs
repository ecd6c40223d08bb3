/*
 * Drives the panels and controls of the phone game scene: it turns game controls on and off as a
 * group, pages through the help screens, and handles the task and ranklist panels, round upload
 * and round replay. The help page number is kept only as label text, which is parsed again on
 * every step, and ButtonColorControl greys the paging buttons from it. Ranklist tabs ask the
 * server for data only while their list of row objects is empty, and closing the ranklist destroys
 * those rows so the next visit asks again. PlayVedio clears the board and feeds stored round data
 * back through OnExtensionResponse as a 102 message, and CloseVedioPanel restores the bricks saved
 * before playback. VedioData decides from group type and piece count whether SetVedioData stores
 * the round under a key at the front of the per-account key list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;
using LitJson;

public partial class GamePanelController_Phone : MonoBehaviour
{
    //玩家不能操作的按钮
    private void GameBtnDisPlay()
    {
        // Controls come back only when no confirmation is pending and none of the settings, help,
        // task, exit or ranklist panels is open; in any other case the method changes nothing and
        // leaves the controls as they are.
        if (!gameClass.isMakeSure && !SettingUI.Go_SettingPanel.activeSelf && !HelpUI.Go_HelpPanel.activeSelf && !TaskUI.Go_TaskPanel.activeSelf && !ExitUI.Go_ExitPanel.activeSelf && !RanklistUI.Go_RanklistPanel.activeSelf)
        {
            // Keep this list in step with GameBtnCancelDisPlay, which turns off the same controls;
            // a control added to one method and not the other stays stuck on or off.
            GameUI.Btn_Addcount.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Addline.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_ExitGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_HelpGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Minusline.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Minuscount.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_PropsGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_TaskGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Setting.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton>().isEnabled = true;
            // The count slider is switched off in four ways (collider, UISlider, Foreground child,
            // Thumb child), so all four must be restored together; Find returns null if a child is
            // renamed, and the SetActive call then throws.
            GameUI.Slider_Count.gameObject.GetComponent<BoxCollider>().enabled = true;
            GameUI.Slider_Count.gameObject.GetComponent<UISlider>().enabled = true;
            GameUI.Slider_Count.transform.Find("Foreground").gameObject.SetActive(true);//滑块背景
            GameUI.Slider_Count.transform.Find("Thumb").gameObject.SetActive(true);//滑块按键
            GameUI.Btn_LoudSpeaker.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Lucky.GetComponent<UIButton>().isEnabled = true;
            // Buy buttons follow the game controls, while the tip labels do the opposite: they are
            // hidden when buying is possible and shown when it is blocked.
            for (int i = 0; i < PropsPanel.List_BtnBuyProps.Count; i++)
            {
                PropsPanel.List_BtnBuyProps[i].GetComponent<UIButton>().isEnabled = true;
            }
            for (int i = 0; i < PropsPanel.List_Label_Tips.Count; i++)
            {
                PropsPanel.List_Label_Tips[i].SetActive(false);
            }
            // isshowPropsBtn runs after the loops, so anything it changes on these controls is
            // applied last.
            isshowPropsBtn();
        }
    }
    /// <summary>
    /// Unlike GameBtnDisPlay this has no guard, so every listed control is disabled whatever panels
    /// are open.
    /// </summary>
    public void GameBtnCancelDisPlay()
    {

        GameUI.Btn_Addcount.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Addline.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_ExitGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_HelpGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Minusline.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Minuscount.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_PropsGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_TaskGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Setting.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton>().isEnabled = false;
        GameUI.Slider_Count.gameObject.GetComponent<BoxCollider>().enabled = false;
        GameUI.Slider_Count.gameObject.GetComponent<UISlider>().enabled = false;
        GameUI.Slider_Count.transform.Find("Foreground").gameObject.SetActive(false);
        GameUI.Slider_Count.transform.Find("Thumb").gameObject.SetActive(false);
        GameUI.Btn_LoudSpeaker.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Lucky.GetComponent<UIButton>().isEnabled = false;
        for (int i = 0; i < PropsPanel.List_BtnBuyProps.Count; i++)
        {
            PropsPanel.List_BtnBuyProps[i].GetComponent<UIButton>().isEnabled = false;
        }
        for (int i = 0; i < PropsPanel.List_Label_Tips.Count; i++)
        {
            // Tip labels are shown while the buy buttons are disabled, the reverse of
            // GameBtnDisPlay.
            PropsPanel.List_Label_Tips[i].SetActive(true);
        }
    }


    #region 游戏帮助界面
    /// <summary>
    /// 游戏玩法介绍
    /// </summary>
    /// <param name="go"></param>
    void OnToogle_IntroduceClick(GameObject go)
    {
        // The current page lives only in this label's text; page 1 maps to background index 0, and
        // ButtonColorControl then greys the page-up button.
        HelpUI.Label_CurrentPage.text = "1";
        // Exactly one background, the one at index page - 1, is left active; if the label ever
        // holds a non-number, int.Parse throws here.
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        ButtonColorControl();
    }
    /// <summary>
    /// 游戏玩法图文说明
    /// </summary>
    /// <param name="go"></param>
    void OnToggle_ExplainClick(GameObject go)
    {
        // Jumps straight to page 2, so index 1 is shown and both paging buttons are usually
        // enabled afterwards.
        HelpUI.Label_CurrentPage.text = "2";
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        ButtonColorControl();
    }
    /// <summary>
    /// 关闭游戏帮助界面
    /// </summary>
    /// <param name="go"></param>
    void OnBtn_CloseHelpClick(GameObject go)
    {
        HelpUI.Go_HelpPanel.SetActive(false);
        isTrusteeship();
    }
    /// <summary>
    /// 下一页
    /// </summary>
    /// <param name="go"></param>
    void OnBtn_PageDownClick(GameObject go)
    {
        // Page down adds one only while the page is 4 or less, so the highest page it reaches is 5
        // (4 becomes 5, and 5 stays 5); this limit is fixed and is not read from Label_Pages.
        if (int.Parse(HelpUI.Label_CurrentPage.text) <= 4)
        {
            HelpUI.Label_CurrentPage.text = (int.Parse(HelpUI.Label_CurrentPage.text) + 1).ToString();
        }
        // Same show-one-page loop as the toggle handlers, run after the page number has changed.
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        ButtonColorControl();
    }
    /// <summary>
    /// 上一页
    /// </summary>
    /// <param name="go"></param>
    void OnBtn_PageUpClick(GameObject go)
    {
        // Page up subtracts one only from page 2 upward, so the page never drops below 1 (2
        // becomes 1, and 1 stays 1).
        if (int.Parse(HelpUI.Label_CurrentPage.text) >= 2)
        {
            HelpUI.Label_CurrentPage.text = (int.Parse(HelpUI.Label_CurrentPage.text) - 1).ToString();
        }
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        ButtonColorControl();
    }
    /// <summary>
    /// 根据当前页控制按钮变灰
    /// </summary>
    void ButtonColorControl()
    {
        // Page up is greyed on page 1 and page down when the current page equals Label_Pages; for
        // example, with Label_Pages "5" page 5 disables only page down. Both labels must hold
        // integers.
        if (int.Parse(HelpUI.Label_CurrentPage.text) == 1)
        {
            HelpUI.Btn_PageUp.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            HelpUI.Btn_PageUp.GetComponent<UIButton>().isEnabled = true;
        }
        if (int.Parse(HelpUI.Label_CurrentPage.text) == int.Parse(HelpUI.Label_Pages.text))
        {
            HelpUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            HelpUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = true;
        }
    }
    #endregion

    /// <summary>
    /// The leave-room message 108 is sent before the scene changes, so it goes out while this
    /// controller still exists; LoadLevel then replaces the game scene with the hall scene by name.
    /// </summary>
    void OnBtn_BackHallClick(GameObject go)
    {
        JsonEvent.SendJsonMsg("108");//上传离开房间消息
        PluginsSDK.FinishLevel("Game_Phone");
        Application.LoadLevel("Hall_Phone");
    }

    #region 任务按钮
    void OnBtn_CloseTaskClick(GameObject _go)
    {
        TaskUI.Go_TaskPanel.SetActive(false);
        isTrusteeship();
    }

    /// <summary>
    /// 领取游戏界面任务宝箱
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_ReceiveGameClick(GameObject _go)
    {
        // When the phone is not bound ("0") and binding is switched on ("1"), the binding panel
        // opens instead, and no claim request 127 is sent.
        if (GlobalClass.HallClass.str_BindingPhone=="0"&&GlobalClass.HallClass.str_OpenBinding=="1")
        {
            BindingPanel.BindingUI.Go_BindingPanel.SetActive(true);
        }
        else
        {
            JsonEvent.getInstance().SendJsonMsg("KEY", "1", "127");//领取宝箱
        }
    }
    /// <summary>
    /// 分享
    /// </summary>
    /// <param name="_go"></param>
    public void OnBtn_SendClick(GameObject _go)
    {
    }
    #endregion


    #region 排行榜界面以及它的按钮

    //公会分配均分玩家
    void OnToggle_AwardFixedClick(GameObject _go)
    {
        // Fixed-award rows (TopType 5) are requested only while the list is empty; the list is
        // emptied in OnBtn_CloseRanklistClick, so each opening of the ranklist asks again at most
        // once.
        if (Go_RanklistInfoList_GDJ.Count == 0)
        {
            JsonEvent.getInstance().SendJsonMsg("TopType", "5", "170");
           
        }
        // Setting the toggle here keeps it right when this is called from OnToggle_RanklistClick;
        // the fixed-award view uses panel 4 and hides panel 3, the reverse of the jackpot view.
        RanklistUI.Toggle_AwardFixed.value = true;
        RanklistUI.Go_Panel_Ranklist[3].SetActive(false);
        RanklistUI.Go_Panel_Ranklist[4].SetActive(true);
    }
    //奖池玩家
    void OnToggle_JackPotClick(GameObject _go)
    {
        if (Go_RanklistInfoList_LJJ.Count == 0)
        {
            // Jackpot rows (TopType 4) are requested under the same rule: only while
            // Go_RanklistInfoList_LJJ is empty.
            JsonEvent.getInstance().SendJsonMsg("TopType", "4", "170");
                
        }
        RanklistUI.Toggle_JackPot.value = true;
        RanklistUI.Go_Panel_Ranklist[3].SetActive(true);
        RanklistUI.Go_Panel_Ranklist[4].SetActive(false);
    }

    /// <summary>
    /// 我的奖励菜单支付按钮
    /// </summary>
    /// <param name="_go"></param>
    public void OnRanklistBtn_PayClick(GameObject _go)
    {
        // Reuses the props button handler and passes this controller's own gameObject, not the
        // clicked button.
        OnBtn_PropsGameClick(gameObject);
    }

    /// <summary>
    /// 我的记录界面领取按钮
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_ReceiveClick(GameObject _go)
    {
        Debug.Log("领取奖励按钮");
        // Claim request 172 carries the player's own ranklist value as KEY.
        JsonEvent.getInstance().SendJsonMsg("KEY", GlobalClass.Ranklist.str_Ranklist_MyRanklist, "172");
    }
    /// <summary>
    /// 关闭排行榜界面
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_CloseRanklistClick(GameObject _go)
    {
        RanklistUI.Go_RanklistPanel.SetActive(false);
        // Closing resets the ranklist to its first-open state: the row objects in each of the five
        // lists are destroyed and the lists cleared, so the tab handlers fetch again; page and
        // ranking counters go back to 0.
        Btn_MyLikeOrUnLikeList.Clear();
        #region 清空VC中排行榜列表
        // Each list is cleared only after its foreach has finished, so no references to destroyed
        // objects remain and the list is not changed while it is being enumerated.
        if (Go_RanklistInfoList_CFPH.Count != 0)
        {
            foreach (GameObject _Go in Go_RanklistInfoList_CFPH)
            {
                Destroy(_Go);
            }
            Go_RanklistInfoList_CFPH.Clear();
        }
        if (Go_RanklistInfoList_JRXYX.Count != 0)
        {
            foreach (GameObject _Go in Go_RanklistInfoList_JRXYX)
            {
                Destroy(_Go);
            }
            Go_RanklistInfoList_JRXYX.Clear();
        }
        if (Go_RanklistInfoList_ZRXYX.Count != 0)
        {
            foreach (GameObject _Go in Go_RanklistInfoList_ZRXYX)
            {
                Destroy(_Go);
            }
            Go_RanklistInfoList_ZRXYX.Clear();
        }
        if (Go_RanklistInfoList_LJJ.Count != 0)
        {
            foreach (GameObject _Go in Go_RanklistInfoList_LJJ)
            {
                Destroy(_Go);
            }
            Go_RanklistInfoList_LJJ.Clear();
        }
        if (Go_RanklistInfoList_GDJ.Count != 0)
        {
            foreach (GameObject _Go in Go_RanklistInfoList_GDJ)
            {
                Destroy(_Go);
            }
            Go_RanklistInfoList_GDJ.Clear();
        }
        #endregion
        int_Page = 0;
        int_Ranking = 0;
        isTrusteeship();
    }
    #endregion
    #region 游戏界面以及按钮
    /// <summary>
    /// 关闭提示界面
    /// </summary>
    /// <returns></returns>
    IEnumerator CloseTipPanel()
    {
        // Started by name from OnBtn_UpClick, so it hides the tips panel 2 seconds after each
        // error tip.
        yield return new WaitForSeconds(2.0f);
        TipsUI.Go_TipsPanel.SetActive(false);
    }
    /// <summary>
    /// 结束视频播放，恢复播放前的游戏数据
    /// </summary>
    public void CloseVedioPanel()
    {
        // Resets the group and turn counters and clears the board, then copies the three saved
        // brick values back into f_brickArray before ShowBrick draws them.
        GameUI.Label_WinningScore.gameObject.SetActive(false);
        gameClass.int_currentGroup = 0;
        gameClass.int_currentTurn = 0;
        gameClass.int_groupInRound = 0;
        ClearList();
        GlobalClass.GameClass.f_brickArray[0] = gameClass.f_brickBeforeVedio[0];
        GlobalClass.GameClass.f_brickArray[1] = gameClass.f_brickBeforeVedio[1];
        GlobalClass.GameClass.f_brickArray[2] = gameClass.f_brickBeforeVedio[2];
        ShowBrick();
        if (GameUI.Go_Slot.activeSelf)
        {
            GameUI.Go_Slot.SetActive(false);
        }
        // The playback flags are cleared only after the board and slot are restored.
        gameClass.isPlayVedio = false;
        GlobalClass.GameClass.isShowPlay = false;
    }
    /// <summary>
    /// 上传视频按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnBtn_UpClick(GameObject go)
    {
        #region 检查视频数据是否有问题
        // With an empty title a tip is shown for 2 seconds, its confirm button hidden, and nothing
        // is sent.
        if (UpLoadingUI.Input_VedioTitle.value == string.Empty || UpLoadingUI.Input_VedioTitle.value == string.Empty)
        {
            TipsUI.Label_Tips.text = "标题不能为空";
            TipsUI.Go_TipsPanel.SetActive(true);
            TipsUI.Btn_TipsSure.SetActive(false);
            StartCoroutine("CloseTipPanel");
            return;
        }
        // The stored 102 data must split into exactly 18 fields; RemoveEmptyEntries means repeated
        // separators do not count, so "a&&b" gives 2 fields, not 3.
        string[] strArr = GlobalClass.GameClass.str_Game_UpDataBy102.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
        if (strArr.Length != 18)
        {
            Debug.Log(strArr.Length);
            TipsUI.Label_Tips.text = "视频格式出错,\n\r请选择其他视频上传";
            TipsUI.Go_TipsPanel.SetActive(true);
            TipsUI.Btn_TipsSure.SetActive(false);
            StartCoroutine("CloseTipPanel");
            return;
        }
        #endregion
        // Upload message 184 sends the title and the whole unsplit data string; the split above is
        // used only to check it.
        JsonEvent.getInstance().SendJsonMsg("VedioTitle", "VedioCode", UpLoadingUI.Input_VedioTitle.value, GlobalClass.GameClass.str_Game_UpDataBy102, "184");
    }
    /// <summary>
    /// 返回游戏界面
    /// </summary>
    /// <param name="go"></param>
    void OnBtn_CloseUpLoadingClick(GameObject go)
    {
        UpLoadingUI.Go_UpLoadingPanel.SetActive(false);
    }

    /// <summary>
    /// 播放老的视频数据
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayVedio(string vedioData)
    {
        // Before replay, leftover pieces are handled by ShowSpit, each balance object gets an
        // upward velocity of 1.2, and any running slot is stopped; the 1-second wait lets these
        // finish before ClearList.
        if (pieceList != null)
        {
            if (pieceList.Count != 0)
            {
                ShowSpit();
            }
        }
        if (groupBallanceList != null)
        {
            foreach (GameObject go in groupBallanceList)
            {
                go.rigidbody.velocity = new Vector3(0, 1.2f, 0);
            }
        }
        if (gameClass.isSlot)
        {
            StopSlotEnd();
        }
        yield return new WaitForSeconds(1f);
        GameUI.Label_WinningScore.gameObject.SetActive(false);
        gameClass.int_currentGroup = 0;
        gameClass.int_currentTurn = 0;
        gameClass.int_groupInRound = 0;
        ClearList();

        // Wraps the stored string as a main-ID 102 message with assistant ID 0 and passes it to
        // OnExtensionResponse with a null second argument, so replay goes through the normal
        // response path.
        AnalyseDataStruct data = new AnalyseDataStruct();
        data.MainID = 102;
        data.AssistantID = 0;
        data.Data = ComClass.StringToByte(vedioData);
        OnExtensionResponse(data, null);
    }

    /// <summary>
    /// 监听视频内容
    /// </summary>
    /// <param name="groupType"></param>
    /// <param name="pieceCount"></param>
    void VedioData(string groupType, string pieceCount)
    {
        // Throws FormatException if pieceCount is not an integer; the round is saved only when
        // its piece count is above the threshold for its group type.
        int _pieces = int.Parse(pieceCount);
        // Example: group "3" with 10 pieces is saved (10 > 9), but with 9 it is not; codes that
        // share a case share a threshold, and a group type not listed here saves nothing.
        switch (groupType)
        {
            case "1"://221
            case "22":

                if (_pieces > 12)
                {
                    SetVedioData();
                }
                break;
            case "2"://13
            case "13":
            case "24":

                if (_pieces > 10)
                {
                    SetVedioData();
                }
                break;
            case "3"://14
            case "14":

                if (_pieces > 9)
                {
                    SetVedioData();
                }
                break;
            case "4"://25
            case "25":

                if (_pieces > 8)
                {
                    SetVedioData();
                }
                break;
            case "5":                            
                if (_pieces > 6)
                {
                    SetVedioData();
                }
                break;
            case "11":

                if (_pieces > 13)
                {
                    SetVedioData();
                }
                break;
            case "12"://23
            case "23":

                if (_pieces > 11)
                {
                    SetVedioData();
                }
                break;
            case "15":

                if (_pieces > 7)
                {
                    SetVedioData();
                }
                break;
            case "21":

                if (_pieces > 14)
                {
                    SetVedioData();
                }
                break;
        }
    }

    /// <summary>
    /// 保存需要存储的视频数据
    /// </summary>
    void SetVedioData()
    {
        // An existing key leaves the stored round and VedioKeyList untouched, so a round is never
        // added twice; the per-account key list is still written below.
        if (!SaveDate.HasKey(GlobalClass.GameClass.str_Game_DataBy102Key))
        {
            SaveDate.SetString(GlobalClass.GameClass.str_Game_DataBy102Key, GlobalClass.GameClass.str_Game_DataBy102Value);
            // Reverse, Add and Reverse put the new key at the front: [b, a] becomes [a, b], then
            // [a, b, c], then [c, b, a].
            VedioKeyList.Reverse();
            VedioKeyList.Add(GlobalClass.GameClass.str_Game_DataBy102Key);
            VedioKeyList.Reverse();
            string _key = string.Empty;
            foreach (string _name in VedioKeyList)
            {
                // Every key is followed by '&', so the joined string ends with one, for example
                // "c&b&a&".
                _key += _name + "&";
            }
            GlobalClass.GameClass.str_Game_VedioKey = _key;
        }
        // Written under the last account name plus "MyVedioKey" on every call, so each account's
        // list matches str_Game_VedioKey even when no new key was added.
        SaveDate.SetString(GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey", GlobalClass.GameClass.str_Game_VedioKey);
    }



    /// <summary>
    /// 离线排行榜前100
    /// </summary>
    /// <param name="_go"></param>
    void OnToggle_RanklistClick(GameObject _go)
    {
        // Only the selected toggle's panel and label are shown; every other index is hidden in the
        // else branch.
        for (int i = 0; i < RanklistUI.Toggle_Ranklist.Length; i++)
        {

            if (RanklistUI.Toggle_Ranklist[i].value == true)
            {
                // && binds tighter than ||, so each tab index is paired with its own list; only
                // tabs 0 to 2 are fetched here (TopType i + 1), and only while their list is
                // empty.
                if (i == 0 && Go_RanklistInfoList_CFPH.Count == 0 ||
                    i == 1 && Go_RanklistInfoList_JRXYX.Count == 0 ||
                    i == 2 && Go_RanklistInfoList_ZRXYX.Count == 0)
                {
                    JsonEvent.getInstance().SendJsonMsg("TopType", (i + 1).ToString(), "170");
                    // The clicked toggle is greyed so repeated taps cannot send duplicate
                    // requests, until Toggle_RanklistClick re-enables it 0.8 seconds later.
                    RanklistUI.Toggle_Ranklist[i].GetComponent<UIButton>().isEnabled = false;
                    StartCoroutine("Toggle_RanklistClick");
                }
                // Go_Panel_Ranklist and Label_RanklistPanel are indexed with the toggle index, so
                // both arrays must be at least as long as Toggle_Ranklist.
                RanklistUI.Go_Panel_Ranklist[i].SetActive(true);
                RanklistUI.Label_RanklistPanel[i].gameObject.SetActive(true);

                if (i == 0)//即时在线排行
                {
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(true);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.SetActive(false);
                    RanklistUI.Btn_Pay.SetActive(true);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(false);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(false);
                    // Panel 4 is the fixed-award view of tab 3, so tabs 0 to 2 hide it if it is
                    // still showing.
                    if (RanklistUI.Go_Panel_Ranklist[4].activeSelf)
                    {
                        RanklistUI.Go_Panel_Ranklist[4].SetActive(false);
                    }
                }
                else if (i == 1)//今日幸运星
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(true);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(true);
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.SetActive(false);
                    RanklistUI.Btn_Pay.SetActive(false);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(false);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(false);
                    if (RanklistUI.Go_Panel_Ranklist[4].activeSelf)
                    {
                        RanklistUI.Go_Panel_Ranklist[4].SetActive(false);
                    }
                }
                else if (i == 2)//昨日幸运星
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(true);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.SetActive(true);
                    RanklistUI.Btn_Pay.SetActive(false);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(false);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(false);
                    if (RanklistUI.Go_Panel_Ranklist[4].activeSelf)
                    {
                        RanklistUI.Go_Panel_Ranklist[4].SetActive(false);
                    }
                }
                else if (i == 3)//1.5福利排行榜
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.SetActive(false);
                    RanklistUI.Btn_Pay.SetActive(false);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(true);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(true);
                    // Tab 3 opens on the fixed-award view, which may also request TopType 5.
                    OnToggle_AwardFixedClick(gameObject);
                }
                else
                {
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.SetActive(false);
                    RanklistUI.Btn_Pay.SetActive(false);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(false);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(false);
                }

            }
            else
            {
                RanklistUI.Go_Panel_Ranklist[i].SetActive(false);
                RanklistUI.Label_RanklistPanel[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 0.8s后解除排行榜toggle按钮的不可点击
    /// </summary>
    /// <returns></returns>
    IEnumerator Toggle_RanklistClick()
    {
        // After the wait, every disabled ranklist toggle is re-enabled, not only the one that was
        // clicked.
        yield return new WaitForSeconds(0.8f);
        for (int i = 0; i < RanklistUI.Toggle_Ranklist.Length; i++)
        {
            if (!RanklistUI.Toggle_Ranklist[i].GetComponent<UIButton>().isEnabled)
            {
                RanklistUI.Toggle_Ranklist[i].GetComponent<UIButton>().isEnabled = true;
            }
        }
    }
    #endregion
}
