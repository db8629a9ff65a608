/*
 * Holds a Stopwatch that StartPerformanceCounter zeroes and starts again, plus a nullable
 * elapsed-milliseconds field.
 */
using System.Diagnostics;

namespace Dispatch
{
    internal class PerformanceTimer
    {
        private Stopwatch stopwatch = new Stopwatch();

        public double? elapsedMilliseconds;

        public void StartPerformanceCounter()
        {
            this.stopwatch.Restart();
        }
    }
}
