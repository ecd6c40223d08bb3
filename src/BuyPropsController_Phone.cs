/*
 * On click, copies the chosen prop's account, price and ID into GlobalClass.GameClass, then raises
 * isSendBuyPropsInfo after the data it refers to.
 */
using UnityEngine;
using LitJson;
public class BuyPropsController_Phone : MonoBehaviour
{
    public int int_index;//确定道具编号
    public int int_Account;
    public string str_PropsId;
    public double double_PropsPrice;

    void OnClick()
    {
        //确定道具编号
        GlobalClass.GameClass.int_Accountindex = int_Account;
        GlobalClass.GameClass.double_PropsPrices = double_PropsPrice;
        // The ID is column 0 of row int_index in str_PropsData, so that row must exist.
        GlobalClass.GameClass.str_PropsIDindex = GlobalClass.GameClass.str_PropsData[int_index][0];
        GlobalClass.GameClass.isSendBuyPropsInfo = true;

    }
}
