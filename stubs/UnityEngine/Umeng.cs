// Stand-in for the Umeng analytics SDK (Umeng.Analytics): calls are only logged.
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static string AppKey;
        public static string ChannelId;
        public static void onResume(string appKey, string channelId) { Debug.Log("Umeng onResume " + appKey + " " + channelId); }
        public static void onPause() { Debug.Log("Umeng onPause"); }
        public static void onKillProcess() { Debug.Log("Umeng onKillProcess"); }
    }
}
