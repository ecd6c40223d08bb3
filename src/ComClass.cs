/*
 * Static helpers for the byte-level socket protocol: joining and copying byte arrays, converting
 * ints and UTF-8 strings, and marshalling structs to and from raw bytes. Analyse uses the offset
 * MemCpy and byteToInt to split an incoming packet into main ID, assistant ID and payload, and
 * returns them in the one static ads field. LoadUrl opens a URL in a way that depends on the
 * platform.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;

public class ComClass
{
    /// <summary>
    /// Shared by every Analyse call, which overwrites its three fields each time.
    /// </summary>
    private static AnalyseDataStruct ads = new AnalyseDataStruct();

    public static byte[] ConnectBytes(byte[] dataA, byte[] dataB)
    {
        byte[] newByte = null;
        // A null dataB gives a plain copy of dataA; e.g. {1,2} and {3} give {1,2,3}.
        if (dataB == null)
        {
            newByte = new byte[dataA.Length];
            dataA.CopyTo(newByte, 0);
        }
        else
        {
            newByte = new byte[dataA.Length + dataB.Length];
            dataA.CopyTo(newByte, 0);
            dataB.CopyTo(newByte, dataA.Length);
        }

        return newByte;
    }

    /// <summary>
    /// BitConverter uses the machine's byte order (little-endian on common platforms); byteToInt
    /// reads only bytes 0 to 3.
    /// </summary>
    public static byte[] intToByte(int i)
    {
        return BitConverter.GetBytes(i);
    }

    public static int byteToInt(byte[] b)
    {
        return BitConverter.ToInt32(b, 0);
    }

    public static string ByteToString(byte[] byteArray)
    {
        return System.Text.Encoding.UTF8.GetString(byteArray);
    }

    /// <summary>
    /// des must hold start + sou.Length bytes, or the loop throws IndexOutOfRangeException.
    /// </summary>
    public static void MemCpy(byte[] des, byte[] sou, int start)
    {
        for (int i = 0; i < sou.Length; i++)
        {
            des[start + i] = sou[i];
        }
    }

    /// <summary>
    /// Copies the first length bytes of sou into des at start; sou must have at least length bytes.
    /// </summary>
    public static void MemCpy(byte[] des, byte[] sou, int start, int length, string str)
    {
        for (int i = 0; i < length; i++)
        {
            des[start + i] = sou[i];
        }
    }

    /// <summary>
    /// Memeory copy.
    /// </summary>
    /// <param name="des"></param>
    /// <param name="sou"></param>
    /// <param name="start1"></param>
    /// <param name="start2"></param>
    /// <param name="length"></param>
    public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
    {
        // Copies nothing, without error, when either range would run past its array; e.g. a 4-byte
        // des with start1 2 and length 4 is skipped.
        if (des.Length - start1 < length || sou.Length - start2 < length)
            return;

        for (int i = 0; i < length; i++)
        {
            des[start1 + i] = sou[start2 + i];
        }
    }

    /// <summary>
    /// 判断送来的协议是否正确
    /// </summary>
    /// <param name="by"></param>
    /// <param name="ty"></param>
    /// <returns></returns>
    public static bool CheckStructIsRight(byte[] by, Type ty)
    {
        // Only checks that the buffer is at least the marshalled size of the type; extra bytes are
        // accepted.
        if (by.Length < System.Runtime.InteropServices.Marshal.SizeOf(ty))
            return false;
        return true;
    }

    /// <summary>
    /// Bytes to struct.
    /// </summary>
    /// <returns>The to struct.</returns>
    /// <param name="bytes">Bytes.</param>
    /// <param name="start">Start.</param>
    public static T BytesToStruct<T>(byte[] bytes, int start = 0)
    {
        // bytes must hold at least Marshal.SizeOf(T) bytes from start, or Marshal.Copy throws; the
        // struct's layout attributes decide field offsets.
        int size = Marshal.SizeOf(typeof(T));

        IntPtr intPtr = Marshal.AllocHGlobal(size);
        Marshal.Copy(bytes, start, intPtr, size);

        object obj = Marshal.PtrToStructure(intPtr, typeof(T));
        Marshal.FreeHGlobal(intPtr);
        return (T)obj;
    }

    /// <summary>
    /// Structs to bytes.
    /// </summary>
    /// <returns>The to bytes.</returns>
    /// <param name="structObj">Struct object.</param>
    public static byte[] StructToBytes(object structObj)
    {
        // Reverse of BytesToStruct: marshals into unmanaged memory, then copies that block into a
        // managed array of the same size.
        int size = Marshal.SizeOf(structObj);
        byte[] bytes = new byte[size];
        IntPtr intPtr = Marshal.AllocHGlobal(size);
        Marshal.StructureToPtr(structObj, intPtr, false);
        Marshal.Copy(intPtr, bytes, 0, size);
        Marshal.FreeHGlobal(intPtr);
        return bytes;
    }

    public static byte[] StringToByte(string str)
    {
        return System.Text.Encoding.UTF8.GetBytes(str);
    }

    public static string TransForToUTF8(byte[] data)
    {
        return System.Text.Encoding.UTF8.GetString(data);
    }
    /// <summary>
    /// Analyse.
    /// </summary>
    /// <returns>The analyse.</returns>
    /// <param name="byteMessage">Byte message.</param>
    public static AnalyseDataStruct Analyse(byte[] byteMessage)
    {
        // Header layout read here: bytes 0 to 3 hold the total packet size, 4 to 7 the main ID,
        // and 8 to 11 the assistant ID; the payload starts after Marshal.SizeOf(ServerPackHead)
        // bytes.
        byte[] bytes = new byte[4];
        MemCpy(bytes, byteMessage, 0, 4, "C");
        int size = byteToInt(bytes);

        MemCpy(bytes, byteMessage, 0, 4, 4);
        int MainID = byteToInt(bytes);

        MemCpy(bytes, byteMessage, 0, 8, 4);
        int AssistantID = byteToInt(bytes);

        int sizeofServerPackHead = Marshal.SizeOf(typeof(ServerPackHead));
        int dataLength = 0;
        // A size smaller than the head or larger than what arrived gives an empty payload; e.g.
        // with a 20-byte head, size 50 on a 50-byte buffer gives 30 payload bytes from offset 20.
        if (size >= sizeofServerPackHead && size <= byteMessage.Length)
        {
            dataLength = size - sizeofServerPackHead;
        }
        byte[] Data = new byte[dataLength];
        MemCpy(Data, byteMessage, 0, sizeofServerPackHead, dataLength);

        ads.MainID = MainID;
        ads.AssistantID = AssistantID;
        ads.Data = Data;

        return ads;
    }

    /// <summary>
    /// Always returns an empty string.
    /// </summary>
    public static string GetMac()
    {
        return string.Empty;
    }

    public static void LoadUrl(string url)
    {
        // The Windows editor and player open the URL directly, the web player calls the hosting
        // page's LoadUrl function, and any other platform does nothing.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            Application.OpenURL(url);
        }
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            Application.ExternalCall("LoadUrl", url );
        }
    }
}
