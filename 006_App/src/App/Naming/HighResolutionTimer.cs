/*
 * Runs callback timers on one shared high-priority background thread and passes each tick to a
 * Windows Forms control. Constructing a timer registers it in a static dictionary. The thread loop
 * first fires every timer whose stopwatch has passed its interval, then sleeps and spins until the
 * soonest remaining timer is due. Each timer samples its real tick intervals and periodically
 * adjusts a processing-error offset so that later ticks start earlier. Dispose removes the timer
 * from the dictionary and detaches its control.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Naming
{
    class HighResolutionTimer : IDisposable
    {
        // The thread which will wait for timers to expire.
        static readonly Thread timerThread;

        // All of the active timers.
        static readonly ConcurrentDictionary<long, HighResolutionTimer> activeTimers;

        // The error in our waiting.
        static TimeSpan waitError;

        // Used to identify timers.
        static long lastTimerId;

        // These are accessed at the end of each update and I don't want to be creating new ones every time.
        static readonly Func<HighResolutionTimer, TimeSpan> timeUntilDueSelector;

        static readonly Func<HighResolutionTimer, bool> isDuePredicate;

        // Accumulated error due to processing.
        TimeSpan processingError = TimeSpan.Zero;

        // The form/control on which the timer tick should be invoked.
        Control control;

        /// <summary>
        /// This is the key in activeTimers, assigned atomically so that timers created on different
        /// threads never share an id.
        /// </summary>
        readonly long id = Interlocked.Increment(ref lastTimerId);

        // The method to call on the Control.
        readonly Action method;

        // A method wrapping the method.
        readonly MethodInvoker invoker;

        // The amount of time to wait between invocations.
        TimeSpan interval;

        // Are we allowed to invoke the method?
        readonly SemaphoreSlim invokeSemaphore = new SemaphoreSlim(1, 1);

        // The time since the last timer tick.
        readonly Stopwatch stopwatch = Stopwatch.StartNew();

        // Updates left until the processing error is recalculated.
        int updatesUntilCorrection = 100;

        // The recent intervals between ticks, used to reduce the waiting error.
        readonly RingBuffer<TimeSpan> recentIntervals = new RingBuffer<TimeSpan>(100);

        bool disposed;
        const int SampleCount = 100;

        [DllImport("ntdll.dll", SetLastError = true)]
        static extern int NtQueryTimerResolution
        (
            out int MinimumResolution,
            out int MaximumResolution,
            out int CurrentResolution
        );

        [DllImport("ntdll.dll", SetLastError = true)]
        static extern int NtSetTimerResolution
        (
            int DesiredResolution,
            bool SetResolution,
            out int CurrentResolution
        );

        /// <summary>
        /// Windows reports timer resolution in 100-nanosecond units, so dividing by 10000 gives
        /// milliseconds. waitError takes the current resolution, and if that is coarser than the
        /// finest (maximum) resolution, the finest is requested and used instead. A nonzero status
        /// leaves the earlier waitError in place.
        /// </summary>
        static void MaximizeTimerResolution()
        {
            int minimum, maximum, current;
            int result = NtQueryTimerResolution(out minimum, out maximum, out current);
            if (result != 0)
                return;

            waitError = TimeConvert.FromMilliseconds(current / 10000.0);
            if (current <= maximum)
                return;

            int current2;
            result = NtSetTimerResolution(maximum, true, out current2);
            if (result == 0)
                waitError = TimeConvert.FromMilliseconds(maximum / 10000.0);
        }

        /// <summary>
        /// waitError starts at 17 ms and keeps that value if the resolution query fails; the thread
        /// starts last, after every static is assigned.
        /// </summary>
        static HighResolutionTimer()
        {
            waitError = TimeSpan.FromMilliseconds(17.0);
            activeTimers = new ConcurrentDictionary<long, HighResolutionTimer>();
            timeUntilDueSelector = (timer) => timer.TimeUntilDue;
            isDuePredicate = (timer) => timer.stopwatch.Elapsed >= timer.interval;

            MaximizeTimerResolution();

            timerThread = new Thread(ThreadLoop)
            {
                Priority = ThreadPriority.Highest,
                Name = "GalberiaTimer Thread",
                IsBackground = true
            };
            timerThread.Start();
        }

        static void ThreadLoop()
        {
            while (true)
                Update();
        }

        /// <summary>
        /// Does one scheduling pass; ThreadLoop calls it forever.
        /// </summary>
        static void Update()
        {
            // With no timers it sleeps 10 ms rather than busy-looping.
            if (activeTimers.IsEmpty)
            {
                Thread.Sleep(10);
                return;
            }

            HighResolutionTimer ready_now;
            // Fires each overdue timer, rescanning after every Tick because Tick restarts that
            // timer's stopwatch and the set may have changed.
            do
            {
                ready_now = activeTimers.Values.FirstOrDefault(isDuePredicate);
                ready_now?.Tick();
            }
            while (ready_now != null);

            var candidates = activeTimers.Values;
            if (candidates.Count == 0)
                return;
            // Picks the timer with the smallest TimeUntilDue, a value that includes its
            // processingError.
            HighResolutionTimer soonest = ListSelectionHelper.MinBy(candidates, timeUntilDueSelector);
            // Sleeps only while more than twice the wait error remains, waking a millisecond
            // early, then spins for the rest. With waitError 1 ms and 10 ms left, ms is 10-2-1 =
            // 7, so it sleeps 7 ms; next time about 3 ms remain, ms is 0, and it spins.
            TimeSpan expectedError = waitError + waitError;
            // If the timer is disposed while waiting, the pass ends without a tick.
            while (!soonest.disposed)
            {
                TimeSpan wait = soonest.TimeUntilDue;
                if (wait > expectedError)
                {
                    var ms = (int)(wait - expectedError).TotalMilliseconds - 1;
                    if (ms > 1)
                    {
                        Thread.Sleep(ms);
                        continue;
                    }
                }
                var sw = new SpinWait();
                while (soonest.TimeUntilDue > TimeSpan.Zero)
                    sw.SpinOnce();
                soonest.Tick();
                break;
            }
        }

        /// <summary>
        /// Records the time since the last tick, recalculates the error every SampleCount ticks,
        /// restarts the stopwatch, then invokes.
        /// </summary>
        void Tick()
        {
            recentIntervals.Add(stopwatch.Elapsed);
            if (--updatesUntilCorrection == 0)
            {
                updatesUntilCorrection = SampleCount;
                UpdateError();
            }

            stopwatch.Restart();
            InvokeOnControl();
        }
        
        /// <summary>
        /// Adds the average lateness to processingError, which shrinks TimeUntilDue so that later
        /// ticks start earlier; early ticks reduce it instead. With an interval of 10 ms and an
        /// average of 10.5 ms, the error grows by 0.5 ms. It is capped at one interval.
        /// </summary>
        void UpdateError()
        {
            processingError +=
                AverageInterval
                - interval;

            if (processingError > interval)
                processingError = interval;
        }
        // The time left until this timer is due.
        public TimeSpan TimeUntilDue
        {
            get
            {
                // The overdue check in Update uses only interval, so processingError affects only
                // the sleep-and-spin wait.
                return interval
                       - stopwatch.Elapsed
                       - processingError;
            }
        }

        // Used to calculate how early we are being updated.
        public TimeSpan AverageInterval =>
            TimeConvert.FromMilliseconds(
                recentIntervals.Average(recent => recent.TotalMilliseconds));

        /// <summary>
        /// Registration comes last, so the shared thread can tick the timer as soon as that line
        /// runs.
        /// </summary>
        public HighResolutionTimer(Control control, Action method, TimeSpan waitTime)
        {
            this.control = control;
            this.method = method;
            invoker = InvokeMethod;
            interval = waitTime;
            activeTimers[id] = this;
        }

        public HighResolutionTimer(Control control, Action method, double waitTimeMilliseconds)
            : this(control, method, TimeConvert.FromMilliseconds(waitTimeMilliseconds))
        {
        }

        /// <summary>
        /// Skips the tick if the control is gone, has no handle, or is being disposed. The one-slot
        /// semaphore allows only one outstanding callback, so ticks that arrive while it is held
        /// are dropped, not queued.
        /// </summary>
        void InvokeOnControl()
        {
            var control = this.control;
            if (control == null || !control.IsHandleCreated || control.Disposing || control.IsDisposed)
                return;

            if (invokeSemaphore.CurrentCount == 0)
                return;

            if (!invokeSemaphore.Wait(0, CancellationToken.None))
                return;

            try
            {
                ControlInvoker.Invoke(control, invoker);
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // Frees the slot when handing off fails with these exceptions.
                invokeSemaphore.Release();
            }
        }

        /// <summary>
        /// The finally frees the slot even if the callback throws.
        /// </summary>
        void InvokeMethod()
        {
            try
            {
                method();
            }
            finally
            {
                invokeSemaphore.Release();
            }
        }

        /// <summary>
        /// Later ticks find no control, and disposed ends Update's wait if this timer was the
        /// soonest.
        /// </summary>
        public void Dispose()
        {
            control = null;
            HighResolutionTimer removed;
            activeTimers.TryRemove(id, out removed);
            disposed = true;
        }

        /// <summary>
        /// The stopwatch is not restarted, so time already elapsed counts toward the new interval.
        /// </summary>
        public void SetInterval(TimeSpan a)
        {
            interval = a;
        }

        public void SetInterval(double a)
        {
            SetInterval(TimeConvert.FromMilliseconds(a));
        }
    }
}
