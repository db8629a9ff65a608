/*
 * Wraps a Stopwatch and a fixed interval set once at construction. Restart and IsRunning act on
 * the stopwatch directly, while IsEnabled, Update and Refresh each fetch a delegate from
 * Module1.Invoke.Invoke by integer key and call it with this timer.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Core
{
    public class ElapsedTimer
    {
        /// <summary>
        /// The stopwatch is created unstarted, so IsRunning reads false until Restart is first
        /// called.
        /// </summary>
        private Stopwatch stopwatch = new Stopwatch();
        private TimeSpan interval;

        public bool IsEnabled
        {
            get
            {
                return ((IsEnabledGetter)Module1.Invoke.Invoke(3762))(this);
            }
        }

        private bool refreshed;

        public ElapsedTimer(int milliseconds)
        {
            // Built from a millisecond count; for example, 500 becomes a TimeSpan of 0.5 seconds.
            interval = TimeSpan.FromMilliseconds(milliseconds);
        }

        public bool IsRunning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return stopwatch.IsRunning; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Restart()
        {
            stopwatch.Restart();
        }

        public void Update()
        {
            ((UpdateHandler)Module1.Invoke.Invoke(3763))(this);
        }

        public void Refresh()
        {
            ((RefreshHandler)Module1.Invoke.Invoke(3764))(this);
        }

        private delegate bool IsEnabledGetter(ElapsedTimer timer);
        private delegate void UpdateHandler(ElapsedTimer timer);
        private delegate void RefreshHandler(ElapsedTimer timer);
    }
}
