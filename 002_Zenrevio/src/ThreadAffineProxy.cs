using System.Runtime.CompilerServices;
using System.Threading;

public partial class ThreadAffineProxy
{
    private readonly Thread _thread;
    readonly SynchronizationContext _synchronizationContext;
    private readonly int _interval;
    private readonly int _threshold;
    private bool _cancelled;

    public ThreadAffineProxy(int interval = 100, int threshold = 100)
    {
        // Captures the constructing thread and its synchronization context, so the proxy is bound
        // to whichever thread creates it.
        _thread = Thread.CurrentThread;
        _synchronizationContext = SynchronizationContext.Current;

        this._interval = interval;
        this._threshold = threshold;

        Initialize();
    }

    /// <summary>
    /// Compiled in only under DEBUG; in other builds calls vanish and the caller's flag keeps its
    /// prior value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [System.Diagnostics.Conditional("DEBUG")]
    private void IsTrueOnDebug(ref bool condit)
    {
        condit = true;
    }

    /// <summary>
    /// Only sets a flag; nothing shown stops work already running.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Cancel()
    {
        _cancelled = true;
    }
}
