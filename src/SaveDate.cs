using UnityEngine;

/// <summary>
/// 本地存储 (录像数据等, kept in PlayerPrefs)
/// </summary>
public class SaveDate
{
    public static bool HasKey(string key)
    {
        return PlayerPrefs.GetString(key) != "";
    }

    /// <summary>
    /// 没有该键时返回 "" (callers Split the result directly)
    /// </summary>
    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
