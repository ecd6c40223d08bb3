/*
 * On click, stores the chosen score package's ID, amount and money in GlobalClass.GameClass, then
 * sets isBuyScore and isSendBuyScoreInfo after that data.
 */
using UnityEngine;
using LitJson;
public class BuyScoreController_Phone : MonoBehaviour {
    public int int_index;//确定道具编号
    public string str_ScoreAmount;
    public string str_PropsId;
    public string str_Money;

    void OnClick()
    {
        //确定道具编号
        GlobalClass.GameClass.str_ScoreIDindex = GlobalClass.GameClass.str_ScoreData[int_index][0];
        GlobalClass.GameClass.str_ScoreIDAmount = str_ScoreAmount;
        GlobalClass.GameClass.str_RealMoney = str_Money;
        GlobalClass.GameClass.isBuyScore = true;
        GlobalClass.GameClass.isSendBuyScoreInfo = true;
    }
}
