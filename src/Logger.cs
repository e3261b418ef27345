/*
 * Prefixes every message with one fixed tag and writes it to Unity's log, as info or as an error.
 */
using UnityEngine;

/// <summary>
/// 带前缀的日志输出
/// </summary>
public class Logger
{
    private const string TAG = "[Game] ";

    public static void Log(string msg)
    {
        Debug.Log(TAG + msg);
    }

    public static void Error(string msg)
    {
        Debug.LogError(TAG + msg);
    }
}
