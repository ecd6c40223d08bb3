/*
 * Drives two kinds of list buttons with one script, told apart by GameObject name: activity reward
 * buttons named Btn_ReceiveActivity and bulletin buttons named Button. For reward buttons, Start
 * reads inspector-set string flags to decide how the button looks and whether it can be pressed.
 * OnClick either sends a request through JsonEvent, or, for a bulletin already held in
 * HallPanelController_Phone.LabelBulletinDictionary, sets GlobalClass.TaskClass fields for the
 * display.
 */
using UnityEngine;
using LitJson;

/// <summary>
///活动和公告按钮脚本
/// </summary>
public class Btn_Activity_Bulletin : MonoBehaviour
{
    public string str_Activity_ID;
    public string str_Activity_isTopID;
    public string str_Activity_isReceiveID;
    public string str_Activity_HasReceiveID;
    public string str_Bulletin_ID;
    public bool isSendBulletinMsg = false;
    public int int_ToggleID;

	/// <summary>
	/// Only reward buttons are styled here; the flags are compared to "1" and "0", so any other
	/// value leaves the default look.
	/// </summary>
	void Start ()
    {
        if(name == "Btn_ReceiveActivity")
        {
            if(str_Activity_isTopID=="1")
            {
                transform.Find("Sprite_Hot").gameObject.SetActive(true);
                transform.Find("Sprite_Hot2").gameObject.SetActive(true);
                // sharedMaterial is the material asset shared by every renderer that uses it, so
                // this render queue applies to all of them.
                transform.Find("Sprite_Hot").GetComponent<Renderer>().sharedMaterial.renderQueue = 3100;
            }
            if (str_Activity_HasReceiveID == "1")//已领取
            {
                GetComponent<UIButton>().isEnabled = false;
                transform.GetComponent<UIButton>().disabledSprite = "Task_ylq_04";
                transform.Find("Background").GetComponent<UISprite>().spriteName = "Task_ylq_04";
            }
            // Runs after the claimed check, so a claimed button also marked not claimable stays
            // disabled with the claimed sprite.
            if (str_Activity_isReceiveID == "0")//不可领
            {
                GetComponent<UIButton>().isEnabled = false;
            }
        }
        
	}

    void OnClick()
    {
        // A reward click sends only when an activity ID was set; the ID goes under key KEY with
        // message 177.
        if (name == "Btn_ReceiveActivity" && str_Activity_ID != string.Empty)
        {
            Debug.Log("活动ID————"+ str_Activity_ID);
            JsonEvent.getInstance().SendJsonMsg("KEY", str_Activity_ID, "177");
        }
        if (name == "Button" && str_Bulletin_ID != string.Empty)
        {
            // A cached bulletin is shown from local data; only an unknown ID is requested from the
            // server.
            if(!HallPanelController_Phone.LabelBulletinDictionary.ContainsKey(str_Bulletin_ID))
            {
                //公告
                Debug.Log("公告————" + str_Bulletin_ID);
                JsonEvent.getInstance().SendJsonMsg("KEY", str_Bulletin_ID, "179");
            }
            else
            {
                GlobalClass.TaskClass.str_InputBulletinID = str_Bulletin_ID;
                GlobalClass.TaskClass.isShowBulletinInfo = true;
            }
            
        }
    }
}
