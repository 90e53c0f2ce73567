/*
 * Runs Lua callbacks on a timer. The owner calls Update each frame, which adds Time.deltaTime
 * while running and fires the tick callback whenever the total passes Delay. With RepeatCount
 * above 0, the timer stops after that many ticks and fires the completion callback. Reset clears
 * the count so Start can run it again.
 */
using UnityEngine;
using SLua;

/// <summary>
/// 定时器 timer 工具
/// 功能同 flash 的 timer 类似 
/// </summary>
public class Timer
{
    /// <summary>
    /// stage :: run :: 当前执行次数
    /// </summary>
    public int CurrentCount { get;private set; }
    /// <summary>
    /// 是否开始运行
    /// </summary>
    public bool Running { get; private set; }

    public int WndHandle = -1;

    /// <summary>
    /// 定时间隔
    /// </summary>
    public float Delay = 0.5f;
    /// <summary>
    /// 执行次数
    /// 0永久执行
    /// </summary>
    public int RepeatCount = 0;

    private float Stamp;
    private LuaFunction _TimerCallback;
    private LuaFunction _TimerCompleteCallback;

    /// <summary>
    /// 定时器
    /// </summary>
    /// <param name="delay">执行间隔</param>
    /// <param name="repeatCount">执行次数 0永久执行</param>
    public Timer(float delay = 0.5f, int repeatCount = 0)
    {
        Delay = delay;
        RepeatCount = repeatCount;
        CurrentCount = 0;
        Running = false;
    }

    /// <summary>
    /// 设置timer计时回调
    /// </summary>
    public void SetTimerCallback(LuaFunction timerCallback)
    {
        // Replacing a callback with a different one disposes the old LuaFunction. Passing the same
        // one keeps it.
        if (_TimerCallback != timerCallback && _TimerCallback != null)
        {
            _TimerCallback.Dispose();
          
        }
        _TimerCallback = timerCallback;
        
    }

    /// <summary>
    /// 设置完成回调
    /// </summary>
    public void SetCompleteCallback(LuaFunction timerCompleteCallback)
    {
        if (_TimerCompleteCallback != timerCompleteCallback && _TimerCompleteCallback != null) { 
            _TimerCompleteCallback.Dispose();
      
        }
        _TimerCompleteCallback = timerCompleteCallback;
    }

    /// <summary>
    /// 重置
    /// stop
    /// CurrentCount = 0
    /// Stamp = 0
    /// </summary>
    public void Reset()
    {
        Stop();
        CurrentCount = 0;
        // Setting Stamp to 0 drops any partial interval.
        Stamp = 0;

    }

    /// <summary>
    /// 开始计时
    /// 如果没有注册回调（timer和complete）将立刻返回
    /// </summary>
    public void Start()
    {
        if(_TimerCallback == null && _TimerCompleteCallback == null)
            return;
        // A finished timer stays stopped until Reset clears CurrentCount.
        if (RepeatCount > 0 && CurrentCount >= RepeatCount)
            return;
        Running = true;
    }

    /// <summary>
    /// 停止计时
    /// </summary>
    public void Stop()
    {
        Running = false;
    }

    /// <summary>
    /// 不从start开始的计时关系
    /// </summary>
    public void Update()
    {
        if(Running)
        {
            Stamp += Time.deltaTime;

            // The test is strictly greater, so a Stamp equal to Delay waits for the next Update.
            // At most one tick fires per Update, and the remainder carries over: Delay 0.5 with
            // 0.3 s frames gives Stamp 0.3, then 0.6, which ticks and leaves 0.1.
            if(Stamp > Delay)
            {
                Stamp -= Delay;
                CurrentCount ++ ;
                if (_TimerCallback != null)
                    _TimerCallback.call();

                if(RepeatCount > 0 && CurrentCount >= RepeatCount)
                {
                    Stop();
                    if (_TimerCompleteCallback != null)
                        _TimerCompleteCallback.call();
                }
            }
        }
    }

    /// <summary>
    /// Stops the timer and disposes both callbacks. Start then returns at once, because no callback
    /// is set.
    /// </summary>
    public void Destroy()
    {
        Stop();
        if (_TimerCallback != null)
        {
            _TimerCallback.Dispose();
            _TimerCallback = null;
        }
        if(_TimerCompleteCallback != null)
        {
            _TimerCompleteCallback.Dispose();
            _TimerCompleteCallback = null;
        }
    }
}
