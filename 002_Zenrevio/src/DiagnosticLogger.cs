using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

public partial class DiagnosticLogger
{

    public static DiagnosticLogger Instance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _instance.Value;
        }
    }

    private EventsClient _eventsClient;
    private readonly Object _syncRoot = new Object();

    /// <summary>
    /// Lazy creation defers construction to the first Instance read, so IsGlobalLoggingEnabled must
    /// be set before then to take effect.
    /// </summary>
    private static readonly Lazy<DiagnosticLogger> _instance =
        new Lazy<DiagnosticLogger>(CreateInstance);
    static bool _isGlobalLoggingEnabled;

    private DiagnosticLogger()
    {
        _pages = new PageCollection();

        // With global logging off, no exit hook or queue processing is ever started for this
        // single instance; enabling it later does not start them.
        if (!IsGlobalLoggingEnabled)
            return;

        System.Windows.Forms.Application.ApplicationExit += OnApplicationExit;
        Task.Run(ProcessQueue);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static DiagnosticLogger CreateInstance()
    {
        // The object initializer runs after the constructor, so _eventsClient is still null while
        // the constructor runs.
        return new DiagnosticLogger
        {
            _eventsClient = new EventsClient(),
        };
    }

    private readonly PageCollection _pages;

    private string _logPath;
    public string LogPath
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _logPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _logPath = value;
        }
    }

    private string _logPrefix;
    public string LogPrefix
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _logPrefix;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _logPrefix = value;
        }
    }

    private bool _isEnabled;
    public bool IsEnabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _isEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _isEnabled = value;
        }
    }

    public static bool IsGlobalLoggingEnabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _isGlobalLoggingEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _isGlobalLoggingEnabled = value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UploadResult Flush()
    {
        // A null entry with true asks Write to send whatever is pending.
        return Write(null, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void FlushCallback(object item)
    {
        Flush();
    }

    Timer _flushTimer;
    int _queuedCount;
}
