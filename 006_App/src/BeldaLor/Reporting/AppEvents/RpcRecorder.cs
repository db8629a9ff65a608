/*
 * Defines the event payloads a session reports and the process-wide session object that publishes
 * them. AppSession is a lazily created singleton holding a fresh TrackingId and an EventBuffer.
 * StartSession sets DiagnosticReporter's source and session id, then adds a SessionStarted event
 * to the buffer. Publish later hands a signature and licMode to the buffer's UpdateSessionStarted.
 * ErrorRecorder collects ReportError items under a lock, numbering them, and turns them into
 * EventRecord2 records on request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Naming;

namespace BeldaLor.Reporting.AppEvents
{
    internal class SessionStarted : IEvent
    {
        public string Type => "SessionStarted";

        string IEvent.EventName => Type;

        public DateTime StartedAt { get; set; }

        public string StartedAtLocal { get; set; }

        public string TimeZone { get; set; }

        public string Version { get; set; }

        public string? Mode { get; set; }

        public string? Env { get; set; }

        public string? ModuleName { get; set; }

        public string? AppPath { get; set; }

        public string Signature { get; set; }

        public string? LicMode { get; set; }

        /// <summary>
        /// Signature and LicMode are left unset here; AppSession.Publish later passes values for
        /// them to EventBuffer.UpdateSessionStarted.
        /// </summary>
        public static SessionStarted New(string version, bool isBeta, string moduleName)
        {
            var mode = isBeta ? "Beta release" : "Final release";

            // StartedAt is UTC, StartedAtLocal is a round-trip "o" string carrying the local
            // offset, and TimeZone is the standard name even while daylight saving is in effect.
            var s = new SessionStarted
            {
                Env = EnvironmentInfo.MachineNameBase64,
                Mode = mode,
                StartedAt = DateTime.UtcNow,
                StartedAtLocal = DateTime.Now.ToLocalTime().ToString("o"),
                TimeZone = System.TimeZone.CurrentTimeZone.StandardName,
                Version = version,
                ModuleName = moduleName,
                AppPath = EnvironmentInfo.AppDirectoryBase64,
            };

            return s;
        }
    }
}

namespace App.Naming
{
    class ErrorRecorder
    {
        int counter = 0;
        readonly IList<ReportError> errors = new List<ReportError>();

        public ErrorRecorder()
        {
            Clear();
        }

        /// <summary>
        /// Static, so every ErrorRecorder instance shares one lock even though each keeps its own
        /// list and counter.
        /// </summary>
        static object syncRoot = new object();

        public void Add(ReportError error)
        {
            lock (syncRoot)
            {
                // Pre-increment numbers errors from 1, so the first gets 1 and the second 2,
                // overwriting any RetryCount the caller set.
                error.RetryCount = ++counter;
                errors.Add(error);
            }
        }

        public IList<EventRecord2> GetMessages()
        {
            lock (syncRoot)
            {
                // ToList runs inside the lock, so the snapshot is built before the lock is
                // released; a deferred Select would instead enumerate the list unguarded.
                return errors.Select(error =>
                {
                    var record = EventRecord2.Create();
                    // Errors with HasError true are keyed "Error"; all others are keyed "Info".
                    record.Key = error.HasError ? "Error" : "Info";
                    record.Value = error;
                    record.Timestamp = error.Timestamp;
                    return record;
                }).ToList();
            }
        }

        public void Clear()
        {
            lock (syncRoot)
            {
                errors.Clear();
                // Resetting the counter makes the next Add number from 1 again.
                counter = 0;
            }
        }
    }

    class AppSession
    {
        /// <summary>
        /// Lazy's default thread-safe mode runs CreateInstance only once, even under concurrent
        /// first access.
        /// </summary>
        static readonly Lazy<AppSession> instance = new Lazy<AppSession>(CreateInstance);
        public static AppSession Instance => instance.Value;

        /// <summary>
        /// Private, so Instance is the only way to obtain a session.
        /// </summary>
        AppSession()
        {
        }

        static AppSession CreateInstance()
        {
            return new AppSession
            {
                Tracking = TrackingId.Create(),
                Publisher = new EventBuffer()
            };
        }

        TrackingId tracking;
        public TrackingId Tracking { get => tracking; private set => tracking = value; }

        EventBuffer publisher;
        public EventBuffer Publisher { get => publisher; private set => publisher = value; }

        public void StartSession(string version, bool isBeta, string sourceName, string sessionId)
        {
            // The reporter's source and session id are set before the start event is queued.
            DiagnosticReporter.Instance.SourceName = sourceName;
            DiagnosticReporter.Instance.SessionId = sessionId;

            var sessionStarted = BeldaLor.Reporting.AppEvents.SessionStarted.New(version, isBeta, sourceName);
            // The same object is passed as both arguments.
            Publisher.Add(sessionStarted, sessionStarted);
        }

        /// <summary>
        /// Reads version, beta flag and product name from the product info and forwards to the
        /// overload above, with the product name used as the source name.
        /// </summary>
        public void StartSession(string sessionId, IProductInfo productInfo)
        {
            var version = productInfo.Version;
            var isBeta = productInfo.IsBeta;
            var productName = productInfo.ProductName;
            StartSession(version, isBeta, productName, sessionId);
        }

        public void Publish(string signature, string licMode)
        {
            Publisher.UpdateSessionStarted(signature, licMode);
        }
    }

    class TrackingId
    {
        /// <summary>
        /// Assigned once in Create through the private setter, so each TrackingId holds one new
        /// random Guid.
        /// </summary>
        System.Guid value;
        public System.Guid Value { get => value; private set => this.value = value; }

        public static TrackingId Create()
        {
            return new TrackingId
            {
                Value = System.Guid.NewGuid(),
            };
        }
    }

    class GeoPosition
    {
        double latitude;
        double longitude;

        public double Latitude { set => latitude = value; get => latitude; }
        public double Longitude { set => longitude = value; get => longitude; }
    }

    class AircraftRepositionedEvent : IEvent
    {
        string IEvent.EventName => "AircraftRepositioned";

        GeoPosition before;
        GeoPosition after;

        public GeoPosition Before { get => before; set => before = value; }
        public GeoPosition After { get => after; set => after = value; }
    }

    class ConfigChangedEvent : IEvent
    {
        string IEvent.EventName => "ConfigChanged";

        byte[] data;
        string filePath;
        string source;
        string name;

        public byte[] Data { get => data; set => data = value; }
        public string FilePath { get => filePath; set => filePath = value; }
        public string Source { get => source; set => source = value; }
        public string Name { get => name; set => name = value; }
    }

    class SessionEndedEvent : IEvent
    {
        string IEvent.EventName => "SessionEnded";

        System.DateTime endedAt;
        string endedAtLocal;
        string timeZone;

        public System.DateTime EndedAt { get => endedAt; set => endedAt = value; }
        public string EndedAtLocal { get => endedAtLocal; set => endedAtLocal = value; }
        public string TimeZone { get => timeZone; set => timeZone = value; }

        /// <summary>
        /// Captures the end time with the same three conventions as SessionStarted: UTC, a local
        /// round-trip string and the standard time zone name.
        /// </summary>
        public static SessionEndedEvent Create()
        {
            return new SessionEndedEvent
            {
                EndedAt = System.DateTime.UtcNow,
                EndedAtLocal = System.DateTime.Now.ToLocalTime().ToString("o"),
                TimeZone = System.TimeZone.CurrentTimeZone.StandardName
            };
        }
    }
}
