/*
 * Declares the data shapes for the socket layer: per-connection state, a sequential packet header
 * and login record for marshaling, a decoded message with its IDs and payload, and a small
 * line-count record.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

public struct SockElement {
	public PELNOTIXSocket ZSocket; 
	/// <summary>
	/// Outgoing and incoming payloads, queued as raw byte arrays.
	/// </summary>
	public List<byte[]> send_MessageDataPoolAL;  
	public List<byte[]> get_MessageDataPoolAL;
	public Hashtable PackageData;
	public Hashtable PackageCount;
	public Thread MessageThread,SocketThread; 
	public int Port;
	public string IPAddress;
}

/// <summary>
/// Three 4-byte ints in declared order, so the header marshals to 12 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct ServerPackHead
{
    public int                          h_DataLength;  //数据封装
    public int                          h_MainID;      //主消息ID
    public int                          h_AssistantID; //辅消息ID
}
[StructLayout(LayoutKind.Sequential)]
public struct LoginGameStruct
{
    /// <summary>
    /// These arrays marshal as fixed buffers of 64, 128 and 64 chars.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[]       szName; //用户昵称---传userName
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public char[]      Tml_SN;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[]       szMD5Pass; //用户名和密码一起进行MD5加密。
}

/// <summary>
/// 数据解析结构体
/// </summary>
public struct AnalyseDataStruct{
	public int MainID;
	public int AssistantID;
	public byte[] Data;
}
public struct BSFBLine{
  public int iCount;
  public int iline;
  public int int_360OnLineLevel_Client;
}
