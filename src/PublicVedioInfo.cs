/*
 * Handles one row of the public video list: its play button requests the video from the server by
 * ID with message 183, unless a video is already showing, and labels the player with the sharer's
 * name.
 */
using UnityEngine;

/// <summary>
///设置公共视频的信息
/// </summary>
public class PublicVedioInfo : MonoBehaviour
{
    public string str_VedioID; //视频ID
    public GameObject Btn_PlayVedio;

    public string str_VedioSharer;//视频分享者的名字

    public GamePanelController_Phone gamePanelController;

    void Awake()
    {
        Btn_PlayVedio = transform.Find("Btn_PlayVedio").gameObject;

        UIEventListener.Get(Btn_PlayVedio).onClick = OnBtn_PlayVedioClick;
    }

    void Start()
    {
        gamePanelController = GameObject.Find("UI Root").GetComponent<GamePanelController_Phone>();
    }

    /// <summary>
    /// 播放分享的视频
    /// </summary>
    void OnBtn_PlayVedioClick(GameObject go)
    {
        Debug.Log("播放视频OnBtn_PlayVedioClick1111111111");
        // This is the same isShowPlay guard that MyVedioInfo uses, so a click here is ignored
        // while the flag is set by either kind of row.
        if (!GlobalClass.GameClass.isShowPlay)
        {
            Debug.Log("播放视频OnBtn_PlayVedioClick222222222");
            GlobalClass.GameClass.isShowPlay = true;
            VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.gameObject.SetActive(true);
            VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.text = str_VedioSharer;
            VedioPanel.vedioPanel.VedioUI.Btn_CloseVedio.GetComponent<UIButton>().isEnabled = false;
            // getInstance clears the shared JSON, so the body holds only VedioID.
            JsonEvent.getInstance().SendJsonMsg("VedioID", str_VedioID, "183");
        }
    }
}
