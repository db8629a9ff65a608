/*
 * Runs one background STA thread at highest priority and lets callers obtain a
 * SynchronizationContext through a shared task. GetContext blocks the caller until _contextSource
 * is completed. The thread's body runs in a handler fetched from Module1.Invoke.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;

#region Classes
public static class StaDispatcherThread {

    private static readonly Thread _thread;
    private static readonly TaskCompletionSource<SynchronizationContext> _contextSource;
    private static readonly Task<SynchronizationContext> _contextTask;
    private static readonly Action _noop;

    /// <summary>
    /// A static constructor runs once, before first use, so only one such thread is created, and
    /// IsBackground keeps it from holding the process open.
    /// </summary>
    static StaDispatcherThread() {
        _contextSource = new TaskCompletionSource<SynchronizationContext>();
        _contextTask = _contextSource.Task;
        _noop = () => { };
        _thread = new Thread(ThreadMain) {
            Name = "SecondaryMessagePump",
            Priority = ThreadPriority.Highest,
            IsBackground = true
        };
        // The apartment state has to be set before Start, because calling SetApartmentState on a
        // running thread throws.
        _thread.SetApartmentState(ApartmentState.STA);
        _thread.Start();
    }
    public static SynchronizationContext GetContext() {
        return _contextTask.Result;
    }
    /// <summary>
    /// This acts on the calling thread's dispatcher, not on _thread's. Invoking a no-op at
    /// Background priority lets queued work of higher priority on that dispatcher run first.
    /// </summary>
    public static void PumpMessages() {
        Dispatcher.CurrentDispatcher.Invoke(_noop, DispatcherPriority.Background);
    }
    private static void ThreadMain() {
        try { ((PumpHandler)Module1.Invoke.Invoke(16724)).Invoke(); return; }
        catch { throw; }
    }
    private delegate void PumpHandler();
}
#endregion
