/*
 * Lets the player pick a payment route for a purchase already marked pending by the isBuyScore or
 * isBuyVip flags. Awake binds the panel's buttons into the shared static PayChoiceUI and hides the
 * panel. Each handler hides it again, writes a payment-type code to str_ScoreIDType, then clears
 * whichever flag is set. A pending point purchase is only flagged through isSendBuyScoreInfo,
 * while a pending VIP purchase is sent at once through SendMsgForWebService.
 */
using UnityEngine;

public class PayChoicePanel : MonoBehaviour
{
    public static UIElement_Phone.PayChoiceElement PayChoiceUI = new UIElement_Phone.PayChoiceElement();


    /// <summary>
    /// The bound objects go into the static PayChoiceUI so the static IAP handler can reach them; a
    /// missing child name makes Find return null and the .gameObject access throw.
    /// </summary>
    void Awake()
    {
        PayChoiceUI.Go_PayChoicePanel = this.gameObject;
        PayChoiceUI.Go_PayChoicePanel.SetActive(false);
        PayChoiceUI.Btn_AliPay = PayChoiceUI.Go_PayChoicePanel.transform.Find("Btn_AliPay").gameObject;
        PayChoiceUI.Btn_ClosePayChoicePanel = PayChoiceUI.Go_PayChoicePanel.transform.Find("Btn_ClosePayChoicePanel").gameObject;
        PayChoiceUI.Btn_IAP = PayChoiceUI.Go_PayChoicePanel.transform.Find("Btn_IAP").gameObject;

        GlobalPanel.SoundVolumeList.Add(PayChoiceUI.Btn_ClosePayChoicePanel.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(PayChoiceUI.Btn_AliPay.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(PayChoiceUI.Btn_IAP.GetComponent<UIPlaySound>());

        UIEventListener.Get(PayChoiceUI.Btn_ClosePayChoicePanel).onClick = OnBtn_ClosePayChoicePanelClick;
        UIEventListener.Get(PayChoiceUI.Btn_AliPay).onClick = OnBtn_AliPayClick;
        UIEventListener.Get(PayChoiceUI.Btn_IAP).onClick = OnBtn_IAPClick;
    }

    /// <summary>
    /// 关闭PayChoisePanel
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_ClosePayChoicePanelClick(GameObject _go)
    {
        PayChoiceUI.Go_PayChoicePanel.SetActive(false);
        // Clearing both flags cancels the pending purchase, so a later payment click sends
        // nothing.
        GlobalClass.GameClass.isBuyScore = false;
        GlobalClass.GameClass.isBuyVip = false;
    }

    /// <summary>
    /// 支付宝支付
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_AliPayClick(GameObject _go)
    {
        PayChoiceUI.Go_PayChoicePanel.SetActive(false);
        // The type code is written before the flag checks; if both flags are set, both branches
        // below run.
        GlobalClass.GameClass.str_ScoreIDType = "1";
        //购买点数
        if (GlobalClass.GameClass.isBuyScore == true)
        {
            GlobalClass.GameClass.isBuyScore = false;
            GlobalClass.GameClass.isSendBuyScoreInfo = true;
        }
        //购买VIP
        if (GlobalClass.GameClass.isBuyVip == true)
        {
            GlobalClass.GameClass.isBuyVip = false;
            SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "VIP", GlobalClass.TaskClass.str_VIP_Price);
        }
    }

    /// <summary>
    /// 苹果内支付
    /// </summary>
    /// <param name="_go"></param>
    public static void OnBtn_IAPClick(GameObject _go)
    {
        PayChoiceUI.Go_PayChoicePanel.SetActive(false);
        // Only the two listed pay types set a code; any other payTypeID leaves str_ScoreIDType as
        // it was.
        switch (ServerClass.serverClass.payTypeID)
        {
            case ServerClass.PayTypeID.Pay_BSFB_iOS:
                GlobalClass.GameClass.str_ScoreIDType = "4";
                break;
            case ServerClass.PayTypeID.Pay_LHDB_iOS:
                GlobalClass.GameClass.str_ScoreIDType = "14";
                break;
        }
        //购买点数
        if (GlobalClass.GameClass.isBuyScore == true)
        {
            Debug.Log("苹果内支付BuyScore");
            GlobalClass.GameClass.isBuyScore = false;
            GlobalClass.GameClass.isSendBuyScoreInfo = true;
        }
        //购买VIP
        if (GlobalClass.GameClass.isBuyVip == true)
        {
            Debug.Log("苹果内支付BuyVip");
            GlobalClass.GameClass.isBuyVip = false;
            SendMsgForWebService.Sendpay(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, GlobalPanel.WebServicePayMsg);
        }
    }
}
