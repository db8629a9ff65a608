/*
 * Holds interpolation settings: a start value, an interval that defaults to 200 and a power that
 * defaults to 2, plus a private stopwatch.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    internal class Interpolator
    {
        public double Start
        {
            // NoInlining keeps each accessor as a real method call, so the JIT cannot inline it
            // into callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// A new Stopwatch is not running until it is started.
        /// </summary>
        private readonly Stopwatch _stopwatch = new Stopwatch();
        public double Interval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = 200;
        public double Power
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = 2;
    }
}
