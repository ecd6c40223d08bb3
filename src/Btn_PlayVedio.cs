/*
 * Wires one list entry's two child buttons: upload opens the upload panel and stores this entry's
 * data globally, while play, guarded by the shared playing flag, disables every list play button
 * and plays the data under the player's own nickname.
 */
using UnityEngine;

public class Btn_PlayVedio : MonoBehaviour {
	public string str_102Data;
	public GamePanelController_Phone gamePanelController;
	public GameObject Btn_Play;
	public GameObject Btn_UpLoading;
	void Start () {
		Btn_Play=transform.Find("Btn_Play").gameObject;
		Btn_UpLoading=transform.Find("Btn_UpLoading").gameObject;

		//给按钮添加事件
		UIEventListener.Get(Btn_Play).onClick = OnBtn_PlayClick;
		UIEventListener.Get(Btn_UpLoading).onClick = OnBtn_UpLoadingClick;
		gamePanelController=GameObject.Find("UI Root").GetComponent<GamePanelController_Phone>();
	}
	
	//上传录像按钮
	private void OnBtn_UpLoadingClick(GameObject go)
	{
		gamePanelController.RanklistUI.Go_UpLoadingPanel.SetActive(true);
		// Every '%' becomes '&', so "a=1%b=2" is stored as "a=1&b=2".
		GlobalClass.GameClass.str_Game_UpDataBy102=str_102Data.Replace('%','&');
	}

	//播放录像按钮
	private void OnBtn_PlayClick(GameObject go)
	{
		if(!GlobalClass.GameClass.isShowPlay)
		{
			foreach(GameObject Btn in GamePanelController_Phone.Btn_PlayVedioList)
			{
				Btn.GetComponent<UIButton>().isEnabled=false;
			}
			GlobalClass.GameClass.isShowPlay=true;
			gamePanelController.PlayMyVedio(str_102Data);
			gamePanelController.RanklistUI.Label_ShareVedioByPeople.text=GlobalClass.UserInfo.str_UserNickname;
		}
	}
}
