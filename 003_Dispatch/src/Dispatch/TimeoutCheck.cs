/*
 * Pairs an int delay and a caller-supplied bool check with a stopwatch and a started flag, as the
 * state of a delay timer.
 */
using System.Diagnostics;

namespace Dispatch
{
    //DELAY TIMER
    internal class TimeoutCheck
    {
        private Stopwatch     stopwatch;
        private bool          started;
        private int           delay;
        private ConditionCheck condition;

        public TimeoutCheck(int            delay,
                            ConditionCheck condition)
        {
            // The stopwatch is created stopped, and started keeps its default of false.
            stopwatch = new Stopwatch();
            this.delay     = delay;
            this.condition = condition;
        }

        public delegate bool ConditionCheck();
    }
}
