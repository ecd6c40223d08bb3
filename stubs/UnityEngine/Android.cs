// Stand-in for the phone's Java side (AndroidJavaClass/AndroidJavaObject and the activity's executePulginsEvent, with its SDKs).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        /// <summary>
        /// Unity's AndroidJavaObject constructor is public, takes constructor arguments and creates
        /// the Java object; this one is internal and only keeps the class name.
        /// </summary>
        internal AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            // Unity's Call invokes the named Java method with whatever arguments it is given; this
            // stub acts only on executePulginsEvent with exactly one argument, which goes to
            // Phone.Execute as a string, and only logs every other call.
            if (methodName == "executePulginsEvent" && args.Length == 1) Phone.Execute(Convert.ToString(args[0]));
            else Debug.Log("Java " + className + "." + methodName + " (not handled)");
        }

        /// <summary>
        /// Empty here; Unity's Dispose releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            // Unity reads the Java static field; this stub returns a new object named
            // className.fieldName for an AndroidJavaObject, and the type's default value for any
            // other type.
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            return default(T);
        }
    }

    // The activity's executePulginsEvent("<event>#<param>"); answers go back like UnitySendMessage, on the main thread.
    internal static class Phone
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        static void Answer(string method, string arg)
        {
            Engine.Post(() => Scene.SendToOwnerOf(method, arg));
        }

        internal static void Execute(string message)
        {
            int hash = message.IndexOf('#');
            string id = hash < 0 ? message : message.Substring(0, hash);
            string param = hash < 0 ? "" : message.Substring(hash + 1);
            switch (id)
            {
                case "5001":
                    Answer("isConnectByAndroid", "1");
                    break;
                case "6001":
                    CallWebService(param);
                    break;
                case "1001":
                case "1002":
                case "1003":
                case "1005":
                    // Billing stand-in: unpaid ("4000": payment failed), unless a test set Engine.BillingPaid.
                    Debug.Log("Phone: pay " + message);
                    string paid = Engine.BillingPaid;
                    if (paid == null) Answer("PayFailure", "4000");
                    else Answer("PaySuccess", paid + "," + param);
                    break;
                case "3001":
                    // Sign-in SDKs: Baidu ("BAIDU_APP_KEY_PLACEHOLDER#n") names its account; 360 ("1"/"2") would need the 360 user API
                    // (openapi.360.cn), which is not here; HeGame (the login hash) answers LoginHeGame("") and the game asks the web service.
                    if (param.StartsWith("BAIDU_APP_KEY_PLACEHOLDER")) Answer("PlatformLogin", "bd" + SystemInfo.deviceUniqueIdentifier.Substring(0, 12));
                    else if (param == "1" || param == "2") Debug.Log("Phone: 360 sign-in needs openapi.360.cn, not here: " + message);
                    else Answer("LoginHeGame", "");
                    break;
                case "3002":
                case "3003":
                    // QQ (loginType 1) / WeChat (2) through Midas: the open id of this device.
                    Answer("QQGameLoginMsg", "{\"Code\":\"200\",\"openId\":\"" + SystemInfo.deviceUniqueIdentifier.Substring(0, 32).ToUpperInvariant()
                        + "\",\"wxToken\":\"token\",\"loginType\":" + (id == "3002" ? "1" : "2") + "}");
                    break;
                case "4002":
                    // 360 play-time status "<id>#<token>#<seconds online>": level 0 under 3 h, 1 under 5 h, 2 from 5 h. HeGame's quit (also 4002, no param): logged.
                    string[] status = param.Split('#');
                    if (status.Length == 3 && int.TryParse(status[2], out int seconds))
                        Answer("OnLineLevelBy360", seconds >= 18000 ? "2" : seconds >= 10800 ? "1" : "0");
                    else Debug.Log("Phone: " + message);
                    break;
                case "5002":
                    // Guest login: the device's id.
                    Answer("GetiOSUUIDCallback", SystemInfo.deviceUniqueIdentifier);
                    break;
                default:
                    Debug.Log("Phone: " + message);
                    break;
            }
        }

        // param: url#ns#Method#header#signName#sign#names#values (names and values comma-separated).
        static void CallWebService(string param)
        {
            string[] p = param.Split('#');
            if (p.Length < 8)
            {
                Debug.LogError("Phone: bad web service call " + param);
                return;
            }
            var fields = new List<KeyValuePair<string, string>>();
            string[] names = p[6].Split(',');
            string[] values = p[7].Split(',');
            for (int i = 0; i < names.Length; i++)
                fields.Add(new KeyValuePair<string, string>(names[i], i < values.Length ? values[i] : ""));
            fields.Add(new KeyValuePair<string, string>(p[4], p[5]));
            string url = p[0] + "/" + p[2];
            Task.Run(async () =>
            {
                string text;
                try
                {
                    using HttpResponseMessage reply = await http.PostAsync(url, new FormUrlEncodedContent(fields));
                    text = await reply.Content.ReadAsStringAsync();
                    if (!reply.IsSuccessStatusCode)
                    {
                        text = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                        Debug.LogError("Phone: web service " + url + ": " + text);
                    }
                }
                catch (Exception e)
                {
                    text = e.Message;
                    Debug.LogError("Phone: web service " + url + ": " + text);
                }
                Answer("AndroidServiceBallCall", text);
            });
        }
    }
}
