/*
 * Runs one socket connection for a SockElement on background threads. The constructor creates the
 * socket and the send and receive pools, then starts a connect thread. Once the connect callback
 * reports success, LoopSendMessage runs on its own thread and sends queued packets one at a time,
 * waiting for B_CanSend or a 5-second timeout before the next. Received packets go into
 * get_MessageDataPoolAL under a lock, and the send lock is shared through
 * GlobalClass.ServerInfo.bCanSend and SendTimeoutTimer.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Collections.Generic;

public class messageDistribute 
{
    /// <summary>
    /// 消息处理
    /// </summary>
    public SockElement _sockElement;
    /// <summary>
    /// Callback shapes for connect, disconnect, receive and send; each reports success, the socket
    /// error code and exception text.
    /// </summary>
    public delegate void Connect_CallBack(bool success, PELNOTIXSocket.Error_Socket error, string ex);
    public delegate void Disconnect_Callback(bool success, PELNOTIXSocket.Error_Socket error, string ex);
    public delegate void Receive_Callback(bool success, PELNOTIXSocket.Error_Socket error, string ex, byte[] byteMessage, string strMessage);
    public delegate void Send_Callback(bool success, PELNOTIXSocket.Error_Socket error, string ex);
    
    /// <summary>
    /// 实例化回调
    /// </summary>
    public Connect_CallBack m_CallConnect;
    public Send_Callback m_CallSend;
    public Receive_Callback m_CallReceive;
    public Disconnect_Callback m_CallDisconnect;

    /// <summary>
    /// Everything the other methods use on element is set here, before Connect starts the connect
    /// thread.
    /// </summary>
    public  messageDistribute(SockElement element, Connect_CallBack m_CallConnect = null)
    {
        this.m_CallConnect = m_CallConnect;

        element.ZSocket = new PELNOTIXSocket();

        //初始化发消息list
        element.send_MessageDataPoolAL = new List<byte[]>();
        element.get_MessageDataPoolAL = new List<byte[]>();
        
        element.PackageData = new Hashtable();
        element.PackageCount = new Hashtable();

        _sockElement = element;
        debug.Log("建立服务器链接");
        Connect();
    }
    /// <summary>
    /// 连接服务器
    /// </summary>
    public void Connect()
    {
        debug.Log("连接网关");

        _sockElement.SocketThread = new Thread(AysConnect);
        _sockElement.SocketThread.Start();
        // The timer lives in GlobalClass.ServerInfo and is created only once, so later Connect
        // calls reuse it with its single Elapsed handler.
        if(GlobalClass.ServerInfo.SendTimeoutTimer == null)
        {
            GlobalClass.ServerInfo.SendTimeoutTimer = new System.Timers.Timer(5000);
            GlobalClass.ServerInfo.SendTimeoutTimer.Elapsed += bCanSendForZTimeOut;
            GlobalClass.ServerInfo.SendTimeoutTimer.Start();
        }
        // Start enables the timer, so it is switched off again here; LoopSendMessage arms it when
        // a packet goes out.
        GlobalClass.ServerInfo.SendTimeoutTimer.Enabled = false;
    }

    /// <summary>
    /// 服务器连接线程
    /// </summary>
    void AysConnect()
    {
        debug.Log("连接socket函数");
        _sockElement.ZSocket.Async_Connect(_sockElement.IPAddress, _sockElement.Port, CallBack_Connect, CallBack_Receive);
    }
    /// <summary>
    /// 连接回调
    /// </summary>
    /// <param name="success"></param>
    /// <param name="errorcode"></param>
    /// <param name="exception"></param>
    public void CallBack_Connect(bool success, PELNOTIXSocket.Error_Socket errorcode, string exception)
    {
        // A failed connect reports to the login panel and returns before m_CallConnect, so that
        // callback is only reached with success true.
        if (success == false)
        {
            loginPanelController_Phone.loginpanelcontroller.ConnectError();
            debug.LogError("连接回调__连接失败 重新连接服务器");
            return;
        }
        else
        {
            // The send loop starts only on a Success code; success with any other code is logged
            // and still passed on to m_CallConnect.
            if (errorcode == PELNOTIXSocket.Error_Socket.Success)
            {
                debug.Log("ConnectCallBack   连接服务器成功 开启线程等待发送消息");
                _sockElement.MessageThread = new Thread(LoopSendMessage);
                _sockElement.MessageThread.Start();
            }
            else
            {
                debug.Log("ConnectCallBack" + success + errorcode.ToString() + exception);
            }
        }

        if (m_CallConnect != null)
        {
            m_CallConnect(success, errorcode, exception);
        }
    }

    public void CallBack_Receive(bool success, PELNOTIXSocket.Error_Socket errorcode, string exception, byte[] byteMessage, string strMessage)
    {
        if (errorcode != PELNOTIXSocket.Error_Socket.Success)
        {
            debug.Log("CallBack_Receive" + success + errorcode.ToString() + exception + strMessage);
        }
        else
        {
            // A null message is logged but still queued, so the receive pool can hold null
            // entries.
            if (byteMessage == null)
            {
                debug.LogError("接收回调 接收到byteMessage 为null");
            }

            //保存消息
            PutGetMessageToPool(byteMessage);
        }
    }

    public void CallBack_Send(bool success, PELNOTIXSocket.Error_Socket errorcode, string exception)
    {
        if (errorcode != PELNOTIXSocket.Error_Socket.Success)
        {
            debug.LogError("发送消息错误 " + success + "__" + errorcode + "__" + exception);
        }
    }
    public void CallBack_DisConnect(bool success, PELNOTIXSocket.Error_Socket errorcode, string exception)
    {
        // When a disconnect delegate is set, stopping the send thread is left to it; otherwise the
        // thread is aborted after a disconnect that reports Success.
        if (m_CallDisconnect != null)
        {
            m_CallDisconnect(success, errorcode, exception);
        }
        else
        {
            if (_sockElement.MessageThread != null && errorcode == PELNOTIXSocket.Error_Socket.Success)
            {
                _sockElement.MessageThread.Abort();
            }
        }
    }

    /// <summary>
    /// Passed to Async_Send as its completion hook: reopens the send lock and stops the timeout.
    /// </summary>
    void B_CanSend(string str)
    {
        GlobalClass.ServerInfo.bCanSend = true;
        GlobalClass.ServerInfo.SendTimeoutTimer.Enabled = false;
    }
    /// <summary>
    /// Elapsed handler of SendTimeoutTimer, run on a thread pool thread 5 seconds after a send that
    /// got no B_CanSend; it marks bSendError and reopens the lock so the queue keeps moving.
    /// </summary>
    void bCanSendForZTimeOut(object sender, System.Timers.ElapsedEventArgs e)
    {
        debug.LogError(" 服务器 发送消息超时 跳过锁继续发送");
        GlobalClass.ServerInfo.bSendError = true;
        GlobalClass.ServerInfo.bCanSend = true;
        GlobalClass.ServerInfo.SendTimeoutTimer.Enabled = false;
    }

    public void SendMessageEX(int mainID, int assistantID, byte[] data)
    {
        // Packets given while not connected are dropped, not queued.
        if (_sockElement.ZSocket != null && _sockElement.ZSocket.IsConnect())
        {
            // This lock pairs with the one in LoopSendMessage, since the list is appended on the
            // caller's thread and drained on the send thread.
            lock (_sockElement.send_MessageDataPoolAL)
            {
                debug.Log(DateTime.Now + "发送消息  ID :" + mainID);
                _sockElement.send_MessageDataPoolAL.Add(PELNOTIXSocket.PackageMyMessage(mainID, assistantID, data));
            }
        }
    }

    /// <summary>
    /// Holds the packet most recently handed to Async_Send.
    /// </summary>
    byte [] bLoopSendMessage;
    public  void LoopSendMessage()
    {
        while (_sockElement.ZSocket != null && _sockElement.ZSocket.IsConnect())
        {
            if (_sockElement.send_MessageDataPoolAL != null && _sockElement.send_MessageDataPoolAL.Count > 0)
            {
                // bCanSend keeps one packet in flight: it is cleared before sending and set again
                // by B_CanSend or the timeout.
                if (GlobalClass.ServerInfo.bCanSend == true)
                {
                    // Disabling and then enabling restarts the 5-second countdown from this send.
                    GlobalClass.ServerInfo.SendTimeoutTimer.Enabled = false;
                    GlobalClass.ServerInfo.SendTimeoutTimer.Enabled = true;
                    GlobalClass.ServerInfo.bCanSend = false;
                    lock (_sockElement.send_MessageDataPoolAL)
                    {
                        // First in, first out: the oldest packet is sent and then removed.
                        bLoopSendMessage = _sockElement.send_MessageDataPoolAL[0];
                        _sockElement.ZSocket.Async_Send(bLoopSendMessage, CallBack_Send, B_CanSend);
                        _sockElement.send_MessageDataPoolAL.RemoveAt(0);
                    }
                }
            }
            // Polls every 20 ms until the socket is gone or no longer connected.
            Thread.Sleep(20);
        }
        debug.LogError(" 跳出发送消息循环1  " + _sockElement.ZSocket);
        debug.LogError(" 跳出发送消息循环2  " + _sockElement.ZSocket.IsConnect());
    }
    void PutGetMessageToPool(byte[] get_Message)
    {
        if (get_Message == null)
        {
            debug.LogError("接收到get_Message 为null");
        }

        // Locked on the list itself, the same way the send pool is guarded.
        lock (_sockElement.get_MessageDataPoolAL)
        {
            _sockElement.get_MessageDataPoolAL.Add(get_Message);
        }
    }

    /// <summary>
    /// 断开socket
    /// </summary>
    public void Disconnect()
    {
        // The disconnect is asynchronous; CallBack_DisConnect then decides how the send thread
        // ends.
        _sockElement.ZSocket.Async_Disconnect(CallBack_DisConnect, "断开Socket");
    }

    /// <summary>
    /// 关闭zSocket
    /// </summary>
    public void CloseZSocket()
    {
        // Closes the socket directly, with no disconnect callback.
        _sockElement.ZSocket.Close();
    }
}
