using System;
using UnityEngine;

/// <summary>
/// Static wrapper over Unity's Debug console with log, warning and error levels, each in plain,
/// by-type and by-object forms with a timestamp prefix.
/// </summary>
public class Logger
{
    // 輸出Log總開關
    static bool ShowLog = false;

    // 輸出Log格式定義
    private const string TIME_FORMAT = "yyyy-MM-dd HH：mm：ss：ffff";
    private const string LOG_FORMAT = "【{0}】Log: {1}";
    /// <summary>
    /// {1} gets a Type, printed by full name: LogByType&lt;int&gt;("x") gives "【time】Log by Type:
    /// System.Int32 - x".
    /// </summary>
    private const string LOG_BY_TYPE_FORMAT = "【{0}】Log by Type: {1} - {2}";
    private const string LOG_BY_OBJECT_FORMAT = "【{0}】Log by Object: {1} - {2}";

    public static void Log(object obj)
    {
        // ToString runs before the flag check, so null throws even with logging off; the string
        // argument binds to the private overload, so this does not recurse.
        Logger.Log(obj.ToString());
    }
    private static void Log(String msg){
        if (Logger.ShowLog)
        {
            Debug.LogFormat(LOG_FORMAT, DateTime.Now.ToString(TIME_FORMAT), msg);
        }
    }
    public static void LogByType<T>(String msg){
        if (Logger.ShowLog)
        {
            Debug.LogFormat(LOG_BY_TYPE_FORMAT, DateTime.Now.ToString(TIME_FORMAT), typeof(T), msg);
        }
    }
    public static void LogByObject(String msg, object obj)
    {
        if (Logger.ShowLog)
        {
            // GetType runs only inside the check, so a null obj throws only when logging is on.
            Debug.LogFormat(LOG_BY_OBJECT_FORMAT, DateTime.Now.ToString(TIME_FORMAT), obj.GetType(), msg);
        }
    }

    public static void Warning(object obj)
    {
        Logger.Warning(obj.ToString());
    }
    private static void Warning(String msg)
    {
        if (Logger.ShowLog)
        {
            Debug.LogWarningFormat(LOG_FORMAT, DateTime.Now.ToString(TIME_FORMAT), msg);
        }
    }
    public static void WarningByType<T>(String msg)
    {
        if (Logger.ShowLog)
        {
            Debug.LogWarningFormat(LOG_BY_TYPE_FORMAT, DateTime.Now.ToString(TIME_FORMAT), typeof(T), msg);
        }
    }
    public static void WarningByObject(String msg, object obj)
    {
        if (Logger.ShowLog)
        {
            Debug.LogWarningFormat(LOG_BY_OBJECT_FORMAT, DateTime.Now.ToString(TIME_FORMAT), obj.GetType(), msg);
        }
    }

    public static void Error(object obj)
    {
        // Same order as Log: ToString first, then the private string overload.
        Logger.Error(obj.ToString());
    }
    private static void Error(String msg)
    {
        if (Logger.ShowLog)
        {
            Debug.LogErrorFormat(LOG_FORMAT, DateTime.Now.ToString(TIME_FORMAT), msg);
        }
    }
    public static void ErrorByType<T>(String msg)
    {
        if (Logger.ShowLog)
        {
            Debug.LogErrorFormat(LOG_BY_TYPE_FORMAT, DateTime.Now.ToString(TIME_FORMAT), typeof(T), msg);
        }
    }
    public static void ErrorByObject(String msg, object obj)
    {
        if (Logger.ShowLog)
        {
            Debug.LogErrorFormat(LOG_BY_OBJECT_FORMAT, DateTime.Now.ToString(TIME_FORMAT), obj.GetType(), msg);
        }
    }

}
