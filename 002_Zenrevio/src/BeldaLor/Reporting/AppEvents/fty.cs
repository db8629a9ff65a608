using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

public partial class CachedPage
{
    private readonly string name;

    private readonly ErrorInfo error;

    private bool isLoaded;

    private int retryCount;

    private DateTime loadedAt;

    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return name;
        }
    }

    public ErrorInfo Error
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return error;
        }
    }

    public bool IsLoaded
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return isLoaded;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            isLoaded = value;
        }
    }

    public int RetryCount
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return retryCount;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            retryCount = value;
        }
    }

    public DateTime LoadedAt
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return loadedAt;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            loadedAt = value;
        }
    }

    /// <summary>
    /// Chains to the single-argument constructor first, so name is set and LoadedAt is stamped
    /// before the error is built.
    /// </summary>
    public CachedPage(string name, Exception exception)
        : this(name)
    {
        ExceptionHolder holder = new ExceptionHolder();
        holder.Inner = exception;
        LoadContext context = new LoadContext();
        context.Holder = holder;
        context.Result = null;
        // Runs context.Run on a thread-pool thread and blocks this constructor until it finishes.
        // GetAwaiter().GetResult() rethrows a failure from Run as the exception itself, not
        // wrapped in an AggregateException.
        Task.Run(new Action(context.Run)).GetAwaiter().GetResult();
        // Result was set to null just before Run, so Error stays null unless Run fills it in.
        error = context.Result;
        // Error must be non-null here, or this line throws a NullReferenceException. Name still
        // returns the value set by the chained constructor, so the readonly field is replaced once
        // with "name ErrorType". For example, "Map" and an ErrorType printing as "Timeout" give
        // "Map Timeout".
        this.name = string.Concat(Name, " ", Error.ErrorType);
        // A page built from an exception counts as loaded even though it carries an error.
        IsLoaded = true;
    }

    public CachedPage(string name)
    {
        this.name = name;
        // DateTime.Now is local time, so LoadedAt shifts with the machine's time zone and daylight
        // saving.
        LoadedAt = DateTime.Now;
    }

    /// <summary>
    /// Carries the exception into LoadContext for the background run.
    /// </summary>
    private sealed class ExceptionHolder
    {
        public Exception Inner;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionHolder()
        {
        }
    }

    private sealed partial class LoadContext
    {
        public ErrorInfo Result;

        public ExceptionHolder Holder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoadContext()
        {
        }
    }
}

public partial class PageCollection
{
    private int count;

    /// <summary>
    /// The list is created with the collection and never replaced, so every caller sees the same
    /// instance.
    /// </summary>
    private readonly IList<CachedPage> pages = new List<CachedPage>();

    public PageCollection()
    {
        Initialize();
    }

    /// <summary>
    /// Static, so one lock object is shared by all PageCollection instances, not one per
    /// collection.
    /// </summary>
    private static object syncRoot = new object();
}

public partial class Telemetry
{
    private SessionToken token;

    private EventQueue options;

    /// <summary>
    /// Lazy&lt;T&gt; with the default mode is thread-safe. CreateInstance runs at most once, on the
    /// first read of Instance, and every caller gets the same object.
    /// </summary>
    private static readonly Lazy<Telemetry> instance = new Lazy<Telemetry>(CreateInstance);

    public static Telemetry Instance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return instance.Value;
        }
    }

    /// <summary>
    /// Private, so instances come only through the factory behind Instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Telemetry()
    {
    }

    public SessionToken Token
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return token;
        }
        // Only Telemetry can replace the token. Outside code can read it but not swap it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            token = value;
        }
    }

    public EventQueue Options
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return options;
        }
        // Only Telemetry can assign the queue. The property is named Options while its type is
        // EventQueue.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            options = value;
        }
    }
}

public class SessionToken
{
    private Guid id;

    public Guid Id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return id;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            id = value;
        }
    }

    /// <summary>
    /// Each call returns a token with a freshly generated Guid, so two sessions never share a token
    /// object or id through this path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static SessionToken Create()
    {
        return new SessionToken
        {
            Id = Guid.NewGuid()
        };
    }

    /// <summary>
    /// A token built this way keeps the default Guid for Id, because the setter is private and
    /// nothing here assigns it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SessionToken()
    {
    }
}

namespace BeldaLor.Reporting.AppEvents
{
    public class AircraftPosition
    {
        private double lat;

        private double lng;

        public double Lat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                lat = value;
            }
        }

        /// <summary>
        /// Backed by the field lng. Values are stored as given, with no range check on either
        /// coordinate.
        /// </summary>
        public double Long
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lng;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                lng = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AircraftPosition()
        {
        }
    }

    /// <summary>
    /// Holds the position before and after a move. Either one may be null, since nothing here sets
    /// them.
    /// </summary>
    public class AircraftRepositioned
        : IAppEvent
    {
        private AircraftPosition prevLoc;

        private AircraftPosition newLoc;

        /// <summary>
        /// A fixed string equal to the class name. Consumers that branch on Type depend on this
        /// exact text.
        /// </summary>
        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "AircraftRepositioned";
            }
        }

        public AircraftPosition PrevLoc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return prevLoc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                prevLoc = value;
            }
        }

        public AircraftPosition NewLoc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return newLoc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                newLoc = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AircraftRepositioned()
        {
        }
    }

    /// <summary>
    /// Records a configuration change along with the path, environment and module it came from.
    /// </summary>
    public class ConfigChanged
        : IAppEvent
    {
        private byte[] bytes;

        private string appPath;

        private string env;

        private string moduleName;

        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "ConfigChanged";
            }
        }

        /// <summary>
        /// The array is stored and returned by reference, so changes made by a caller after the set
        /// show up in this event.
        /// </summary>
        public byte[] Bytes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return bytes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bytes = value;
            }
        }

        public string AppPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return appPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                appPath = value;
            }
        }

        public string Env
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return env;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                env = value;
            }
        }

        public string ModuleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return moduleName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                moduleName = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigChanged()
        {
        }
    }

    public class SessionEnded
        : IAppEvent
    {
        private DateTime endedAt;

        /// <summary>
        /// A preformatted string kept beside EndedAt. Nothing here keeps the two in agreement.
        /// </summary>
        private string endedAtLocal;

        /// <summary>
        /// Stored as given, with no check against the local time string.
        /// </summary>
        private string timeZone;

        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "SessionEnded";
            }
        }

        public DateTime EndedAt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return endedAt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                endedAt = value;
            }
        }

        public string EndedAtLocal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return endedAtLocal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                endedAtLocal = value;
            }
        }

        public string TimeZone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timeZone;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                timeZone = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SessionEnded()
        {
        }
    }

    /// <summary>
    /// Built with the parameterless constructor and then filled through setters. Any property left
    /// unset stays null, or default for StartedAt.
    /// </summary>
    public class SessionStarted
        : IAppEvent
    {
        private DateTime startedAt;

        private string startedAtLocal;

        private string timeZone;

        private string version;

        private string mode;

        private string env;

        private string moduleName;

        private string appPath;

        private string signature;

        private string licMode;

        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "SessionStarted";
            }
        }

        public DateTime StartedAt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return startedAt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                startedAt = value;
            }
        }

        /// <summary>
        /// A string kept separately from StartedAt, so its format is whatever the caller supplies.
        /// </summary>
        public string StartedAtLocal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return startedAtLocal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                startedAtLocal = value;
            }
        }

        public string TimeZone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timeZone;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                timeZone = value;
            }
        }

        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return version;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                version = value;
            }
        }

        public string Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mode = value;
            }
        }

        public string Env
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return env;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                env = value;
            }
        }

        public string ModuleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return moduleName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                moduleName = value;
            }
        }

        public string AppPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return appPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                appPath = value;
            }
        }

        public string Signature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return signature;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                signature = value;
            }
        }

        public string LicMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return licMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                licMode = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SessionStarted()
        {
        }
    }
}
