/*
 * Gives any type with a parameterless constructor one lazily created shared instance, built under
 * a lock on first access to Instance.
 */
using UnityEngine;

/// <summary>
/// 没有TransForm之类的操作
/// </summary>
public class SingletonNoMono<T> where T : new()
{
    static object _lock = new object();
    private static T mInstance = default(T);

    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                if (mInstance == null)
                {
                    mInstance = new T();
                }
            }
            return mInstance;
        }
    }
}
