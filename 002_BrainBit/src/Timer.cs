/// <summary>
/// A countdown that its owner ticks by hand with Update. CreateTimer returns it running; when the
/// time is up it stops and calls the finish callback once, and while it runs the interval callback
/// is called every interval seconds. Both get the timer's ParamTable.
/// </summary>
public class Timer
{
    private float mTotalTime;
    private float mCurTime;
    private bool mIsRunning;
    private float mInterval;
    private float mIntervalTime;
    private OnTimeFinishCallBack mOnFinish;
    private OnTimeIntervalCallBack mOnInterval;
    private ParamTable mParamTable;

    private Timer(float seconds, OnTimeFinishCallBack onFinish, ParamTable pt)
    {
        mTotalTime = seconds;
        mOnFinish = onFinish;
        mParamTable = pt;
    }

    public static Timer CreateTimer(float seconds, OnTimeFinishCallBack onFinish, ParamTable pt = null)
    {
        Timer timer = new Timer(seconds, onFinish, pt);
        timer.Start();
        return timer;
    }

    /// <summary>
    /// Starts the countdown again from the full time.
    /// </summary>
    public void Start()
    {
        mCurTime = 0f;
        mIntervalTime = 0f;
        mIsRunning = true;
    }

    public void Stop()
    {
        mIsRunning = false;
    }

    /// <summary>
    /// Stops the timer and drops its callbacks, so it never calls back again.
    /// </summary>
    public void Destroy()
    {
        mIsRunning = false;
        mOnFinish = null;
        mOnInterval = null;
        mParamTable = null;
    }

    public void SetIntervalCallback(float interval, OnTimeIntervalCallBack onInterval)
    {
        mInterval = interval;
        mIntervalTime = 0f;
        mOnInterval = onInterval;
    }

    public void Update(float deltaTime)
    {
        if (!mIsRunning)
        {
            return;
        }
        mCurTime += deltaTime;
        if (mOnInterval != null && mInterval > 0f)
        {
            mIntervalTime += deltaTime;
            while (mIsRunning && mOnInterval != null && mIntervalTime >= mInterval)
            {
                mIntervalTime -= mInterval;
                mOnInterval(mParamTable);
            }
        }
        if (mIsRunning && mCurTime >= mTotalTime)
        {
            mIsRunning = false;
            if (mOnFinish != null)
            {
                mOnFinish(mParamTable);
            }
        }
    }
}
