/*
 * Routes each decoded server message to a UI handler by its main ID. IDs 191–195 and 182–185 and
 * 187 go to two fixed panels in any scene. All other IDs go to the controller of the scene named
 * by Application.loadedLevelName, and a message that arrives in a scene without a branch is
 * dropped. ServerClass.Update calls this for each packet it takes from the receive pool.
 */
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;

public class Response
{
    static Dictionary<string, int> cm;
    public static void OnExtensionResponse(AnalyseDataStruct dataObj)
    {
        // MainID is compared as its string form, so the case labels are decimal text; for example,
        // 186 is not listed and falls to the scene-based default.
        switch (dataObj.MainID.ToString())
        {
            case "191":
            case "192":
            case "193":
            case "194":
            case "195":
                BindingPanel.bindingPanel.OnExtensionResponse(dataObj, string.Empty);
                break;
            case "182":
            case "183":
            case "184":
            case "185":
            case "187":
                VedioPanel.vedioPanel.OnExtensionResponse(dataObj, string.Empty);
                break;
            default:
              

                // Only these six scene names are checked, and every controller gets string.Empty
                // as its second argument.
                if (Application.loadedLevelName == "Login_Phone")
                {
                    loginPanelController_Phone.loginpanelcontroller.OnExtensionResponse(dataObj, string.Empty);
                }
                else if (Application.loadedLevelName == "Hall_Phone")
                {
                    HallPanelController_Phone.hallpanelcontroller.OnExtensionResponse(dataObj, string.Empty);
                }
                else if (Application.loadedLevelName == "Stone_Phone")
                {
                    StoneController_Phone.stonecontroller.OnExtensionResponse(dataObj, string.Empty);
                }
                else if (Application.loadedLevelName == "Game_Phone")
                {
                    GamePanelController_Phone.gamepanelcontroller.OnExtensionResponse(dataObj, string.Empty);
                }
                else if (Application.loadedLevelName == "Five_Phone")
                {
                    FivePanelController_Phone.fivepanelcontroller.OnExtensionResponse(dataObj, string.Empty);
                }
                else if (Application.loadedLevelName == "Search_Phone")
                {
                    SearchPanelController_Phone.searchpanelcontroller.OnExtensionResponse(dataObj, string.Empty);
                }
                break;

        }




    }
}
