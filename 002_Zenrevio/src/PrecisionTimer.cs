using System;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;

public partial class PrecisionTimer : IDisposable
{
    /// <summary>
    /// One shared thread serves every timer, and as a background thread it never keeps the process
    /// alive.
    /// </summary>
    static PrecisionTimer() { InitializeResolution(); _timerThread = new Thread(ThreadProc) { Priority = ThreadPriority.Highest, Name = "GalberiaTimer Thread", IsBackground = true }; _timerThread.Start(); }

    private const int SampleCount = 100;
    private static TimeSpan _defaultResolution = TimeSpan.FromMilliseconds(17);
    private readonly long _id = Interlocked.Increment(ref _lastId);
    private static long _lastId = 0;
    private readonly SemaphoreSlim _dispatchLock = new SemaphoreSlim(1, 1);
    private TimeSpan _lastTick = TimeSpan.Zero;
    private readonly System.Diagnostics.Stopwatch _stopwatch = System.Diagnostics.Stopwatch.StartNew();
    private int _maxSamples = 100;
    private System.Windows.Forms.Control _control;
    private readonly static Thread _timerThread;
    private readonly Action _callback;
    private readonly MethodInvoker _invoker;
    private TimeSpan _interval;
    private readonly RingBuffer<TimeSpan> _periods = new RingBuffer<TimeSpan>(100);
    private readonly static ConcurrentDictionary<long, PrecisionTimer> _timers = new ConcurrentDictionary<long, PrecisionTimer>();
    private static readonly Func<PrecisionTimer, TimeSpan> _elapsedSelector = timer => timer.ElapsedTime;
    private static readonly Func<PrecisionTimer, bool> _dueCheck = EvaluateDue;
    private bool _disposed;
    public PrecisionTimer(Control control, Action callback, TimeSpan interval)
    {
        _control = control;
        _callback = callback;
        _invoker = InvokeCallback;
        _interval = interval;
        // Registration keeps this instance reachable through the static table under its unique id.
        _timers[_id] = this;
    }
    public PrecisionTimer(Control control, Action callback, double interval) : this(control, callback, SecondsConverter.ToTimeSpan(interval))
    {
    }
    [DllImport("ntdll.dll", SetLastError = true)] private static extern int NtQueryTimerResolution(out int MinimumResolution, out int MaximumResolution, out int CurrentResolution);
    [DllImport("ntdll.dll", SetLastError = true)] private static extern int NtSetTimerResolution(int DesiredResolution, bool SetResolution, out int CurrentResolution);
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ThreadProc()
    {
        while (true)
        {
            ProcessTimers();
        }
    }
    private void BeginInvokeCallback()
    {
        // Read once into a local so a concurrent change of the field cannot slip between the
        // checks and the invoke.
        Control control = _control;

        if (control == null || !control.IsHandleCreated || control.Disposing || control.IsDisposed)
            return;

        // Cheap early-out; Wait(0) below is what actually takes the single slot, without blocking.
        // While the slot is held, further ticks are dropped instead of queuing more invokes.
        if (_dispatchLock.CurrentCount == 0) return;

        if (!_dispatchLock.Wait(0)) return;

        try
        {
            ControlInvoker.BeginInvoke(control, _invoker);
        }
        catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException)
        {
            // The invoke was not queued, so the slot taken above is handed back.
            _dispatchLock.Release();
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetInterval(TimeSpan interval) => _interval = interval;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetInterval(double interval) => SetInterval(SecondsConverter.ToTimeSpan(interval));
}
