/*
 * Handles one row of the my-video list, with play, upload and delete buttons wired in Awake. The
 * row's key is kept both in an '&'-joined key list saved per account under the account name plus
 * MyVedioKey and in the controller's VedioKeyList; delete removes it from both and destroys the
 * row. Play and upload hand the row's video data to GlobalClass.GameClass fields and panels.
 */
using UnityEngine;

/// <summary>
///设置我的视频的信息
/// </summary>
public class MyVedioInfo : MonoBehaviour
{
    public int int_index; //数据索引

    public string str_VedioDate; //分享的视频数据
    public string str_DataKey;   //数据存储的key

    public GameObject Btn_PlayVedio;
    public GameObject Btn_Delete;
    public GameObject Btn_UpLoading;

    public GamePanelController_Phone gamePanelController;

    void Awake()
    {
        Btn_PlayVedio = transform.Find("Btn_PlayVedio").gameObject;
        Btn_Delete = transform.Find("Btn_Delete").gameObject;
        Btn_UpLoading = transform.Find("Btn_UpLoading").gameObject;

        UIEventListener.Get(Btn_PlayVedio).onClick = OnBtn_PlayVedioClick;
        UIEventListener.Get(Btn_UpLoading).onClick = OnBtn_UpLoadingClick;
        UIEventListener.Get(Btn_Delete).onClick = OnBtn_DeleteClick;
        // Finds the controller on the UI Root object, which must exist when the row wakes.
        gamePanelController = GameObject.Find("UI Root").GetComponent<GamePanelController_Phone>();
    }

    /// <summary>
    /// 删除一条数据（前端）
    /// </summary>
    /// <param name="go"></param>
    void OnBtn_DeleteClick(GameObject go)
    {
        // Empty pieces are dropped, so "a&&b&" splits into a and b.
        string[] str_MyvedioArry = SaveDate.GetString(GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey").Split(new char[] { '&' }, System.StringSplitOptions.RemoveEmptyEntries);
        string str_RemainingKeys = string.Empty;
        foreach (string str in str_MyvedioArry)
        {
            // Every copy of the key is dropped and each kept key is followed by '&'; e.g. deleting
            // b from "a&b&c&" gives "a&c&".
            if(str != str_DataKey)
            {
                str_RemainingKeys += str + '&';
            }
        }

        GlobalClass.GameClass.str_Game_VedioKey = str_RemainingKeys;
        gamePanelController.VedioKeyList.Remove(str_DataKey);
        SaveDate.SetString(GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey", GlobalClass.GameClass.str_Game_VedioKey);
        // Destroy takes effect at the end of the frame, so the grid is flagged to reposition
        // rather than repositioned now.
        Destroy(gameObject);
        VedioPanel.vedioPanel.VedioUI.MyVedioPanel.GetComponent<UIGrid>().repositionNow = true;
    }

    //上传视频数据到服务器
    void OnBtn_UpLoadingClick(GameObject go)
    {
        gamePanelController.UpLoadingUI.Go_UpLoadingPanel.SetActive(true);
        // Every '%' in the stored data becomes '&' in the upload text.
        GlobalClass.GameClass.str_Game_UpDataBy102 = str_VedioDate.Replace('%', '&');
    }

    /// <summary>
    /// 播放分享的视频
    /// </summary>
    void OnBtn_PlayVedioClick(GameObject go)
    {
        Debug.Log("播放视频111");
        // While isShowPlay is set, further play clicks do nothing.
        if (!GlobalClass.GameClass.isShowPlay)
        {
            GlobalClass.GameClass.str_MyVedioData = str_VedioDate;
            Debug.Log("播放视频222");
            GlobalClass.GameClass.isShowPlay = true;
            GlobalClass.GameClass.isPlayMyVedio = true;
            // The close button is disabled during playback, and the user's own nickname is shown
            // as the sharer.
            VedioPanel.vedioPanel.VedioUI.Btn_CloseVedio.GetComponent<UIButton>().isEnabled = false;
            VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.gameObject.SetActive(true);
            VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.text = GlobalClass.UserInfo.str_UserNickname;
        }
    }
}
