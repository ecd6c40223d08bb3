/*
 * Declares data holders for scene objects and UI widget components, with one struct per screen,
 * all nested in one outer class. The structs have no constructors or logic, so every field starts
 * as null until a panel script looks the objects up and assigns them, as AnonymousPanel.Awake does
 * for AnonymousElement. Other code then reads the widgets through whatever field holds the filled
 * struct. Because these are value types, only the stored instance that was filled carries the
 * references, and a struct copy shares its array fields with the original rather than duplicating
 * their contents.
 */
using UnityEngine;

/// <summary>
/// Has no fields or methods of its own and only scopes the nested structs, so code names them as
/// UIElement_Phone.AnonymousElement and so on; an instance of this class carries nothing.
/// </summary>
public class UIElement_Phone {

    //匿名登录界面
    public struct AnonymousElement {
        /// <summary>
        /// AnonymousPanel fills all eight fields in Awake by child name. The buttons are GameObject
        /// fields because UIEventListener.Get and SetActive work on GameObjects, while the inputs
        /// are UIInput components whose value property holds the typed text.
        /// </summary>
        public GameObject Go_AnonymousPanel;
        public GameObject Btn_AnonymousComplete;
        public GameObject Btn_CloseAnonymous;
        public GameObject Btn_Reset;
        public UIInput Input_Account;
        public UIInput Input_Nickname;
        public UIInput Input_LoginPassword;
        public UIInput Input_ConfirmPassword;
    }
    //手机绑定界面
    public struct BindingPanelElement {
        /// <summary>
        /// Label_GetCode is held apart from Btn_GetCode, so code reaches that label directly rather
        /// than through the button object. Label_Tips belongs to this struct alone and is separate
        /// from TipsElement.Label_Tips.
        /// </summary>
        public GameObject Go_BindingPanel;
        public GameObject Btn_GetCode;
        public UILabel Label_GetCode;
        public GameObject Btn_Close;
        public GameObject Btn_Sure;
        public UIInput Input_PhoneNum;
        public UIInput Input_SecurityCode;
        public UILabel Label_Tips;
    }
    //结算界面
    public struct ClearingElement {
        /// <summary>
        /// Label_TodayScore and Label_TotalScore repeat in ExitElement, SearchElement and
        /// GameElement. Each struct instance needs its own wiring, and writing to one struct's
        /// labels changes nothing held by the others.
        /// </summary>
        public GameObject Go_ClearingPanel;
        public GameObject Btn_BackHall;
        public UILabel Label_TodayScore;
        public UILabel Label_TotalScore;
    }
    //退出界面
    public struct ExitElement {
        /// <summary>
        /// This struct has the same two score label names as ClearingElement but holds separate
        /// references next to three button objects.
        /// </summary>
        public GameObject Go_ExitPanel;
        public GameObject Btn_CloseExit;
        public GameObject Btn_GiveUpExit;
        public GameObject Btn_KeepExit;
        public UILabel Label_TodayScore;
        public UILabel Label_TotalScore;
    }
    //退出确认界面
    public struct ExitSurePanelElement {
        /// <summary>
        /// Holds only a root and two button objects with no label fields, so any text on this panel
        /// cannot be set through this struct.
        /// </summary>
        public GameObject Go_ExitSurePanel;
        public GameObject Btn_ExitCancel;
        public GameObject Btn_ExitSure;
    }
    //五秒获江山元素
    public struct FiveElement {
        /// <summary>
        /// The array fields here (Btn_bet, Label_BetCount, Label_AllCount, Toggle_Count,
        /// Label_Inning, Label_LotteryNum, Sprite_LotteryColor, Go_Poker_Color) are null until
        /// assigned. The struct keeps no count for them, so code that walks several of them with
        /// one index must size them to match itself.
        /// </summary>
        public UIPopupList UIP_LnningControl;
        public GameObject Go_FivePanel;
        public GameObject Btn_Pay;
        public GameObject Btn_QuitFive;
        public GameObject Btn_Help;
        public GameObject[] Btn_bet;
        public UILabel[] Label_BetCount;
        public UILabel[] Label_AllCount;
        public GameObject Go_AddCount;
        public UIToggle[] Toggle_Count;
        public UILabel[] Label_Inning;
        public GameObject Go_LotteryInfo;
        public UISprite Sprite_LotteryRecord;
        public UISprite Sprite_LotteryResult;
        public UILabel[] Label_LotteryNum;
        public UISprite[] Sprite_LotteryColor;
        public GameObject Go_Sprite_Border;
        public GameObject Go_Sprite_PokerBorder;
        public GameObject Go_Sprite_LotteryResult;
        public UILabel Label_Time;
        public UISprite Sprite_Time;
        public UILabel Label_MyCount;
        public GameObject Go_WinInfo;
        public UILabel Label_WinCount;
        public GameObject[] Go_Poker_Color;
        public GameObject Go_Win_Count;
        public GameObject Go_LoudSpeakerBg;
        public GameObject Go_LoudSpeakerPanel;
        public UILabel Label_LoudSpeaker;
        public GameObject Go_HelpPanel;
        public GameObject Btn_CloseHelp;
        /// <summary>
        /// Go_Fire, M_Fire, Pe_Win_Count and M_Win_Count hold a scene object, a particle emitter
        /// component and two Material references rather than UI widgets, so they are driven through
        /// those Unity types and not through label or sprite properties.
        /// </summary>
        public GameObject Go_Fire;            //长焰火
        public GameObject Go_NetDelay;        //网络延迟
        public GameObject Btn_Ranking;        //五秒榜入口
        public Material M_Fire;               //动态图片屏蔽
        public ParticleEmitter Pe_Win_Count;  //粒子
        public Material M_Win_Count;          //动态图片屏蔽
    }
    //游戏界面控件
    public struct GameElement {
        /// <summary>
        /// The largest struct groups the game screen's panel roots, buttons, three progress bars, a
        /// slider, labels and line arrays, plus the prop and beginner-guide sub-groups further
        /// down. Passing it to a method and assigning fields there leaves the caller's copy
        /// unchanged.
        /// </summary>
        public GameObject Go_InfoPanel;             //娱乐币界面
        public GameObject Go_LoudSpeakerPanel; //购买大喇叭界面
        public GameObject Go_SlotHelpPanel;         //玉石水果机帮助说明
        public GameObject Btn_CloseSlotHelp;        //关闭玉石水果机帮助说明按键
        public GameObject Go_Bg_Instruction;        //游戏说明界面
        public GameObject Go_GamePanel;             //游戏面板
        public UISprite Bg_Gauanqia;                //玉石背景关卡
        public UISprite Bg_GameLevel;               //玉石背景游戏关卡

        public GameObject Btn_Addcount;         //增加押分按钮
        public GameObject Btn_Addline;          //增加压线按钮
        public GameObject Btn_Minuscount;       //减少押分按钮
        public GameObject Btn_Minusline;        //减少压线按钮
        public GameObject Btn_ExitGame;         //退出游戏按钮
        public GameObject Btn_HelpGame;         //帮助按钮
        public GameObject Btn_MakeSure;         //转动游戏按钮
        public GameObject Btn_PayGame;          //购买游戏按钮

        public GameObject Btn_PropsGame;        //购买道具按钮
        public GameObject Btn_TaskGame;         //充值VIP按钮
        public GameObject Btn_VedioGame;        //视频按钮
        public GameObject Btn_Ranklist;         //排行榜按钮

        public GameObject Go_VedioTip1;         //视频Tip1
        public GameObject Btn_SuperBet;         //超级压分按钮
        /// <summary>
        /// Each UIToggle holds a bool value. FiveElement has its own Toggle_Count array, so the
        /// selections on the two screens are held and read separately.
        /// </summary>
        public UIToggle[] Toggle_Count;         //压分值选择
        public GameObject Btn_Setting;      //设置界面
        public GameObject Btn_SoltHelp;         //玉石水果机帮助按钮

        public GameObject Btn_Trusteeship;       //托管按钮
        public GameObject Btn_TrusteeshipCancel;    //取消托管按钮
        /// <summary>
        /// The Pro_ fields are NGUI progress bars whose value lies between 0 and 1, so a count must
        /// be turned into a fraction before assignment; for example, 30 of 120 becomes 0.25.
        /// </summary>
        public UIProgressBar Pro_WallButton;    //底部游戏进度
        public UIProgressBar Pro_WallRight;     //右边游戏进度
        public UIProgressBar Pro_WallLeft;      //左边游戏进度
        /// <summary>
        /// UISlider is a progress bar type with the same 0 to 1 value, and Label_Count is a
        /// separate label, so the shown text does not follow the slider unless code copies it
        /// across.
        /// </summary>
        public UISlider Slider_Count;           //压分滑动条
        public UILabel Label_Line;              //压线值
        public UILabel Label_Count;             //压分值
        /// <summary>
        /// Go_Label_Line and Go_Sprite_Line are GameObject arrays, so through these fields they can
        /// only be shown, hidden or moved. Nothing ties their length to the number shown in
        /// Label_Line.
        /// </summary>
        public GameObject[] Go_Label_Line;      //线值3D材质
        public GameObject[] Go_Sprite_Line;     //动态线条
        public GameObject Go_Sprite_enterLevel; //判断是否是进入了下一关
        public GameObject Go_Bg_Trusteeship;    //托管界面
        public GameObject Btn_CloseTrusteeship; //关闭托管界面

        public UILabel Label_SlotScore;         //账户娱乐币
        public UILabel Label_TodayScore;        //今日得分
        public UILabel Label_TotalScore;        //总得分
        public UILabel Label_WinningScore;      //中奖分数

        public GameObject Go_groupBallance;     //组余额界面
        public UILabel Label_groupAmount;       //组余额
        public UILabel Label_groupScore;        //组得分
        public UISprite Sprite_jewel;           //玉石

        public GameObject Go_Slot;              //玉石余额
        public UILabel Label_Go_Slot;           //玉石数量
        public GameObject Sprite_50W;           //50万玉石
        public GameObject Go_Slot_Sprite;       //玉石界面
        public GameObject Go_Sp_NewBie1;       //小河马
        public GameObject Go_Sp_NewBie2;       //小河马嘿嘿

        //购买道具
        public GameObject Btn_LoudSpeaker;      //购买大喇叭
        /// <summary>
        /// Several prop field names repeat in PropsElement (Label_LoudSpeakerAmount,
        /// Label_LuckyAmount) and StoneElement (Label_LoudSpeaker, Go_Sprite_LoudSpeakerBg). Each
        /// struct holds its own references, so a value meant for both screens must be written to
        /// both.
        /// </summary>
        public GameObject Btn_Lucky;            //购买幸运符
        public UILabel Label_LoudSpeakerAmount; //大喇叭数量
        public UILabel Label_LuckyAmount;       //幸运符数量
        public GameObject Go_Props_Lucky;       //幸运符
        public GameObject Btn_LoudSpeakerCancel;//取消发送
        public GameObject Btn_LoudSpeakerSure;  //确认发送
        public GameObject Btn_LuckyCancel;      //取消使用
        public GameObject Btn_LuckySure;        //确认使用
        public UIInput Input_LoudSpeaker;       //大喇叭输入
        public UILabel Label_LoudSpeaker;       //大喇叭标签
        public GameObject Go_Sprite_LoudSpeakerBg; //大喇叭背景
        public GameObject Go_Props_LoudSpeaker; //大喇叭

        //新手引导元素
        public GameObject Go_NewBie;            //新手引导界面
        /// <summary>
        /// Every beginner-guide field except Label_NewBie is a GameObject, so through this group
        /// code can only activate, hide or move objects. The struct records no progress of its own.
        /// </summary>
        public GameObject Bg_NewBie;            //新手引导文字描述
        public GameObject Btn_NewBieSkip;       //新手引导跳过按键
        public UILabel Label_NewBie;            //新手标签
        public GameObject Btn_NewBieBinding;    //新手绑定手机界面按钮
        public GameObject Btn_NoBinding;        //取消绑定
        public GameObject Go_Arrow_NewBie;      //箭头
        public GameObject Go_Add_NewBie;        //添加界面
        public GameObject Go_Minus_NewBie;      //减少界面
        public GameObject Go_Drill_NewBie;      //钻头
        public GameObject Go_Bricks_NewBie;     //砖块
        public GameObject Go_Jewel_NewBie;      //玉石界面
        public GameObject Go_Hand_NewBie;       //手界面
        public GameObject Go_Tips_NewBie;       //点击提示界面
    }
    //大厅界面元素
    public struct HallElement {
        /// <summary>
        /// The user labels hold text only, so numeric account, score, level and ID values must be
        /// turned into strings before assignment. Pro_LevelExp takes the 0 to 1 fraction of the
        /// current level's experience.
        /// </summary>
        public GameObject Go_HallPanel;             //大厅界面
        public GameObject Btn_Start;                //开始游戏按钮
        public GameObject Btn_Convert;              //兑换界面
        public GameObject Btn_ExitHall;             //退出大厅按钮
        public GameObject Btn_Setting;              //设置界面
        public GameObject Btn_FeedBackHall;         //反馈界面
        public GameObject Btn_Stone;                //石头游戏开始按钮
        public GameObject Btn_Signin;               //签到界面
        public GameObject Btn_Binding;              //绑定手机开始游戏
        public GameObject Go_Sprite_Binding;        //绑定手机动态小手
        public GameObject Btn_VIPHall;              //VIP界面
        public GameObject Btn_Five;                 //五秒获江山按钮
        public GameObject Btn_Activity_Bulletin;    //活动公告
        public GameObject Btn_Mall;         //积分商城
        public UILabel Label_UserAccount;           //用户账户
        public UILabel Label_UserScore;             //用户娱乐币
        public UILabel Label_UserLevel;             //用户等级
        public UILabel Label_UserID;                //用户账户ID
        public UIProgressBar Pro_LevelExp;          //等级经验
        public GameObject Go_ArenaCount;            //擂台积分界面
    }
    //帮助界面元素
    public struct HelpElement {
        /// <summary>
        /// Go_Bg_Help holds the pages as GameObjects, and Label_Pages and Label_CurrentPage show
        /// counts as text. Nothing here ties those labels to the array length, so paging code must
        /// keep them in step.
        /// </summary>
        public GameObject Go_HelpPanel;         //帮助界面
        public GameObject[] Go_Bg_Help;         //帮助界面页
        public GameObject Btn_CloseHelp;        //关闭帮助界面
        public GameObject Btn_PageDown;         //帮助界面翻页向下
        public GameObject Btn_PageUp;           //帮助界面翻页向上
        public UILabel Label_Pages;             //帮助界面总页数
        public UILabel Label_CurrentPage;       //帮助界面当前页数

        /// <summary>
        /// These two toggles each expose a bool value and are wired independently; the struct does
        /// not make them exclusive.
        /// </summary>
        public UIToggle Toggle_Explain;         //介绍
        public UIToggle Toogle_Introduce;       //说明
    }
    //登录界面元素
    public struct LoginElement {
        /// <summary>
        /// This struct covers several panels at once: the login panel, the anonymous-login prompt
        /// and the iOS login panel, each with its own root. Deactivating Go_LoginPanel hides the
        /// others only if they are its children in the scene hierarchy.
        /// </summary>
        public GameObject Go_LoginPanel;           //登入界面

        public GameObject Btn_Login;        //进入游戏
        public GameObject Btn_CloseLoginPanel;     //关闭登录框
        public GameObject Btn_Register;     //新用户注册界面

        //输入账户和密码
        public UIToggle Toggle_Account;     //选择账户登录
        /// <summary>
        /// These fields are distinct from the same-named inputs in AnonymousElement and
        /// RegisterElement, so reading the wrong struct's field returns another panel's text.
        /// </summary>
        public UIInput Input_Account;
        public UIInput Input_Password;

        //匿名登录提示框
        public GameObject Go_AnonymousTipsPanel;
        public GameObject Btn_AnonymousCancel;
        public GameObject Btn_AnonymousSure;

        //iOS登录界面
        public GameObject Go_iOSLoginPanel;
        public GameObject Btn_AnonymousLogin;
        public GameObject Btn_AccountLogin;
        public GameObject Btn_QQLogin;
        public GameObject Btn_WeChatLogin;
        public GameObject Btn_LoginByAnySDK;

        //iOS玉石
        public GameObject Go_iOS_jewel;
    }
    //支付支付界面元素
    public struct PayChoiceElement {
        /// <summary>
        /// Holds a root, a close button and two payment buttons, all as GameObjects meant for click
        /// wiring and SetActive.
        /// </summary>
        public GameObject Go_PayChoicePanel;    //支付选择界面
        public GameObject Btn_ClosePayChoicePanel;  //关闭支付选择界面
        public GameObject Btn_AliPay;           //支付宝支付
        public GameObject Btn_IAP;              //移动话费支付
    }
    //支付界面元素
    public struct PayElement {
        /// <summary>
        /// Holds a root and two buttons only; any result text must come from another struct such as
        /// TipsElement.
        /// </summary>
        public GameObject Go_PayPanel;      //娱乐币界面
        public GameObject Btn_CompletePayment;  //支付完成确认按钮
        public GameObject Btn_KeepPaying;   //保持支付状态按钮
    }
    //道具
    public struct PropsElement {
        /// <summary>
        /// Go_Props is an array that is null until assigned. The four UIToggle fields each hold
        /// their own bool, and exclusivity between them depends on the toggles' group settings, not
        /// on this struct.
        /// </summary>
        public GameObject Go_PropsPanel;          //游戏道具界面
        public GameObject[] Go_Props;             //道具
        public GameObject Go_BuyPropsInfo;      //购买道具界面
        public GameObject Go_BuyScoreInfo;      //购买游戏币界面
        public GameObject Go_BuyVIPInfo;        //购买VIP界面
        public UILabel Label_Props_NickName;    //道具界面中的昵称
        public UILabel Label_Props_TotalScore;  //道具界面中的总得分
        public UIToggle Toggle_MyProps;         //我拥有的道具按钮
        public UIToggle Toggle_GameProps;       //道具商店界面
        public UIToggle Toggle_GameScore;       //游戏币选择界面
        public UIToggle Toggle_GameVIP;         //VIP界面
        public GameObject Btn_CloseProps;       //关闭道具界面
        public GameObject Btn_Pay;              //购买游戏币
        public GameObject Btn_AddPropsAccount;  //增加道具数量
        public GameObject Btn_MinusPropsAccount;    //减少道具数量
        public GameObject Btn_BuyProps_Score;       //购买道具按钮
        public UILabel Label_LoudSpeakerAmount; //大喇叭数量
        public UILabel Label_LuckyAmount;       //幸运符数量
    }
    //退出游戏界面
    public struct QuitElement {
        /// <summary>
        /// Holds a root and four button objects, with no labels or inputs.
        /// </summary>
        public GameObject Go_QuitPanel;             //退出界面
        public GameObject Btn_ChangeAccount;        //切换账户
        public GameObject Btn_CloseQuit;            //关闭退出界面
        public GameObject Btn_Quit;                 //退出游戏
        public GameObject Btn_Back;                 //后退按键
    }
    //排行榜界面元素
    public struct RanklingElement {
        /// <summary>
        /// Shares several field names with RanklistElement below but not their types:
        /// Label_RanklistPanel is GameObject[] here and UILabel[] there. This struct also adds
        /// Gr_MyRanklistInfo transforms and a bool array, so code must be checked against the
        /// struct it actually uses.
        /// </summary>
        public GameObject Go_RanklingPanel;                 //排行榜界面
        public GameObject Btn_CloseRanklist;                //关闭排行榜界面
        public GameObject Btn_Receive;                      //奖励按键
        public GameObject[] Label_RanklistPanel;            //排行榜界面项
        public GameObject[] Label_MyRanklistInfo;           //我的排行榜信息
        public UIToggle[] Toggle_Ranklist;                  //排行榜标签

        public GameObject[] MyRanklistInfo;
        public Transform[] Gr_MyRanklistInfo;
        public GameObject[] Go_RanklistInfo;
        /// <summary>
        /// The field is null until an array is assigned; a new bool[n] starts with every entry
        /// false.
        /// </summary>
        public bool[] bMyRankingInfo;
    }
    //排行榜界面元素
    public struct RanklistElement {
        /// <summary>
        /// The three My labels for different lists are separate UILabel fields rather than an
        /// array, so each one is written by name. Go_Panel_Ranklist and Toggle_Ranklist are
        /// independent arrays with no enforced matching length.
        /// </summary>
        public GameObject Go_RanklistPanel;    //排行榜界面
        public GameObject Btn_CloseRanklist;    //关闭排行榜界面
        public GameObject[] Go_Panel_Ranklist;    //排行榜界面项
        public UIToggle[] Toggle_Ranklist;        //排行榜标签
        public UILabel Label_MyRanklistInfo_CFPH;    //我的排行榜信息--财富排行
        public UILabel Label_MyRanklistInfo_JRXYX;    //我的排行榜信息--连赢
        public UILabel Label_MyRanklistInfo_JRXYX_Tips; //我的排行榜信息--连赢Tips
        public UILabel Label_MyRanklistInfo_ZRXYX;    //我的排行榜信息--周榜
        public UILabel[] Label_RanklistPanel;    //排行榜信息项
        public GameObject[] Go_RanklistInfo;    //排行榜--榜单信息
        public GameObject Btn_Pay;        //充值按钮
        public GameObject Btn_Receive;        //领取按钮
        public GameObject Btn_Like;        //赞
        public GameObject Btn_UnLike;        //踩
        public UIToggle Toggle_AwardFixed;
        public UIToggle Toggle_JackPot;
    }
    //注册界面元素
    public struct RegisterElement {
        /// <summary>
        /// Has the same four inputs and three buttons as AnonymousElement plus four privacy-policy
        /// fields. Whether the box is ticked is read from Toggle_PrivacyPolicy.value as a bool.
        /// </summary>
        public GameObject Go_RegisterPanel;      //注册界面
        public GameObject Btn_RegisterComplete;  //注册界面完成注册
        public GameObject Btn_CloseRegister;     //关闭注册界面
        public GameObject Btn_Reset;             //重置按键
        public UIInput Input_Account;            //账户输入
        public UIInput Input_Nickname;           //昵称输入
        public UIInput Input_LoginPassword;      //注册密码输入
        public UIInput Input_ConfirmPassword;    //确认密码输入

        public UIToggle Toggle_PrivacyPolicy;    //注册界面协议勾选标签
        public GameObject Btn_PrivacyPolicy;     //注册界面隐私政策
        public GameObject Go_PrivacyPolicyPanel;     //注册界面协议界面
        public GameObject Btn_ClosePrivacyPolicy;    //注册界面关闭隐私政策
    }
    //秘籍界面
    public struct SearchElement {
        public GameObject Go_SearchPanel;
        public GameObject Btn_BeginSearch;
        public UILabel Label_TodayScore;
        public UILabel Label_TotalScore;
        public UILabel Label_Slot;//玉石数量
        /// <summary>
        /// This one declaration creates five separate UILabel fields, each null until assigned.
        /// </summary>
        public UILabel Label_winSlot0, Label_winSlot1, Label_winSlot2, Label_winSlot3, Label_winSlot4;//测试用的限定文字
        public GameObject Go_Sprite_win;
    }
    //设置界面元素
    public struct SettingElement {
        /// <summary>
        /// Toggle_Music and Toggle_Sound each expose a bool value, and Btn_LogOut sits beside the
        /// close button under the same root.
        /// </summary>
        public GameObject Go_SettingPanel;      //设置界面
        public UIToggle Toggle_Music;           //音乐标签
        public UIToggle Toggle_Sound;           //音效标签
        public GameObject Btn_CloseSetting;     //关闭设置界面
        public GameObject Btn_LogOut;           //注销账户界面
    }
    //擂台界面元素
    public struct StoneElement {
        /// <summary>
        /// This struct's fields fall into sets marked by the numeric suffixes 2, 4, 5 and 6. The 5
        /// and 6 sets have the same shape: a back button, name, count, time and two user labels, a
        /// result label, a fee label, two gesture sprites and four result objects.
        /// </summary>
        public GameObject Go_LoudSpeakerPanel;  //购买大喇叭界面
        public GameObject Go_StonePanel;        //擂台界面
        public GameObject Btn_CloseStone;       //关闭擂台界面
        public UIToggle Toggle_Arena;           //拳场标签
        public UIToggle Toggle_Challenge;       //挑战
        public UIToggle Toggle_MyArena;         //我的拳台
        public GameObject Go_Panel_Arena;       //拳场界面
        public GameObject Go_Panel_Challenge;   //挑战界面
        /// <summary>
        /// Go_Arena_ChallengePanel and Btn_Count are arrays left null until assigned, and the
        /// struct keeps no length for either.
        /// </summary>
        public GameObject[] Go_Arena_ChallengePanel;   //挑战界面

        //购买道具
        public UILabel Label_LoudSpeaker;       //大喇叭标签
        public GameObject Go_Sprite_LoudSpeakerBg; //大喇叭背景
        public GameObject Btn_AddCount;         //增加押注按钮
        public GameObject Btn_MinusCount;       //减少押注按钮
        public GameObject Btn_MaxCount;         //Max押注按钮
        public GameObject Btn_MinCount;         //Min压分
        public GameObject Btn_ArenaSure;        //确认创建拳台按钮
        public GameObject[] Btn_Count;
        public GameObject Btn_CancelArena;      //取消创建拳台按钮

        public UIInput Input_ArenaName;         //拳台名称
        public UIInput Input_Arena_ArenaPassword;       //拳台密码
        public UIInput Input_Arena_ConfirmPassword;     //确认拳台密码
        public UIInput Input_Count;             //押注输入
        public UISlider Slider_Count;           //押注滑动
        /// <summary>
        /// These three fields are GameObjects while Toggle_Challenge_Paper,
        /// Toggle_Challenge_Scissor and Toggle_Challenge_Stone further down are UIToggle
        /// components. Reading checked state from this set therefore needs
        /// GetComponent&lt;UIToggle&gt;() first.
        /// </summary>
        public GameObject Toggle_Arena_Paper;         //布
        public GameObject Toggle_Arena_Scissor;         //剪刀
        public GameObject Toggle_Arena_Stone;         //石头

        public GameObject Btn_MyArena;          //我的拳台
        public GameObject Btn_EndPage;          //末页
        public GameObject Btn_FirstPage;        //首页
        public GameObject Btn_RefreshList;
        public GameObject Btn_PageDown;
        public GameObject Btn_PageUp;

        public UILabel Label_CurrentPage;
        public UILabel Label_Pages;
        public GameObject Btn_ViewResults;
        public GameObject Btn_Challenge;
        public UILabel Label_ArenaName2;           //拳台名称
        public UILabel Label_ArenaUser2;            //拳台创建者
        public UILabel Label_ArenaCount2;           //拳台压注
        /// <summary>
        /// This is a sprite rather than a label, so a yes or no state is shown by changing the
        /// sprite or its visibility, not by setting text.
        /// </summary>
        public UISprite Sprite_IsHavePassword;      //拳台密码情况
        public UILabel Label_ArenaTime2;            //拳台生存时间


        /// <summary>
        /// Go_ArenaInfoItem and Go_MyArenaInfoItem are kept as separate objects, so a list filled
        /// from one does not affect the other.
        /// </summary>
        public GameObject Go_ArenaInfoItem;      //拳场信息界面
        public UIInput Input_Challenge_ArenaPassword;   //挑战界面拳场密码
        public GameObject Btn_Sure_ArenaPassword; //确认密码
        public GameObject Btn_Cancel_ArenaPassword; //取消密码

        public GameObject Btn_CancelChallenge; //取消挑战
        public GameObject Btn_ChallengeSure; //确认挑战
        public UILabel Label_ArenaName4;           //拳台名称
        public UILabel Label_ArenaUser4;           //拳台创建者
        public UILabel Label_ArenaCount4;           //拳台压注
        public UILabel Label_ArenaTime4;            //拳台剩余时间

        public UIToggle Toggle_Challenge_Paper;         //布
        public UIToggle Toggle_Challenge_Scissor;         //剪刀
        public UIToggle Toggle_Challenge_Stone;         //石头

        public GameObject Btn_Back5;
        public UILabel Label_ArenaName5;           //拳台名称
        public UILabel Label_ArenaCount5;           //拳台压注
        public UILabel Label_ArenaTime5;            // 结束时间
        public UILabel Label_ArenaUser5;            //拳台用户
        public UILabel Label_ChallengeUser5;            //动拳用户
        public UILabel Label_ChallengeResult5;          //动拳用户的结果
        public UILabel Label_Fee5;
        public UISprite Sprite_ArenaGesture5;
        public UISprite Sprite_ChallengeGesture5;
        /// <summary>
        /// The four result objects are independent GameObjects, so showing one outcome means
        /// setting the other three inactive as well; the same applies to the set ending in 6.
        /// </summary>
        public GameObject Go_ChallengeResult5_Lost;
        public GameObject Go_ChallengeResult5_Win;
        public GameObject Go_ChallengeResult5_Draw;
        public GameObject Go_ChallengeResult5_Timeout;


        public GameObject Btn_Back6;
        public UILabel Label_ArenaName6;           //拳台名称
        public UILabel Label_ArenaCount6;           //拳台压注
        public UILabel Label_ArenaTime6;
        public UILabel Label_ArenaUser6;
        public UILabel Label_ChallengeUser6;
        public UILabel Label_ChallengeResult6;
        public UILabel Label_Fee6;
        public UISprite Sprite_ArenaGesture6;
        public UISprite Sprite_ChallengeGesture6;
        public GameObject Go_ChallengeResult6_Lost;
        public GameObject Go_ChallengeResult6_Win;
        public GameObject Go_ChallengeResult6_Draw;
        public GameObject Go_ChallengeResult6_Timeout;



        public GameObject Go_MyArenaInfoItem;      //拳场信息界面
    }
    //签到奖励界面元素
    public struct TaskElement {
        /// <summary>
        /// This struct spans several panels with their own roots: sign-in, task, VIP and activity
        /// or bulletin. The sign-in arrays Sprite_Prize, Sprite_SignIn_Bg, Label_PrizeAccount and
        /// Go_Tick have no enforced common length.
        /// </summary>
        public GameObject Go_SignInPanel;       //签到界面
        public GameObject Btn_CloseSignIn;      //关闭签到界面
        public GameObject Btn_ReceiveHall;      //大厅领取奖励
        public UILabel Label_SignInInfo;        //签到说明
        public UISprite[] Sprite_Prize;         //领取奖励后的奖品图片
        public UISprite[] Sprite_SignIn_Bg;     //签到背景图
        public UILabel[] Label_PrizeAccount;    //领取的奖品
        public GameObject[] Go_Tick;       //领取完后的勾
        public GameObject Go_TaskPanel;         //任务界面
        public GameObject Btn_CloseTask;        //关闭任务界面
        public GameObject Btn_ReceiveGame;      //游戏里领取奖励
        public UILabel Label_ReceiveScore;      //即将获取的娱乐币
        public UILabel Label_ReceiveConditions; //领取条件
        public UILabel Label_ReceiveTimes;      //剩余领取次数
        //VIP
        public GameObject Go_VIPPanel;          //VIP界面
        public GameObject Btn_CloseVIP;         //关闭VIP界面
        public GameObject Btn_BecomeVIP;        //成为VIP
        public GameObject Btn_NotToBeVIP;       //不成为VIP
        public GameObject Btn_RenewVIP;         //续费VIP
        public UILabel Label_VIPTimes;          //VIP剩余时长
        /// <summary>
        /// The four VIP buttons each pair with a price label of the same suffix, held as separate
        /// fields rather than arrays, so each pair is written by name.
        /// </summary>
        public GameObject Btn_VIPWeek;          //周卡VIP
        public GameObject Btn_VIPMonth;         //月卡VIP
        public GameObject Btn_VIPQuarter;       //季卡VIP
        public GameObject Btn_VIPYear;          //年卡VIP
        public UILabel Label_VIPWeek;           //周卡VIP价格
        public UILabel Label_VIPMonth;          //月卡VIP价格
        public UILabel Label_VIPQuarter;        //季卡VIP价格
        public UILabel Label_VIPYear;           //年卡VIP价格
        public UIToggle Toggle_VIPInfo;         //VIP购买
        public UIToggle Toggle_VIPPrivilege;    //VIP权限
        public UILabel Label_VIPPrivilege;      //VIP权限的时间

        //活动、公告界面
        public GameObject Go_Activity_Bulletin_Panel;              //活动、公告界面
        public GameObject Btn_CloseActivityPanel;           //活动、公告界面关闭按钮
        public GameObject Go_Hongbao;           //是否有红包
        public GameObject Go_ActivityPanel;
        public GameObject Go_Activity_Info;
        public GameObject Go_BulletinPanel;
        public GameObject Go_Bulletin_Info;
        public UILabel Label_Go_BulletinInfo;   //游戏公告信息
    }
    //提示界面元素
    public struct TipsElement {
        /// <summary>
        /// AnonymousPanel reaches this struct through HallPanelController_Phone.TipsUI. It writes
        /// Label_Tips, sets Btn_TipsSure inactive and shows, then hides, Go_TipsPanel. It leaves
        /// Btn_TipsSure inactive afterwards, so a later tip that needs that button must set it
        /// active first.
        /// </summary>
        public GameObject Go_TipsPanel;        //提示界面
        public UILabel Label_Tips;             //提示标签
        public GameObject Btn_TipsSure;        //提示确认
        public GameObject Btn_TipsCancel;      //提示取消
        public GameObject Btn_BecomeVIP;       //成为VIP
        public GameObject Btn_CloseTipsPanel;  //关闭提示界面
    }
    //录像上传
    public struct UpLoadingElement {
        /// <summary>
        /// Input_VedioTitle's value is the typed title string, read alongside the Btn_Up click.
        /// </summary>
        public GameObject Go_UpLoadingPanel;    //录像上传界面
        public GameObject Btn_CloseUpLoading;   //关闭录像上传界面
        public GameObject Btn_Up;               //视频上传按键
        public UIInput Input_VedioTitle;        //视频标题
    }
    //更新界面元素
    public struct UpdateElement {
        /// <summary>
        /// Holds only a root and one button object.
        /// </summary>
        public GameObject Go_UpdatePanel;      //更新界面
        public GameObject Btn_Update;          //更新按键
    }
    //视频界面元素
    public struct VedioPanelElement {
        /// <summary>
        /// Several fields here are Transforms rather than GameObjects, and a Transform has no
        /// SetActive, so showing or hiding them goes through .gameObject. Tg_MyVedio and
        /// Tg_PublicVedio are GameObjects while Tg_PublicVedioInfo and Tg_MyVedioInfo are
        /// Transforms.
        /// </summary>
        public GameObject Go_VedioPanel;            //公共视频界面
        public Transform PublicVedio;               //公共视频标题
        public Transform PublicVedioPanel;          //公共视频界面
        public Transform Tg_PublicVedioInfo;        //公共视频信息

        public Transform MyVedio;                   //我的视频标题
        public Transform MyVedioPanel;              //我的视频界面
        public Transform Tg_MyVedioInfo;            //我的视频信息

        public Transform Btn_LoadMorePublicVedio;
        /// <summary>
        /// Input_Comment holds typed comment text and Lb_CommentLabel is a separate label, so
        /// submitted text appears there only if code copies it.
        /// </summary>
        public UIInput Input_Comment;
        public Transform CommentPanel;
        public UILabel Lb_CommentLabel;
        public GameObject Tg_MyVedio;
        public GameObject Tg_PublicVedio;
        public GameObject Btn_CloseVedio;
        public GameObject Btn_Send;
        public GameObject Btn_LoadMoreComment;
        public UILabel Label_ShareVedioByPeople;
        public UILabel Label_VedioCommentTips;
    }
}
