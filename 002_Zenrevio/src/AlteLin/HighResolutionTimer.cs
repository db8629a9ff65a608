/*
 * Measures an interval with the Windows high-resolution performance counter: the constructor reads
 * the counter frequency and throws Win32Exception when it cannot, MarkStart and MarkStop record
 * raw tick counts, and GetElapsed converts their difference.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace AlteLin {
    internal class HighResolutionTimer {
        long startTicks;
        long stopTicks;
        long frequency;

        [DllImport("KERNEL32")]
        public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        public static extern bool QueryPerformanceFrequency(out long lpFrequency);

        decimal nanosecondsPerSecond = (decimal) 1e9;

        public HighResolutionTimer()
        {
            if (!QueryPerformanceFrequency(out frequency))
                throw new System.ComponentModel.Win32Exception();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkStart() {
            QueryPerformanceCounter(out startTicks);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkStop() {
            QueryPerformanceCounter(out stopTicks);
        }

        /// <summary>
        /// Unit 0 gives milliseconds and any other value gives nanoseconds; for example, 25,000
        /// ticks at 10,000,000 per second give 2.5 ms or 2,500,000 ns.
        /// </summary>
        public double GetElapsed(int unit) {
            return (unit == 0)
                    ? (1.0 * (stopTicks - startTicks) / frequency) * 1000.0
                    : ((double) (stopTicks - startTicks)) * (double) nanosecondsPerSecond / frequency;
        }
    }
}
