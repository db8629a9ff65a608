/*
 * Reports a condition as active only after it has stayed true on successive polls for at least the
 * delay, and drops back to inactive as soon as a poll sees it false.
 */
using System.Diagnostics;

namespace App.Naming
{
    /// <summary>
    /// Debounce helper class
    /// </summary>
    internal class DebouncedCondition
    {
        private Stopwatch stopwatch;
        private bool isActive;
        private readonly int delayMilliseconds;
        private readonly ConditionCheck condition;

        public DebouncedCondition(int delayMilliseconds, ConditionCheck condition)
        {
            stopwatch = new Stopwatch();
            this.delayMilliseconds = delayMilliseconds;
            this.condition = condition;
        }

        public bool IsActive()
        {
            var invoked = condition();
            
            if (invoked && !stopwatch.IsRunning)
            {
                stopwatch.Restart();
            }

            if (!isActive)
            {
                // Time is only checked when polled: with a 500 ms delay, true polls at 0 and 600
                // ms return false and then true, and a delay of 0 activates on the first true
                // poll.
                isActive = (stopwatch.ElapsedMilliseconds >= delayMilliseconds) && invoked;
            }

            if (!invoked)
            {
                isActive = false;
                stopwatch.Stop();
            }

            return isActive;
        }

        public delegate bool ConditionCheck();
    }
}
