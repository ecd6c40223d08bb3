/*
 * Keeps one TCP connection and moves whole packets over it. Async_Connect connects on the caller's
 * thread and, on success, starts a background thread that reassembles the byte stream into packets
 * and hands each one to onReceive. Async_Send writes one packet completely on the caller's thread,
 * then reports through both callbacks. Close and Async_Disconnect set isClose before closing, so
 * the receive thread ends without reporting an error. PackageMyMessage builds the packets that
 * Async_Send expects.
 */
using System;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// TCP 客户端 socket.
/// 包格式: 12 字节包头 (int32 包总长度(含包头), int32 主消息ID, int32 辅消息ID, 小端) + 数据.
/// 接收线程把字节流拆成完整的包, 每个接收回调正好一个包 (从下标 0 开始).
/// </summary>
public class PELNOTIXSocket
{
    public enum Error_Socket
    {
        Success,
        ConnectError,       //连接失败
        SendError,          //发送失败
        ReceiveError,       //接收失败
        Disconnected,       //服务器断开
        PackageError,       //包长度错误 (数据流损坏)
    }

    const int HeadLength = 12;

    Socket socket;
    /// <summary>
    /// These flags are volatile because the receive thread, the sending thread and other callers
    /// read them.
    /// </summary>
    volatile bool isConnect;
    volatile bool isClose;          //自己断开的 (接收线程不再报错)
    Thread receiveThread;

    public PELNOTIXSocket()
    {
    }

    public bool IsConnect()
    {
        return isConnect;
    }

    /// <summary>
    /// 连接服务器 (阻塞到连接结束), 成功后开启接收线程
    /// </summary>
    public void Async_Connect(string ip, int port, messageDistribute.Connect_CallBack onConnect, messageDistribute.Receive_Callback onReceive)
    {
        Socket s = new Socket(SocketType.Stream, ProtocolType.Tcp);
        try
        {
            s.NoDelay = true;
            s.Connect(ip, port);
        }
        catch (Exception e)
        {
            s.Close();
            if (onConnect != null)
            {
                onConnect(false, Error_Socket.ConnectError, e.Message);
            }
            return;
        }

        socket = s;
        isClose = false;
        isConnect = true;

        // The thread is given the local socket, so Close setting the field to null does not affect
        // the loop.
        receiveThread = new Thread(() => LoopReceive(s, onReceive));
        receiveThread.IsBackground = true;
        receiveThread.Start();

        if (onConnect != null)
        {
            onConnect(true, Error_Socket.Success, string.Empty);
        }
    }

    /// <summary>
    /// 接收线程: 拆包
    /// </summary>
    void LoopReceive(Socket s, messageDistribute.Receive_Callback onReceive)
    {
        byte[] readBuffer = new byte[8192];
        // readBuffer takes each Receive, while buffer gathers bytes until whole packets are
        // present; count is the number of bytes in use.
        byte[] buffer = new byte[8192];
        int count = 0;
        Error_Socket error = Error_Socket.Success;
        string ex = string.Empty;

        while (error == Error_Socket.Success)
        {
            int n;
            try
            {
                n = s.Receive(readBuffer);
            }
            catch (Exception e)
            {
                error = Error_Socket.ReceiveError;
                ex = e.Message;
                break;
            }
            if (n == 0)
            {
                error = Error_Socket.Disconnected;
                ex = "服务器断开连接";
                break;
            }

            if (count + n > buffer.Length)
            {
                // Grows to double the size, or to exactly enough if one read is larger than that.
                Array.Resize(ref buffer, Math.Max(buffer.Length * 2, count + n));
            }
            Buffer.BlockCopy(readBuffer, 0, buffer, count, n);
            count += n;

            // Four bytes are enough to read the length field.
            while (count >= 4)
            {
                int length = BitConverter.ToInt32(buffer, 0);
                // A length under 12 cannot hold the header, so the stream counts as broken; the
                // error also ends the outer loop.
                if (length < HeadLength)
                {
                    error = Error_Socket.PackageError;
                    ex = "包长度错误 " + length;
                    break;
                }
                if (count < length)
                {
                    // Not all of the packet has arrived yet; the buffer is grown to hold all of
                    // it, and reading goes on.
                    if (length > buffer.Length)
                    {
                        Array.Resize(ref buffer, length);
                    }
                    break;
                }

                // For example, with count 30 and length 20, the first 20 bytes become the packet
                // and the other 10 move to the front, leaving count at 10.
                byte[] frame = new byte[length];
                Buffer.BlockCopy(buffer, 0, frame, 0, length);
                count -= length;
                Buffer.BlockCopy(buffer, length, buffer, 0, count);

                if (onReceive != null)
                {
                    // The callback runs on the receive thread.
                    onReceive(true, Error_Socket.Success, string.Empty, frame, string.Empty);
                }
            }
        }

        // Read before reporting, so that no error is reported after this object's own Close.
        bool closedByMe = isClose;
        isConnect = false;
        s.Close();
        if (!closedByMe && onReceive != null)
        {
            onReceive(false, error, ex, null, null);
        }
    }

    /// <summary>
    /// 发送一个包 (调用者是发送线程). 发送结束后调用一次 canSend.
    /// </summary>
    public void Async_Send(byte[] frame, messageDistribute.Send_Callback onSent, Action<string> canSend)
    {
        bool success = false;
        string ex = string.Empty;
        Socket s = socket;
        if (s == null || !isConnect)
        {
            ex = "Socket 未连接";
        }
        else
        {
            try
            {
                int sent = 0;
                while (sent < frame.Length)
                {
                    // Send may write only part of the frame, so this loops until every byte is
                    // written.
                    sent += s.Send(frame, sent, frame.Length - sent, SocketFlags.None);
                }
                success = true;
            }
            catch (Exception e)
            {
                ex = e.Message;
            }
        }

        if (onSent != null)
        {
            onSent(success, success ? Error_Socket.Success : Error_Socket.SendError, ex);
        }
        if (canSend != null)
        {
            // Called after onSent whether or not sending worked, with an empty string on success.
            canSend(ex);
        }
    }

    /// <summary>
    /// 断开连接, 然后回调
    /// </summary>
    public void Async_Disconnect(messageDistribute.Disconnect_Callback onDisconnect, string reason)
    {
        Close();
        if (onDisconnect != null)
        {
            try
            {
                onDisconnect(true, Error_Socket.Success, reason);
            }
            catch (PlatformNotSupportedException e)
            {
                //messageDistribute.CallBack_DisConnect 调用 Thread.Abort, .NET 不支持;
                //发送线程在 IsConnect() 为 false 后自己结束
                debug.Log("Disconnect: " + e.Message);
            }
        }
    }

    public void Close()
    {
        // The flags are set before the socket closes, so the receive thread, woken by the close,
        // finds isClose true and reports nothing.
        isClose = true;
        isConnect = false;
        Socket s = socket;
        socket = null;
        if (s != null)
        {
            try
            {
                // Shutdown can throw when the receive thread has already closed the socket.
                s.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
                //已被接收线程关闭
            }
            s.Close();
        }
    }

    /// <summary>
    /// 封包: LE(12+n) | LE(mainID) | LE(assistantID) | data (data 可为 null)
    /// </summary>
    public static byte[] PackageMyMessage(int mainID, int assistantID, byte[] data)
    {
        // With data null or empty, the packet is the 12-byte header alone; with 3 data bytes it is
        // 15 bytes, and the length field holds 15.
        int n = data == null ? 0 : data.Length;
        byte[] frame = new byte[HeadLength + n];
        BitConverter.GetBytes(HeadLength + n).CopyTo(frame, 0);
        BitConverter.GetBytes(mainID).CopyTo(frame, 4);
        BitConverter.GetBytes(assistantID).CopyTo(frame, 8);
        if (n > 0)
        {
            Buffer.BlockCopy(data, 0, frame, HeadLength, n);
        }
        return frame;
    }
}
