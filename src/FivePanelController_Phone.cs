/*
 * Drives the phone screen of a five-choice betting game built on NGUI: it finds the scene's
 * widgets, wires their click handlers and turns text messages from the server into UI changes.
 * OnExtensionResponse splits each payload on '%' into a ServerMsg queue, and Update takes one
 * message per frame, switching on its first field to update shared GlobalClass state and the
 * labels. Start requests the first game snapshot, and its reply runs Five_InitSet. Later draw and
 * new-round messages rebuild the record grid, run the open and close lottery coroutines and
 * restart the countdown. Update also feeds the scrolling marquee, the payment result prompts and
 * the periodic network delay probe.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
using LitJson;

/// <summary>
/// 幸运5版本3 Android
/// 功能：游戏专用
/// </summary>

public class FivePanelController_Phone : MonoBehaviour
{
    /// <summary>
    /// Clip that OpenLottery rewrites with new localPosition curves and plays on the Pocker_Color
    /// object to move the revealed card toward the record grid.
    /// </summary>
    public AnimationClip PockerAnim;
  	
    /// <summary>
    /// Set in Awake to the instance that woke last, so other scripts can reach this controller and
    /// its UI groups without a reference.
    /// </summary>
    public static FivePanelController_Phone fivepanelcontroller;        //用于静态访问脚本变量

    /// <summary>
    /// Widget groups filled by FiveScene_InitUI in Awake. Every handler and coroutine below reads
    /// these references, so none of them may run before Awake.
    /// </summary>
    public UIElement_Phone.FiveElement FiveUI = new UIElement_Phone.FiveElement();
    public UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();
    public UIElement_Phone.RanklingElement RanklingUI = new UIElement_Phone.RanklingElement();

    #region Instantiate
    /// <summary>
    /// Record sprites cloned by UpdateLotteryInfo, kept in grid order so the last entry is the
    /// newest result. OpenLottery reactivates that entry when its animation ends, and each rebuild
    /// destroys and clears the list first.
    /// </summary>
    private List<GameObject> LotteryRecordList = new List<GameObject>();            //开奖记录列表
    /// <summary>
    /// Marquee texts queued by the 154 handler; Update turns one of them per frame into a label
    /// clone in LoudSpeakerList_Five.
    /// </summary>
    private List<string> LoudSpeakerList_StrFive = new List<string>();              //Five_跑马灯存储
    /// <summary>
    /// Marquee label clones waiting to scroll. LoudSpeaker moves only element 0 and destroys it
    /// once it has left the strip, so the list works as a first-in, first-out queue.
    /// </summary>
    private List<GameObject> LoudSpeakerList_Five = new List<GameObject>();         //Five_跑马灯存储
    private Dictionary<int, List<GameObject>> Go_RanklingInfoList = new Dictionary<int, List<GameObject>>();//排行榜显示列表存储
    #endregion

    #region iOS屏蔽幸运5界面UI堆叠
    /// <summary>
    /// UIPlaySound components of the buttons and toggles found in FiveScene_InitUI; Start sets
    /// their volume to SoundVolumeEvent.f_Sound.
    /// </summary>
    private List<UIPlaySound> SoundVolumeList = new List<UIPlaySound>();            //用于iOS屏蔽幸运5界面UI堆叠
    #endregion

    #region OnExtensionResponse数据
    public GlobalClass.GameClass gameClass = new GlobalClass.GameClass();
    /// <summary>
    /// Queue of parsed server messages. OnExtensionResponse appends and Update handles and removes
    /// element 0, one per frame, so UI changes happen on the main loop in arrival order.
    /// </summary>
    private List<ServerMsg> serverMsg = new List<ServerMsg>();              //ActionScript数据是否加载完成
    #endregion

    /// <summary>
    /// True until the first ranking tab has been opened once. After that OnToggle_RanklistClick no
    /// longer sends the 208 request, so new ranking rows arrive only from that first reply.
    /// </summary>
    private bool bGetRankingMsg = true;     //不请求帮助排行榜消息,true为请求
    
    void Awake()
    {       
        // The lookups must finish before handlers are attached, because FiveU_AddButtonEnvent
        // reads the button arrays that FiveScene_InitUI creates; Start relies on both.
        fivepanelcontroller = this;
        FiveScene_InitUI();
        FiveU_AddButtonEnvent();
    }

    void Start()
    {
      
        TipsUI.Btn_CloseTipsPanel.SetActive(false);
        TipsUI.Btn_BecomeVIP.SetActive(false);
        FiveUI.Go_LoudSpeakerBg.SetActive(false);                                     //预设跑马灯背景大小0
        FiveUI.Go_NetDelay.SetActive(false);                                          //开局默认不显示网络延迟Label
        // The flag stays true until Five_InitSet ends. While it is set, UpdateLotteryInfo neither
        // hides the newest record nor starts OpenLottery, so the snapshot from the 202 reply is
        // shown without animation.
        GlobalClass.FiveClass.isFirstInitSet = true;                                  //调用OnExtensionResponse方法"202"（第一次获取游戏消息）
        JsonEvent.SendJsonMsg("202");
        FiveUI.Go_Sprite_Border.SetActive(false);
        FiveUI.Go_Sprite_PokerBorder.SetActive(false);
        FiveUI.Go_WinInfo.SetActive(false);
        FiveUI.Go_WinInfo.GetComponent<AudioSource>().playOnAwake = true;

		// Random.Range with int arguments excludes the upper bound, so one of Five_girl0 to
		// Five_girl4 is picked. CloseLottery picks again the same way after each round.
		FiveUI.Sprite_LotteryResult.spriteName = "Five_girl" + UnityEngine.Random.Range(0, 5);      //预设背景图

        for (int i = 0; i < 2; i++)
        {
            FiveUI.Label_LotteryNum[i].gameObject.SetActive(false);                                 //关闭上一局竞猜结果
            FiveUI.Sprite_LotteryColor[i].gameObject.SetActive(false);                              //关闭上一局竞猜结果
        }
        // The first probe runs after 3 s and then every 30 s. NetDelay sends 175 and starts the
        // timer that Update advances until the 175 reply is handled.
        InvokeRepeating("NetDelay", 3, 30);                                                          //Nine_延迟测试
        //以下为设置音效音量
        GameObject[] _go = new GameObject[] { FiveUI.Sprite_LotteryResult.gameObject, 
        FiveUI.Sprite_LotteryResult.transform.Find("Pocker_Color").gameObject, FiveUI.Go_WinInfo };
        // Volumes are applied here, after Awake has filled SoundVolumeList. A new button must also
        // be added to that list to follow the sound setting.
        SoundVolumeEvent.SetMusicVolume(_go);
        foreach (var playSound in SoundVolumeList)                                          //更新UI音量
            playSound.volume = SoundVolumeEvent.f_Sound;
    }
    #region 游戏初始化UI
    /// <summary>
    /// 加载游戏界面UI
    /// </summary>
    private void FiveScene_InitUI()
    {
        #region 面板预设——关闭
        // GameObject.Find returns only active objects, so these panels must be active in the scene
        // when Awake runs. They are looked up first and deactivated afterwards.
        FiveUI.Go_FivePanel = GameObject.Find("FivePanel");
        FiveUI.Go_LoudSpeakerPanel = GameObject.Find("LoudSpeakerPanel");
        FiveUI.Go_HelpPanel = GameObject.Find("HelpPanel");
        #endregion

        #region TipsPanel面板
        TipsUI.Go_TipsPanel = GameObject.Find("TipsPanel");
        #endregion

        #region 排行榜信息
        RanklingUI.Go_RanklingPanel = GameObject.Find("RanklingPanel");
        #endregion

        // Children of these panels are found later with transform.Find, which also reaches
        // inactive objects, so deactivating them here does not break the lookups below.
        FiveUI.Go_HelpPanel.SetActive(false);
        RanklingUI.Go_RanklingPanel.SetActive(false);
        TipsUI.Go_TipsPanel.SetActive(false);

        #region 查找所有组件
        FiveUI.Btn_bet = new GameObject[5];
        FiveUI.Label_BetCount = new UILabel[5];
        FiveUI.Label_AllCount = new UILabel[5];

        // The five bet buttons and their two count labels share index j. The same index is sent as
        // PokerID in OnBtn_betClick and is used as the suit index when results colour or overwrite
        // Label_BetCount.
        for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
        {
            //查找5个押注按钮
            #region
            FiveUI.Btn_bet[j] = FiveUI.Go_FivePanel.transform.Find("Go_BetButton/Btn_bet" + j).gameObject;
            SoundVolumeList.Add(FiveUI.Btn_bet[j].GetComponent<UIPlaySound>());
            FiveUI.Label_BetCount[j] = FiveUI.Go_FivePanel.transform.Find("Go_BetCountLabel/Label_BetCount" + j).GetComponent<UILabel>();
            FiveUI.Label_AllCount[j] = FiveUI.Go_FivePanel.transform.Find("Go_AllCountLabel/Label_AllCount" + j).GetComponent<UILabel>();
            #endregion
        }

        // The index j of each toggle selects str_Count_Group[j] as the bet amount and becomes
        // str_BetID in OnToggle_CountClick.
        FiveUI.Toggle_Count = new UIToggle[3];
        for (int i = FiveUI.Toggle_Count.Length, j = 0; j < i; j++)
        {
            //查找3个筹码数开关
            #region
            FiveUI.Toggle_Count[j] = FiveUI.Go_FivePanel.transform.Find("Go_CountToggle/Toggle_Count" + j).GetComponent<UIToggle>();
            SoundVolumeList.Add(FiveUI.Toggle_Count[j].gameObject.GetComponent<UIPlaySound>());
            #endregion
        }

        // Six odds labels. UpdateLabel_Inning fills them from str_Inning_Group, which must hold at
        // least six entries when that method runs.
        FiveUI.Label_Inning = new UILabel[6];
        for (int i = FiveUI.Label_Inning.Length, j = 0; j < i; j++)
        {
            //查找赔率
            #region
            FiveUI.Label_Inning[j] = FiveUI.Go_FivePanel.transform.Find("Go_LabelInning/Label_Inning" + j).GetComponent<UILabel>();
            #endregion
        }

        //button
        FiveUI.Btn_Pay = FiveUI.Go_FivePanel.transform.Find("Btn_Pay").gameObject;
        FiveUI.Btn_Help = FiveUI.Go_FivePanel.transform.Find("Btn_Help").gameObject;
        FiveUI.Btn_QuitFive = FiveUI.Go_FivePanel.transform.Find("Btn_QuitFive").gameObject;
        FiveUI.UIP_LnningControl = FiveUI.Go_FivePanel.transform.Find("UIP_LnningControl").GetComponent<UIPopupList>();
        FiveUI.Btn_Ranking = FiveUI.Go_FivePanel.transform.Find("Btn_Ranking").gameObject;
        FiveUI.Sprite_LotteryRecord = FiveUI.Go_FivePanel.transform.Find("Sprite_LotteryRecord").GetComponent<UISprite>();
        FiveUI.Go_Sprite_Border = FiveUI.Go_FivePanel.transform.Find("Sprite_Border").gameObject;
        FiveUI.Go_Sprite_PokerBorder = FiveUI.Go_FivePanel.transform.Find("Sprite_PokerBorder").gameObject;
        FiveUI.Go_LotteryInfo = FiveUI.Go_FivePanel.transform.Find("Go_LotteryInfo").gameObject;
        //Label
        FiveUI.Sprite_Time = FiveUI.Go_FivePanel.transform.Find("Go_Time/Sprite_Time").GetComponent<UISprite>();
        FiveUI.Label_Time = FiveUI.Go_FivePanel.transform.Find("Go_Time/Label_Time").GetComponent<UILabel>();
        FiveUI.Label_MyCount = FiveUI.Go_FivePanel.transform.Find("Label_MyCount").GetComponent<UILabel>();

        FiveUI.Go_WinInfo = FiveUI.Go_FivePanel.transform.Find("Go_WinInfo").gameObject;
        FiveUI.Label_WinCount = FiveUI.Go_WinInfo.transform.Find("Label_WinCount").GetComponent<UILabel>();

        FiveUI.Go_LoudSpeakerBg = FiveUI.Go_FivePanel.transform.Find("Go_LoudSpeakerBg").gameObject;
        FiveUI.Go_Fire = FiveUI.Go_FivePanel.transform.Find("Go_Fire").gameObject;
        // sharedMaterial is the asset used by every renderer that shares it, so renderQueue
        // changes here and in the panel handlers apply to all of them. The fire and particle
        // materials sit at 3100 while no dialog is open; each dialog that opens lowers them to
        // 3000, and its close handler restores 3100.
        FiveUI.M_Fire = FiveUI.Go_Fire.GetComponent<Renderer>().sharedMaterial;
        FiveUI.M_Fire.renderQueue = 3100;
        FiveUI.Sprite_LotteryResult = FiveUI.Go_FivePanel.transform.Find("Sprite_LotteryResult").GetComponent<UISprite>();
        FiveUI.Label_LotteryNum = new UILabel[2];
        FiveUI.Sprite_LotteryColor = new UISprite[2];
        for (int i = 0; i < 2; i++)
        {
            FiveUI.Label_LotteryNum[i] = FiveUI.Sprite_LotteryResult.transform.Find("Label_LotteryNum" + i).GetComponent<UILabel>();
            FiveUI.Sprite_LotteryColor[i] = FiveUI.Sprite_LotteryResult.transform.Find("Sprite_LotteryColor" + i).GetComponent<UISprite>();
        }
        FiveUI.Go_Win_Count = FiveUI.Go_FivePanel.transform.Find("Win_Count").gameObject;
        FiveUI.Pe_Win_Count = FiveUI.Go_Win_Count.GetComponent<ParticleEmitter>();
        FiveUI.M_Win_Count = FiveUI.Go_Win_Count.GetComponent<Renderer>().sharedMaterial;
        FiveUI.Go_AddCount = FiveUI.Go_FivePanel.transform.Find("Go_AddCount").gameObject;
        FiveUI.M_Win_Count.renderQueue = 3100;
        // The legacy emitter starts switched off; Emit_Play turns emission on for 1.2 s after a
        // win.
        FiveUI.Pe_Win_Count.emit = false;
        // Found by its full path under NetDelayPanel, so that panel must also be active when Awake
        // runs.
        FiveUI.Go_NetDelay = GameObject.Find("NetDelayPanel/Go_NetDelay");             //Nine_延迟测试显示Panel
        // One 3D card object per result suit. OpenLottery activates the one indexed by
        // str_LotteryPocker_Color and hides it again at the end.
        FiveUI.Go_Poker_Color = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            FiveUI.Go_Poker_Color[i] = FiveUI.Sprite_LotteryResult.transform.Find("Pocker_Color/Poker_Color" + i).gameObject;
            FiveUI.Go_Poker_Color[i].SetActive(false);
        }
        FiveUI.Label_LoudSpeaker = FiveUI.Go_LoudSpeakerPanel.transform.Find("Label_LoudSpeaker").GetComponent<UILabel>();
        FiveUI.Btn_CloseHelp = FiveUI.Go_HelpPanel.transform.Find("Btn_CloseHelp").gameObject;
        SoundVolumeList.Add(FiveUI.Btn_Pay.GetComponent<UIPlaySound>());
        SoundVolumeList.Add(FiveUI.Btn_QuitFive.GetComponent<UIPlaySound>());
        SoundVolumeList.Add(FiveUI.Btn_Help.GetComponent<UIPlaySound>());        
        SoundVolumeList.Add(FiveUI.Btn_Ranking.GetComponent<UIPlaySound>());
        SoundVolumeList.Add(FiveUI.Btn_CloseHelp.GetComponent<UIPlaySound>());

        //TipsPanel
		TipsUI.Label_Tips = TipsUI.Go_TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
		TipsUI.Btn_TipsSure = TipsUI.Go_TipsPanel.transform.Find("Btn_TipsSure").gameObject;
        TipsUI.Btn_BecomeVIP = TipsUI.Go_TipsPanel.transform.Find("Btn_BecomeVIP").gameObject;
        TipsUI.Btn_CloseTipsPanel = TipsUI.Go_TipsPanel.transform.Find("Btn_CloseTipsPanel").gameObject;
        //RanklingPanel
        RanklingUI.Btn_CloseRanklist = RanklingUI.Go_RanklingPanel.transform.Find("Btn_CloseRanklist").gameObject;
        RanklingUI.Btn_Receive = RanklingUI.Go_RanklingPanel.transform.Find("Btn_Receive").gameObject;
        // Stays disabled until GetRankingMsg finds the player in the second ranking type with a
        // rank below 4 and an unclaimed reward.
        RanklingUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
        int _count = 3;
        RanklingUI.Label_RanklistPanel = new GameObject[_count];
        RanklingUI.Label_MyRanklistInfo = new GameObject[_count];
        RanklingUI.Toggle_Ranklist = new UIToggle[_count];
        RanklingUI.MyRanklistInfo = new GameObject[_count];
        RanklingUI.Gr_MyRanklistInfo = new Transform[_count];
        RanklingUI.Go_RanklistInfo = new GameObject[_count];
        RanklingUI.bMyRankingInfo = new bool[_count];
        // The ranking tab toggles are children of the object named Toggle23. Index i of each array
        // below refers to the same ranking type, which GetRankingMsg derives from the 1-based type
        // in each row.
        Transform _t = RanklingUI.Go_RanklingPanel.transform.Find("Toggle23");
        for (int _i = 0; _i < _count; _i++)
        {
            RanklingUI.Label_RanklistPanel[_i] = RanklingUI.Go_RanklingPanel.transform.Find("Label_RanklistPanel" + _i).gameObject;
            RanklingUI.Label_MyRanklistInfo[_i] = RanklingUI.Go_RanklingPanel.transform.Find("Label_MyRanklistInfo" + _i).gameObject;
            RanklingUI.MyRanklistInfo[_i] = RanklingUI.Go_RanklingPanel.transform.Find("RanklistPanel" + _i).gameObject;
            RanklingUI.Gr_MyRanklistInfo[_i] = RanklingUI.MyRanklistInfo[_i].transform.Find("Grid");
            RanklingUI.Go_RanklistInfo[_i] = RanklingUI.Go_RanklingPanel.transform.Find("RanklistInfo" + _i).gameObject;
            RanklingUI.Toggle_Ranklist[_i] = _t.Find("Toggle_Ranklist" + _i).GetComponent<UIToggle>();
            SoundVolumeList.Add(RanklingUI.Toggle_Ranklist[_i].GetComponent<UIPlaySound>());
            // True means the placeholder 'my info' label for this type is shown. GetRankingMsg
            // clears it as soon as a row of that type arrives.
            RanklingUI.bMyRankingInfo[_i] = true;
        }
        SoundVolumeList.Add(TipsUI.Btn_TipsSure.GetComponent<UIPlaySound>());
        SoundVolumeList.Add(TipsUI.Btn_BecomeVIP.GetComponent<UIPlaySound>());
        SoundVolumeList.Add(TipsUI.Btn_CloseTipsPanel.GetComponent<UIPlaySound>());
        SoundVolumeList.Add(RanklingUI.Btn_CloseRanklist.GetComponent<UIPlaySound>());
        SoundVolumeList.Add(RanklingUI.Btn_Receive.GetComponent<UIPlaySound>());

        #endregion
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    public void FiveU_AddButtonEnvent()
    {
        // UIEventListener.Get adds a listener to the object or reuses an existing one. Assigning
        // onClick replaces any earlier handler, so calling this method twice does not double the
        // callbacks.
        UIEventListener.Get(FiveUI.Btn_Pay).onClick = OnBtn_PayClick;                                     //购买按钮
        UIEventListener.Get(FiveUI.Btn_QuitFive).onClick = OnBtn_QuitFiveClick;      
        UIEventListener.Get(FiveUI.Btn_Ranking).onClick = OnBtn_RankingClick;
        UIEventListener.Get(FiveUI.Btn_Help).onClick = OnBtn_HelpClick;
        UIEventListener.Get(FiveUI.Btn_CloseHelp).onClick = OnBtn_CloseHelpClick;
        //排行榜按钮
        int _count = 3;
        for (int _i = 0; _i < _count; _i++)
        {
            #region
            // All three tabs share one handler. It checks toggle values, not the sender, to decide
            // which tab is shown.
            UIEventListener.Get(RanklingUI.Toggle_Ranklist[_i].gameObject).onClick = OnToggle_RanklistClick;      
            #endregion
        }
        //5个竞猜按钮
        for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
        {
            #region
            UIEventListener.Get(FiveUI.Btn_bet[j]).onClick = OnBtn_betClick;                                     
            #endregion
        }
        //3个竞猜开关
        for (int i = FiveUI.Toggle_Count.Length, j = 0; j < i; j++)
        {
            #region
            UIEventListener.Get(FiveUI.Toggle_Count[j].gameObject).onClick = OnToggle_CountClick;                
            #endregion
        } 
        //Tips按钮
        UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;
        UIEventListener.Get(TipsUI.Btn_BecomeVIP).onClick = OnBtn_BecomeVIPClick;
        UIEventListener.Get(TipsUI.Btn_CloseTipsPanel).onClick = OnBtn_CloseTipsPanelClick;
        UIEventListener.Get(RanklingUI.Btn_CloseRanklist).onClick = onCloseRanklistClick;
        UIEventListener.Get(RanklingUI.Btn_Receive).onClick = onReceiveClick;
    }
    /// <summary>
    /// 进入游戏，初始化界面
    /// </summary>
    private void Five_InitSet()
    {
        #region 最新开奖记录
        // Runs once per 202 reply, after that handler has filled the GlobalClass.FiveClass groups.
        // UpdateLotteryInfo redraws the record grid, the odds and the countdown from them.
        UpdateLotteryInfo();
        #endregion
        #region 我的余额
        FiveUI.Label_MyCount.text = GlobalClass.FiveClass.str_MyCount;
        #endregion
        #region 道具界面总代币数
        // The props panel shows the same balance and name, so both panels match after each
        // snapshot.
        PropsPanel.PropsUI.Label_Props_TotalScore.text = GlobalClass.FiveClass.str_MyCount;    
        PropsPanel.PropsUI.Label_Props_NickName.text = GlobalClass.UserInfo.str_UserNickname;
        #endregion
        #region 筹码数据
        // OnToggle_CountClick ignores its argument and reads the toggles' current values, so this
        // call takes whichever toggle is already checked. Setting toggle 0 on the next line
        // affects only later reads.
        OnToggle_CountClick(FiveUI.Toggle_Count[0].gameObject);//默认传入0
        FiveUI.Toggle_Count[0].value = true;        
        #endregion 
        // Index 0 of the time group is the betting countdown. A value of "0" means the round is in
        // its draw phase, so the current result is drawn at once instead of being animated.
        if (GlobalClass.FiveClass.str_BetTime_Group[0] == "0")                       //竞猜阶段等于0
        {
            FiveUI.Sprite_LotteryResult.spriteName = "Five_poker_bg3";               //预设开奖背景图
            #region 查找开奖花色，未开奖隐藏竞猜结果花色背景色；
            for (int _i = 0; _i < 5; _i++)
            {
                // Every bet label except the winning suit's is greyed. When the colour is "4", no
                // label is greyed.
                if (_i != int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)&&GlobalClass.FiveClass.str_LotteryPocker_Color!="4")
                {
                    FiveUI.Label_BetCount[_i].color = new Color(0.3f, 0.3f, 0.3f);
                }
            }
            #endregion

            #region 查找开奖结果
            for (int _i = 0; _i < 2; _i++)
            {
                FiveUI.Label_LotteryNum[_i].text = GlobalClass.FiveClass.str_LotteryNum;
                // With colour "4", the number picks the sprite: "2" gives Five_poker_5 and "1"
                // gives Five_poker_4. Every other colour uses Five_poker_ plus the colour itself;
                // for example, "2" gives Five_poker_2.
                if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4" && GlobalClass.FiveClass.str_LotteryNum == "2")
                {
                    FiveUI.Sprite_LotteryColor[_i].spriteName = "Five_poker_" + (int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color) + 1);
                }
                else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4" && GlobalClass.FiveClass.str_LotteryNum == "1")
                {
                    FiveUI.Sprite_LotteryColor[_i].spriteName = "Five_poker_" + int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color);
                }
                else
                {
                    FiveUI.Sprite_LotteryColor[_i].spriteName = "Five_poker_" + GlobalClass.FiveClass.str_LotteryPocker_Color;
                }
                FiveUI.Label_LotteryNum[_i].gameObject.SetActive(true);
                FiveUI.Sprite_LotteryColor[_i].gameObject.SetActive(true);

                // Colours 0 and 2 get a black number and colours 1 and 3 a dark red one. For any
                // other colour the number label is hidden while the suit sprite stays visible.
                if (GlobalClass.FiveClass.str_LotteryPocker_Color == "0" || GlobalClass.FiveClass.str_LotteryPocker_Color == "2")
                {
                    FiveUI.Label_LotteryNum[_i].color = Color.black;
                }
                else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "1" || GlobalClass.FiveClass.str_LotteryPocker_Color == "3")
                {
                    FiveUI.Label_LotteryNum[_i].color = new Color(0.556f, 0.02f, 0.01f);
                }
                else FiveUI.Label_LotteryNum[_i].gameObject.SetActive(false);
            } 	
            #endregion
        }
        // Cleared last, so UpdateLotteryInfo above still saw the first-init flag. From now on,
        // draw messages animate the result and hide the newest record until OpenLottery reveals
        // it.
        GlobalClass.FiveClass.isFirstInitSet = false;                                                            //$FiveInitSet____是否第一次调用Five_InitSet()
    }
    #endregion
    #region 排行榜查询按钮控制
    /// <summary>
    /// 排行榜按钮
    /// </summary>
    /// <param name="go"></param>
    void OnBtn_RankingClick(GameObject go)
    {
        // The effects drop to queue 3000 while the ranking panel is open, and onCloseRanklistClick
        // restores 3100. The tab handler then re-applies the tab whose toggle is checked.
        FiveUI.M_Win_Count.renderQueue = 3000;
        FiveUI.M_Fire.renderQueue = 3000;
        RanklingUI.Go_RanklingPanel.SetActive(true);
        OnToggle_RanklistClick(RanklingUI.Toggle_Ranklist[0].gameObject);
    }

    #endregion
    /// <summary>
    /// 退出游戏
    /// </summary>
    void OnBtn_QuitFiveClick(GameObject go)
    {
        // Only sends the quit request. The scene changes when the 207 reply with result "1" is
        // handled in Update; result "0" shows a short failure prompt instead.
        JsonEvent.SendJsonMsg("207");
    }

	//充值页面
    void OnBtn_PayClick(GameObject _go)
    {
     
        // The pay, help and ranking openers lower the effects' queues to 3000, and the matching
        // close handlers raise them to 3100. A new dialog should keep the same pairing so the
        // effects return to their normal depth.
        PropsPanel.PropsUI.Go_PropsPanel.SetActive(true);
        FiveUI.M_Win_Count.renderQueue = 3000;
        FiveUI.M_Fire.renderQueue = 3000;
    }

    void OnBtn_HelpClick(GameObject _go)
    {
        FiveUI.M_Win_Count.renderQueue = 3000;
        FiveUI.M_Fire.renderQueue = 3000;
        FiveUI.Go_HelpPanel.SetActive(true);
    }

    void OnBtn_CloseHelpClick(GameObject _go)
    {
        FiveUI.M_Win_Count.renderQueue = 3100;
        FiveUI.M_Fire.renderQueue = 3100;
        FiveUI.Go_HelpPanel.SetActive(false);
    }

    #region 投注
    /// <summary>
    /// 押注
    /// </summary>
    /// <param name="go"></param>
    void OnBtn_betClick(GameObject go)
    {   
        // The clicked button is matched by name, so the objects must keep the names Btn_bet0 to
        // Btn_bet4. Nothing is sent until OnToggle_CountClick has set str_BetID.
        for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
        {
            if (go.name == "Btn_bet" + j&&GlobalClass.FiveClass.str_BetID!=null)
            {
                // A floating +amount label is cloned at x = -40 + j * 90 (j = 2 gives 140) and
                // destroyed after 2 s. It shows the chosen amount before the server has answered.
                GameObject _goAddCount = (GameObject)Instantiate(FiveUI.Go_AddCount, FiveUI.Go_AddCount.transform.localPosition, Quaternion.identity);
                _goAddCount.transform.parent = FiveUI.Go_FivePanel.transform;
                _goAddCount.transform.localScale = Vector3.one;
                _goAddCount.transform.localPosition = new Vector3(-40 + j * 90,-150, 0);
                _goAddCount.transform.Find("Label_AddCount").GetComponent<UILabel>().text = "+"+GlobalClass.FiveClass.str_BetCount;
                Destroy(_goAddCount, 2);
				// Sends the suit index as PokerID and the toggle index as BetID with code 203. The
				// reply handler adds the accepted amount to Label_BetCount at the index the server
				// returns.
				JsonEvent.getInstance().SendJsonMsg("PokerID", "BetID", Convert.ToString(j),GlobalClass.FiveClass.str_BetID, "203");
            }
        }
    }
    /// <summary>
    /// 筹码数开关控制
    /// </summary>
    /// <param name="go"></param>
    void OnToggle_CountClick(GameObject go)
    {
        // If several toggles are checked, the highest index wins; if none is checked, the previous
        // amount and ID stay. str_Count_Group must already hold an entry per toggle, which the 202
        // reply provides.
        for (int _i = FiveUI.Toggle_Count.Length, _j = 0; _j < _i; _j++)
        {
            if (FiveUI.Toggle_Count[_j].value == true)
            {
                GlobalClass.FiveClass.str_BetCount = GlobalClass.FiveClass.str_Count_Group[_j];
                GlobalClass.FiveClass.str_BetID = Convert.ToString(_j);
            }
        }
    } 
    #endregion

    #region Tips按钮
    /// <summary>
    /// 信息确定，5--退出游戏
    /// </summary>
    void OnBtn_TipsSureClick(GameObject go)
    {        
        // The checks run in a fixed order and each one returns, so a prompt is handled by its
        // first match: pending pay error, maintenance, payment status text, purchase confirmation,
        // and otherwise a reload of the login scene.
        if (GlobalPanel.isPayError)
        {
            GlobalPanel.isPayError = false;
            TipsUI.Go_TipsPanel.SetActive(false);
            return;
        }
        // While str_SystemMaintenance is "0" (set by the 205 reply), confirming any prompt that
        // reaches this check sends the quit request.
        if (GlobalClass.FiveClass.str_SystemMaintenance == "0")
        {
            OnBtn_QuitFiveClick(gameObject);
            return;
        }      

        // These texts must stay identical to the ones the payment feedback block in Update writes,
        // because this branch recognises the prompt by its label text.
        if (TipsUI.Label_Tips.text == "订单支付成功！\r\n稍后到账！" || TipsUI.Label_Tips.text  == "正在处理中.."
            || TipsUI.Label_Tips.text == "订单支付失败！" || TipsUI.Label_Tips.text == "用户中途取消！" || TipsUI.Label_Tips.text == "网络连接出错！")
        {
            TipsUI.Go_TipsPanel.SetActive(false);
            if (TipsUI.Label_Tips.text == "订单支付成功！\r\n稍后到账！") //充值成功则刷新会员信息
            {
                // After a successful payment, the balance and VIP status are requested again;
                // their replies are handled by the 113 and 158 cases.
                JsonEvent.SendJsonMsg("113");
                JsonEvent.SendJsonMsg("158");
            }
            return;
        }
        //提示弹出考虑充值之前能否弹出充值提示
        if (GlobalClass.ServerInfo.str_platformID == "9" && TipsUI.Label_Tips.text == "确定购买？")
        {
            // isBuyScore is checked first. If both purchase flags are set, only the score purchase
            // is sent and isBuyVip stays set.
            if (GlobalClass.GameClass.isBuyScore)
            {
                GlobalClass.GameClass.isBuyScore = false;
                SendMsgForWebService.SendPayAndroid(GlobalClass.GameClass.str_ScoreIDindex,
                    GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "点数"
                    , GlobalClass.GameClass.str_RealMoney);
            }
            else if (GlobalClass.GameClass.isBuyVip)
            {
                GlobalClass.GameClass.isBuyVip = false;
                SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID,
                    GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "VIP"
                    , GlobalClass.TaskClass.str_VIP_Price);
            }
            TipsUI.Go_TipsPanel.SetActive(false);
            return;
        }

        //统计失败事件
        GlobalClass.LoginClass.isclearEdit = true;
        PluginsSDK.FailLevel("Five_Phone");
        Application.LoadLevel("Login_Phone");
        UnityEngine.Debug.Log("信息确定按钮");
    }
    /// <summary>
    /// 信息提示页面情况4，点击按钮成为VIP!
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_BecomeVIPClick(GameObject _go)
    {
        // Opens the props panel on its VIP tab by setting both toggles and calling the tab handler
        // directly. It then closes the tips panel through the normal close path, so the effects'
        // queues are restored.
        PropsPanel.PropsUI.Go_PropsPanel.SetActive(true);
        PropsPanel.PropsUI.Toggle_GameVIP.value = true;
        PropsPanel.PropsUI.Toggle_GameScore.value = false;
        PropsPanel.OnToggle_GameVIPClick(gameObject);
        OnBtn_CloseTipsPanelClick(gameObject);
    }
    /// <summary>
    /// 关闭信息提示
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_CloseTipsPanelClick(GameObject _go)
    {
        // Also hides the VIP and close buttons, which only the level-limit bet reply shows, so the
        // next prompt starts without them.
        FiveUI.M_Win_Count.renderQueue = 3100;
        FiveUI.M_Fire.renderQueue = 3100;
        TipsUI.Go_TipsPanel.SetActive(false);
        TipsUI.Btn_CloseTipsPanel.SetActive(false);
        TipsUI.Btn_BecomeVIP.SetActive(false);
    }
    #endregion
    #region 排行榜查询
    void onReceiveClick(GameObject go) {

		// Sends code 209 with KEY set to 2. GetConvertMsg handles the reply and disables the
		// button on success.
		JsonEvent.getInstance().SendJsonMsg("KEY","2", "209");

    }
    void onCloseRanklistClick(GameObject go) {
        FiveUI.M_Win_Count.renderQueue = 3100;
        FiveUI.M_Fire.renderQueue = 3100;
        RanklingUI.Go_RanklingPanel.SetActive(false);

    }
    #endregion
    #region 跑马灯相关
    IEnumerator PlayFireAnim()
    {
        // Started from Update when a marquee text arrives while the background is hidden. The fire
        // animation plays after 2 s and the background appears 1 s later.
        yield return new WaitForSeconds(2f);
        FiveUI.Go_Fire.GetComponent<Animation>().Play("Fire");
        yield return new WaitForSeconds(1f);
        FiveUI.Go_LoudSpeakerBg.SetActive(true);
    }
   
    IEnumerator PlayLoudSpeaker()
    {
        // Scrolling begins 2.6 s after the first label is queued, while the fire animation from
        // PlayFireAnim is still under way.
        yield return new WaitForSeconds(2.6f);
        StartCoroutine("LoudSpeaker");
    }
    IEnumerator LoudSpeaker()
    {
        // Runs once per frame by starting itself again, and moves only the first label. A zero
        // f_LoudSpeakerTime marks a fresh label, which is placed at x = 340. The time then grows
        // by deltaTime, so the reset happens only once per label.
        yield return null;
        if (GlobalClass.FiveClass.f_LoudSpeakerTime == 0)
        {
            GlobalClass.FiveClass.int_LoudSpeaker_x = 340;
            LoudSpeakerList_Five[0].transform.localPosition = new Vector3(340f, 162f, 0f);
        }
        GlobalClass.FiveClass.f_LoudSpeakerTime += Time.deltaTime;
        // Speed is 6 units per frame right of -106 and 1 unit per frame left of it. From 340 the
        // label reaches -98 and then -104. At -104 the band check below adds another -6 and pauses
        // 3 s, giving -116, after which it moves left 1 unit per frame.
        if (LoudSpeakerList_Five[0].transform.localPosition.x < -106f)
        {
            GlobalClass.FiveClass.int_LoudSpeaker_x -= 1;
        }
        else if (LoudSpeakerList_Five[0].transform.localPosition.x > -106f)
        {
            GlobalClass.FiveClass.int_LoudSpeaker_x -= 6;
        }
        // The band from -107 to -101 is checked against the position before this frame's move. The
        // extra step of 6 pushes the label out of the band, so the pause happens only once per
        // label.
        if (LoudSpeakerList_Five[0].transform.localPosition.x <= -101f && LoudSpeakerList_Five[0].transform.localPosition.x >= -107f)
        {
            GlobalClass.FiveClass.int_LoudSpeaker_x -= 6;
            yield return new WaitForSeconds(3f);
        }
        LoudSpeakerList_Five[0].transform.localPosition = new Vector3(GlobalClass.FiveClass.int_LoudSpeaker_x, 162f, 0f);
        // A label is dropped once it is past x = -180 minus its width. Resetting the time makes
        // the next label start at 340, and with an empty queue the background is hidden.
        if (LoudSpeakerList_Five[0].transform.localPosition.x < -180 - LoudSpeakerList_Five[0].GetComponent<UILabel>().width)
        {
            Destroy(LoudSpeakerList_Five[0]);
            LoudSpeakerList_Five.Remove(LoudSpeakerList_Five[0]);
            if (LoudSpeakerList_Five.Count == 0)
            {
                FiveUI.Go_LoudSpeakerBg.SetActive(false);
                GlobalClass.FiveClass.f_LoudSpeakerTime = 0f;
            }
            else
            {
                GlobalClass.FiveClass.f_LoudSpeakerTime = 0f;
            }
        }
        // Restarts only while a label remains. The next label still has its cloned position, which
        // passes this check, and the next pass moves it to 340. Once the queue empties, Update
        // starts a new chain for the next text.
        if(LoudSpeakerList_Five.Count!=0)
        if (LoudSpeakerList_Five[0].transform.localPosition.x > -200 - LoudSpeakerList_Five[0].GetComponent<UILabel>().width)
        {
            StartCoroutine("LoudSpeaker");
        }
    }
    #endregion
    /// <summary>
    /// 切换游戏排行榜勾选狀態——搜索相应ID
    /// </summary>
    /// <param name="_go"></param>
    void OnToggle_RanklistClick(GameObject _go)
    {
        // Acts on every checked toggle, not on the sender. Each one first hides all three panels
        // and then shows its own, so with one checked toggle exactly one tab is visible.
        for (int i = RanklingUI.Toggle_Ranklist.Length, j = 0; j < i; j++)
        {
            if (RanklingUI.Toggle_Ranklist[j].value == true)
            {
                for (int _i = 0; _i < 3; _i++)
                {
                    RanklingUI.Label_MyRanklistInfo[_i].SetActive(false);
                    RanklingUI.MyRanklistInfo[_i].SetActive(false);
                    RanklingUI.Label_RanklistPanel[_i].SetActive(false);
                }
                //第一次请求才回调&第一次发布回话才为true
                if (j == 0 && bGetRankingMsg)
                {
                    bGetRankingMsg = false;
					JsonEvent.SendJsonMsg("208");
                    RanklingUI.Toggle_Ranklist[j].GetComponent<UIButton>().isEnabled = false;
                    Invoke("Toggle_RanklistClick", 0.8f);
                }
                RanklingUI.MyRanklistInfo[j].SetActive(true);
                // The 'my info' placeholder stays visible only until GetRankingMsg has received a
                // row of that type.
                RanklingUI.Label_MyRanklistInfo[j].SetActive(RanklingUI.bMyRankingInfo[j]);
                RanklingUI.Label_RanklistPanel[j].SetActive(true);
                //打开领取奖励按钮
                RanklingUI.Btn_Receive.SetActive(false);
                // The receive button is shown only on tab 1, which matches GetRankingMsg: it
                // enables the button only for rows of type index 1.
                if (j == 1)
                {
                    RanklingUI.Btn_Receive.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 防止连续点击带来的请求错误
    /// </summary>
    void Toggle_RanklistClick()
    {
        for (int i = 0; i < RanklingUI.Toggle_Ranklist.Length; i++)
        {
            RanklingUI.Toggle_Ranklist[i].GetComponent<UIButton>().isEnabled = true;
        }
    }   
    #region 用户 "202|208|209"_请求

    #region 更新开奖结果
    private void UpdateLotteryInfo()
    {
        // Rebuilds the whole record grid from str_LotteryRecord_Group. Old sprites are destroyed
        // first, then one clone of Sprite_LotteryRecord is made per entry, eight per row.
        if (LotteryRecordList != null)
        {
            foreach (GameObject go in LotteryRecordList)
            {
                Destroy(go);
            }
            LotteryRecordList.Clear();
        }

        Vector3 _ve3 = new Vector3(-125, 105, 0);
        // Full rows are drawn first and the remainder after. With 19 records, _division is 2 and
        // _mod is 3: rows 0 and 1 hold eight each and row 2 holds three. Cell (i, j) sits at x =
        // -125 + j * 65, y = 105 - i * 31, so record 18 lands at (5, 43).
        int _mod = GlobalClass.FiveClass.str_LotteryRecord_Group.Length % 8;
        int _division = GlobalClass.FiveClass.str_LotteryRecord_Group.Length / 8;
        for (int i = 0; i < _division; i++)//一行显示8个
        {
            for (int j = 0; j < 8; j++)
            {
                _ve3 = new Vector3(-125 + j * 65, 105 - i * 31, 0);
                GameObject tempGO = (GameObject)Instantiate(FiveUI.Sprite_LotteryRecord.gameObject, Vector3.one, Quaternion.identity);
                LotteryRecordList.Add(tempGO);
                tempGO.transform.parent = FiveUI.Go_LotteryInfo.transform;
                // Each record value is a suit index prepared by the 202 or 204 handler and is used
                // directly in the sprite name.
                tempGO.GetComponent<UISprite>().spriteName = "Five_poker_" + GlobalClass.FiveClass.str_LotteryRecord_Group[i * 8 + j];
                tempGO.transform.localPosition = _ve3;
                tempGO.transform.localScale = Vector3.one;
                // Only the last record is hidden, and only in the draw phase after the first
                // snapshot. Exactly one of this branch or the remainder branch below applies,
                // depending on whether the count divides by 8.
                if (_mod == 0 && i == _division - 1 && j == 7)
                {
                    if (GlobalClass.FiveClass.str_BetTime_Group[0] == "0" && !GlobalClass.FiveClass.isFirstInitSet)
                    {//开奖阶段且非初始化时，最后一个开奖结果隐藏
                        tempGO.SetActive(false);
                    }
                }
            }
        }
        for (int i = 0; i < _mod; i++)
        {
            _ve3 = new Vector3(-125 + i * 65, 105 - _division * 31, 0);
            GameObject tempGO = (GameObject)Instantiate(FiveUI.Sprite_LotteryRecord.gameObject, Vector3.one, Quaternion.identity);
            LotteryRecordList.Add(tempGO);
            tempGO.GetComponent<UISprite>().spriteName = "Five_poker_" + GlobalClass.FiveClass.str_LotteryRecord_Group[_division * 8 + i];
            tempGO.transform.parent = FiveUI.Go_LotteryInfo.transform;
            tempGO.transform.localPosition = _ve3;
            tempGO.transform.localScale = Vector3.one;
            if (i == _mod - 1)
            {
                if (GlobalClass.FiveClass.str_BetTime_Group[0] == "0" && !GlobalClass.FiveClass.isFirstInitSet)//开奖阶段且非初始化时，最后一个开奖结果隐藏
                {
                    tempGO.SetActive(false);
                }                
            }
        }
        UpdateLabel_Inning();
        // The border under the winning bet label is shown whenever a colour is known. The colour
        // must parse to 0–4, because it indexes the five bet labels.
        if (GlobalClass.FiveClass.str_LotteryPocker_Color != null && GlobalClass.FiveClass.str_LotteryPocker_Color != string.Empty)
        {
            FiveUI.Go_Sprite_PokerBorder.SetActive(true);
            FiveUI.Go_Sprite_PokerBorder.transform.localPosition = new Vector3(FiveUI.Label_BetCount[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].transform.localPosition.x, -150, 0);
            FiveUI.Go_Sprite_Border.SetActive(true);
            // The animation runs only for draw messages after the first snapshot; Five_InitSet
            // draws the result without it.
            if (!GlobalClass.FiveClass.isFirstInitSet)
            {
                StartCoroutine("OpenLottery");         //如果当前不是第一次初始化，第一次初始化开奖结果也计算其中
            }
        }
        // Index 1 is the draw-phase countdown. When it is "0", the countdown is not restarted
        // here.
        if (GlobalClass.FiveClass.str_BetTime_Group[1] != "0")      //开奖时间不等于0时，第1次初始化调用(1.上次竞猜打开时，第2次开始后台) 
        {
            TimeRestart();
        }
    }
    /// <summary>
    /// 更新赔率显示
    /// </summary>
    public void UpdateLabel_Inning()
    {
        // With the popup set to 比率, entry 0 is shown as it is and every other entry as its share
        // of entry 0 with one decimal: entries 200 and 50 give 25.0%. Any other popup value shows
        // all entries raw.
        if (GlobalClass.FiveClass.str_Inning_Group != null)
            for (int i = FiveUI.Label_Inning.Length, j = 0; j < i; j++)
            {
                if (FiveUI.UIP_LnningControl.value == "比率")
                {
                    if (j == 0)
                    {
                        FiveUI.Label_Inning[j].text = GlobalClass.FiveClass.str_Inning_Group[j];
                    }
                    else
                    {
                        FiveUI.Label_Inning[j].text = (float.Parse(GlobalClass.FiveClass.str_Inning_Group[j]) / float.Parse(GlobalClass.FiveClass.str_Inning_Group[0]) * 100).ToString("F1") + "%";
                    }
                }
                else
                {
                    FiveUI.Label_Inning[j].text = GlobalClass.FiveClass.str_Inning_Group[j];
                }
            }
    }
    #endregion
    #region 押注时间和开奖UI 
    /// <summary>
    /// 时间的变化和界面UI的控制
    /// </summary>
    private void TimeRestart()
    {
        // Called when a new phase starts. It hides the win banner, shows the countdown of the
        // phase chosen by index 0 and sets the bet buttons to match.
        if (FiveUI.Go_WinInfo.activeSelf)
            FiveUI.Go_WinInfo.SetActive(false);

        if (GlobalClass.FiveClass.str_BetTime_Group[0] == "0")                                                         //竞猜阶段为0，开奖阶段
        {
            FiveUI.Label_Time.text = GlobalClass.FiveClass.str_BetTime_Group[1];                                       //开奖阶段时间
            FiveUI.Sprite_Time.spriteName = "Five_time_jssj";                                                           //显示：开奖时间
			// Both the UIButton and its BoxCollider are switched, because NGUI delivers clicks
			// only to objects with an enabled collider and the button state controls the disabled
			// look.
			for (int _i = FiveUI.Btn_bet.Length, _j = 0; _j < _i; _j++)                                                 //遍历5个投注按钮，并禁用5个投注按钮
            {
                FiveUI.Btn_bet[_j].GetComponent<UIButton>().isEnabled = false;
                FiveUI.Btn_bet[_j].GetComponent<BoxCollider>().enabled = false;
            }
        }
        else//设置竞猜阶段
        {
            FiveUI.Label_Time.text = GlobalClass.FiveClass.str_BetTime_Group[0];
            FiveUI.Sprite_Time.spriteName = "Five_time_xzsj";
			for (int _i = FiveUI.Btn_bet.Length, _j = 0; _j < _i; _j++)                                                 //遍历5个投注按钮，并开启五个投注按钮
            {
                FiveUI.Btn_bet[_j].GetComponent<UIButton>().isEnabled = true;
                FiveUI.Btn_bet[_j].GetComponent<BoxCollider>().enabled = true;
            }            
            FiveUI.Go_Sprite_Border.SetActive(false);
            FiveUI.Go_Sprite_PokerBorder.SetActive(false);        
        }
        // Stopping and starting by name keeps a single countdown running, because StopCoroutine
        // with a string stops only coroutines started with the same string.
        StopCoroutine("Timeinfo");
        StartCoroutine("Timeinfo");       
    }
    /// <summary>
    /// 时间消除
    /// </summary>
    /// <returns></returns>
    private IEnumerator Timeinfo()
    {
        // Ticks once per second: it decrements the label text and starts itself again. When the
        // text reaches "0", StopCoroutine by name also stops the tick just started, and betting
        // closes if button 0 was still enabled. A label that is not an integer makes int.Parse
        // throw and ends the chain.
        yield return new WaitForSeconds(1f);
        FiveUI.Label_Time.text = (int.Parse(FiveUI.Label_Time.text) - 1).ToString();
        StartCoroutine("Timeinfo");
        if (FiveUI.Label_Time.text == "0")
        {
            StopCoroutine("Timeinfo");
            if (FiveUI.Btn_bet[0].gameObject.GetComponent<UIButton>().isEnabled)
            {
                for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
                {
                    FiveUI.Btn_bet[j].GetComponent<UIButton>().isEnabled = false;
                    FiveUI.Btn_bet[j].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// 开始开奖
    /// </summary>
    private IEnumerator OpenLottery()
    {
        // Timeline after a draw message: card animation and sound now, result labels after 0.3 s,
        // the Piece component after another 1.5 s, the move clip 4 s later, and one second after
        // that the card is hidden and the newest record revealed, 6.8 s in all.
        FiveUI.Sprite_LotteryResult.gameObject.GetComponent<Animation>().Play("OpenLottery");
        FiveUI.Sprite_LotteryResult.transform.Find("Pocker_Color").gameObject.GetComponent<AudioSource>().Play();
        // SetCurve modifies PockerAnim itself, and its curves carry over to later draws.
        AnimationClip _anim = PockerAnim;
        Vector3 _ve3 = new Vector3(-165, 76, 0);
        // The clip's end point comes from the record count with the same row and remainder split
        // as UpdateLotteryInfo, but with x = -165 - col * 65 and y = 76 - row * 31. For 19 records
        // (row 2, col 2) it is (-295, 14); for 16 records (row 1, col 7) it is (-620, 45).
        int _mod = LotteryRecordList.Count % 8;
        int _division = LotteryRecordList.Count / 8;
        for (int i = 0; i < _division; i++)                                       //create animation
        {
            for (int j = 0; j < 8; j++)
            {
                if (i == _division - 1 && j == 7 && _mod == 0)
                {
                    _ve3 = new Vector3(-165 - j * 65, 76 - i * 31, 0);
                }
            }
        }
        for (int i = 0; i < _mod; i++)
        {
            if (i == _mod - 1)
            {
                _ve3 = new Vector3(-165 - i * 65, 76 - _division * 31, 0);
            }
        }
        // Linear curves from 0 at time 0 to the end point at time 1 give a one-second move in
        // local space; z stays at 0.
        AnimationCurve PockerAnimCure_x = AnimationCurve.Linear(0, 0, 1, _ve3.x);
        AnimationCurve PockerAnimCure_y = AnimationCurve.Linear(0, 0, 1, _ve3.y);
        AnimationCurve PockerAnimCure_z = AnimationCurve.Linear(0, 0, 1, 0);        
        _anim.SetCurve(string.Empty, typeof(Transform), "localPosition.x", PockerAnimCure_x);
        _anim.SetCurve(string.Empty, typeof(Transform), "localPosition.y", PockerAnimCure_y);
        _anim.SetCurve(string.Empty, typeof(Transform), "localPosition.z", PockerAnimCure_z);
        // The colour must be a digit from 0 to 4 to index the five card objects.
        FiveUI.Go_Poker_Color[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].SetActive(true);       
		
        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < 2; i++)                                                                         //替换成实际的奖池花色
        {
            FiveUI.Label_LotteryNum[i].text = GlobalClass.FiveClass.str_LotteryNum;
            if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4" && GlobalClass.FiveClass.str_LotteryNum == "2")
            {
                FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + (int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color) + 1);
                // Reading .material gives this renderer its own material instance, so these tints
                // affect only card 4. Numbers "2" and "1" get different tints; other numbers keep
                // whichever tint was set last.
                FiveUI.Go_Poker_Color[4].renderer.material.color = new Color(0.8f, 0.8f, 0.8f);
                FiveUI.Go_Poker_Color[4].renderer.material.SetColor("_ReflectColor", new Color(0.2f, 0.2f, 0.2f));
                FiveUI.Go_Poker_Color[4].renderer.material.SetColor("_SpecColor", new Color(0.9f, 0.9f, 0.9f));
            }
            else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4" && GlobalClass.FiveClass.str_LotteryNum == "1")
            {
                FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color);
                FiveUI.Go_Poker_Color[4].renderer.material.color = new Color(0.53f, 0.20f, 0f);
                FiveUI.Go_Poker_Color[4].renderer.material.SetColor("_ReflectColor", new Color(1f, 0.9f, 0));
                FiveUI.Go_Poker_Color[4].renderer.material.SetColor("_SpecColor", new Color(1, 0.5f, 0));
            }
            else
            {
                FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + GlobalClass.FiveClass.str_LotteryPocker_Color;
            }
            FiveUI.Label_LotteryNum[i].gameObject.SetActive(true);
            FiveUI.Sprite_LotteryColor[i].gameObject.SetActive(true);
            //Nine_改变开采结果字体颜色
            if (GlobalClass.FiveClass.str_LotteryPocker_Color == "0" || GlobalClass.FiveClass.str_LotteryPocker_Color == "2")
            {
                FiveUI.Label_LotteryNum[i].color = Color.black;
            }
            else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "1" || GlobalClass.FiveClass.str_LotteryPocker_Color == "3")
            {
                FiveUI.Label_LotteryNum[i].color = new Color(0.556f, 0.02f, 0.01f);
            }
            else FiveUI.Label_LotteryNum[i].gameObject.SetActive(false);
        }

        FiveUI.Sprite_LotteryResult.spriteName = "Five_poker_bg3";                                          //卡牌置为空白色

        yield return new WaitForSeconds(1.5f);
        FiveUI.Go_Poker_Color[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].GetComponent<Piece>().enabled = true;

        yield return new WaitForSeconds(4f);      
        // AddClip under the fixed name anim is called for each draw, passing PockerAnim with the
        // curves just written.
        FiveUI.Sprite_LotteryResult.transform.Find("Pocker_Color").GetComponent<Animation>().AddClip(_anim, "anim");
        FiveUI.Sprite_LotteryResult.transform.Find("Pocker_Color").GetComponent<Animation>().Play("anim");
        yield return new WaitForSeconds(1);
        FiveUI.Go_Poker_Color[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].SetActive(false);
        // Reveals the record that UpdateLotteryInfo hid, so the grid shows the new result only
        // after the card has moved.
        LotteryRecordList[LotteryRecordList.Count - 1].gameObject.SetActive(true);
    }

    /// <summary>
    /// 本局开奖结果恢复待定字体
    /// </summary>
    private IEnumerator CloseLottery()
    {
        // Started by the 205 new-round message. It plays the close animation and sound, and after
        // one second hides the result labels and picks a new random background.
        FiveUI.Sprite_LotteryResult.gameObject.GetComponent<Animation>().Play("CloseLottery");
        FiveUI.Sprite_LotteryResult.gameObject.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1);
        for (int i = 0; i < 2; i++)
        {
            FiveUI.Label_LotteryNum[i].gameObject.SetActive(false);
            FiveUI.Sprite_LotteryColor[i].gameObject.SetActive(false);
        }
        FiveUI.Sprite_LotteryResult.spriteName = "Five_girl" + UnityEngine.Random.Range(0, 5);
    }

    /// <summary>
    /// 中奖后播放礼花粒子系统
    /// </summary>
    private IEnumerator Emit_Play()
    {
        // Emission turns on 0.2 s after the win banner appears and off again 1.2 s later.
        yield return new WaitForSeconds(0.2f);
        FiveUI.Go_Win_Count.GetComponent<ParticleEmitter>().emit = true;
        yield return new WaitForSeconds(1.2f);
        FiveUI.Go_Win_Count.GetComponent<ParticleEmitter>().emit = false;
    }

    #endregion
    /// <summary>
    /// 时间自定义
    /// </summary>
    /// <param name="_f_timer"></param>
    IEnumerator Timer(float _f_timer)
    {
        // Shared auto-close for short prompts. After the delay, the Sure button is shown again for
        // the next prompt that needs it and the tips panel hides. Only M_Win_Count returns to 3100
        // here; M_Fire keeps its queue.
        yield return new WaitForSeconds(_f_timer);
        TipsUI.Btn_TipsSure.SetActive(true);
        TipsUI.Go_TipsPanel.SetActive(false);
        FiveUI.M_Win_Count.renderQueue = 3100;
    }

    #endregion
    void Update()
    {
        #region OnExtensionResponse服务器传送参数
        // Handles at most one queued message per frame. str_Param[0] is the message code, and the
        // other fields are read by fixed index. If a handler throws, the finally below still
        // removes the message.
        if (serverMsg.Count > 0 && serverMsg[0] != null)//serverMsg方法准备完毕，刷新UI显示
        {
            try
            {
            switch (serverMsg[0].str_Param[0])
            {
                #region 113
                case "113":
                    {
                        // Field 2 is the balance. Both balance labels get it directly, without the
                        // counting animation.
                        FiveUI.Label_MyCount.text = serverMsg[0].str_Param[2];
                        PropsPanel.PropsUI.Label_Props_TotalScore.text = serverMsg[0].str_Param[2];
                        break;
                    }
                #endregion
                #region 150_拉取道具信息
                case "150":
                    {
                      
                            // Catalogue data is parsed only while the props panel has no buy
                            // buttons yet. Entries are split by ';' and fields by ','. For a props
                            // entry a,10,b,c,8 the price is 10 and the VIP price 8; for a score
                            // entry 3,6 the id is 3 and the price 6.
                            if (PropsPanel.BuyButtonList.Count == 0)
                            {
                                GlobalClass.GameClass.Str_PropsGroup = serverMsg[0].str_Param[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                GlobalClass.GameClass.Str_ScoreGroup = serverMsg[0].str_Param[3].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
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
                                    string[] _str = GlobalClass.GameClass.Str_PropsGroup[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    GlobalClass.GameClass.str_PropsPrices[i] = _str[1];
                                    GlobalClass.GameClass.str_PropsVIPPrices[i] = _str[4];
                                }
                                for (int i = 0; i < GlobalClass.GameClass.Str_ScoreGroup.Length; i++)
                                {
                                    string[] _str = GlobalClass.GameClass.Str_ScoreGroup[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    GlobalClass.GameClass.str_ScoreId[i] = _str[0];
                                    GlobalClass.GameClass.str_ScorePrices[i] = _str[1];
                                }
                            }                      
                        break;
                    }
                #endregion
                #region 151
                case "151":
                    {                      
                            // A two-field reply means no props and is recorded as two zero
                            // amounts. Otherwise, entries of the form id,amount fill parallel
                            // arrays; for example, 1,3;2,0 gives ids 1 and 2 with amounts 3 and 0.
                            // The two labels are updated only when at least two amounts exist.
                            if (serverMsg[0].str_Param.Length == 2)
                            {
                                GlobalClass.GameClass.str_PropsAmount = new string[2];
                                GlobalClass.GameClass.str_PropsAmount[0] = "0";
                                GlobalClass.GameClass.str_PropsAmount[1] = "0";
                            }
                            else
                            {
                                string[] _strProps = serverMsg[0].str_Param[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                GlobalClass.GameClass.str_PropsAmount = new string[_strProps.Length];
                                GlobalClass.GameClass.str_PropsId = new string[_strProps.Length];
                                for (int i = 0; i < _strProps.Length; i++)
                                {
                                    string[] _str = _strProps[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    GlobalClass.GameClass.str_PropsId[i] = _str[0];
                                    GlobalClass.GameClass.str_PropsAmount[i] = _str[1];
                                }
                            }
                            if (GlobalClass.GameClass.str_PropsAmount.Length > 1)
                            {
                                PropsPanel.PropsUI.Label_LoudSpeakerAmount.text = GlobalClass.GameClass.str_PropsAmount[0];
                                PropsPanel.PropsUI.Label_LuckyAmount.text = GlobalClass.GameClass.str_PropsAmount[1];
                            }                        
                        break;
                    }
                #endregion
                #region 152
                case "152":
                    {
                        // Field 4 is the purchase result. On success, the SDK purchase event is
                        // sent for props index 1 or 2, and the balance and props are requested
                        // again. Results other than 0, 1 and 2 keep the previous tips text.
                        if (serverMsg[0].str_Param[4] == "0")
                        {
                            TipsUI.Label_Tips.text = "购买成功！";

                            #region
                            //统计购买金额
                            if (GlobalClass.GameClass.str_PropsIDindex == "1")
                            {
                                PluginsSDK.Buy("1", GlobalClass.GameClass.int_Accountindex,
                                    GlobalClass.GameClass.double_PropsPrices);
                            }
                            else if (GlobalClass.GameClass.str_PropsIDindex == "2")
                            {
                                PluginsSDK.Buy("2", GlobalClass.GameClass.int_Accountindex,
                                    GlobalClass.GameClass.double_PropsPrices);
                            }
                            #endregion
                            JsonEvent.SendJsonMsg("113");
                            JsonEvent.SendJsonMsg("151");

                        }
                        else if (serverMsg[0].str_Param[4] == "1")
                        {
                            TipsUI.Label_Tips.text = "购买失败！";
                        }
                        else if (serverMsg[0].str_Param[4] == "2")
                        {
                            TipsUI.Label_Tips.text = "点数不足！";
                        }                      
                        // The prompt closes itself: Sure is hidden and Timer hides the panel after
                        // 2 s.
                        TipsUI.Go_TipsPanel.SetActive(true);
                        FiveUI.M_Win_Count.renderQueue = 3000;
                        TipsUI.Btn_TipsSure.SetActive(false);
                        StartCoroutine(Timer(2f));
                        break;
                    }
                #endregion
                #region 154_跑马灯
                case "154":
                    {
                        // Fields 3 to 6 are copied to shared state, but only the text is queued.
                        // The colour and VIP flag are read from shared state when Update turns a
                        // queued text into a label.
                        GlobalClass.FiveClass.str_LoudSpeaker = serverMsg[0].str_Param[3];
                        GlobalClass.FiveClass.str_LoudSpeaker_Color = serverMsg[0].str_Param[4];
                        GlobalClass.FiveClass.str_LoudSpeaker_type = serverMsg[0].str_Param[5];
                        GlobalClass.FiveClass.str_LoudSpeaker_VIPorNO = serverMsg[0].str_Param[6];
                        //跑马一定会执行这一消息
                        LoudSpeakerList_StrFive.Add(serverMsg[0].str_Param[3]);
                        break;
                    }
                #endregion
                #region 1560_充值信号
                case "1560":
                    {
                        //反馈内容解析：Goods_NO=[value] 例如Goods_NO=9
                        string _str = GlobalClass.FiveClass.str_dataObj.Substring(7);
                        PayPanel.PayUI.Go_PayPanel.SetActive(true);
                        if (_str != null && _str != string.Empty && _str != "-1")
                        {
                            GlobalClass.PayInfo.isPay = true;
                            PluginsSDK.SendPayInfo(_str);
                        }
                        else if (_str == "-1")
                        {
                            TipsUI.Go_TipsPanel.SetActive(true);
                            FiveUI.M_Win_Count.renderQueue = 3000;
                            TipsUI.Btn_TipsSure.SetActive(false);
                            TipsUI.Label_Tips.text = "请勿重复提交订单！";
                            StartCoroutine(Timer(2f));
                        }                        
                        break;
                    }
                #endregion
                #region 158_显示是否是会员
                case "158":
                    {
                        Debug.Log("hall__158_查询玩家VIP状态");
                        // A field 2 of 1 marks VIP, with the day count in field 3. Any other value
                        // clears the status but leaves the old day count.
                        if (serverMsg[0].str_Param[2] == "1")
                        {
                            GlobalClass.TaskClass.str_VIPStatus = "1";
                            GlobalClass.TaskClass.str_VIPDays = serverMsg[0].str_Param[3];
                        }
                        else
                        {
                            GlobalClass.TaskClass.str_VIPStatus = "0";
                        }
                        break;
                    }
                #endregion
                #region 175
                case "175":
                    {
                        //Nine_延迟测试
                        GlobalClass.ServerInfo.isNetDelayTest = false;
                        // The delay is the time Update has accumulated since NetDelay sent 175.
                        // Above 0.4 s the indicator shows and another probe is scheduled in 3 s,
                        // on top of the 30 s repeat. Below 0.4 s a visible indicator is hidden,
                        // and exactly 0.4 s changes nothing.
                        if (GlobalClass.ServerInfo.f_NetDelayTime > 0.4f)
                        {
                            FiveUI.Go_NetDelay.SetActive(true);
                            Invoke("NetDelay", 3f);
                        }
                        else if (GlobalClass.ServerInfo.f_NetDelayTime < 0.4f && FiveUI.Go_NetDelay.activeSelf)
                        {
                            FiveUI.Go_NetDelay.SetActive(false);
                        }
                        break;
                    }
                #endregion
                #region 201
				case "201":
                    {
                        break;
                    }
                #endregion
                #region 202_获取竞猜游戏信息
                case "202":
                    {
                        // Fields 3 to 9 are read in turn: bet amounts, the time group, odds,
                        // records, balance, own bets and total bets. The groups are copied into
                        // GlobalClass.FiveClass before Five_InitSet runs, because it reads them
                        // all.
                        string[] _strCountGroup = serverMsg[0].str_Param[3].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_Count_Group = new string[_strCountGroup.Length];
                        string[] _strBetTimeGroup = serverMsg[0].str_Param[4].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_BetTime_Group = new string[_strBetTimeGroup.Length];                        
                        string[] _strInningGroup = serverMsg[0].str_Param[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_Inning_Group = new string[_strInningGroup.Length];
                        string[] _strLotteryRecord = serverMsg[0].str_Param[6].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_LotteryRecord_Group = new string[_strLotteryRecord.Length];
                        GlobalClass.FiveClass.str_LotteryRecordNum_Group = new string[_strLotteryRecord.Length];
                        GlobalClass.FiveClass.str_MyCount = serverMsg[0].str_Param[7];
                        string[] _strBetCountGroup = serverMsg[0].str_Param[8].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
						GlobalClass.FiveClass.str_BetCount_Group = new string[_strBetCountGroup.Length];
						// Total bets are entries split by ';', and each entry's second ',' field
						// goes to Label_AllCount in order. For example, 0,120;1,40 sets the first
						// two totals to 120 and 40. Each entry needs two fields.
						string[] _strAllCount = serverMsg[0].str_Param[9].Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
						int _len = _strAllCount.Length;
						for(int i=0; i<_len; i++){
							
							string[] tmp = _strAllCount[i].Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
							FiveUI.Label_AllCount[i].text = tmp[1];
						}

                        for (int i = 0; i < _strCountGroup.Length; i++)
                        {
                            GlobalClass.FiveClass.str_Count_Group[i] = _strCountGroup[i];
                        }
                        // The toggle labels are filled half a second later by GetToggleCountNum
                        // from str_Count_Group.
                        Invoke("GetToggleCountNum",0.5f);
                        for (int i = 0; i < _strBetTimeGroup.Length; i++)
                        {
                            GlobalClass.FiveClass.str_BetTime_Group[i] = _strBetTimeGroup[i];
                        }
                        for (int i = 0; i < _strInningGroup.Length; i++)
                        {
                            GlobalClass.FiveClass.str_Inning_Group[i] = _strInningGroup[i];
                        }
                        for (int i = 0; i < _strLotteryRecord.Length; i++)
                        {
                            // Each record packs a suit in the bits above the low four and a number
                            // in the low four. For 66, 66 >> 4 gives suit 4 and 66 & 15 gives 2,
                            // written in base 2 as "10". Suit 4 with that number is stored as suit
                            // 5, so the grid shows Five_poker_5, matching the sprite choice in
                            // Five_InitSet.
                            GlobalClass.FiveClass.str_LotteryRecord_Group[i] = (int.Parse(_strLotteryRecord[i]) >> 4).ToString();
                            GlobalClass.FiveClass.str_LotteryRecordNum_Group[i] = Convert.ToString(int.Parse(_strLotteryRecord[i]) & 15, 2);//str_LotteryRecord_Group__[3][10]
                            if (GlobalClass.FiveClass.str_LotteryRecord_Group[i] == "4" && GlobalClass.FiveClass.str_LotteryRecordNum_Group[i] == "10")
                            {
                                GlobalClass.FiveClass.str_LotteryRecord_Group[i] = "5";
                            }
                        }
                        // Indices 2 and 3 of the time group carry the current result's colour and
                        // number. For colours other than 4, numbers 10 to 13 are replaced by the
                        // one-character labels shown before display; colour 4 keeps its raw
                        // number, which selects its sprite.
                        GlobalClass.FiveClass.str_LotteryPocker_Color = GlobalClass.FiveClass.str_BetTime_Group[2];
                        GlobalClass.FiveClass.str_LotteryNum = GlobalClass.FiveClass.str_BetTime_Group[3];
                        if (GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                        {
                            switch (GlobalClass.FiveClass.str_LotteryNum)
                            {
                                case "10": GlobalClass.FiveClass.str_LotteryNum = "0"; break;
                                case "11": GlobalClass.FiveClass.str_LotteryNum = "J"; break;
                                case "12": GlobalClass.FiveClass.str_LotteryNum = "Q"; break;
                                case "13": GlobalClass.FiveClass.str_LotteryNum = "K"; break;
                            }
                        }

                        // Own bets fill Label_BetCount in order. Five_InitSet then greys them if
                        // the round is in its draw phase.
                        for (int i = 0; i < _strBetCountGroup.Length; i++)
                        {
                            GlobalClass.FiveClass.str_BetCount_Group[i] = _strBetCountGroup[i];
                            FiveUI.Label_BetCount[i].text = GlobalClass.FiveClass.str_BetCount_Group[i];
                        }
                        Five_InitSet();
                        break;
                    }
                #endregion
                #region 203
                case "203":
                    {
						
                        // Field 2 is the bet result and picks the prompt text; unknown codes show
                        // the code itself.
                        switch (serverMsg[0].str_Param[2])//part[2]判断投注的回话结果
                        {
                            case "0": TipsUI.Label_Tips.text = "投注成功！"; break;
                            case "1": TipsUI.Label_Tips.text = "投注失败！"; break;
                            case "2": TipsUI.Label_Tips.text = "不是投注时间，不可投注！"; break;
                            case "3": TipsUI.Label_Tips.text = "点数不足，无法投注！"; break;
							// The level text uses NGUI colour tags: [FFFF00] starts yellow and [-]
							// ends it.
							case "4": TipsUI.Label_Tips.text = "您的等级需达到[FFFF00]"+GlobalClass.HallClass.str_Hall_IntLevel[1]+"[-]级才能投注！\n\r或者              突破等级限制！"; break;
							case "5": TipsUI.Label_Tips.text = "该花色投注已上限！"; break;
                            default: TipsUI.Label_Tips.text = "Default case：" + serverMsg[0].str_Param[2];
                                Debug.Log("Default case__" + serverMsg[0].str_Param[2]); break;
                        }

                        //Nine_修改消息返回下注代码
                        if (serverMsg[0].str_Param[2] == "0")//投注成功时更新UI显示
                        {
                            FiveUI.Label_BetCount[int.Parse(serverMsg[0].str_Param[5])].text = (int.Parse(FiveUI.Label_BetCount[int.Parse(serverMsg[0].str_Param[5])].text) + int.Parse(serverMsg[0].str_Param[4])).ToString();
                            FiveUI.Label_MyCount.text = serverMsg[0].str_Param[3];
                            PropsPanel.PropsUI.Label_Props_TotalScore.text = serverMsg[0].str_Param[3];
                        }
							else if (serverMsg[0].str_Param[2] == "4")
							{
								TipsUI.Go_TipsPanel.SetActive(true);
	                        	TipsUI.Btn_TipsSure.SetActive(false);
								TipsUI.Btn_BecomeVIP.SetActive(true);
								TipsUI.Btn_CloseTipsPanel.SetActive(true);
							}
						else
						{
							TipsUI.Go_TipsPanel.SetActive(true);
                        	TipsUI.Btn_TipsSure.SetActive(false);
							StartCoroutine(Timer(2f));
						}

                        break;
                    }
                #endregion
                #region 204_开奖消息
                case "204":
                    {
                        // Field 2 holds the result as colour,number, field 3 the odds, field 4 the
                        // records and field 5 the time group, decoded as in the 202 handler.
                        // UpdateLotteryInfo then redraws the grid, animates the result and
                        // restarts the countdown.
                        string[] _strPocker = serverMsg[0].str_Param[2].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_LotteryPocker_Color = _strPocker[0];
                        GlobalClass.FiveClass.str_LotteryNum = _strPocker[1];
                        if (GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                        {
                            switch (GlobalClass.FiveClass.str_LotteryNum)
                            {
                                case "10": GlobalClass.FiveClass.str_LotteryNum = "0"; break;
                                case "11": GlobalClass.FiveClass.str_LotteryNum = "J"; break;
                                case "12": GlobalClass.FiveClass.str_LotteryNum = "Q"; break;
                                case "13": GlobalClass.FiveClass.str_LotteryNum = "K"; break;
                            }
                        }
                      
                            for (int i = 0; i < 5; i++)
                            {
                                if (i != int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color) && GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                                {
                                    FiveUI.Label_BetCount[i].color = new Color(0.3f, 0.3f, 0.3f);
                                }
                            }
                      

                        string[] _strInningGroup = serverMsg[0].str_Param[3].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_Inning_Group = new string[_strInningGroup.Length];
                        for (int i = 0; i < _strInningGroup.Length; i++)
                        {
                            GlobalClass.FiveClass.str_Inning_Group[i] = _strInningGroup[i];
                        }
                        string[] _strLotteryRecord = serverMsg[0].str_Param[4].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_LotteryRecord_Group = new string[_strLotteryRecord.Length];
                        GlobalClass.FiveClass.str_LotteryRecordNum_Group = new string[_strLotteryRecord.Length];
                        for (int i = 0; i < _strLotteryRecord.Length; i++)
                        {
                            GlobalClass.FiveClass.str_LotteryRecord_Group[i] = (int.Parse(_strLotteryRecord[i]) >> 4).ToString();
                            GlobalClass.FiveClass.str_LotteryRecordNum_Group[i] = Convert.ToString(int.Parse(_strLotteryRecord[i]) & 15, 2);//str_LotteryRecord_Group__[3][10]
                            if (GlobalClass.FiveClass.str_LotteryRecord_Group[i] == "4" && GlobalClass.FiveClass.str_LotteryRecordNum_Group[i] == "10")
                            {
                                GlobalClass.FiveClass.str_LotteryRecord_Group[i] = "5";
                            }
                        }
                        string[] _strBetTimeGroup = serverMsg[0].str_Param[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_BetTime_Group = new string[_strBetTimeGroup.Length];
                        for (int i = 0; i < _strBetTimeGroup.Length; i++)
                        {
                            GlobalClass.FiveClass.str_BetTime_Group[i] = _strBetTimeGroup[i];
                        }
                        UpdateLotteryInfo();
                        break;
                    }
                #endregion
                #region 205
                case "205":
                    {
                        // Field 2 is the new time group and field 3 the maintenance flag. A flag
                        // of "0" shows a maintenance prompt whose Sure button quits; "1" closes
                        // that prompt only if it still shows the maintenance text.
                        string[] _str = serverMsg[0].str_Param[2].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.FiveClass.str_BetTime_Group = new string[_str.Length];
                        GlobalClass.FiveClass.str_SystemMaintenance = serverMsg[0].str_Param[3];
                        if (GlobalClass.FiveClass.str_SystemMaintenance == "0")
                        {
                            TipsUI.Label_Tips.text = "游戏正在维护中...\r\n不接受投注！";
                            TipsUI.Go_TipsPanel.SetActive(true);
                            TipsUI.Btn_TipsSure.SetActive(true);
                        }
                        else if (GlobalClass.FiveClass.str_SystemMaintenance == "1")
                        {
                            if (TipsUI.Label_Tips.text == "游戏正在维护中...\r\n不接受投注！")
                            {
                                TipsUI.Go_TipsPanel.SetActive(false);
                                TipsUI.Btn_TipsSure.SetActive(false);
                            }
                        }
                        for (int i = 0; i < _str.Length; i++)
                        {
                            GlobalClass.FiveClass.str_BetTime_Group[i] = _str[i];
                        }
                        #region Initializing Text Cclor
                        // New round: the bet labels go back to white, both own and total counts
                        // reset to 0 after the countdown restarts, and CloseLottery hides the last
                        // result.
                        for (int i = 0; i < 5; i++)
                        {
                            FiveUI.Label_BetCount[i].color = new Color(1f, 1f, 1f);                                 //开奖后初始化文字相关颜色信息
                        }
                        #endregion
                        TimeRestart();//Nine_使界面UI和时间控制器归初始状态
                        for (int i = 0; i < 5; i++)
                        {
                            FiveUI.Label_BetCount[i].text = "0";
                            FiveUI.Label_AllCount[i].text = "0";
                        }
                        StartCoroutine("CloseLottery");
                        break;
                    }
                #endregion
                #region 206
                case "206":
                    {
                        GlobalClass.FiveClass.str_WinCount = serverMsg[0].str_Param[2];
                        GlobalClass.FiveClass.str_MyCount = serverMsg[0].str_Param[3];
                        // The win banner shows when the win is not "0" or the announced balance
                        // differs from the one shown. For colours other than 4, the winning suit's
                        // label shows the win. For colour 4, label 4 shows the win minus labels 0
                        // to 3; for example, a win of 500 with 10, 20, 0 and 30 shows 440.
                        if (GlobalClass.FiveClass.str_WinCount != "0" || GlobalClass.FiveClass.str_MyCount != FiveUI.Label_MyCount.text)
                        {//胜利赔率要大于0或剩余点数与开奖声明的点数不一致
                            if (GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                            {//只有在猜到胜利后才会进行U领取EI中,如果没有猜到胜利,胜利赔率为0，本局只是发送点数
                                FiveUI.Label_BetCount[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].text = GlobalClass.FiveClass.str_WinCount;
                            }
                            else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4")
                            {
                                FiveUI.Label_BetCount[4].text = (int.Parse(GlobalClass.FiveClass.str_WinCount) - int.Parse(FiveUI.Label_BetCount[0].text) - int.Parse(FiveUI.Label_BetCount[1].text) - int.Parse(FiveUI.Label_BetCount[2].text) - int.Parse(FiveUI.Label_BetCount[3].text)).ToString();//如果是小王，则显示小王的中奖金额
                            }
                            // The #,### format groups thousands, so 12345 shows as 12,345.
                            // AddMyCount then counts the balance label up to str_MyCount.
                            FiveUI.Label_WinCount.text = int.Parse(GlobalClass.FiveClass.str_WinCount).ToString("#,###");
                            PropsPanel.PropsUI.Label_Props_TotalScore.text = GlobalClass.FiveClass.str_MyCount;
                            FiveUI.Go_WinInfo.SetActive(true);                                                          //打开中奖UI
                            StartCoroutine("Emit_Play");
                            StartCoroutine("AddMyCount");
                        }
                        else
                        {
                            Debug.Log("没中奖");
                        }
                        break;
                    }
                #endregion
                #region 207
                case "207":
                    {
                        // Field 2 is the quit result: 0 shows a failure prompt that closes after 2
                        // s, 1 loads the hall scene, and other values do nothing.
                        GlobalClass.FiveClass.str_QuitMsg = serverMsg[0].str_Param[2];
						if (GlobalClass.FiveClass.str_QuitMsg == "0")
						{
							Debug.Log("退出失败");
							TipsUI.Label_Tips.text = "退出失败！";
							TipsUI.Go_TipsPanel.SetActive(true);
							TipsUI.Btn_TipsSure.SetActive(false);
							StartCoroutine(Timer(2f));
						}
						else if (GlobalClass.FiveClass.str_QuitMsg == "1")
						{
							Debug.Log("退出成功");
							Application.LoadLevel("Hall_Phone");
						}
                        break;
                    }
                #endregion
                #region 208_排行榜
                case "208":
                    {
                        GetRankingMsg(serverMsg[0]);

                        break;
                    }
                #endregion
                #region 209_领取排行榜奖励
                case "209":
                    {
                        GetConvertMsg(serverMsg[0]);

                        break;
                    }
                #endregion
				#region 210_二八杠玩家总押注点数信息
				case "210":{
						GetAllBetCountMsg(serverMsg[0]);
						break;
					}
				#endregion
				#region 10002
				case "10002":{
                        TipsUI.Go_TipsPanel.SetActive(true);
                        // The Sure button of this prompt ends in the login reload in
                        // OnBtn_TipsSureClick, unless an earlier check there matches first.
                        TipsUI.Label_Tips.text = "本账号已在其他地方登录，如果不是本人操作，请及时修改密码并保护账号信息。";
                        TipsUI.Btn_TipsSure.SetActive(true);
                        break;
                    }
				#endregion
                default :
                        Debug.Log("Default case__" + serverMsg[0].str_Param[0]);
                        break;
            }
            }
            finally
            {
            // Dequeued even when a handler throws, so one bad message does not block the ones after it.
            serverMsg.Remove(serverMsg[0]);
            }
        }
        #endregion
        #region 跑马灯
        if (LoudSpeakerList_StrFive.Count > 0)
        {//Add增加跑马灯索引，减少
            // Newlines and spaces become the control character with code 8 before display. The
            // text is wrapped in an NGUI colour tag that uses the shared colour from the latest
            // 154 message.
            LoudSpeakerList_StrFive[0] = LoudSpeakerList_StrFive[0].Replace('\n', (char)8).Replace(' ', (char)8);
            FiveUI.Label_LoudSpeaker.text = "[" + GlobalClass.FiveClass.str_LoudSpeaker_Color + "]" + LoudSpeakerList_StrFive[0] + "[-]";
            // One queued text is turned into a label clone per frame. The clone's VIP sprite is
            // shown when the latest VIP flag is "1".
            GameObject temp = (GameObject)Instantiate(FiveUI.Label_LoudSpeaker.gameObject, FiveUI.Label_LoudSpeaker.transform.localPosition, Quaternion.identity);

            if (GlobalClass.FiveClass.str_LoudSpeaker_VIPorNO == "1")
                temp.transform.Find("Sprite").gameObject.SetActive(true);

            temp.transform.parent = FiveUI.Go_LoudSpeakerPanel.transform;
            temp.transform.localScale = Vector3.one;
            LoudSpeakerList_Five.Add(temp);
            LoudSpeakerList_StrFive.Remove(LoudSpeakerList_StrFive[0]);
            if (!FiveUI.Go_LoudSpeakerBg.activeSelf)
            {
                StartCoroutine("PlayFireAnim");
            }
            // Only a label added to an empty queue starts the scroll chain. Later labels wait,
            // because LoudSpeaker picks up the next one itself.
            if (LoudSpeakerList_Five.Count == 1)
            {
                GlobalClass.FiveClass.f_LoudSpeakerTime = 0;
                StartCoroutine("PlayLoudSpeaker");
            }
        }
        #endregion
        #region 充值错误提示
        // A payment error flagged elsewhere is shown once with a Sure button, and isPayError makes
        // that button only close the prompt.
        if (GlobalPanel.isPayiOS)
        {
            GlobalPanel.isPayiOS = false;
            TipsUI.Go_TipsPanel.SetActive(true);
            TipsUI.Label_Tips.text = GlobalPanel.str_PayiOSError;
            TipsUI.Btn_TipsSure.SetActive(true);
            GlobalPanel.isPayError = true;
        }
        #endregion
        #region 充值处理情况反馈
        if (GlobalPanel.isShowPayTip)
        {
            debug.Log("Five__isShowPayTip:" + GlobalClass.PayInfo.str_Pay_errorCause);
            // Pairs of result codes map to the texts that OnBtn_TipsSureClick recognises. Only the
            // first pair also reports the payment to the SDK, and unknown codes count as failure.
            if (GlobalClass.PayInfo.str_Pay_errorCause == "9000" || GlobalClass.PayInfo.str_Pay_errorCause == "1001")
            {
                PluginsSDK.Pay(GlobalClass.PayInfo.double_PayMoney, GlobalClass.PayInfo.double_PayScore);
                TipsUI.Label_Tips.text = "订单支付成功！\r\n稍后到账！";
            }
            else if (GlobalClass.PayInfo.str_Pay_errorCause == "8000" || GlobalClass.PayInfo.str_Pay_errorCause == "1004")
            {
                TipsUI.Label_Tips.text = "正在处理中..";
            }
            else if (GlobalClass.PayInfo.str_Pay_errorCause == "4000" || GlobalClass.PayInfo.str_Pay_errorCause == "1002")
            {
                TipsUI.Label_Tips.text = "订单支付失败！";
            }
            else if (GlobalClass.PayInfo.str_Pay_errorCause == "6001" || GlobalClass.PayInfo.str_Pay_errorCause == "1003")
            {
                TipsUI.Label_Tips.text = "用户中途取消！";
            }
            else if (GlobalClass.PayInfo.str_Pay_errorCause == "6002")
            {
                TipsUI.Label_Tips.text = "网络连接出错！";
            }
            else
            {
                TipsUI.Label_Tips.text = "订单支付失败！";
            }
            GlobalPanel.isShowPayTip = false;
            TipsUI.Go_TipsPanel.SetActive(true);
            TipsUI.Btn_TipsSure.SetActive(true);
        }
        #endregion
        #region  延迟请求每隔30s发起一次
        if (GlobalClass.ServerInfo.isNetDelayTest)
        {
            // Accumulates frame time between the probe sent in NetDelay and the 175 reply; the
            // total is the measured delay.
            GlobalClass.ServerInfo.f_NetDelayTime += Time.deltaTime;
        }
        #endregion
    }

    #region 用户"208|209|210"响应方法
    void GetRankingMsg(ServerMsg p)
    {        
        // Field 2 holds rows separated by '#', with fields separated by ','. A null text or a
        // single row is ignored. Each row holds the type (1-based), rank, nickname, an optional
        // count and the claimed flag.
        string _str = p.str_Param[2];//通过p.str_Param获取服务器数据,str_Param[2]接收数据从第三位下标开始;
        debug.Log(_str);
        if (_str == null)
        {
            return;
        }
        string[] _rowStrs = _str.Split(new char[] { '#' });// 获取服务器端排行榜数据 ，以#分割开
        int _row = _rowStrs.Length;
        string[][] _rowFields = new string[_row][];

        for (int i = 0; i < _row; i++)
        {
            _rowFields[i] = _rowStrs[i].Split(new char[] { ',' });
        }
        if (_row <= 1)
        {
            return;
        }

        GameObject _go;
        Transform _t,_child;
        int _iRankTypeIndex = 0;
        int _iRank = 0;
        List<GameObject> _goInfoList = new List<GameObject>();
        UIButton _uiBtn = RanklingUI.Btn_Receive.GetComponent<UIButton>();
        _uiBtn.isEnabled = false;
        // Rows are appended to their type's grid on every reply. For the row 2,3,Name,500,0 the
        // type index is 1, rank 3 gives the sprite jz_3, and the odd rank gives the alternate
        // background.
        for (int i = 0; i < _row; i++)
        {
            //获取排行榜类型
            _iRankTypeIndex = int.Parse(_rowFields[i][0]) - 1;
            RanklingUI.bMyRankingInfo[_iRankTypeIndex] = false;
            RanklingUI.Label_MyRanklistInfo[_iRankTypeIndex].SetActive(false);            
            _go = (GameObject)Instantiate(RanklingUI.Go_RanklistInfo[_iRankTypeIndex]);
            _t = _go.transform;
            _go.name = _rowFields[i][1];
            _t.parent = RanklingUI.Gr_MyRanklistInfo[_iRankTypeIndex];
            _t.localPosition = Vector3.zero;
            _t.localScale = Vector3.one;
            _iRank = int.Parse(_rowFields[i][1]);
            _child = _t.Find("Label_Rank");
            _child.GetComponent<UILabel>().text = _iRank.ToString();
            _child = _t.Find("sp_jp");
            _child.GetComponent<UISprite>().spriteName = "jz_" + _iRank;            
            _child = _t.Find("Label_NickName");
            _child.GetComponent<UILabel>().text = _rowFields[i][2];
            //名次为奇数时更换背景
            if (int.Parse(_rowFields[i][1]) % 2 != 0)
            {
                _child = _t.Find("Texture");
                _child.GetComponent<UISprite>().spriteName = "UI——bg_2";
            }
            
            //类型押注
            _child = _t.Find("Label_Count");
            if (_child != null)
            {
                _child.GetComponent<UILabel>().text = _rowFields[i][3];
            }       
            
            // The parent grid is enabled after each row so it lays out the added children.
            _t.parent.GetComponent<UIGrid>().enabled = true;

            // Only the viewing player's own row of type index 1 matters here. Ranks 1 to 3 enable
            // the receive button unless field 4 is 1, which relabels it instead. The button is
            // disabled at the start of each reply.
            if (_iRankTypeIndex == 1 && GlobalClass.UserInfo.str_UserNickname == _rowFields[i][2])//第2类型领取
            {
                if (_iRank < 4)
                {
                    if (_rowFields[i][4] == "1")//0没有领取，1已经领取
                    {
                        _uiBtn.transform.Find("Label").GetComponent<UILabel>().text = "已领取";
                    }
                    else
                    {
                        _uiBtn.isEnabled = true;
                    }
                }
                Debug.Log("此用户可获取奖励");
            }
        }        
    }
    void GetConvertMsg(ServerMsg p)
    {
        TipsUI.Btn_TipsSure.SetActive(false);
        // Field 2 is the result. On 0, a positive award in field 3 is added to str_MyCount and
        // AddMyCount animates the label toward it; for example, a balance of 1000 and an award of
        // 200 give 1200. The prompt auto-closes after 2 s.
        switch (p.str_Param[2])
        {
            case "0":
                int _award = int.Parse(p.str_Param[3]);
                if (_award > 0)
                {
                    TipsUI.Label_Tips.text = "奖励领取成功，\r\n您已获得" + _award + "点数";
                    GlobalClass.FiveClass.str_MyCount = (int.Parse(GlobalClass.FiveClass.str_MyCount) + _award).ToString();
                    StartCoroutine("AddMyCount");
                    RanklingUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
                    RanklingUI.Btn_Receive.transform.Find("Label").GetComponent<UILabel>().text = "已领取";
                }
                else
                {
                    TipsUI.Label_Tips.text = "奖励领取有误";
                }
                break;
            case "1":
                TipsUI.Label_Tips.text = "奖励领取失败，\r\n您无法领取此奖励";
                break;
            case "2":
                TipsUI.Label_Tips.text = "奖励领取失败，\r\n您已领取过奖励";
                break;
            default:
                TipsUI.Label_Tips.text = "未知错误" + p.str_Param[2];
                break;
        }
        TipsUI.Go_TipsPanel.SetActive(true);
        FiveUI.M_Win_Count.renderQueue = 3000;
        StartCoroutine(Timer(2f));
    }

	void GetAllBetCountMsg(ServerMsg p){

		// Uses the same entry format as the totals in the 202 reply. Entries with fewer than two
		// fields leave their label unchanged, and the entry index must stay below five.
		string[] _strsTmp = p.str_Param[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		int _len = _strsTmp.Length;
		for(int i=0; i<_len; i++){
			
			string[] _strs = _strsTmp[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			if(_strs.Length>1)
				FiveUI.Label_AllCount[i].text = _strs[1];
		}
	}
	#endregion



    /// <summary>
    /// 刷新开奖竞猜次数Label读取地址：NGUI--->UIToggle-->Toggle_Count2_--->-->GetToggleCountNum();
    /// </summary>
    void GetToggleCountNum()
    {
        // Retries every 0.5 s until at least three toggles exist. FiveScene_InitUI creates three,
        // so the first call normally fills the labels with the amounts from the 202 reply.
        if (FiveUI.Toggle_Count.Length >= 3)
        {
            for (int i = 0; i < 3; i++)
            {
                FiveUI.Toggle_Count[i].transform.Find("Label").GetComponent<UILabel>().text = GlobalClass.FiveClass.str_Count_Group[i];
            }
        }
        else
        {
            Invoke("GetToggleCountNum", 0.5f);
        }
    }

    /// <summary>
    /// 我的点数递增显示
    /// </summary>
    /// <returns></returns>
    IEnumerator AddMyCount()
    {
        yield return new WaitForSeconds(0.1f);

        // Each 0.1 s step adds half the remaining gap, and the label snaps to the target once the
        // step is below 10 or overshoots. From 1000 to 1100 the label shows 1050, 1075, 1087 and
        // then 1100. A decrease snaps at once, because a negative step is below 10.
        if (FiveUI.Label_MyCount.text != GlobalClass.FiveClass.str_MyCount)
        {
            GlobalClass.FiveClass.int_AddMyCount = (int.Parse(GlobalClass.FiveClass.str_MyCount) - int.Parse(FiveUI.Label_MyCount.text)) / 2;
            FiveUI.Label_MyCount.text = (int.Parse(FiveUI.Label_MyCount.text) + GlobalClass.FiveClass.int_AddMyCount).ToString();
            if (int.Parse(FiveUI.Label_MyCount.text) > int.Parse(GlobalClass.FiveClass.str_MyCount)
                || GlobalClass.FiveClass.int_AddMyCount < 10)
            {
                FiveUI.Label_MyCount.text = GlobalClass.FiveClass.str_MyCount;
            }
        }
        if (FiveUI.Label_MyCount.text != GlobalClass.FiveClass.str_MyCount)
        {
            StartCoroutine("AddMyCount");
        }
    }

    /// <summary>
    /// 充值失败提示
    /// </summary>
    /// <param name="str"></param>
    public void ShowPayError(string str)
    {
        // Shows a failure text without a Sure button, closes the pay panel, and hides the prompt
        // after 3 s through CloseTips.
        TipsUI.Go_TipsPanel.SetActive(true);
        PayPanel.PayUI.Go_PayPanel.SetActive(false);
        TipsUI.Btn_TipsSure.SetActive(false);
        TipsUI.Label_Tips.text = str;
        StartCoroutine("CloseTips");
    }
    /// <summary>
    /// 关闭充值错误提示
    /// </summary>
    /// <returns></returns>
    IEnumerator CloseTips()
    {
        yield return new WaitForSeconds(3);
        TipsUI.Go_TipsPanel.SetActive(false);
    }
    #region 游戏暂时未遇到的bug
    public void TestConnection()
    {
        // The Sure button shown here leads to the login reload in OnBtn_TipsSureClick, unless a
        // maintenance or payment state is still pending.
        TipsUI.Go_TipsPanel.SetActive(true);
        TipsUI.Btn_TipsSure.SetActive(true);
        TipsUI.Label_Tips.text = "您已断线，请重新登录！";
    }
    private void NetDelay()
    {
        // Resets and starts the delay timer together with the request. The 175 handler in Update
        // stops the timer and reads the elapsed time.
        JsonEvent.SendJsonMsg("175");
        GlobalClass.ServerInfo.f_NetDelayTime = 0f;
        GlobalClass.ServerInfo.isNetDelayTest = true;
    }
    #endregion
    #region OnExtensionResponse服务器传送参数
    public void OnExtensionResponse(AnalyseDataStruct dataObj, string type)
    {
        // The whole payload is also kept in str_dataObj, which the 1560 handler reads directly.
        // Only payloads containing '%' are queued. The text is split on '%' with empty parts
        // dropped, so 203%x%0 yields the fields 203, x and 0, and Update reads 0 as the bet
        // result.
        GlobalClass.FiveClass.str_dataObj = ComClass.ByteToString(dataObj.Data);
        debug.Log("###str____" + GlobalClass.FiveClass.str_dataObj);
        if (GlobalClass.FiveClass.str_dataObj.Contains("%"))
        {
            string[] _str = GlobalClass.FiveClass.str_dataObj.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);//以%分割服务器数据
            ServerMsg msg = new ServerMsg();
            msg.str_Param = new string[_str.Length];//_str数组个数
            for (int i = 0; i < _str.Length; i++)
            {//服务器数据通过serverMsg返回
                msg.str_Param[i] = _str[i];
            }
            // Queued here and handled later in Update, so this method does not touch the UI
            // itself.
            serverMsg.Add(msg);
        }
    }
    private class ServerMsg
    {
        /// <summary>
        /// One split payload. Index 0 is the message code that Update switches on.
        /// </summary>
        public string[] str_Param;
    }
    #endregion
}
