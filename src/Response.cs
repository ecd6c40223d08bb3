using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;

public class Response
{
    static Dictionary<string, int> cm;
    public static void OnExtensionResponse(AnalyseDataStruct _bds)
    {
        switch (_bds.MainID.ToString())
        {
            case "191":
            case "192":
            case "193":
            case "194":
            case "195":
                BindingPanel.bindingPanel.OnExtensionResponse(_bds, string.Empty);
                break;
            case "182":
            case "183":
            case "184":
            case "185":
            case "187":
                VedioPanel.vedioPanel.OnExtensionResponse(_bds, string.Empty);
                break;
            default:
              

                if (Application.loadedLevelName == "Login_Phone")
                {
                    loginPanelController_Phone.loginpanelcontroller.OnExtensionResponse(_bds, string.Empty);
                }
                else if (Application.loadedLevelName == "Hall_Phone")
                {
                    HallPanelController_Phone.hallpanelcontroller.OnExtensionResponse(_bds, string.Empty);
                }
                else if (Application.loadedLevelName == "Stone_Phone")
                {
                    StoneController_Phone.stonecontroller.OnExtensionResponse(_bds, string.Empty);
                }
                else if (Application.loadedLevelName == "Game_Phone")
                {
                    GamePanelController_Phone.gamepanelcontroller.OnExtensionResponse(_bds, string.Empty);
                }
                else if (Application.loadedLevelName == "Five_Phone")
                {
                    FivePanelController_Phone.fivepanelcontroller.OnExtensionResponse(_bds, string.Empty);
                }
                else if (Application.loadedLevelName == "Search_Phone")
                {
                    SearchPanelController_Phone.searchpanelcontroller.OnExtensionResponse(_bds, string.Empty);
                }
                break;

        }




    }
}
