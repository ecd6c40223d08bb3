/*
 * Handles the like and dislike buttons on one ranking row. Each click changes the shown wealth
 * value by 10, sends UserID and Type to the server with message 171, locks both buttons of this
 * row, and shows the +10 or -10 label for one second. GlobalClass.Ranklist.int_MyLikeOrUnLikeTime
 * counts clicks over all rows, and from the third click on, every button in
 * GamePanelController_Phone.Btn_MyLikeOrUnLikeList is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ranklist_LikeOrUnLike : MonoBehaviour
{
    GameObject Go_Btn_Like;
    GameObject Go_Btn_UnLike;

    UILabel Label_ChangeCP; // +-10
    UILabel Label_UserCP;   //用户当前的财富值
    
    public string str_UserID;
    public string str_UserCP;

    void Start()
    {
        Go_Btn_Like = transform.Find("Btn_Like").gameObject;
        Go_Btn_UnLike = transform.Find("Btn_UnLike").gameObject;
        Label_ChangeCP = transform.Find("Label_ChangeCP").GetComponent<UILabel>();
        Label_UserCP = transform.Find("Label_UserCP").GetComponent<UILabel>();

        UIEventListener.Get(Go_Btn_Like).onClick = OnBtn_LikeClick;
        UIEventListener.Get(Go_Btn_UnLike).onClick = OnBtn_UnLikeClick;
    }

    void OnBtn_LikeClick(GameObject _go)
    {
        GlobalClass.Ranklist.int_MyLikeOrUnLikeTime++;
        Label_ChangeCP.text = "+10";
        Label_ChangeCP.gameObject.SetActive(true);
        // Label_UserCP must hold a plain integer, or int.Parse throws before the message is sent;
        // e.g. 120 becomes 130.
        Label_UserCP.text = (int.Parse(Label_UserCP.text) + 10).ToString();

        Debug.Log("赞————玩家ID" + str_UserID);
        // The five-argument overload maps UserID to this row's user and Type to "1" for a like.
        JsonEvent.getInstance().SendJsonMsg("UserID", "Type", str_UserID, "1", "171");
        Go_Btn_Like.GetComponent<UIButton>().isEnabled = false;
        Go_Btn_UnLike.GetComponent<UIButton>().isEnabled = false;
        StartCoroutine("ChangeCP");

        // E.g. the third click on any row brings the count to 3 and disables all listed buttons,
        // including rows not yet used.
        if(GlobalClass.Ranklist.int_MyLikeOrUnLikeTime >= 3)
        {
            foreach (GameObject go in GamePanelController_Phone.Btn_MyLikeOrUnLikeList)
            {
                go.GetComponent<UIButton>().isEnabled = false;
            }
        }
    }

    void OnBtn_UnLikeClick(GameObject _go)
    {
        GlobalClass.Ranklist.int_MyLikeOrUnLikeTime++;
        Label_ChangeCP.text = "-10";
        Label_ChangeCP.gameObject.SetActive(true);
        Label_UserCP.text = (int.Parse(Label_UserCP.text) - 10).ToString();

        Debug.Log("踩————玩家ID" + str_UserID);
        // Type "0" marks a dislike.
        JsonEvent.getInstance().SendJsonMsg("UserID", "Type", str_UserID, "0", "171");
        Go_Btn_Like.GetComponent<UIButton>().isEnabled = false;
        Go_Btn_UnLike.GetComponent<UIButton>().isEnabled = false;
        StartCoroutine("ChangeCP");

        if (GlobalClass.Ranklist.int_MyLikeOrUnLikeTime >= 3)
        {
            foreach (GameObject go in GamePanelController_Phone.Btn_MyLikeOrUnLikeList)
            {
                go.GetComponent<UIButton>().isEnabled = false;
            }
        }
    }

    IEnumerator ChangeCP()
    {
        // Hides the change label one second after the click.
        yield return new WaitForSeconds(1.0f);
        Label_ChangeCP.gameObject.SetActive(false);
    }
}
