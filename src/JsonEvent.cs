using UnityEngine;
using LitJson;

public class JsonEvent
{
    public static JsonEvent jsonevent = new JsonEvent();
    static JsonData data = new JsonData();
    private static byte[] _bytes;//用于存储发送的数据封包

    public static JsonEvent getInstance()
    {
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
    public void SendJsonMsg(string IDName,string ID, string msgID)
    {
        data[IDName] = ID;
        _bytes = ComClass.StringToByte(data.ToJson());
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, _bytes, string.Empty, null);
    }

    public void SendJsonMsg(string IDName1, string IDName2, string ID1, string ID2, string msgID)
    {
        data[IDName1] = ID1;
        data[IDName2] = ID2;
        _bytes = ComClass.StringToByte(data.ToJson());
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, _bytes, string.Empty, null);
    }

    public void SendJsonMsg(string IDName1,string IDName2,string IDName3, string ID1, string ID2,string ID3, string msgID)
    {
        data[IDName1] = ID1;
        data[IDName2] = ID2;
        data[IDName3] = ID3;
        _bytes = ComClass.StringToByte(data.ToJson());
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, _bytes, string.Empty, null);
    }

    public void SendJsonMsg(string[] IDName, string[] ID, string msgID)
    {
        for (int i = 0; i < IDName.Length; i++)
        {
            data[IDName[i]] = ID[i];
        }
        _bytes = ComClass.StringToByte(data.ToJson());
        ServerClass.serverClass.SendXtMessage(string.Empty, msgID, _bytes, string.Empty, null);
    }


}
