/*
 * Creates repeating System.Timers.Timer callbacks and keeps every timer in a list so that AutoStop
 * can stop and dispose of them all together. Callbacks run on thread-pool threads, not on Unity's
 * main thread.
 */
using System.Timers;
using System.Collections.Generic;

public class TimeTool
{
    #region 属性
    //实现单例
    private static TimeTool mInstance = null;

    private static object mLock = new object();

    private List<System.Timers.Timer> timers = new List<System.Timers.Timer>();



    public static TimeTool Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new TimeTool();
                }
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 定时回调
    /// </summary>
    /// <param name="totalSeconds">间隔</param>
    /// <param name="backCallFun">回调方法</param>
    /// <returns></returns>
    public System.Timers.Timer CreatBackCount(double totalSeconds, ElapsedEventHandler backCallFun)
    {
        System.Timers.Timer timer = new System.Timers.Timer();
        // Seconds are converted to milliseconds, so 2.5 gives 2500 ms. A value of zero or less
        // makes the Interval setter throw.
        timer.Interval = 1000 * totalSeconds;
        timer.Start();
        // The handler is attached after Start. With a non-zero interval the first Elapsed still
        // comes one interval later, and AutoReset keeps it repeating.
        timer.Elapsed += backCallFun.Invoke;
        timers.Add(timer);
        return timer;
    }

    /// <summary>
    /// 停止时间
    /// </summary>
    public void AutoStop()
    {
        for (int i = 0; i < timers.Count; i++)
        {
            timers[i].Stop();
            timers[i].Dispose();
        }
        timers.Clear();
    }
    #endregion

}
