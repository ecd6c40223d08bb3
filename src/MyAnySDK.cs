/*
 * A Unity component whose Awake, Start and two message handlers only write to the log, together
 * with static entry points for login, logout, account switching, exit, platform center, toolbar
 * and product payment that either log or return false. The one path with effect is
 * GetMoneyByTpOrderNo, which takes a '#'-separated string and hands its cash and coin fields to
 * PluginsSDK.Pay.
 */
using UnityEngine;
using System;

public class MyAnySDK : MonoBehaviour {
    
    
	public const string appKey = "YOUR_ANYSDK_APP_KEY";
	public const string appSecret = "YOUR_ANYSDK_APP_SECRET";
	public const string privateKey = "YOUR_ANYSDK_PRIVATE_KEY";
	public const string oauthLoginServer = "http://203.0.113.10/pay/AnySDK/CheckLogin.aspx";
	 void Awake(){
	    Debug.Log("### MyAnySDK___Awake");
	}

	void Start () {
	    Debug.Log("### MyAnySDK___Start");
	}

	/** 插件预留的通用接口 参考（1 插件预留方法说明）*/
	private void UserExternalCall(String AnySDKmsg)
	{
	    Debug.Log("### 用户监听UserExternalCall(" + AnySDKmsg + ")");
	}
	
	public static void AnySDK_login()
	{
	    Debug.Log("### 用户系统登录");
	}

	/// <summary>
	/// Returns false without doing any other work, as AnySDK_accountSwitch below also does.
	/// </summary>
	public static bool AnySDK_logout()
	{
	    return false;
	}
	

	public static bool AnySDK_accountSwitch()
	{
	    return false;
	}
	

	public static void AnySDK_exit()
	{
	    Debug.Log("### 用户系统退出");
	}
	

	public static void AnySDK_enterPlatform()
	{
	    Debug.Log("### 调用用户系统进入平台中心功能");
	}
	
	public static void AnySDK_showToolBar()
	{
	    Debug.Log("### 显示悬浮工具栏");
	}

    /// <summary>
    /// Example: "A#6#60" splits into A, 6 and 60, so Pay(6, 60) is called and the first field is
    /// ignored.
    /// </summary>
    public void GetMoneyByTpOrderNo(string Value)
    {
        // Value is split on '#' with empty entries dropped, so fields[1] is the cash and fields[2] the
        // coin amount; fewer than three non-empty fields throws IndexOutOfRangeException and
        // non-numeric fields throw FormatException.
        string[] fields = Value.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
        PluginsSDK.Pay(double.Parse(fields[1]), double.Parse(fields[2])); 
    }


	private void IAPExternalCall(string msg)
	{
	    Debug.Log("### 支付监听IAPExternalCall(" + msg + ")");
    }
 


	/// <summary>
	/// Writes price, id and name to the log in that order; no payment request is sent from here.
	/// </summary>
	public static void payForProduct(string Product_Id, string Product_Name,string Product_Price,string substring)
	{
	    Debug.Log("### 支付AnySDK———Product_Price："+Product_Price+"——Product_Id："+Product_Id + "———Product_Name:" + Product_Name);
    }
}
