/*
 * Runs the video panel of the game scene. Opening it clears the public list, asks the server for
 * the first page of shared videos (182, Index 0), rebuilds the list of my videos from local
 * storage and shows the public tab. Server answers come back through OnExtensionResponse, split on
 * '%'. 182 appends public rows, 183 hands a replay's data to GlobalClass.GameClass, and 184, 185
 * and 187 show a numbered tip through the game panel controller. Each row is a clone of a hidden
 * template, held in one of two lists and destroyed by ClearVedioList before that list is rebuilt.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 视频界面 (Game_Phone): 公共视频 / 我的视频
/// 182 公共视频列表: 发送 {"Index":已加载条数}, 返回 182%0%视频ID,分享者,标题;... (没有更多时无数据或 null)
/// 183 反查视频code: 返回 183%0%0%视频数据(以&代替%) , 失败 183%0%1
/// 184 上传视频: 返回 184%0%0..4 (成功, 失败, 已存在, 过于频繁, 标题已存在)
/// 185/187 视频评论: 返回 185%0%服务器消息 (提示 "67")
/// </summary>
public class VedioPanel : MonoBehaviour
{
    public static VedioPanel vedioPanel;        //用于静态访问脚本变量

    /// <summary>
    /// Its fields are all filled in Awake, so the other methods need Awake to have run first.
    /// </summary>
    public UIElement_Phone.VedioPanelElement VedioUI;

    /// <summary>
    /// Its count is also the Index sent by "load more", and a count above zero marks a reply as a
    /// later page rather than the first.
    /// </summary>
    private List<GameObject> PublicVedioList = new List<GameObject>();   //公共视频列表
    private List<GameObject> MyVedioList = new List<GameObject>();       //我的视频列表

    void Awake()
    {
        vedioPanel = this;
        // The panel is found by GameObject.Find, so it must be active at load; its children come
        // from transform.Find, which also finds inactive children, and the panel is hidden at the
        // end of Awake.
        VedioUI.Go_VedioPanel = GameObject.Find("VedioPanel");
        VedioUI.Tg_PublicVedio = VedioUI.Go_VedioPanel.transform.Find("Tg_PublicVedio").gameObject;
        VedioUI.Tg_MyVedio = VedioUI.Go_VedioPanel.transform.Find("Tg_MyVedio").gameObject;
        VedioUI.PublicVedioPanel = VedioUI.Go_VedioPanel.transform.Find("PublicVedioPanel");
        VedioUI.MyVedioPanel = VedioUI.Go_VedioPanel.transform.Find("MyVedioPanel");
        VedioUI.Tg_PublicVedioInfo = VedioUI.Go_VedioPanel.transform.Find("Tg_PublicVedioInfo");
        VedioUI.Tg_MyVedioInfo = VedioUI.Go_VedioPanel.transform.Find("Tg_MyVedioInfo");
        VedioUI.Btn_LoadMorePublicVedio = VedioUI.Go_VedioPanel.transform.Find("Btn_LoadMorePublicVedio");
        VedioUI.Btn_CloseVedio = VedioUI.Go_VedioPanel.transform.Find("Btn_CloseVedio").gameObject;
        VedioUI.Label_ShareVedioByPeople = VedioUI.Go_VedioPanel.transform.Find("Label_ShareVedioByPeople").GetComponent<UILabel>();

        UIEventListener.Get(VedioUI.Tg_PublicVedio).onClick = OnTg_PublicVedioClick;
        UIEventListener.Get(VedioUI.Tg_MyVedio).onClick = OnTg_MyVedioClick;
        UIEventListener.Get(VedioUI.Btn_LoadMorePublicVedio.gameObject).onClick = OnBtn_LoadMorePublicVedioClick;
        UIEventListener.Get(VedioUI.Btn_CloseVedio).onClick = OnBtn_CloseVedioClick;

        // The two row templates stay hidden; CreateVedioInfo activates each clone.
        VedioUI.Tg_PublicVedioInfo.gameObject.SetActive(false);
        VedioUI.Tg_MyVedioInfo.gameObject.SetActive(false);
        VedioUI.Label_ShareVedioByPeople.gameObject.SetActive(false);
        VedioUI.Go_VedioPanel.SetActive(false);
    }

    /// <summary>
    /// 打开视频界面: 请求公共视频, 读取我的视频, 显示公共视频
    /// </summary>
    public void InitOpenVedioPanel()
    {
        VedioUI.Btn_CloseVedio.GetComponent<UIButton>().isEnabled = true;
        // Emptying the list first makes the count start at 0 again, so the next "load more" asks
        // for the rows after the first page.
        ClearVedioList(PublicVedioList);
        JsonEvent.getInstance().SendJsonMsg("Index", "0", "182");
        CreateMyVedioInfo();
        OnTg_PublicVedioClick(VedioUI.Tg_PublicVedio);
    }

    #region 按钮
    void OnTg_PublicVedioClick(GameObject go)
    {
        VedioUI.PublicVedioPanel.gameObject.SetActive(true);
        VedioUI.Btn_LoadMorePublicVedio.gameObject.SetActive(true);
        VedioUI.MyVedioPanel.gameObject.SetActive(false);
    }

    void OnTg_MyVedioClick(GameObject go)
    {
        VedioUI.PublicVedioPanel.gameObject.SetActive(false);
        VedioUI.Btn_LoadMorePublicVedio.gameObject.SetActive(false);
        VedioUI.MyVedioPanel.gameObject.SetActive(true);
        // The list is rebuilt on each click, so it shows what local storage holds at that moment.
        CreateMyVedioInfo();
    }

    void OnBtn_LoadMorePublicVedioClick(GameObject go)
    {
        // With 10 rows shown this sends Index "10", so the server answers with the rows after
        // those.
        JsonEvent.getInstance().SendJsonMsg("Index", PublicVedioList.Count.ToString(), "182");
    }

    void OnBtn_CloseVedioClick(GameObject go)
    {
        CloseVedioPanel();
    }
    #endregion

    /// <summary>
    /// 关闭视频界面, 恢复游戏数据
    /// </summary>
    public void CloseVedioPanel()
    {
        VedioUI.Label_ShareVedioByPeople.gameObject.SetActive(false);
        VedioUI.Go_VedioPanel.SetActive(false);
        GamePanelController_Phone.gamepanelcontroller.CloseVedioPanel();
    }

    /// <summary>
    /// 我的视频: 本账号保存的视频key列表 (key&key&...), 每条数据为 102数据@时间
    /// </summary>
    void CreateMyVedioInfo()
    {
        ClearVedioList(MyVedioList);
        // SaveDate returns "" for a missing key, and RemoveEmptyEntries turns that into no rows;
        // "a&&b&" gives the keys a and b.
        string[] str_MyvedioArry = SaveDate.GetString(GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey").Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < str_MyvedioArry.Length; i++)
        {
            // Each value is the data, then '@' and a tick count; a key with no stored value gives
            // an empty first part and is skipped.
            string[] _str_data = SaveDate.GetString(str_MyvedioArry[i]).Split('@');
            if (_str_data[0] == string.Empty)
            {
                continue;
            }
            // The name and int_index use the position in the key list, so skipped keys leave gaps
            // and int_index is not a position in MyVedioList.
            GameObject go = CreateVedioInfo(VedioUI.Tg_MyVedioInfo, VedioUI.MyVedioPanel, "MyVedioInfo" + i);
            MyVedioInfo info = go.GetComponent<MyVedioInfo>();
            info.int_index = i;
            info.str_DataKey = str_MyvedioArry[i];
            info.str_VedioDate = _str_data[0];
            long ticks;
            // The time label is set only when a second part exists and parses as a long; otherwise
            // it keeps the template's text.
            if (_str_data.Length > 1 && long.TryParse(_str_data[1], out ticks))
            {
                go.transform.Find("Label_VedioTime").GetComponent<UILabel>().text = new DateTime(ticks).ToString("yyyy-MM-dd HH:mm:ss");
            }
            MyVedioList.Add(go);
        }
        // Tells the UIGrid to lay out its children again, now that rows were added or removed.
        VedioUI.MyVedioPanel.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// 公共视频: 视频ID,分享者,标题;...
    /// </summary>
    void CreatePublicVedioInfo(string[] strArray)
    {
        // After the split, "182%0%rows" gives three parts. Fewer parts or "null" means there are
        // no rows; tip 66 shows only when rows are already listed, so an empty first page shows no
        // tip.
        if (strArray.Length < 3 || strArray[2] == "null")
        {
            // 加载更多时没有数据
            if (PublicVedioList.Count > 0)
            {
                ShowTip("66");
            }
            return;
        }
        // "7,s1,t1;8,s2,t2" gives two rows, each read as ID, sharer and title at indexes 0 to 2.
        string[] _str_group = strArray[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < _str_group.Length; i++)
        {
            string[] _str_info = _str_group[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // The names go on counting across pages, so the first row of a second page of 10 is
            // PublicVedioInfo10.
            GameObject go = CreateVedioInfo(VedioUI.Tg_PublicVedioInfo, VedioUI.PublicVedioPanel, "PublicVedioInfo" + PublicVedioList.Count);
            PublicVedioInfo info = go.GetComponent<PublicVedioInfo>();
            info.str_VedioID = _str_info[0];
            info.str_VedioSharer = _str_info[1];
            go.transform.Find("Label_VedioSharer").GetComponent<UILabel>().text = _str_info[1];
            go.transform.Find("Label_VedioTitle").GetComponent<UILabel>().text = _str_info[2];
            PublicVedioList.Add(go);
        }
        VedioUI.PublicVedioPanel.GetComponent<UIGrid>().repositionNow = true;
    }

    GameObject CreateVedioInfo(Transform template, Transform parent, string name)
    {
        GameObject go = (GameObject)Instantiate(template.gameObject);
        go.name = name;
        // Setting transform.parent keeps the world scale and can change the local scale, so the
        // next line puts the local scale back to one.
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }

    void ClearVedioList(List<GameObject> list)
    {
        foreach (GameObject go in list)
        {
            // A Unity object that was already destroyed compares equal to null and is skipped;
            // Destroy happens at the end of the frame, but the list is emptied at once.
            if (go != null)
            {
                Destroy(go);
            }
        }
        list.Clear();
    }

    /// <summary>
    /// 用游戏界面的提示 (60-67)
    /// </summary>
    void ShowTip(string str_errorCause)
    {
        GamePanelController_Phone gamepanelcontroller = GamePanelController_Phone.gamepanelcontroller;
        gamepanelcontroller.TipsUI.Go_TipsPanel.SetActive(true);
        gamepanelcontroller.TipsUI.Btn_TipsSure.SetActive(false);
        // The tip code, the reset timer and isshowTip are set before the coroutine starts, which
        // is started by its string name and must exist under that name on the controller.
        gamepanelcontroller.gameClass.str_errorCause = str_errorCause;
        gamepanelcontroller.gameClass.f_publicTime = 0;
        gamepanelcontroller.gameClass.isshowTip = true;
        gamepanelcontroller.StartCoroutine("ShowTip");
    }

    #region OnExtensionResponse服务器传送参数
    public void OnExtensionResponse(AnalyseDataStruct dataObj, string type)
    {
        string recv = ComClass.ByteToString(dataObj.Data);
        if (recv.Contains("%"))
        {
            // RemoveEmptyEntries drops empty fields and moves later ones forward; "183%0%0%data"
            // gives 183, 0, result 0 and the data at index 3.
            string[] strArray = recv.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            switch (dataObj.MainID.ToString())
            {
                case "182":
                    CreatePublicVedioInfo(strArray);
                    break;
                case "183":
                    // Success needs both result "0" and a data part. Otherwise the close button is
                    // enabled again, the sharer label is hidden, isShowPlay is cleared and tip 65
                    // shows.
                    if (strArray.Length > 3 && strArray[2] == "0")
                    {
                        GlobalClass.GameClass.str_PublicVedioDataBy102 = strArray[3];
                        // Nothing here plays the replay; this flag and the stored data are left
                        // for other code.
                        GlobalClass.GameClass.isPlayPublicVedio = true;
                    }
                    else
                    {
                        GlobalClass.GameClass.isShowPlay = false;
                        VedioUI.Btn_CloseVedio.GetComponent<UIButton>().isEnabled = true;
                        VedioUI.Label_ShareVedioByPeople.gameObject.SetActive(false);
                        ShowTip("65");
                    }
                    break;
                case "184":
                    // A missing result counts as empty and falls to the default, tip 61, the same
                    // as result 1.
                    switch (strArray.Length > 2 ? strArray[2] : string.Empty)
                    {
                        case "0": ShowTip("60"); break;
                        case "2": ShowTip("62"); break;
                        case "3": ShowTip("63"); break;
                        case "4": ShowTip("64"); break;
                        default: ShowTip("61"); break;
                    }
                    break;
                case "185":
                case "187":
                    // The server message is stored before tip 67 is shown; a reply with no message
                    // part shows nothing.
                    if (strArray.Length > 2)
                    {
                        GlobalClass.GameClass.str_VedioReturn = strArray[2];
                        ShowTip("67");
                    }
                    break;
            }
        }
    }
    #endregion
}
