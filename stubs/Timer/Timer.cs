// Small working replacement of the timer package's global Timer: Register(seconds, action) calls the
// action once after that much scaled time; the host's frame loop drives it through Tick.
using System;
using System.Collections.Generic;

/// <summary>
/// A one-shot timer counted in scaled time.
/// </summary>
public class Timer
{
    internal static readonly List<Timer> sTimers = new List<Timer>();

    private readonly Action mOnComplete;
    private float mRemaining;

    private Timer(float duration, Action onComplete)
    {
        mRemaining = duration;
        mOnComplete = onComplete;
    }

    /// <summary>
    /// Calls onComplete once, in the first Tick by which duration seconds have passed.
    /// </summary>
    public static Timer Register(float duration, Action onComplete)
    {
        Timer timer = new Timer(duration, onComplete);
        sTimers.Add(timer);
        return timer;
    }

    /// <summary>
    /// Advances the timers registered before this call and fires the due ones in registration
    /// order; timers registered by a callback start counting in the next Tick.
    /// </summary>
    internal static void Tick(float deltaTime)
    {
        foreach (Timer timer in sTimers.ToArray())
        {
            timer.mRemaining -= deltaTime;
            if (timer.mRemaining <= 0f)
            {
                sTimers.Remove(timer);
                timer.mOnComplete();
            }
        }
    }
}
