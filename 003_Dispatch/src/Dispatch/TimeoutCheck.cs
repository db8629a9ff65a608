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

        public TimeoutCheck(int            b,
                            ConditionCheck c)
        {
            // The stopwatch is created but not running; timing starts only when it is started
            // elsewhere.
            stopwatch = new Stopwatch();
            // The delay is kept as given; no unit or range is checked here.
            delay     = b;
            condition = c;
        }

        public delegate bool ConditionCheck();
    }
}
