/*
 * Wraps a boolean condition so it reports true only after the condition has held for longer than a
 * set number of seconds. A delay of 1 or less passes the condition straight through.
 */
using System;

class Debouncer
{
    private readonly ConditionCheck condition;

    public bool IsTriggered
    {
        get
        {
            if (delaySeconds > 1)
            {
                if (condition())
                {
                    // The first true read starts the timer. With a delay of 3, true at 0s and
                    // again at 3.5s fires at 3.5s and resets, so another full delay is needed to
                    // fire again.
                    if (startTime == DateTime.MinValue)
                        startTime = DateTime.UtcNow;
                    else if ((DateTime.UtcNow - startTime).TotalSeconds > delaySeconds)
                    {
                        startTime = DateTime.MinValue;
                        return true;
                    }
                }
                else
                    startTime = DateTime.MinValue;
                return false;
            }
            else
                return condition();
        }
    }

    private DateTime startTime = DateTime.MinValue;
    /// <summary>
    /// A default of 1 means the single-argument constructor gives no debounce, since the timed path
    /// needs more than 1.
    /// </summary>
    private readonly int delaySeconds = 1;

    public Debouncer(ConditionCheck condition)
    {
        this.condition = condition;
    }

    public Debouncer(int delaySeconds, ConditionCheck condition) : this(condition)
    {
        this.delaySeconds = delaySeconds;
    }

    internal delegate bool ConditionCheck();
}
