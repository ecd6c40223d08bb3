/*
 * Counts the player's online seconds, starting from the server's value, and calls
 * PluginsSDK.QIHOO_360Web_Addiction at set times. OnLineLevelBy360 stores a level string as
 * received.
 */
using UnityEngine;

public class WebAddiction : MonoBehaviour {

	int int_onlineTime,int_Remainder;
	
	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
		GlobalClass.UserInfo.str_360OnLineTime_Client = GlobalClass.UserInfo.str_360OnLineTime_Server;
		// Ticks each second after a one-second delay; the object outlives scene loads, so the
		// count goes on.
		InvokeRepeating("WebAddiction360",1f,1f);
		Debug.Log("防沉迷网络机制");
	}
	
	public void WebAddiction360()
	{
		GlobalClass.UserInfo.str_360OnLineTime_Client = (int.Parse(GlobalClass.UserInfo.str_360OnLineTime_Client)+1).ToString();
		int_onlineTime = int.Parse(GlobalClass.UserInfo.str_360OnLineTime_Client);
		// From 10800 s (3 h) until 18000 s the call fires every 1800 s, at 10800, 12600, 14400 and
		// 16200; from 18000 on, it fires every 900 s.
		if (int_onlineTime >= 10800 && int_onlineTime < 18000) {
				int_Remainder = (int_onlineTime-10800)%1800;
				if(int_Remainder ==0)
				{
					Debug.Log("3小时");
					PluginsSDK.QIHOO_360Web_Addiction();
				}
		}
		if( int_onlineTime >= 18000)
		{
				int_Remainder = (int_onlineTime-18000)%900;
				if(int_Remainder ==0)
				{
					Debug.Log("5小时");
					PluginsSDK.QIHOO_360Web_Addiction();
				}
		}
	}
	
	//360在线防沉迷等级调整
	public void OnLineLevelBy360(string _str)
	{
		Debug.Log("### 接收Android信息调整在线等级OnLineLevelBy360");
		Debug.Log("等级"+_str);
		GlobalClass.UserInfo.str_360OnLineLevel_Client=_str;
	}
}
