/*
 * Holds the game's shared state as static fields grouped into nested classes by area: server,
 * user, game, hall, login, search, task, five, ranklist, pay, music and global-panel data. Static
 * fields belong to no instance and keep their values for the whole process across
 * Application.LoadLevel. Each starts at the language default (null, false or 0) unless it is given
 * a value here. GameClass, HallClass, LoginClass and SearchClass also carry instance fields, which
 * each object of those classes holds separately. The Player's start writes
 * ServerInfo.str_serverName from its --server option before the first scene loads.
 */
using UnityEngine;

/// <summary>
/// 全局数据类 (the game's shared state)
/// </summary>
public class GlobalClass
{
    /// <summary>
    /// A static string with no initializer, so it reads null until something assigns it.
    /// </summary>
    public static string HeGameLoginHash;

    /// <summary>
    /// 服务器信息
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// Starts as "1"; it is the only string in ServerInfo given a starting value.
        /// </summary>
        public static string str_360LoginID = "1";
        public static string str_AnonymousLoginURL;
        public static string str_Domain;
        public static string str_GameName;
        public static string str_platformID;
        public static string str_serverName;
        public static string str_versionNo;
        /// <summary>
        /// Null until assigned, so any reader needs a null check before taking Length.
        /// </summary>
        public static string[] str_PortList;
        public static bool bCanSend = true;                 //发送锁 (the send loop takes a frame only when true)
        /// <summary>
        /// These flags start false.
        /// </summary>
        public static bool bDisConnected;
        public static bool bSendError;
        public static bool isMaintain;
        public static bool isNetDelayTest;
        public static bool isOpen360Web_Addiction;
        public static int int_AgencyId;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        public static int int_counter;
        public static int int_GameType;
        public static float f_NetDelayTime;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on Unity's main thread;
        /// the field is null until a timer is created.
        /// </summary>
        public static System.Timers.Timer SendTimeoutTimer;           //发送超时计时器
    }

    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// The 360 account fields start null and are separate from the game's own account fields
        /// further down.
        /// </summary>
        public static string str_360_access_token;
        public static string str_360AccountID;
        public static string str_360AccountName;
        public static string str_360OnLineLevel_Client;
        public static string str_360OnLineTime_Client;
        public static string str_360OnLineTime_Server;
        public static string str_AnySDKChannelID;
        /// <summary>
        /// Scores are kept as strings, with current and last values side by side, so any arithmetic
        /// needs a parse first.
        /// </summary>
        public static string str_Game_currentSlotScore;
        public static string str_Game_currentTodayScore;
        public static string str_Game_currentTotalScore;
        public static string str_Game_lastSlotScore;
        public static string str_Game_lastTodayScore;
        public static string str_Game_lastTotalScore;
        public static string str_Game_slotScore;
        public static string str_GameLoginMsg;
        public static string str_Hall_isSignIn;
        public static string str_Hall_SignInDays;
        public static string str_Hall_totalScore;
        public static string str_LastLevelExp;
        /// <summary>
        /// str_lastUserAccount and str_UserAccount below are separate fields, and each is null at
        /// start.
        /// </summary>
        public static string str_lastUserAccount;
        public static string str_MyUserExp;
        public static string str_NextLevelExp;
        public static string str_Search_currentTodayScore;
        public static string str_Search_currentTotalScore;
        public static string str_Search_lastSlotScore;
        public static string str_Search_lastTodayScore;
        public static string str_Search_lastTotalScore;
        public static string str_UserAccount;
        public static string str_UserID;
        public static string str_UserLevel;
        public static string str_UserNickname;
        public static string str_UserPassword;
        /// <summary>
        /// These sign-in arrays are null until assigned.
        /// </summary>
        public static string[] str_Hall_SignIn_Group;
        public static string[] str_Hall_SignIn_PrizeAmount;
        public static string[] str_Hall_SignIn_PrizePrices;
        public static string[] str_Hall_SignIn_PrizeType;
        /// <summary>
        /// isAnonymous, isCloneWebAddiction360 and isNewbie start false.
        /// </summary>
        public static bool isAnonymous;
        public static bool isCloneWebAddiction360;
        public static bool isNewbie;
        /// <summary>
        /// Static GameObject references outlive a scene load; Unity's == reports a destroyed object
        /// as null, so a null check also catches an object destroyed with its scene.
        /// </summary>
        public static GameObject Go_WebAddictionBy360;
        public static GameObject Go_WebAddictionBy360Clone;
    }

    /// <summary>
    /// 游戏类
    /// </summary>
    [System.Serializable]
    public class GameClass
    {
        /// <summary>
        /// These GameClass fields are static, so every instance of the class shares them.
        /// </summary>
        public static string str_Game_DataBy102Key;
        public static string str_Game_DataBy102Value;
        public static string str_Game_UpDataBy102;
        public static string str_Game_VedioKey;
        public static string str_groupBallanceData;
        public static string str_init;
        public static string Str_IsOpenIAP;
        public static string str_MyVedioData;
        public static string str_PropsIDindex;
        public static string str_PublicVedioDataBy102;
        public static string str_RealMoney;
        public static string str_ScoreIDindex;
        public static string str_ScoreIDAmount;
        public static string str_ScoreIDType;
        public static string str_suppliment;
        public static string str_turnDesData;
        public static string str_VedioReturn;
        public static string[] str_Newbie_102Data;
        /// <summary>
        /// Starts as an empty array, so Length is 0 before any data arrives; the other arrays here
        /// start null.
        /// </summary>
        public static string[] str_PropsAmount = new string[0];
        public static string[] Str_PropsGroup;
        public static string[] str_PropsId;
        public static string[] str_PropsName;
        public static string[] str_PropsPrices;
        public static string[] str_PropsType;
        public static string[] str_PropsVIPPrices;
        public static string[] Str_ScoreGroup;
        public static string[] str_ScoreId;
        public static string[] str_ScoreName;
        public static string[] str_ScorePrices;
        public static string[] str_ScoreType;
        /// <summary>
        /// These are jagged arrays: each inner array is allocated on its own and is null until
        /// then.
        /// </summary>
        public static string[][] str_PropsData;
        public static string[][] str_ScoreData;
        public static bool isBuyScore;
        public static bool isBuyVip;
        public static bool isOpenPay;
        public static bool isOpenPayChoicePanelInfo;
        public static bool isOpenPayPanel;
        public static bool isPlayMyVedio;
        public static bool isPlayPublicVedio;
        public static bool isquitAtOnce;
        public static bool isSendBuyPropsInfo;
        public static bool isSendBuyScoreInfo;
        public static bool isSendVIPLoginMessage;
        public static bool isShowPlay;
        public static int int_Accountindex;
        public static int int_grid;
        public static int int_level;
        public static float f_screenScale;
        public static float f_SuperBetLocalPosition_x;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public static float[] f_brickArray;
        /// <summary>
        /// double_PropsPrices is a double, while the price lists above are strings.
        /// </summary>
        public static double double_PropsPrices;

        /// <summary>
        /// From here on, GameClass fields are instance fields, and each GameClass object has its
        /// own. Because of [Serializable], Unity stores these when the class is a field of a
        /// script, but never the statics above.
        /// </summary>
        public GameObject Go_ani_obj;
        public GameObject Go_digger;
        public GameObject Go_digger_obj;
        public GameObject Go_jewel1_Agate;
        public GameObject Go_jewel1_Amber;
        public GameObject Go_jewel1_Black;
        public GameObject Go_jewel1_Green;
        public GameObject Go_jewel1_White;
        public GameObject Go_jewel2_Amethyst;
        public GameObject Go_jewel2_CatEye;
        public GameObject Go_jewel2_Jade;
        public GameObject Go_jewel2_Pearl;
        public GameObject Go_jewel2_emerald;
        public GameObject Go_jewel3_Diamond;
        public GameObject Go_jewel3_Green;
        public GameObject Go_jewel3_Ruby;
        public GameObject Go_jewel3_Sapphire;
        public GameObject Go_jewel3_Topaz;
        /// <summary>
        /// A KeyCode field defaults to KeyCode.None.
        /// </summary>
        public KeyCode configInput;
        public KeyCode gameInput;
        public float f_LoudSpeakerTime;
        public float f_publicTime;
        public float f_upFallDelayTime;
        public float[] f_brickBeforeVedio;
        /// <summary>
        /// These int fields start at 0 in every new object.
        /// </summary>
        public int int_AddTodayScore;
        public int int_AddTotalScore;
        public int int_LoudSpeakerTime;
        public int int_LoudSpeaker_x;
        public int int_currentGroup;
        public int int_currentTurn;
        public int int_groupInRound;
        public int int_turnsThisRound;
        /// <summary>
        /// These instance bools start false in every new object.
        /// </summary>
        public bool isAutoPay;
        public bool isFirstRound;
        public bool isLoudSpeaker;
        public bool isMakeSure;
        public bool isOpenWinLoudSpeaker;
        public bool isPlayVedio;
        public bool isSaved;
        public bool isSendStartLevel1;
        public bool isSendStartLevel2;
        public bool isSendStartLevel3;
        public bool isShowPropsTips;
        public bool isShowRecieveRanklistCount;
        public bool isSlot;
        public bool isUpdatePropsAmount;
        public bool isenoughfunds;
        public bool isenterDragon;
        public bool isjudgeStop;
        public bool isnewGroup;
        public bool isnewRound;
        public bool isremoveBallanceObj;
        public bool isshowTip;
        public bool isupdateScore;
        /// <summary>
        /// These instance strings start null.
        /// </summary>
        public string str_LoudSpeaker;
        public string str_LoudSpeaker_Color;
        public string str_LoudSpeaker_VIPorNO;
        public string str_LoudSpeaker_type;
        public string str_LoudSpeaker_userName;
        public string str_adminMessage;
        public string str_compareX;
        public string str_compareY;
        public string str_errorCause;
        /// <summary>
        /// A three-level jagged array, null at every level until allocated.
        /// </summary>
        public PStruct[][][] turnDesData;
    }

    /// <summary>
    /// 大厅类
    /// </summary>
    [System.Serializable]
    public class HallClass
    {
        /// <summary>
        /// HallClass statics are shared across scenes; the two arrays among them are null until
        /// assigned.
        /// </summary>
        public static string str_ArenaCount;
        public static string str_BindingPhone;
        public static string str_BindingPrice;
        public static string str_isOpenSlot;
        public static string str_OpenBinding;
        public static string str_SuperBetCount;
        public static string str_UnBindingPrice;
        public static string str_UnBindingTips;
        public static string[] str_BetCount;
        public static string[] str_Hall_IntLevel;
        public static bool isOpenSignInPanel;

        /// <summary>
        /// HallClass instance fields; a new object starts with 0, false and null.
        /// </summary>
        public float f_publicTime;
        public int int_planeID;
        public bool isShowTipPanel;
        public bool isShowVIPLogo;
        public bool isUpdate_MyLevelExp;
        public bool isUpdate_MySignInInfo;
        public bool isUpdate_SystemSignInInfo;
        public bool ischange;
        public bool isloadFive;
        public bool isloadStone;
        public bool issetCurrentTotalScore;
        public bool isshowTip;
        public string str_adminMessage;
        public string str_errorCause;
    }

    /// <summary>
    /// 登录类
    /// </summary>
    [System.Serializable]
    public class LoginClass
    {
        /// <summary>
        /// LoginClass's two statics keep their values across scene loads, unlike the instance
        /// fields below, which belong to each LoginClass object.
        /// </summary>
        public static bool isclearEdit;
        public static bool isrememberAccount;

        public float f_publicTime;
        public bool isloginSuccess;
        public bool isshowTip;
        public string str_errorCause;
        public string str_register_ReturnMessage;
    }

    /// <summary>
    /// 寻龙类
    /// </summary>
    [System.Serializable]
    public class SearchClass
    {
        /// <summary>
        /// SearchClass statics, null until assigned.
        /// </summary>
        public static string str_colliderName;
        public static string[] str_dragonOption;

        /// <summary>
        /// Five cube references, Go_Cube0 to Go_Cube4, are held per instance, and each is null
        /// until set.
        /// </summary>
        public GameObject Go_Cube0;
        public GameObject Go_Cube1;
        public GameObject Go_Cube2;
        public GameObject Go_Cube3;
        public GameObject Go_Cube4;
        public GameObject Go_Jewel_Objs;
        public GameObject Go_fireBall;
        public GameObject Go_longzhu;
        public float f_publicTime;
        /// <summary>
        /// This int_counter is a separate field from ServerInfo.int_counter.
        /// </summary>
        public int int_counter;
        public int int_targetPos;
        public bool isbeginListen;
        public bool issearchBegin;
        public bool isshowTip;
        public string str_errorCause;
        public string[] str_path;
        /// <summary>
        /// A three-level jagged array; every level must be allocated before use.
        /// </summary>
        public string[][][] str_available;
    }

    /// <summary>
    /// 任务 / 活动 / 公告 / VIP
    /// </summary>
    public class TaskClass
    {
        /// <summary>
        /// TaskClass has only static fields, so it holds no per-object state.
        /// </summary>
        public static string str_InputBulletinID;
        public static string str_ReceiveConditions;
        public static string str_ReceiveScore;
        public static string str_ReceiveTimes;
        public static string str_TaskMssage;
        public static string str_TaskType;
        public static string str_urlVIPLevel;
        public static string str_VIP_Price;
        public static string str_VIPDays;
        public static string str_VIPID;
        public static string str_VIPStatus;
        /// <summary>
        /// The activity, bulletin and VIP arrays start null.
        /// </summary>
        public static string[] str_Activity_EndTime;
        public static string[] str_Activity_HasReceive;
        public static string[] str_Activity_IconID;
        public static string[] str_Activity_ID;
        public static string[] str_Activity_Info;
        public static string[] str_Activity_isReceive;
        public static string[] str_Activity_isTop;
        public static string[] str_Activity_Progress;
        public static string[] str_Activity_StartTime;
        public static string[] str_Activity_Title;
        public static string[] str_ActivityInfo_Group;
        public static string[] str_Bulletin_ID;
        public static string[] str_Bulletin_Title;
        public static string[] str_BulletinInfo_Group;
        public static string[] str_VIPID_Group;
        public static string[] str_VIPInfo_Group;
        public static string[] str_VIPName_Group;
        public static string[] str_VIPPrice;
        public static string[] str_VIPType;
        public static bool isCreatActivity;
        public static bool isShowBulletinInfo;
        public static bool isUpdateTaskInfo;
    }

    /// <summary>
    /// 五星宏辉类
    /// </summary>
    public class FiveClass
    {
        /// <summary>
        /// FiveClass has only static fields; its loudspeaker fields share names with GameClass's
        /// instance fields but are separate from them.
        /// </summary>
        public static string str_BetCount;
        public static string str_BetID;
        public static string str_dataObj;
        public static string str_LotteryNum;
        public static string str_LotteryPocker_Color;
        public static string str_LoudSpeaker;
        public static string str_LoudSpeaker_Color;
        public static string str_LoudSpeaker_type;
        public static string str_LoudSpeaker_VIPorNO;
        public static string str_MyCount;
        public static string str_QuitMsg;
        public static string str_SystemMaintenance;
        public static string str_WinCount;
        public static string[] str_BetCount_Group;
        public static string[] str_BetTime_Group;
        public static string[] str_Count_Group;
        public static string[] str_Inning_Group;
        public static string[] str_LotteryRecord_Group;
        public static string[] str_LotteryRecordNum_Group;
        /// <summary>
        /// Starts false.
        /// </summary>
        public static bool isFirstInitSet;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        public static int int_AddMyCount;
        public static int int_LoudSpeaker_x;
        public static float f_LoudSpeakerTime;
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    public class Ranklist
    {
        /// <summary>
        /// Ranklist has only static fields.
        /// </summary>
        public static string str_Ranklist_MyCP;
        public static string str_Ranklist_MyLessCount;
        public static string str_Ranklist_MyRanklist;
        public static string str_Ranklist_Type;
        public static string str_ReceiveType;
        public static string[] str_LikeOrUnLike_Group;
        public static string[] str_MyLikeOrUnLikeID;
        public static string[] str_MyRanklistInfo;
        public static string[] str_NickName;
        public static string[] str_Ranklist;
        public static string[] str_RanklistInfo_Group;
        public static string[] str_UserCount;
        public static string[] str_UserCP;
        public static string[] str_UserID;
        /// <summary>
        /// A jagged array; each row is allocated separately.
        /// </summary>
        public static string[][] str_RanklistData;
        public static bool isCreatRanklistInfo;
        public static bool isReceive;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        public static int int_MyLikeOrUnLikeTime;
    }

    /// <summary>
    /// 支付信息
    /// </summary>
    public class PayInfo
    {
        /// <summary>
        /// PayInfo statics; isPay starts false.
        /// </summary>
        public static string str_Pay_errorCause;
        public static bool isPay;
        /// <summary>
        /// The amounts are doubles that start at 0.
        /// </summary>
        public static double double_PayMoney;
        public static double double_PayScore;
    }

    /// <summary>
    /// 音乐
    /// </summary>
    public class MusicInfo
    {
        /// <summary>
        /// MusicInfo statics; these GameObject references outlive scene loads, and a destroyed
        /// object compares equal to null under Unity's ==.
        /// </summary>
        public static GameObject Go_BackMusic_lhdb;
        public static GameObject Go_Clone_lhdb;
        public static GameObject Go_Radio_Bomb;
        public static GameObject Go_Radio_Down;
        public static GameObject Go_Radio_DragonBallTo;
        public static GameObject Go_Radio_GemSpreadOut;
        /// <summary>
        /// Starts false.
        /// </summary>
        public static bool IsHaveBackMusic;
    }

    /// <summary>
    /// 全局面板 (the DontDestroyOnLoad panels, created once)
    /// </summary>
    public class GlobalPanel
    {
        /// <summary>
        /// Within GlobalClass the name GlobalPanel refers to this nested class, and code elsewhere
        /// reaches it as GlobalClass.GlobalPanel. Each Go_ field here pairs with the isCreat flag
        /// below that has the same suffix.
        /// </summary>
        public static GameObject Go_AnonymousPanel;
        public static GameObject Go_BSFBStart;
        public static GameObject Go_BuyTipsPanel;
        public static GameObject Go_GlobalPanel;
        public static GameObject Go_PayChoicePanel;
        public static GameObject Go_PayPanel;
        public static GameObject Go_PropsPanel;
        public static GameObject Go_QuitPanel;
        /// <summary>
        /// All eight isCreat flags start false.
        /// </summary>
        public static bool isCreatAnonymousPanel;
        public static bool isCreatBSFBStart;
        public static bool isCreatBuyTipsPanel;
        public static bool isCreatGlobalPanel;
        public static bool isCreatPayChoicePanel;
        public static bool isCreatPayPanel;
        public static bool isCreatPropsPanel;
        public static bool isCreatQuitPanel;
    }
}
