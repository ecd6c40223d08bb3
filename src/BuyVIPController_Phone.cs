/*
 * On click, stores the VIP ID and price in GlobalClass and sets the buy and pay-panel flags. It
 * then either opens BuyTipsPanel with a price question or starts the Android payment call
 * directly, chosen by platform ID.
 */
using UnityEngine;

public class BuyVIPController_Phone : MonoBehaviour
{
    public string str_VIPId;
    public string str_VIPPrice;
	
    void OnClick()
    {
        GlobalClass.TaskClass.str_VIPID = str_VIPId;
        Debug.Log("VIPID__" + str_VIPId);

        GlobalClass.GameClass.isBuyVip = true;
        GlobalClass.TaskClass.str_VIP_Price = str_VIPPrice;
        GlobalClass.GameClass.isOpenPayPanel = true;
        if (GlobalClass.ServerInfo.str_platformID == "9")//苹果支付显示
        {
            BuyTipsPanel.Go_BuyTipsPanel.SetActive(true);
            BuyTipsPanel.Label_Tips.text = "花费" + GlobalClass.TaskClass.str_VIP_Price + "元购买一周VIP？";
        }
        else//安卓支付
        {
            // Passes the VIP ID, user ID, last account, the fixed type "VIP" and the price just
            // stored.
            SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, "VIP", GlobalClass.TaskClass.str_VIP_Price);
        }
        

    }
}
