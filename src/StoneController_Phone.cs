/*
 * Shows a tips panel with a message and a sure button when the connection drops or when the server
 * reports this account logged in elsewhere, and the sure button takes the player back to the login
 * scene. Awake puts the instance in a static field, looks up the panel's parts and hides the
 * panel, so TestConnection and OnExtensionResponse can only be called after Awake has run.
 */
using UnityEngine;

/// <summary>
/// 石头剪刀布 (擂台) 场景 Stone_Phone
/// 只有断线提示和异地登录提示
/// </summary>
public class StoneController_Phone : MonoBehaviour
{
    public static StoneController_Phone stonecontroller;        //用于静态访问脚本变量

    public UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();

    void Awake()
    {
        stonecontroller = this;

        // GameObject.Find only finds active objects, so TipsPanel must be active in the scene when
        // Awake runs; it is hidden only after its children have been found.
        TipsUI.Go_TipsPanel = GameObject.Find("TipsPanel");
        TipsUI.Label_Tips = TipsUI.Go_TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
        TipsUI.Btn_TipsSure = TipsUI.Go_TipsPanel.transform.Find("Btn_TipsSure").gameObject;
        TipsUI.Go_TipsPanel.SetActive(false);

        UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;
    }

    //tips点击事件: 回到登录
    void OnBtn_TipsSureClick(GameObject go)
    {
        GlobalClass.LoginClass.isclearEdit = true;
        PluginsSDK.FailLevel("Stone_Phone");
        Application.LoadLevel("Login_Phone");
    }

    #region 测试连接
    public void TestConnection()
    {
        TipsUI.Go_TipsPanel.SetActive(true);
        TipsUI.Btn_TipsSure.SetActive(true);
        TipsUI.Label_Tips.text = "您已断线，请重新登录！";
    }
    #endregion

    #region OnExtensionResponse服务器传送参数
    public void OnExtensionResponse(AnalyseDataStruct dataObj, string type)
    {
        string json = ComClass.ByteToString(dataObj.Data);
        // Data without a '%' is ignored, and MainID 10002 is the only ID acted on here.
        if (json.Contains("%"))
        {
            switch (dataObj.MainID.ToString())
            {
                case "10002":
                    TipsUI.Go_TipsPanel.SetActive(true);
                    TipsUI.Label_Tips.text = "本账号已在其他地方登录，如果不是本人操作，请及时修改密码并保护账号信息。";
                    TipsUI.Btn_TipsSure.SetActive(true);
                    break;
            }
        }
    }
    #endregion
}
