/*
 * Runs a phone-number panel that either binds a number or unbinds the one already bound. Which one
 * it does is chosen on every use by whether GlobalClass.HallClass.str_BindingPhone is empty or
 * "0". Awake caches the panel's child widgets into the static BindingUI and wires its buttons, and
 * the code and confirm buttons send JSON requests through JsonEvent. Server replies arrive in
 * OnExtensionResponse keyed by MainID. That handler shows the reply text in the current scene's
 * tips panel, updates the stored phone, refreshes the panel through UpdateInfo, and can start a
 * once-a-second Resend countdown that ResendOver stops and resets.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Awake stores the instance in the static bindingPanel, so a panel woken later replaces one woken
/// earlier.
/// </summary>
public class BindingPanel : MonoBehaviour {
    public static BindingPanel bindingPanel;
    public static UIElement_Phone.BindingPanelElement BindingUI;//实例化面板上的UI信息
    /// <summary>
    /// Seconds left in the resend countdown. Resend takes one off per call and ResendOver puts it
    /// back to 60.
    /// </summary>
    int int_SendTime = 60;
    /// <summary>
    /// Child lookups by name must match the panel's hierarchy: Find returns null for a missing
    /// child, and the following gameObject or GetComponent access then throws.
    /// </summary>
    void Awake()
    {
        bindingPanel = this;
        BindingUI.Go_BindingPanel = this.gameObject;
        BindingUI.Btn_GetCode = BindingUI.Go_BindingPanel.transform.Find("Btn_GetCode").gameObject;
        BindingUI.Label_GetCode = BindingUI.Btn_GetCode.transform.Find("Label").GetComponent<UILabel>();
        BindingUI.Btn_Sure = BindingUI.Go_BindingPanel.transform.Find("Btn_Sure").gameObject;
        BindingUI.Btn_Close = BindingUI.Go_BindingPanel.transform.Find("Btn_Close").gameObject;
        BindingUI.Input_PhoneNum = BindingUI.Go_BindingPanel.transform.Find("Input_PhoneNum").GetComponent<UIInput>();
        BindingUI.Input_SecurityCode = BindingUI.Go_BindingPanel.transform.Find("Input_SecurityCode").GetComponent<UIInput>();
        BindingUI.Label_Tips = BindingUI.Go_BindingPanel.transform.Find("Label_Tips").GetComponent<UILabel>();

        UIEventListener.Get(BindingUI.Btn_GetCode).onClick = this.OnBtn_GetCodeClick;
        UIEventListener.Get(BindingUI.Btn_Sure).onClick = this.OnBtn_SureClick;
        UIEventListener.Get(BindingUI.Btn_Close).onClick = this.OnBtn_CloseClick;
        // Only the game scene fills the panel at once; in any other scene the texts stay as
        // authored until UpdateInfo runs.
        if (Application.loadedLevelName == "Game_Phone")
        {
            UpdateInfo();
        }
    }
    /// <summary>
    /// 更新绑定面板信息
    /// </summary>
    public void UpdateInfo()
    {
        // Both "0" and null or empty count as unbound. The same test is repeated in both click
        // handlers, so a change here must be copied there.
        if (GlobalClass.HallClass.str_BindingPhone == "0" || string.IsNullOrEmpty(GlobalClass.HallClass.str_BindingPhone))//未绑定
        {
            if (Application.loadedLevelName == "Hall_Phone")
            {
                HallPanelController_Phone.hallpanelcontroller.HallUI.Go_Sprite_Binding.SetActive(true);
            }

            BindingUI.Btn_Sure.transform.Find("Label").GetComponent<UILabel>().text = "绑定";
            BindingUI.Label_Tips.text = "为了您的账号安全请绑定手机，\n\r绑定手机号码后即可获得[FF0000]" + GlobalClass.HallClass.str_BindingPrice + "[-]点数。\n\r绑定操作不会扣除您任何费用,请您放心。";
            // Re-enables the collider that the bound branch turns off, so the number field takes
            // input again after an unbind.
            BindingUI.Input_PhoneNum.GetComponent<BoxCollider>().enabled = true;
            BindingUI.Go_BindingPanel.transform.Find("Bg_Binding/Label_PhoneNum").GetComponent<UILabel>().text = "请输入手机号";
            BindingUI.Go_BindingPanel.transform.Find("Bg_Binding/Label_Title").GetComponent<UILabel>().text = "绑定手机";
        }
        else//已绑定，显示解绑信息
        {
            if (Application.loadedLevelName == "Hall_Phone")
            {
                HallPanelController_Phone.hallpanelcontroller.HallUI.Go_Sprite_Binding.SetActive(false);
            }

            // Shows the bound number and disables its collider so it cannot be edited; the field
            // is only emptied later, by OnExtensionResponse after a successful unbind.
            BindingUI.Input_PhoneNum.value = GlobalClass.HallClass.str_BindingPhone;
            BindingUI.Input_PhoneNum.GetComponent<BoxCollider>().enabled = false;
            BindingUI.Btn_Sure.transform.Find("Label").GetComponent<UILabel>().text = "解绑";
            BindingUI.Label_Tips.text = "您的手机号码已经绑定本账号，\n\r解绑后再次绑定该号码将不会获得点数赠送。";
            BindingUI.Go_BindingPanel.transform.Find("Bg_Binding/Label_Title").GetComponent<UILabel>().text = "解除绑定";
        }
    }
    
    
    /// <summary>
    /// 确定按钮，根据当前状态显示绑定手机或者解绑手机
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_SureClick(GameObject go)
    {
        // Sends the typed code; the state only changes when OnExtensionResponse gets a 192 or 194
        // reply with status "0".
        if (GlobalClass.HallClass.str_BindingPhone == "0" || string.IsNullOrEmpty(GlobalClass.HallClass.str_BindingPhone))//未绑定
        {
            //绑定机制请求 191发送验证码 192检查验证码
            JsonEvent.getInstance().SendJsonMsg("CheckCode", BindingUI.Input_SecurityCode.value, "192");
        }
        else//已绑定
        {
            //绑定机制  193发送验证码解绑 194检查验证码解绑 
            JsonEvent.getInstance().SendJsonMsg("CheckCode", BindingUI.Input_SecurityCode.value, "194");
        }
    }
    /// <summary>
    /// 获取验证码按钮点击事件，根据当前状态进入绑定流程或者解绑流程
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_GetCodeClick(GameObject go)//发送验证码
    {
        // Does not start the countdown itself; the button is disabled and Resend begins only when
        // a 195 reply with status "0" arrives.
        if (GlobalClass.HallClass.str_BindingPhone == "0" || string.IsNullOrEmpty(GlobalClass.HallClass.str_BindingPhone))//未绑定
        {
            //绑定机制请求 191发送验证码 192检查验证码 193发送验证码解绑 194检查验证码解绑
            JsonEvent.getInstance().SendJsonMsg("PhoneNumber", BindingUI.Input_PhoneNum.value, "191");
        }
        else//已绑定
        {
            //绑定机制  193发送验证码解绑 194检查验证码解绑 
            JsonEvent.getInstance().SendJsonMsg("PhoneNumber", BindingUI.Input_PhoneNum.value, "193");
        }
    }
    /// <summary>
    /// 关闭绑定面板事件
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_CloseClick(GameObject go)
    {
        // Only hides the panel; both inputs keep their values.
        BindingUI.Go_BindingPanel.SetActive(false);
    }
    /// <summary>
    /// 60秒重新发送验证码
    /// </summary>
    public void Resend()
    {
         // Called once a second by InvokeRepeating. Example: starting at 60, the first call shows
         // 59 and the sixtieth shows 0 and calls ResendOver. The guard keeps the count from going
         // below zero.
         if (int_SendTime > 0)
         {
             int_SendTime--;
         }
         BindingUI.Label_GetCode.text = "重发（" + int_SendTime + ")";
         if (int_SendTime == 0)
         {
             ResendOver();
         }
    }

    /// <summary>
    /// Cancels the repeating Resend and restores the button, its label and the count of 60; a
    /// successful 192 also calls it, so binding ends the countdown early.
    /// </summary>
    public void ResendOver()
    {
        BindingUI.Btn_GetCode.GetComponent<UIButton>().isEnabled = true;
        BindingUI.Label_GetCode.text = "获取验证码";
        CancelInvoke("Resend");
        int_SendTime = 60;
    }


    public void OnExtensionResponse(AnalyseDataStruct dataObj, string type)
    {
        // Replies without a '%' are ignored. The text is split on '%' with empty pieces dropped:
        // piece 0 is the status and piece 1 is the message shown, so the code expects at least two
        // non-empty pieces.
        string data = ComClass.ByteToString(dataObj.Data);
        if (data.Contains("%"))
        {
            string[] str_Datas = data.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            // MainID is compared as a string, so each case label is the decimal form of the
            // number.
            switch (dataObj.MainID.ToString())
            {
                case "191":
                case "192":
                case "193":
                case "194":
                case "195":
                    // The hall uses the static TipsUI while the game scene goes through the
                    // gamepanelcontroller instance. In any other scene no tip is shown, though
                    // CloseTipsPanel still starts.
                    if (Application.loadedLevelName == "Hall_Phone")
                    {
                        HallPanelController_Phone.TipsUI.Label_Tips.text = str_Datas[1];
                        HallPanelController_Phone.TipsUI.Go_TipsPanel.SetActive(true);
                        HallPanelController_Phone.TipsUI.Btn_TipsSure.SetActive(false);
                    }
                    else if(Application.loadedLevelName == "Game_Phone")
                    {
                        GamePanelController_Phone.gamepanelcontroller.TipsUI.Label_Tips.text = str_Datas[1];
                        GamePanelController_Phone.gamepanelcontroller.TipsUI.Go_TipsPanel.SetActive(true);
                        GamePanelController_Phone.gamepanelcontroller.TipsUI.Btn_TipsSure.SetActive(false);
                    }
                    // Each reply starts its own closer, so several replies in a row each hide the
                    // tips panel three seconds after their own arrival.
                    StartCoroutine("CloseTipsPanel");

                    // Status "0" means success. This branch covers the code checks 192 and 194 (a
                    // sent code binds nothing yet); a successful 192 also runs the 192 branch below.
                    if ((dataObj.MainID.ToString() == "192" || dataObj.MainID.ToString() == "194") && str_Datas[0] == "0")//绑定解绑用 
                    {
                        // On unbind the hall binding sprite is shown again and the number field is
                        // emptied, so the stored phone set from that field becomes empty.
                        if (dataObj.MainID.ToString() == "194")//解绑成功
                        {
                            if (Application.loadedLevelName == "Hall_Phone")
                            {
                                HallPanelController_Phone.hallpanelcontroller.HallUI.Go_Sprite_Binding.SetActive(true);
                            }                            
                            JsonEvent.SendJsonMsg("113");
                            BindingUI.Input_PhoneNum.value = string.Empty;
                        }

                         //解绑成功后GlobalClass.HallClass.str_BindingPhone被赋值为空，所以必须放这里
                        GlobalClass.HallClass.str_BindingPhone = BindingUI.Input_PhoneNum.value;
                        debug.Log("###__"+GlobalClass.HallClass.str_BindingPhone+"___" +BindingUI.Input_PhoneNum.value);
                        BindingUI.Input_SecurityCode.value = string.Empty;
                        debug.Log("###__"+BindingUI.Input_SecurityCode.value);
                        // For a bind, the stored phone becomes whatever is in the number field at
                        // this moment, so UpdateInfo switches to the bound texts.
                        UpdateInfo();
                    }
                    else if (dataObj.MainID.ToString() == "195" && str_Datas[0] == "0")
                    {
                        // Starts Resend at once and then every second, so the label reads 59
                        // immediately; the button stays disabled until ResendOver.
                        InvokeRepeating("Resend", 0f, 1f);
                        BindingUI.Btn_GetCode.GetComponent<UIButton>().isEnabled = false;
                    }
                    // Runs after UpdateInfo above, so the countdown is cancelled and newbie
                    // guidance is shown in the game scene only when GlobalClass.UserInfo.isNewbie
                    // is set.
                    if (dataObj.MainID.ToString() == "192" && str_Datas[0] == "0")
                    {
                        ResendOver();
                        if (Application.loadedLevelName == "Hall_Phone")
                        {
                            HallPanelController_Phone.hallpanelcontroller.HallUI.Go_Sprite_Binding.SetActive(false);
                        }
                        if (Application.loadedLevelName == "Game_Phone")
                        {
                            if (GlobalClass.UserInfo.isNewbie)
                            {
                                GamePanelController_Phone.gamepanelcontroller.ShowNewBie();
                            }
                        }
                        JsonEvent.SendJsonMsg("113");
                    }
                    break;
                // Any other MainID whose data holds a '%' shows a fixed error text, and only in
                // the hall scene; in the game scene nothing is shown.
                default:
                    if (Application.loadedLevelName == "Hall_Phone")
                    {
                        HallPanelController_Phone.TipsUI.Label_Tips.text = "未知错误";
                        HallPanelController_Phone.TipsUI.Go_TipsPanel.SetActive(true);
                        HallPanelController_Phone.TipsUI.Btn_TipsSure.SetActive(false);
                        StartCoroutine("CloseTipsPanel");
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Waits three seconds, then hides whichever scene's tips panel is current at that moment.
    /// </summary>
    IEnumerator CloseTipsPanel()
    {
        yield return new WaitForSeconds(3f);
        if (Application.loadedLevelName == "Hall_Phone")
        {
            HallPanelController_Phone.TipsUI.Go_TipsPanel.SetActive(false);
        }        
        else if(Application.loadedLevelName == "Game_Phone")
        {
            GamePanelController_Phone.gamepanelcontroller.TipsUI.Go_TipsPanel.SetActive(false);
        }
    }
}
