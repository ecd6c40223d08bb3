/*
 * Second step of a payment. Awake binds the complete and keep-paying buttons into the static PayUI
 * and hides the panel. Completing hides the panel and sends JSON message "113". Keep paying
 * handles the pending point or VIP purchase the same way the AliPay choice does, but leaves the
 * panel open.
 */
using UnityEngine;

public class PayPanel : MonoBehaviour
{
    public static UIElement_Phone.PayElement PayUI = new UIElement_Phone.PayElement();
    // Use this for initialization
    void Awake()
    {
        PayUI.Go_PayPanel = this.gameObject;
        PayUI.Go_PayPanel.SetActive(false);
        PayUI.Btn_CompletePayment = PayUI.Go_PayPanel.transform.Find("Btn_CompletePayment").gameObject;
        PayUI.Btn_KeepPaying = PayUI.Go_PayPanel.transform.Find("Btn_KeepPaying").gameObject;
        GlobalPanel.SoundVolumeList.Add(PayUI.Btn_CompletePayment.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(PayUI.Btn_KeepPaying.GetComponent<UIPlaySound>());
        UIEventListener.Get(PayUI.Btn_CompletePayment).onClick = OnBtn_CompletePaymentClick;
        UIEventListener.Get(PayUI.Btn_KeepPaying).onClick = OnBtn_KeepPayingClick;
    }
    /// <summary>
    /// 完成支付
    /// </summary>
    /// <param name="_go"></param>
    public void OnBtn_CompletePaymentClick(GameObject _go)
    {
        PayUI.Go_PayPanel.SetActive(false);
        JsonEvent.SendJsonMsg("113");
    }
    /// <summary>
    /// 直接支付
    /// </summary>
    /// <param name="_go"></param>
    public void OnBtn_KeepPayingClick(GameObject _go)
    {
        //购买点数
        if (GlobalClass.GameClass.isBuyScore == true)
        {
            // Clearing the flag means a second click finds nothing pending.
            GlobalClass.GameClass.isBuyScore = false;
            GlobalClass.GameClass.isSendBuyScoreInfo = true;
        }
        //购买VIP
        if (GlobalClass.GameClass.isBuyVip == true)
        {
            GlobalClass.GameClass.isBuyVip = false;
            // The VIP request passes the literal "VIP" and the VIP price from TaskClass, the same
            // call the AliPay path makes.
            SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "VIP", GlobalClass.TaskClass.str_VIP_Price);
        }
    }
}
