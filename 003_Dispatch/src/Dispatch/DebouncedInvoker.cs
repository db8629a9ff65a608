/*
 * Runs a callback on a control's UI thread from a thread-pool timer and drops ticks while an
 * earlier run still holds the gate. The constructor stores the control, callback and a cached
 * MethodInvoker, then starts the timer. Each tick checks that the control is alive, takes the
 * one-slot semaphore without waiting, and marshals the invoker through
 * ControlExtensions.InvokeOnUi. InvokeCallback, Dispose and Reschedule each fetch a delegate by a
 * fixed key and call it with this instance.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Dispatch
{
    internal class DebouncedInvoker : IDisposable
    {
        private Control control;
        private readonly Action callback;
        private readonly System.Threading.Timer timer;
        private readonly MethodInvoker invoker;
        /// <summary>
        /// One slot only, so at most one tick holds it at a time; a tick that cannot take it is
        /// skipped, not queued.
        /// </summary>
        private readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);

        public DebouncedInvoker(Control control, Action callback, Int32 dueTime, Int32 period)
        {
            this.control = control;
            this.callback = callback;
            // Cached so every tick passes the same MethodInvoker instance instead of converting
            // the method group again.
            this.invoker = InvokeCallback;
            // Created last, so control, callback and invoker are already assigned when the first
            // tick fires; with dueTime 0 a tick can arrive at once.
            this.timer = new System.Threading.Timer(OnTimerTick, null, dueTime, period);
        }

        private void OnTimerTick(Object state)
        {
            // Read once into a local so the liveness checks and the invoke all use the same
            // reference, even if the field changes on another thread.
            var target = control;
            if (target == null || !target.IsHandleCreated || target.Disposing || target.IsDisposed)
                return;

            // Quick check only; another tick can take the slot after it, so Wait(0) below is the
            // real acquire.
            if (gate.CurrentCount == 0)
                return;

            if (!gate.Wait(0))
                return;

            try
            {
                ControlExtensions.InvokeOnUi(target, invoker);
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // Marshalling failed because the control was disposed or had no usable handle, so
                // the slot is returned and later ticks can try again.
                gate.Release();
            }

        }

        /// <summary>
        /// Runs on the UI thread; fetches a delegate by key and calls it with this instance,
        /// rethrowing any exception unchanged.
        /// </summary>
        private void InvokeCallback()
        {
            try
            {
                ((InvokeCallbackAction)Module1.Invoke.Invoke(3593))(this);
            }
            catch
            {
                throw;
            }

        }

        public void Dispose()
        {
            try
            {
                ((DisposeAction)Module1.Invoke.Invoke(3594))(this);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Passes the new dueTime and period, with this instance, to a delegate fetched by key.
        /// </summary>
        public void Reschedule(Int32 dueTime, Int32 period)
        {
            try
            {
                ((RescheduleAction)Module1.Invoke.Invoke(3595))(this, dueTime, period);
            }
            catch
            {
                throw;
            }

        }

        private delegate void InvokeCallbackAction(DebouncedInvoker invoker);
        private delegate void DisposeAction(DebouncedInvoker invoker);
        private delegate void RescheduleAction(DebouncedInvoker invoker, Int32 dueTime, Int32 period);

    }
}
