using System;
using System.Threading;
using System.Windows.Forms;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    #region Panel Timer
    /// <summary>
    /// A periodic trigger that marshals onto the UI thread
    /// rather than invoking directly from the timer thread pool.
    /// </summary>
    internal partial class ThrottledInvoker : IDisposable
    {
        private Control _control;
        private readonly System.Action _action;
        private readonly System.Threading.Timer _timer;
        private readonly MethodInvoker _invoker;
        private readonly SemaphoreSlim _gate =
            new SemaphoreSlim(1, 1);
        /// <summary>
        /// _invoker is assigned before the timer starts, since OnTimer can fire at once when
        /// dueTime is 0.
        /// </summary>
        public ThrottledInvoker(Control control, System.Action action, int dueTime, int period)
        {
            _control = control;
            _action = action;
            _invoker = RunOnUi;
            _timer = new System.Threading.Timer(OnTimer,
                null, dueTime, period);
        }
        private void OnTimer(object state)
        {
            // A local copy keeps the checks and the invoke on the same reference even if _control
            // is changed.
            Control control = _control;
            if (control == null || !control.IsHandleCreated || control.Disposing || control.IsDisposed)
            {
                return;
            }
            // This is only a cheap early exit. The Wait(0) below is the real claim, because
            // another timer callback may take the gate between the two.
            if (_gate.CurrentCount == 0)
            {
                return;
            }

            // A zero timeout never blocks a thread-pool thread. If a previous run still holds the
            // gate, this tick is skipped instead of queued.
            if (!_gate.Wait(0, CancellationToken.None))
            {
                return;
            }

            try
            {
                ControlExtensions.InvokeOnUi(control, _invoker);
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                _gate.Release();
            }
        }
    }
    #endregion
}
