/*
 * Starts playback of a shared video on click: it disables every list play button, raises the
 * global playing flag, shows the sharer's nickname, then sends the video ID as a JSON message.
 */
using UnityEngine;

public class Btn_PlayVIPVedio : MonoBehaviour {
    public string str_VedioID;
    public string str_VedioNickName;
    public GamePanelController_Phone gamePanelController;
	// Use this for initialization
	void Start () {
        gamePanelController=GameObject.Find("UI Root").GetComponent<GamePanelController_Phone>();
	}
	
    void OnClick()
    {
        // Clicks are ignored while a playback is already flagged.
        if (!GlobalClass.GameClass.isShowPlay)
        {
            foreach (GameObject go in GamePanelController_Phone.Btn_PlayVedioList)
            {
                go.GetComponent<UIButton>().isEnabled = false;
            }
            GlobalClass.GameClass.isShowPlay = true;
            gamePanelController.RanklistUI.Label_ShareVedioByPeople.text = str_VedioNickName;
            JsonEvent.getInstance().SendJsonMsg("VedioID",str_VedioID,"183");
        }
    }
}
