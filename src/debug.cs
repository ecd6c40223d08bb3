using UnityEngine;

/// <summary>
/// 日志 (called from the main thread and from socket and timer threads; UnityEngine.Debug is thread-safe)
/// </summary>
public class debug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
