/*
 * Detects stalls on the thread that creates it by posting a flag-setting callback to that thread's
 * SynchronizationContext and polling from the thread pool until the callback runs. While the flag
 * stays unset, each poll suspends the thread, captures its stack and appends it to watchdog.txt,
 * which StartMonitoring empties first. The constructor must therefore run on the GUI thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace App.Naming
{
    /// <summary>
    /// watchdog for gui thread
    /// </summary>
    internal class Watchdog
    {
        private readonly Thread guiThread;
        private readonly SynchronizationContext synchronizationContext;
        private readonly int intervalMilliseconds;
        private readonly int checkIntervalMilliseconds;
        private bool isStopped;

        public Watchdog(int intervalMilliseconds = 100, int checkIntervalMilliseconds = 100)
        {
            guiThread = Thread.CurrentThread;
            synchronizationContext = SynchronizationContext.Current;
            this.intervalMilliseconds = intervalMilliseconds;
            this.checkIntervalMilliseconds = checkIntervalMilliseconds;

            StartMonitoring();
        }

        public void StartMonitoring()
        {
            File.Create("watchdog.txt").Dispose();
            Task.Run(MonitorLoopAsync);
        }

        private void LogDelay(int count, StackTrace trace)
        {
            var stackTrace = trace?.ToString() ?? "Unable to capture stack trace.";

            // The delay is the poll count times the check interval, so with a 100 ms check
            // interval the third unanswered poll logs 300ms.
            File.AppendAllText("watchdog.txt", $"{DateTime.Now}: Detected delay of {count * checkIntervalMilliseconds}ms\n{stackTrace}");
        }

        [Conditional("DEBUG")]
        private void SetDebugFlag(ref bool flag)
        {
            flag = true;
        }

        private StackTrace CaptureStackTrace(Thread thread)
        {
            StackTrace trace;

            using (var signal = new ManualResetEventSlim())
            {
                // The helper sets the signal before its 200 ms delay, so the fallback resume is
                // already scheduled before the thread is suspended, and a stalled capture cannot
                // leave it suspended.
                Task.Run(async () => await ResumeAfterDelayAsync(signal, thread));
                signal.Wait();
                thread.Suspend();

                try
                {
                    trace = new StackTrace(thread, false);
                }
                catch
                {
                    trace = null;
                }
                finally
                {
                    try
                    {
                        // If the fallback has already resumed the thread, this Resume throws and
                        // the trace is dropped as null.
                        thread.Resume();
                    }
                    catch { trace = null; }
                }
            }

            return trace;
        }

        private async Task ResumeAfterDelayAsync(ManualResetEventSlim signal, Thread thread)
        {
            signal.Set();

            await Task.Delay(200);

            try
            {
                thread.Resume();
            }
            catch { }
        }

        public void Stop()
        {
            isStopped = true;
        }

        private async Task MonitorLoopAsync()
        {
            while (!isStopped)
            {
                await Task.Delay(intervalMilliseconds);
                // this is synced back to the GUI thread
                var isWaiting = false;
                // The callback runs only when the GUI thread's message loop is free, so the flag
                // stays false while that thread is blocked.
                synchronizationContext.Post(_ =>
                {
                    isWaiting = true;
                }, null);

                var invokeError = 1;

                while (!isWaiting && !isStopped)
                {
                    await Task.Delay(checkIntervalMilliseconds);

                    if (!isWaiting)
                    {
                        var stackTrace = CaptureStackTrace(guiThread);
                        LogDelay(invokeError++, stackTrace);
                    }
                }
            }
        }
    }
}
