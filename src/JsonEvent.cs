/*
 * Builds JSON message bodies and hands them to ServerClass.serverClass.SendXtMessage under a
 * numeric message ID. One static JsonData is shared by every call. getInstance clears it, so
 * callers chain getInstance().SendJsonMsg(...) to send only the keys given in that call. The
 * static overload sends with no body at all.
 */
using UnityEngine;
using LitJson;

public class JsonEvent
{
    public static JsonEvent jsonevent = new JsonEvent();
    static JsonData data = new JsonData();
    private static byte[] _bytes;//用于存储发送的数据封包

    public static JsonEvent getInstance()
    {
        // Clearing matters because data is static: calling SendJsonMsg again on a kept instance
        // would also resend keys from earlier calls.
        if (jsonevent != null) //判断是否已经实例化 -- 我们依然要判断一下  以防置空
        {
            jsonevent.clear();//jsoneve 不为空 --清空jsoneve方法
        }  
        return jsonevent;//返回出去
    }
    //每次用这个方法都得清理下data  相当于jsoneve的 构造方法一样 

    //初始化
    void init()
    {
        data = new JsonData();
    }
    //清理
    void clear()
    {
        data.Clear();
    }

    public static void SendJsonMsg(string msgID)
    {
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, null, string.Empty, null);
    }
    public void SendJsonMsg(string key,string value, string msgID)
    {
        data[key] = value;
        // The JSON text is sent as UTF-8 bytes.
        _bytes = ComClass.StringToByte(data.ToJson());
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, _bytes, string.Empty, null);
    }

    public void SendJsonMsg(string key1, string key2, string value1, string value2, string msgID)
    {
        data[key1] = value1;
        data[key2] = value2;
        _bytes = ComClass.StringToByte(data.ToJson());
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, _bytes, string.Empty, null);
    }

    public void SendJsonMsg(string key1,string key2,string key3, string value1, string value2,string value3, string msgID)
    {
        data[key1] = value1;
        data[key2] = value2;
        data[key3] = value3;
        _bytes = ComClass.StringToByte(data.ToJson());
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, _bytes, string.Empty, null);
    }

    public void SendJsonMsg(string[] keys, string[] values, string msgID)
    {
        // values needs at least as many entries as keys; a repeated key keeps its last value.
        for (int i = 0; i < keys.Length; i++)
        {
            data[keys[i]] = values[i];
        }
        _bytes = ComClass.StringToByte(data.ToJson());
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, _bytes, string.Empty, null);
    }


}
