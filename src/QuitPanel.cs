/*
 * Confirms leaving the game. Awake binds three buttons into the static QuitUI and hides the panel,
 * and OpenQuitPanel shows it. The back and close buttons hide it and clear isquitAtOnce, and the
 * quit button ends the application.
 */
using UnityEngine;

public class QuitPanel : MonoBehaviour
{
    public static UIElement_Phone.QuitElement QuitUI = new UIElement_Phone.QuitElement();

    // Use this for initialization
    void Awake()
    {
        QuitUI.Go_QuitPanel = this.gameObject;
        QuitUI.Go_QuitPanel.SetActive(false);
        QuitUI.Btn_Back = QuitUI.Go_QuitPanel.transform.Find("Btn_Back").gameObject;
        QuitUI.Btn_CloseQuit = QuitUI.Go_QuitPanel.transform.Find("Btn_CloseQuit").gameObject;
        QuitUI.Btn_Quit = QuitUI.Go_QuitPanel.transform.Find("Btn_Quit").gameObject;

        GlobalPanel.SoundVolumeList.Add(QuitUI.Btn_Back.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(QuitUI.Btn_CloseQuit.GetComponent<UIPlaySound>());
        GlobalPanel.SoundVolumeList.Add(QuitUI.Btn_Quit.GetComponent<UIPlaySound>());

        UIEventListener.Get(QuitUI.Btn_Back).onClick = OnBtn_BackClick;
        UIEventListener.Get(QuitUI.Btn_CloseQuit).onClick = OnBtn_CloseQuitClick;
        UIEventListener.Get(QuitUI.Btn_Quit).onClick = OnBtn_QuitClick;
    }

    /// <summary>
    /// 按下返回键打开退出界面
    /// </summary>
    public static void OpenQuitPanel()
    {
        QuitUI.Go_QuitPanel.SetActive(true);

    }

    void OnBtn_BackClick(GameObject go)
    {
        // The passed object is ignored; routing through the close handler makes both dismiss
        // buttons clear isquitAtOnce.
        OnBtn_CloseQuitClick(this.gameObject);
    }
    /// <summary>
    /// 关闭退出界面
    /// </summary>
    /// <param name="go"></param>
    public static void OnBtn_CloseQuitClick(GameObject go)
    {
        QuitUI.Go_QuitPanel.SetActive(false);
        GlobalClass.GameClass.isquitAtOnce = false;
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    /// <param name="go"></param>
    public static void OnBtn_QuitClick(GameObject go)
    {
        // For platform IDs 5, 7 and 12, the exit is handed to PluginsSDK.QUIT_3ND and the method
        // returns, so isquitAtOnce is not set and Application.Quit is not called here.
        if (GlobalClass.ServerInfo.str_platformID == "5" || GlobalClass.ServerInfo.str_platformID == "7" || GlobalClass.ServerInfo.str_platformID == "12")
        {            
            PluginsSDK.QUIT_3ND();
            return;
        }
        Debug.Log("退出大厅");
        // The flag is set before Application.Quit, which has no effect in the editor.
        GlobalClass.GameClass.isquitAtOnce = true;
        Application.Quit();       
    }
}
