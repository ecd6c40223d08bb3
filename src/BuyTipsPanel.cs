/*
 * Confirms a pending purchase. Awake caches the tips label and both buttons and wires their
 * clicks, and a buy click hides the panel and sends an Android payment request for points or VIP,
 * whichever flag in GlobalClass.GameClass is set.
 */
using UnityEngine;

public class BuyTipsPanel : MonoBehaviour {
    /// <summary>
    /// Each Awake overwrites these static fields, so only the panel woken last is reachable through
    /// them.
    /// </summary>
    public static GameObject Go_BuyTipsPanel;
    public static UILabel Label_Tips;
    public GameObject Btn_Cancle;
    public GameObject Btn_Buy;
    void Awake()
    {
        Go_BuyTipsPanel = this.gameObject;
        Label_Tips = Go_BuyTipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
        Btn_Buy = Go_BuyTipsPanel.transform.Find("Btn_Buy").gameObject;
        Btn_Cancle = Go_BuyTipsPanel.transform.Find("Btn_Cancle").gameObject;
        UIEventListener.Get(Btn_Buy).onClick = this.OnBtn_BuyClick;
        UIEventListener.Get(Btn_Cancle).onClick = this.OnBtn_CancleClick;
    }

    private void OnBtn_CancleClick(GameObject go)
    {
        Go_BuyTipsPanel.SetActive(false);
    }

    private void OnBtn_BuyClick(GameObject go)
    {
        Go_BuyTipsPanel.SetActive(false);
        // Points win if both flags are set. The chosen flag is cleared before the request, and
        // with neither flag set the click only closes the panel.
        if (GlobalClass.GameClass.isBuyScore)
        {
            GlobalClass.GameClass.isBuyScore = false;
            SendMsgForWebService.SendPayAndroid(GlobalClass.GameClass.str_ScoreIDindex, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "点数", GlobalClass.GameClass.str_RealMoney);
        }
        else if (GlobalClass.GameClass.isBuyVip)
        {
            GlobalClass.GameClass.isBuyVip = false;
            SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "VIP",GlobalClass.TaskClass.str_VIP_Price);
        }
    }
}
