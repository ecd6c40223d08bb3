/*
 * Part of a Unity MonoBehaviour partial class that drives the phone game panel. Awake stores the
 * instance in the static gamepanelcontroller field and then runs GameUI_InitScene and
 * Game_AddButtonEnvent. Start, which Unity calls after Awake, loads the account's saved video
 * keys, caps the frame rate, initialises game state and props, and starts the MyUpdate coroutine.
 * For a newbie account, Start overwrites the displayed values, hides the menu buttons and starts
 * the NewBie coroutine, which moves the guide on to its next step three seconds later.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;
public partial class GamePanelController_Phone : MonoBehaviour
{
    #region UIElement_Phone 基类
    public UIElement_Phone.ExitElement ExitUI;
    public UIElement_Phone.GameElement GameUI;
    public UIElement_Phone.HelpElement HelpUI;
    public UIElement_Phone.SettingElement SettingUI;
    public UIElement_Phone.TipsElement TipsUI;
    public UIElement_Phone.ClearingElement ClearingUI;
    public UIElement_Phone.TaskElement TaskUI;
    public UIElement_Phone.ExitSurePanelElement ExitSureUI;
    public UIElement_Phone.RanklistElement RanklistUI;
    public UIElement_Phone.UpLoadingElement UpLoadingUI;
    #endregion

    /// <summary>
    /// Unlike the lists below, this one is not created at declaration, so it stays null until
    /// something assigns it.
    /// </summary>
    private List<GameObject> groupBallanceList;

    private int int_Page;
    private int int_Ranking;

    #region Unity函数
    // Unity函数
    private void Awake()
    {
        // The static reference is set before the init calls, so anything that reads
        // gamepanelcontroller during them already sees this instance. A second instance would
        // replace it.
        gamepanelcontroller = this;

        GameUI_InitScene();
        Game_AddButtonEnvent();
    }
    #endregion

    #region 自定义变量
    private List<GameObject> PanelList = new List<GameObject>();
    private List<GameObject> pieceList = new List<GameObject>();
    private List<GameObject> aniList = new List<GameObject>();
    private List<UIPlaySound> SoundVolumeList = new List<UIPlaySound>();
    private List<GameObject> LoudSpeakerList_Game = new List<GameObject>();//大喇叭list
    private List<string> LoudSpeakerList_StrGame = new List<string>();
    private List<GameObject> Go_RanklistInfoList_CFPH = new List<GameObject>();//排行榜group item Prefab管理
    private List<GameObject> Go_RanklistInfoList_JRXYX = new List<GameObject>();//排行榜group item Prefab管理
    private List<GameObject> Go_RanklistInfoList_ZRXYX = new List<GameObject>();//排行榜group item Prefab管理
    private List<GameObject> Go_RanklistInfoList_LJJ = new List<GameObject>();//排行榜group item Prefab管理
    private List<GameObject> Go_RanklistInfoList_GDJ = new List<GameObject>();//排行榜group item Prefab管理
    public List<string> VedioKeyList = new List<string>();
    /// <summary>
    /// Because the list is static, it is shared by every instance and keeps its contents when the
    /// object is destroyed.
    /// </summary>
    public static List<GameObject> Btn_MyLikeOrUnLikeList = new List<GameObject>();//关注播主btn List
    private GameObject Go_PropsPanel;//道具弹框panel
    #endregion

    #region 自定义函数
    void Start()
    {

        // The saved value is keyed by the last account name plus "MyVedioKey" and split on '&'
        // with empty entries dropped. For example, "a&&b&" yields the keys "a" and "b", and an
        // empty value yields none.
        string[] str_vedioKey = SaveDate.GetString(GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey").Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < str_vedioKey.Length; i++)
        {
            VedioKeyList.Add(str_vedioKey[i]);
        }
        // The raw unsplit string is stored here, so it keeps its '&' separators and any empty
        // segments that the list above drops.
        GlobalClass.GameClass.str_Game_VedioKey = SaveDate.GetString(GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey");

        Application.targetFrameRate = 40;

        PluginsSDK.StartLevel("Game_Phone");

        Game_InitSet();
        Show_Go_Label_Line();

        UpdatePropsAmount();
        isshowPropsBtn();
        // The coroutine is started by its name string, so only StopCoroutine("MyUpdate") with the
        // same string can stop it.
        StartCoroutine("MyUpdate");

        GameUI.Go_Hand_NewBie.SetActive(false);
        GameUI.Go_Tips_NewBie.SetActive(false);
        GameUI.Bg_GameLevel.gameObject.SetActive(true);

        // This branch runs after Game_InitSet and overwrites its line, score and slider values
        // with fixed starter values. It also hides every menu button, leaving only the guide and
        // its skip button.
        if (GlobalClass.UserInfo.isNewbie)
        {
            JsonEvent.SendJsonMsg("188");

            GameUI.Label_Line.text = "1";
            GameUI.Label_TotalScore.text = "100";
            GameUI.Slider_Count.value = 0.05f;
            GameUI.Label_TodayScore.text = "0";
            GameUI.Bg_NewBie.SetActive(true);
            GameBtnCancelDisPlay();

            GameUI.Go_NewBie.SetActive(true);
            GameUI.Go_Sp_NewBie1.SetActive(true);
            GameUI.Go_Sp_NewBie2.SetActive(true);
            GameUI.Btn_NewBieSkip.SetActive(true);
            GameUI.Btn_Setting.SetActive(false);
            GameUI.Btn_HelpGame.SetActive(false);
            GameUI.Btn_PropsGame.SetActive(false);
            GameUI.Btn_Ranklist.SetActive(false);
            GameUI.Btn_TaskGame.SetActive(false);
            GameUI.Btn_VedioGame.SetActive(false);
            GameUI.Btn_ExitGame.SetActive(false);

            GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12f, 135f, 0);
            GameUI.Label_NewBie.text = "[00FF00]            欢迎闯入新手引导！[-]";
            GameUI.Btn_NewBieBinding.SetActive(false);
            GameUI.Btn_NoBinding.SetActive(false);
            GameUI.Go_Arrow_NewBie.SetActive(false);
            GameUI.Go_Add_NewBie.SetActive(false);
            GameUI.Go_Minus_NewBie.SetActive(false);
            GameUI.Go_Drill_NewBie.SetActive(false);
            GameUI.Go_Bricks_NewBie.SetActive(false);
            GameUI.Go_Jewel_NewBie.SetActive(false);
            GameUI.Bg_GameLevel.gameObject.SetActive(false);
            // This is called again because Label_Line and the level background changed after the
            // first call.
            Show_Go_Label_Line();

            StartCoroutine("NewBie");

        }
    }

    /// <summary>
    /// After a three-second wait, this moves the guide bubble, shows the add and minus hints and
    /// enables both line buttons, so the player can follow the instruction to reach five lines.
    /// </summary>
    private IEnumerator NewBie()
    {
        yield return new WaitForSeconds(3f);

        GameUI.Bg_NewBie.transform.localPosition = new Vector3(260f, 100, 0);
        GameUI.Go_Add_NewBie.SetActive(true);
        GameUI.Go_Minus_NewBie.SetActive(true);
        GameUI.Label_NewBie.text = "[00FF00]      点击        或       选择线数到5[-]";
        GameUI.Btn_Addline.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_Minusline.GetComponent<UIButton>().isEnabled = true;
        GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(336f, 25, 0);
        GameUI.Go_Arrow_NewBie.SetActive(true);
    }
    #endregion

    #region 变量
    /// <summary>
    /// This is assigned in Awake, and the most recently awakened instance wins.
    /// </summary>
    public static GamePanelController_Phone gamepanelcontroller;
    public GlobalClass.GameClass gameClass;//游戏类
    private UISlider _slider;
    private int int_NewBitID = 1;
    static Dictionary<string, int> cx;
    static Dictionary<string, int> cy;
    static Dictionary<string, int> cz;
    private string str_NewBit_102;
    #endregion
}
