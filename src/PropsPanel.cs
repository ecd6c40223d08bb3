/*
 * Drives a shop panel with four tab pages and fills three of them from server data. Awake binds
 * the fixed widgets into the static PropsUI and hides the panel and every page. Each tab handler
 * shows one page in Go_Props and hides the other three. CreatePropsInfo parses comma-separated
 * entries into parallel arrays in GlobalClass, clones template rows for items, point packs and VIP
 * levels into each page's Grid, and records every clone in BuyButtonList. CreatePropsInfo must run
 * after Awake, since it reads the templates and pages that Awake stores.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PropsPanel : MonoBehaviour
{
    public static UIElement_Phone.PropsElement PropsUI = new UIElement_Phone.PropsElement();

    /// <summary>
    /// Every clone made by CreatePropsInfo, across all three filled pages.
    /// </summary>
    public static List<GameObject> BuyButtonList = new List<GameObject>();
    /// <summary>
    /// Buy buttons of item rows only, in creation order.
    /// </summary>
    public static List<GameObject> List_BtnBuyProps = new List<GameObject>();
    /// <summary>
    /// Tip labels of item rows, in the same order as List_BtnBuyProps.
    /// </summary>
    public static List<GameObject> List_Label_Tips = new List<GameObject>();

    void Awake()
    {
        PropsUI.Go_PropsPanel = this.gameObject;
        PropsUI.Go_PropsPanel.SetActive(false);

        // Page indices are fixed: 0 point packs, 1 VIP, 2 items, 3 the player's own items; the tab
        // handlers and CreatePropsInfo rely on this mapping.
        PropsUI.Go_Props = new GameObject[4];
        for (int i = 0; i < PropsUI.Go_Props.Length; i++)
        {
            PropsUI.Go_Props[i] = PropsUI.Go_PropsPanel.transform.Find("Props" + i).gameObject;
            PropsUI.Go_Props[i].SetActive(false);
        }

        PropsUI.Label_Props_NickName = PropsUI.Go_PropsPanel.transform.Find("Label_Props_NickName").GetComponent<UILabel>();

        PropsUI.Label_Props_TotalScore = PropsUI.Go_PropsPanel.transform.Find("Label_Props_TotalScore").GetComponent<UILabel>();

        PropsUI.Toggle_MyProps = PropsUI.Go_PropsPanel.transform.Find("Toggle_MyProps").GetComponent<UIToggle>();
        PropsUI.Toggle_GameProps = PropsUI.Go_PropsPanel.transform.Find("Toggle_GameProps").GetComponent<UIToggle>();
        PropsUI.Toggle_GameScore = PropsUI.Go_PropsPanel.transform.Find("Toggle_GameScore").GetComponent<UIToggle>();
        PropsUI.Toggle_GameVIP = PropsUI.Go_PropsPanel.transform.Find("Toggle_GameVIP").GetComponent<UIToggle>();

        PropsUI.Go_BuyPropsInfo = PropsUI.Go_PropsPanel.transform.Find("BuyPropsInfo").gameObject;
        PropsUI.Btn_MinusPropsAccount = PropsUI.Go_BuyPropsInfo.transform.Find("Btn_MinusPropsAccount").gameObject;
        PropsUI.Btn_AddPropsAccount = PropsUI.Go_BuyPropsInfo.transform.Find("Btn_AddPropsAccount").gameObject;
        PropsUI.Btn_BuyProps_Score = PropsUI.Go_BuyPropsInfo.transform.Find("Btn_BuyProps_Score").gameObject;

        PropsUI.Go_BuyScoreInfo = PropsUI.Go_PropsPanel.transform.Find("BuyScoreInfo").gameObject;

        PropsUI.Go_BuyVIPInfo = PropsUI.Go_PropsPanel.transform.Find("BuyVIPInfo").gameObject;

        PropsUI.Btn_CloseProps = PropsUI.Go_PropsPanel.transform.Find("Btn_CloseProps").gameObject;

        // These amount labels sit on page 3, so the path goes through Props3.
        PropsUI.Label_LoudSpeakerAmount = PropsUI.Go_PropsPanel.transform.Find("Props3/Label_LoudSpeakerAmount").GetComponent<UILabel>();
        PropsUI.Label_LuckyAmount = PropsUI.Go_PropsPanel.transform.Find("Props3/Label_LuckyAmount").GetComponent<UILabel>();

        // Each click sound goes into GlobalPanel.SoundVolumeList; cloned rows add theirs later in
        // CreatePropsInfo.
        GlobalPanel.SoundVolumeList.Add(PropsUI.Btn_CloseProps.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(PropsUI.Toggle_MyProps.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(PropsUI.Toggle_GameProps.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(PropsUI.Toggle_GameScore.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(PropsUI.Toggle_GameVIP.GetComponent<UIPlaySound>());

        UIEventListener.Get(PropsUI.Btn_CloseProps).onClick = OnBtn_ClosePropsClick;
        UIEventListener.Get(PropsUI.Toggle_MyProps.gameObject).onClick = OnToggle_MyPropsClick;
        UIEventListener.Get(PropsUI.Toggle_GameProps.gameObject).onClick = OnToggle_GamePropsClick;
        UIEventListener.Get(PropsUI.Toggle_GameScore.gameObject).onClick = OnToggle_GameScoreClick;
        UIEventListener.Get(PropsUI.Toggle_GameVIP.gameObject).onClick = OnToggle_GameVIPClick;
    }

    /// <summary>
    /// 游戏点数事件
    /// </summary>
    /// <param name="go"></param>
    public static void OnToggle_GameScoreClick(GameObject go)
    {
        PropsUI.Go_Props[0].SetActive(true);
        PropsUI.Go_Props[1].SetActive(false);
        PropsUI.Go_Props[2].SetActive(false);
        PropsUI.Go_Props[3].SetActive(false);
    }

    /// <summary>
    /// 游戏VIP事件
    /// </summary>
    /// <param name="_go"></param>
    public static void OnToggle_GameVIPClick(GameObject _go)
    {
        PropsUI.Go_Props[1].SetActive(true);
        PropsUI.Go_Props[0].SetActive(false);
        PropsUI.Go_Props[2].SetActive(false);
        PropsUI.Go_Props[3].SetActive(false);
    }

    /// <summary>
    /// 游戏道具事件
    /// </summary>
    /// <param name="go"></param>
    public static void OnToggle_GamePropsClick(GameObject go)
    {
        PropsUI.Go_Props[2].SetActive(true);
        PropsUI.Go_Props[0].SetActive(false);
        PropsUI.Go_Props[1].SetActive(false);
        PropsUI.Go_Props[3].SetActive(false);
    }

    /// <summary>
    /// 我的道具事件
    /// </summary>
    /// <param name="go"></param>
    public static void OnToggle_MyPropsClick(GameObject go)
    {
        PropsUI.Go_Props[3].SetActive(true);
        PropsUI.Go_Props[0].SetActive(false);
        PropsUI.Go_Props[1].SetActive(false);
        PropsUI.Go_Props[2].SetActive(false);
    }

    /// <summary>
    /// 关闭游戏道具界面
    /// </summary>
    /// <param name="go"></param>
    public static void OnBtn_ClosePropsClick(GameObject go)
    {
        PropsUI.Go_PropsPanel.SetActive(false);
        // Only in the Game_Phone scene does closing also call isTrusteeship on the game
        // controller; elsewhere it just hides the panel.
        if (Application.loadedLevelName == "Game_Phone")
        {
            GamePanelController_Phone.gamepanelcontroller.isTrusteeship();
        }
    }

    /// <summary>
    /// 购买点数
    /// </summary>
    /// <param name="go"></param>
    public static void OnBtn_PayClick(GameObject go)
    {
        // Setting the toggle from code keeps the tab highlight in step with the page shown below,
        // giving the same page state as OnToggle_GameScoreClick.
        PropsUI.Toggle_GameScore.value = true;
        PropsUI.Go_Props[0].SetActive(true);
        PropsUI.Go_Props[1].SetActive(false);
        PropsUI.Go_Props[2].SetActive(false);
        PropsUI.Go_Props[3].SetActive(false);
    }

    /// <summary>
    /// Builds the shop rows from Str_PropsGroup, Str_ScoreGroup and the VIP arrays. The target
    /// arrays in GameClass are written at the same index i as the source group, so they must be at
    /// least as long. Clones are parented under each page's Grid, and the Grids are enabled at the
    /// end to lay out the rows.
    /// </summary>
    public static void CreatePropsInfo()
    {
        //初始化游戏道具信息
        for (int i = 0; i < GlobalClass.GameClass.Str_PropsGroup.Length; i++)
        {
            // Each entry is id,price,type,name,VIP price. RemoveEmptyEntries drops empty fields,
            // so an entry needs five non-empty fields or the indexing below throws. Example:
            // "1,50,0,A,40" gives id "1", price "50" and VIP price "40".
            GlobalClass.GameClass.str_PropsData[i] = GlobalClass.GameClass.Str_PropsGroup[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            GlobalClass.GameClass.str_PropsId[i] = GlobalClass.GameClass.str_PropsData[i][0];
            GlobalClass.GameClass.str_PropsPrices[i] = GlobalClass.GameClass.str_PropsData[i][1];
            GlobalClass.GameClass.str_PropsType[i] = GlobalClass.GameClass.str_PropsData[i][2];
            GlobalClass.GameClass.str_PropsName[i] = GlobalClass.GameClass.str_PropsData[i][3];
            GlobalClass.GameClass.str_PropsVIPPrices[i] = GlobalClass.GameClass.str_PropsData[i][4];
            // Only ids below 100 get a row on the item page, but larger ids are still parsed into
            // the arrays; int.Parse throws if the id is not an integer.
            if (int.Parse(GlobalClass.GameClass.str_PropsId[i]) < 100)
            {
                // The clone starts at the template's local position, but that position is reset to
                // zero after re-parenting, so the Grid does the placement.
                GameObject go = (GameObject)Instantiate(PropsUI.Go_BuyPropsInfo.gameObject, PropsUI.Go_BuyPropsInfo.transform.localPosition, Quaternion.identity);
                BuyButtonList.Add(go);
                go.transform.parent = PropsUI.Go_Props[2].transform.Find("Grid");
                go.transform.localPosition = Vector3.zero;
                go.transform.Find("Label_Prices").GetComponent<UILabel>().text = "价格：" + GlobalClass.GameClass.str_PropsPrices[i] + "点   VIP价格:" + GlobalClass.GameClass.str_PropsVIPPrices[i] + "点";
                go.transform.Find("Label_Name").GetComponent<UILabel>().text = GlobalClass.GameClass.str_PropsName[i];

                //添加购买返回的提示列表
                List_Label_Tips.Add(go.transform.Find("Label_Tips").gameObject);

                // Setting transform.parent keeps the world transform, so local scale is forced
                // back to one.
                go.transform.localScale = Vector3.one;

                GameObject Btn_BuyProps_Score = go.transform.Find("Btn_BuyProps_Score").gameObject;
                Btn_BuyProps_Score.GetComponent<BuyPropsController_Phone>().int_index = i;
                Btn_BuyProps_Score.GetComponent<BuyPropsController_Phone>().double_PropsPrice = Convert.ToDouble(GlobalClass.GameClass.str_PropsPrices[i]);
                List_BtnBuyProps.Add(Btn_BuyProps_Score);

                // Id "1" gets sprite lb; every other id, including "2", gets sq.
                if (GlobalClass.GameClass.str_PropsId[i] == "1")
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "lb";
                else if (GlobalClass.GameClass.str_PropsId[i] == "2")
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "sq";
                else
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "sq";

                GlobalPanel.SoundVolumeList.Add(go.transform.Find("Btn_BuyProps_Score").GetComponent<UIPlaySound>());
                GlobalPanel.SoundVolumeList.Add(go.transform.Find("Btn_MinusPropsAccount").GetComponent<UIPlaySound>());
                GlobalPanel.SoundVolumeList.Add(go.transform.Find("Btn_AddPropsAccount").GetComponent<UIPlaySound>());
            }
        }

        //初始化游戏点数
        string str_ShownScoreType = "1";
        // Score entries are id,price,name,type. The shown type defaults to "1" and switches to the
        // platform ID when any entry's type equals it. Example: platform "2" with types 1,1,2,2
        // shows the last two packs; platform "9" with no match shows the type 1 packs.
        for (int i = 0; i < GlobalClass.GameClass.Str_ScoreGroup.Length; i++)
        {
            GlobalClass.GameClass.str_ScoreData[i] = GlobalClass.GameClass.Str_ScoreGroup[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            GlobalClass.GameClass.str_ScoreId[i] = GlobalClass.GameClass.str_ScoreData[i][0];
            GlobalClass.GameClass.str_ScorePrices[i] = GlobalClass.GameClass.str_ScoreData[i][1];
            GlobalClass.GameClass.str_ScoreName[i] = GlobalClass.GameClass.str_ScoreData[i][2];
            GlobalClass.GameClass.str_ScoreType[i] = GlobalClass.GameClass.str_ScoreData[i][3];

            //平台ID1被遍历到则str_ScoreType = 1，平台ID2被遍历到则str_ScoreType = 2
            if (GlobalClass.GameClass.str_ScoreType[i] == GlobalClass.ServerInfo.str_platformID)
            {
                str_ShownScoreType = GlobalClass.ServerInfo.str_platformID;
            }
        }

        // A second pass is needed because the chosen type is only known once the loop above has
        // seen every entry.
        for (int i = 0; i < GlobalClass.GameClass.Str_ScoreGroup.Length; i++)
        {
            if (GlobalClass.GameClass.str_ScoreType[i] == str_ShownScoreType)
            {
                GameObject go = (GameObject)Instantiate(PropsUI.Go_BuyScoreInfo.gameObject, Vector3.zero, Quaternion.identity);

                BuyButtonList.Add(go);

                go.transform.parent = PropsUI.Go_Props[0].transform.Find("Grid");
                go.transform.localPosition = Vector3.zero;
                go.transform.Find("Label_Name").GetComponent<UILabel>().text = GlobalClass.GameClass.str_ScoreName[i] + "点数";
                go.transform.Find("Label_Prices").GetComponent<UILabel>().text = "价格：" + GlobalClass.GameClass.str_ScorePrices[i] + "元";
                go.transform.localScale = Vector3.one;
                // int_index keeps the original array index i, not the row's position among the
                // shown rows.
                go.transform.Find("Btn_BuyProps_Score").GetComponent<BuyScoreController_Phone>().int_index = i;
                // str_ScoreAmount is given the pack name (the point amount) and str_Money the cash
                // price.
                go.transform.Find("Btn_BuyProps_Score").GetComponent<BuyScoreController_Phone>().str_ScoreAmount = GlobalClass.GameClass.str_ScoreName[i];
                go.transform.Find("Btn_BuyProps_Score").GetComponent<BuyScoreController_Phone>().str_Money = GlobalClass.GameClass.str_ScorePrices[i];
                // Ids 1 to 4 each map to their own coin sprite; any other id uses the fifth.
                if (GlobalClass.GameClass.str_ScoreId[i] == "1")
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "store_jinbi01";
                else if (GlobalClass.GameClass.str_ScoreId[i] == "2")
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "store_jinbi02";
                else if (GlobalClass.GameClass.str_ScoreId[i] == "3")
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "store_jinbi03";
                else if (GlobalClass.GameClass.str_ScoreId[i] == "4")
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "store_jinbi04";
                else
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "store_jinbi05";

                GlobalPanel.SoundVolumeList.Add(go.transform.Find("Btn_BuyProps_Score").GetComponent<UIPlaySound>());
            }
        }

        //初始化VIP信息
        for (int i = 0; i < GlobalClass.TaskClass.str_VIPInfo_Group.Length; i++)
        {
            // VIP levels use the same type filter as point packs, and every VIP array is read at
            // the same index i as str_VIPInfo_Group.
            if (GlobalClass.TaskClass.str_VIPType[i] == str_ShownScoreType)
            {
                GameObject go = (GameObject)Instantiate(PropsUI.Go_BuyVIPInfo.gameObject, PropsUI.Go_BuyVIPInfo.transform.localPosition, Quaternion.identity);
                BuyButtonList.Add(go);
                go.transform.parent = PropsUI.Go_Props[1].transform.Find("Grid");
                go.transform.Find("Label_Name").GetComponent<UILabel>().text = GlobalClass.TaskClass.str_VIPName_Group[i];
                go.transform.Find("Label_Prices").GetComponent<UILabel>().text = "价格：" + GlobalClass.TaskClass.str_VIPPrice[i] + "元";
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;

                // This is rewritten for each shown level, so after the loop it holds "vip" plus
                // the last shown index plus one; if indices 0 and 2 match, it ends as "vip3".
                GlobalClass.TaskClass.str_urlVIPLevel = "vip" + (i + 1);

                go.transform.Find("Btn_BuyVIP").GetComponent<BuyVIPController_Phone>().str_VIPId = GlobalClass.TaskClass.str_VIPID_Group[i];
                go.transform.Find("Btn_BuyVIP").GetComponent<BuyVIPController_Phone>().str_VIPPrice = GlobalClass.TaskClass.str_VIPPrice[i];
                GlobalPanel.SoundVolumeList.Add(go.transform.Find("Btn_BuyVIP").GetComponent<UIPlaySound>());

                // Sprites follow the raw index i, so only indices 0 to 2 change the sprite; higher
                // ones keep the template's sprite.
                if (i == 0)
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "Props_VIP01";
                else if (i == 1)
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "Props_VIP02";
                else if (i == 2)
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "Props_VIP03";
            }
        }

        //打开Grid组件
        PropsUI.Go_Props[0].transform.Find("Grid").GetComponent<UIGrid>().enabled = true;
        // Page 3 is left alone, as no rows are cloned into it.
        PropsUI.Go_Props[1].transform.Find("Grid").GetComponent<UIGrid>().enabled = true;
        PropsUI.Go_Props[2].transform.Find("Grid").GetComponent<UIGrid>().enabled = true;
    }
}
