/*
 * Binds the panel's child widgets into a shared static struct when the object wakes. On submit it
 * checks, in order, that the account, nickname and login password are non-empty and that the two
 * passwords match, and it shows only the first failure as a tip that closes itself after two
 * seconds. Valid input is sent as three key names and three values plus a fixed code. Reset blanks
 * the four inputs and close hides the panel.
 */
using UnityEngine;
using System.Collections;

public class AnonymousPanel : MonoBehaviour {

    /// <summary>
    /// This field is static and holds a struct, so Awake's assignments through the field change the
    /// stored value, while a copy taken into a local would not change it; every instance of this
    /// component shares and overwrites this one value.
    /// </summary>
    public static UIElement_Phone.AnonymousElement AnonymousUI = new UIElement_Phone.AnonymousElement();
    // Use this for initialization
    void Awake() {
        AnonymousUI.Go_AnonymousPanel = this.gameObject;
        // Transform.Find returns null for a missing child, so a renamed child makes the
        // .gameObject access throw here and leaves the remaining fields unset.
        AnonymousUI.Btn_AnonymousComplete = AnonymousUI.Go_AnonymousPanel.transform.Find("Btn_AnonymousComplete").gameObject;
        AnonymousUI.Btn_CloseAnonymous = AnonymousUI.Go_AnonymousPanel.transform.Find("Btn_CloseAnonymous").gameObject;
        AnonymousUI.Btn_Reset = AnonymousUI.Go_AnonymousPanel.transform.Find("Btn_Reset").gameObject;
        AnonymousUI.Input_Account = AnonymousUI.Go_AnonymousPanel.transform.Find("Input_Account").GetComponent<UIInput>();
        AnonymousUI.Input_Nickname = AnonymousUI.Go_AnonymousPanel.transform.Find("Input_Nickname").GetComponent<UIInput>();
        AnonymousUI.Input_LoginPassword = AnonymousUI.Go_AnonymousPanel.transform.Find("Input_LoginPassword").GetComponent<UIInput>();
        AnonymousUI.Input_ConfirmPassword = AnonymousUI.Go_AnonymousPanel.transform.Find("Input_ConfirmPassword").GetComponent<UIInput>();

        UIEventListener.Get(AnonymousUI.Btn_AnonymousComplete).onClick = OnBtn_AnonymousCompleteClick;
        UIEventListener.Get(AnonymousUI.Btn_Reset).onClick = OnBtn_ResetClick;
        UIEventListener.Get(AnonymousUI.Btn_CloseAnonymous).onClick = OnBtn_CloseAnonymousClick;
    }

    IEnumerator CloseAnonymousTips() {
        HallPanelController_Phone.TipsUI.Go_TipsPanel.SetActive(true);
        HallPanelController_Phone.TipsUI.Btn_TipsSure.SetActive(false);
        // Tips can overlap: if a second failure comes 1.5 seconds after the first, the first
        // coroutine still hides the panel at 2.0 seconds, so the newer tip shows for only 0.5
        // seconds.
        yield return new WaitForSeconds(2.0f);
        HallPanelController_Phone.TipsUI.Go_TipsPanel.SetActive(false);
    }

    void OnBtn_AnonymousCompleteClick(GameObject _go) {
        if(AnonymousUI.Input_Account.value == string.Empty) {
            HallPanelController_Phone.TipsUI.Label_Tips.text = "账号不能为空！";
            StartCoroutine("CloseAnonymousTips");
            return;
        }
        if(AnonymousUI.Input_Nickname.value == string.Empty) {
            HallPanelController_Phone.TipsUI.Label_Tips.text = "昵称不能为空！";
            StartCoroutine("CloseAnonymousTips");
            return;
        }
        if(AnonymousUI.Input_LoginPassword.value == string.Empty) {
            HallPanelController_Phone.TipsUI.Label_Tips.text = "登录密码不能为空！";
            StartCoroutine("CloseAnonymousTips");
            return;
        }
        // The confirm input gets no empty check of its own, but the login password is non-empty by
        // this point, so an empty confirm always fails this comparison.
        if(AnonymousUI.Input_LoginPassword.value != AnonymousUI.Input_ConfirmPassword.value) {
            HallPanelController_Phone.TipsUI.Label_Tips.text = "两次输入密码不同！";
            StartCoroutine("CloseAnonymousTips");
            return;
        }
        JsonEvent.getInstance().SendJsonMsg("Account", "LoginPassword", "Nickname",
                                        AnonymousUI.Input_Account.value, AnonymousUI.Input_LoginPassword.value, AnonymousUI.Input_Nickname.value, "181");
    }

    void OnBtn_ResetClick(GameObject _go) {
        AnonymousUI.Input_Account.value = null;
        AnonymousUI.Input_Nickname.value = null;
        AnonymousUI.Input_LoginPassword.value = null;
        AnonymousUI.Input_ConfirmPassword.value = null;
    }

    void OnBtn_CloseAnonymousClick(GameObject _go) {
        AnonymousUI.Go_AnonymousPanel.SetActive(false);
    }

}
