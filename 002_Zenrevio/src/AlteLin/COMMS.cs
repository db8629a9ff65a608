/*
 * Collects data-link messages in a shared queue class, defines weather report sources, measures
 * the printable page area and describes serialized ACARS and CPDLC documents. A MessageQueue holds
 * messages in a locked list, looked up by sequence number, while a background loop retries one
 * queued activation per second. Weather sources fetch, cache and check reports through delegates
 * returned by Module1.Invoke. PageParser reads printer device limits once per printed page and
 * shifts the margin rectangle by offsets taken from DatalinkBase state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace AlteLin
{
    /// <summary>
    /// Base for message stores; each construction overwrites the static Instance and starts its own
    /// polling loop, so Instance refers to the most recently built queue.
    /// </summary>
    public abstract class MessageQueue<TMessage> : IMessageHandler where TMessage : DataLinkMessage
    {
        private bool _running = true;

        #region Variables

        private Queue<TMessage> _uplinkQueue;
        private Queue<TMessage> _downlinkQueue;
        /// <summary>
        /// Messages waiting to be activated; a message leaves only when TryActivate accepts it,
        /// otherwise it goes back to the tail.
        /// </summary>
        private readonly Queue<TMessage> _activationQueue;
        /// <summary>
        /// Every message added, guarded by locking this list itself in each method that uses it.
        /// </summary>
        private readonly List<TMessage> _messages;
        private string _name;
        public static MessageQueue<TMessage> Instance;

        #endregion

        #region Properties

        public string GetName()
        {
            return _name;
        }

        #endregion

        #region Constructors

        protected MessageQueue(string name)
        {
            Instance = this;
            _name = name;
            _messages = new List<TMessage>();
            _activationQueue = new Queue<TMessage>();
            _uplinkQueue = new Queue<TMessage>();
            _downlinkQueue = new Queue<TMessage>();
            // The loop starts before a derived constructor body runs, so it may tick against a
            // partly built subclass.
            Task.Run(RunQueueAsync);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Polls every 1000 ms while _running is true, handling at most one activation per tick.
        /// </summary>
        private async Task RunQueueAsync()
        {
            while (_running)
            {
                ProcessActivationQueue();
                await Task.Delay(1000).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Takes the head message and re-enqueues it at the tail on failure, so a queue of A,B
        /// rotates to B,A and each message gets a retry in turn.
        /// </summary>
        private void ProcessActivationQueue()
        {
            if (_activationQueue.Count <= 0)
                return;
            var message = _activationQueue.Dequeue();
            if (!TryActivate(message))
                _activationQueue.Enqueue(message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool TryActivate(TMessage message) => false;

        /// <summary>
        /// Returns the first message whose SequenceNumber matches, skipping null entries; with
        /// duplicate numbers the earliest added wins, and no match gives null.
        /// </summary>
        public DataLinkMessage FindById(int messageId)
        {
            DataLinkMessage found;
            lock (_messages)
            {
                found = _messages.FirstOrDefault(candidate => candidate != null && candidate.SequenceNumber == messageId);
            }

            return found;
        }

        /// <summary>
        /// Uses the same first-match rule as FindById and does nothing when no message matches.
        /// </summary>
        private void SetStatus(int messageId, MessageStatus status)
        {
            lock (_messages)
            {
                DataLinkMessage found = _messages.FirstOrDefault(candidate => candidate != null && candidate.SequenceNumber == messageId);
                if (found != null)
                {
                    found.Status = status;
                }
            }
        }

        public void AddMessage(TMessage message)
        {
            lock (_messages)
            {
                _messages.Add(message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Send(string address, string message)
        {
        }

        /// <summary>
        /// Builds a summary such as "Downlinks[0] / Uplinks[2] / Messages[5]" from the three
        /// collection counts.
        /// </summary>
        public string GetCountString()
        {
            return $"Downlinks[{_downlinkQueue.Count}] / Uplinks[{_uplinkQueue.Count}] / Messages[{_messages.Count}]";
        }

        #endregion
    }

    /// <summary>
    /// Computes the printable size of the current page and a margin rectangle moved by configured
    /// offsets.
    /// </summary>
    public class PageParser
    {
        #region Constants

        private const int HorizontalResolution = 0x70; // HORZRES — printable width in device units
        private const int VerticalResolution = 0x71; // VERTRES — printable height in device units

        #endregion

        #region Variables

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int index);

        /// <summary>
        /// Rectangle is a struct, so Offset can change this readonly field only inside the
        /// constructor; outside it would act on a copy.
        /// </summary>
        public readonly System.Drawing.Rectangle PrintableArea;
        public readonly int PageWidth;
        public readonly int PageHeight;

        #endregion

        #region Constructors

        public PageParser(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // GDI+ calls on this Graphics fail while the HDC is held, so the sizes are read first
            // and the HDC is released before DpiX and DpiY are used.
            IntPtr hdc = e.Graphics.GetHdc();
            PageWidth = GetDeviceCaps(hdc, HorizontalResolution);
            PageHeight = GetDeviceCaps(hdc, VerticalResolution);
            e.Graphics.ReleaseHdc(hdc);

            // Convert from device units to hundredths of an inch
            PageWidth = (int)(PageWidth * 100.0 / e.Graphics.DpiX);
            // Example: 4800 device pixels at 600 dpi gives 4800 * 100 / 600 = 800 hundredths of an
            // inch; the cast truncates any fraction.
            PageHeight = (int)(PageHeight * 100.0 / e.Graphics.DpiY);

            // MarginBounds is in hundredths of an inch, matching the converted page sizes used in
            // the offset below.
            PrintableArea = e.MarginBounds;

            // Move the margin bounds by the printable size and the configured offsets
            PrintableArea.Offset(
                -PageWidth + DatalinkBase.Instance.State._lS83ElXdjNqpqpTiOt4iJg3f1LB,
                -PageHeight + DatalinkBase.Instance.State._ymaPln7FnSAZuhUy8DajBxEIhQj);
        }

        #endregion
    }

    /// <summary>
    /// Weather source whose update check comes from a delegate instead of local code.
    /// </summary>
    internal class ActiveSkyProvider : WeatherSourceBase
    {
        #region Constructors

        internal ActiveSkyProvider()
        {
            ProviderName = "ActiveSky";
            FileName = "current_wx_snapshot.txt";
        }

        #endregion

        #region Methods

        public override bool NeedsUpdate()
        {
            // The object returned for 15472 must be an ActiveSkyUpdateCheck, or the cast throws
            // InvalidCastException.
            return ((ActiveSkyUpdateCheck)Module1.Invoke.Invoke(15472)).Invoke(this);
        }

        private delegate bool ActiveSkyUpdateCheck(ActiveSkyProvider provider);

        #endregion
    }

    /// <summary>
    /// Weather source named FSGRW that reads current_weather.txt.
    /// </summary>
    internal class FsgrwProvider : WeatherSourceBase
    {
        #region Constructors

        internal FsgrwProvider()
        {
            ProviderName = "FSGRW";
            FileName = "current_weather.txt";
        }

        #endregion

        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool NeedsUpdate() => false;

        #endregion
    }

    /// <summary>
    /// Weather source named REX that reads metar_report.xml.
    /// </summary>
    internal class RexProvider : WeatherSourceBase
    {
        #region Constructors

        internal RexProvider()
        {
            ProviderName = "REX";
            FileName = "metar_report.xml";
        }

        #endregion

        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool NeedsUpdate() => false;

        #endregion
    }

    /// <summary>
    /// Common base for weather sources; each subclass sets ProviderName and FileName and supplies
    /// NeedsUpdate.
    /// </summary>
    internal abstract class WeatherSourceBase : ITextCipher
    {
        #region Enums & Structs

        internal enum ReportType
        {
            Metar = 0,
            Taf = 1
        }

        internal struct StringPair
        {
            internal string Key;
            internal string Value;
        }

        /// <summary>
        /// Delegate shapes that the objects returned by Module1.Invoke are cast to in GetReport,
        /// CheckUpdate and CacheReport.
        /// </summary>
        private delegate string FetchReportHandler(WeatherSourceBase source, string station, ReportType type);
        private delegate bool CheckUpdateHandler(WeatherSourceBase source);
        private delegate void CacheReportHandler(WeatherSourceBase source, string station, StringPair report);

        #endregion

        #region Variables

        internal string ProviderName;
        internal string Endpoint;
        internal string Description;
        internal string FileName;
        private DateTime _lastUpdate;
        /// <summary>
        /// Per-instance report store created empty in the constructor.
        /// </summary>
        private readonly Dictionary<string, StringPair> _reports;

        #endregion

        #region Constructors

        internal WeatherSourceBase()
        {
            _reports = new Dictionary<string, StringPair>();
        }

        #endregion

        #region Methods

        public abstract bool NeedsUpdate();

        /// <summary>
        /// Fetches a report for a station through the delegate for 15473, passing this source and
        /// the report type.
        /// </summary>
        private string GetReport(string station, ReportType type)
        {
            return ((FetchReportHandler)Module1.Invoke.Invoke(15473)).Invoke(this, station, type);
        }

        internal bool CheckUpdate()
        {
            return ((CheckUpdateHandler)Module1.Invoke.Invoke(15474)).Invoke(this);
        }

        /// <summary>
        /// Hands a station and report pair to the delegate for 15475 together with this source.
        /// </summary>
        internal void CacheReport(string station, StringPair report)
        {
            ((CacheReportHandler)Module1.Invoke.Invoke(15475)).Invoke(this, station, report);
        }

        /// <summary>
        /// Fulfils ITextCipher.Encrypt by returning the Metar report for the given station.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Encrypt(string station)
        {
            return GetReport(station, ReportType.Metar);
        }

        /// <summary>
        /// Fulfils ITextCipher.Decrypt by returning the Taf report for the given station.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Decrypt(string station)
        {
            return GetReport(station, ReportType.Taf);
        }

        #endregion
    }

    /// <summary>
    /// XML document rooted at acars, holding pages and messages.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot("acars")]
    public class AcarsReport
    {
        private List<PageDocument> _pages = new List<PageDocument>();
        private List<AlertMessage> _messages = new List<AlertMessage>();

        /// <summary>
        /// XmlElement on a list writes each item as a repeated page element with no wrapping
        /// element; the list starts empty, so a document without pages gives an empty list, not
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("page")]
        public List<PageDocument> Pages
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => _pages;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => _pages = value;
        }

        [System.Xml.Serialization.XmlElement("message")]
        public List<AlertMessage> Messages
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => _messages;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => _messages = value;
        }
    }

    /// <summary>
    /// XML document rooted at cpdlc, holding a flat list of element entries.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot("cpdlc")]
    public class CpdlcReport
    {
        private List<Snippet> _elements = new List<Snippet>();

        /// <summary>
        /// Each Snippet is written as its own element node directly under the root.
        /// </summary>
        [System.Xml.Serialization.XmlElement("element")]
        public List<Snippet> Elements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => _elements;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => _elements = value;
        }
    }

    /// <summary>
    /// One data-link message with origin, status, sequence number, body and timestamp.
    /// </summary>
    public class DataLinkMessage : IInitializable
    {
        #region Variables

        private LinkDirection _origin;
        private MessageStatus _status;
        private int _sequenceNumber;
        private string _body;
        private DateTime _timestamp;

        #endregion

        #region Properties

        public LinkDirection Origin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => _origin;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => _origin = value;
        }

        /// <summary>
        /// Derived from Status on each read, so it changes whenever SetStatus or a caller updates
        /// Status.
        /// </summary>
        public bool IsViewed => Status == MessageStatus.Viewed;

        public MessageStatus Status
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => _status;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => _status = value;
        }

        /// <summary>
        /// The setter is private, so code outside this class cannot renumber a message; FindById
        /// and SetStatus match on this value.
        /// </summary>
        public int SequenceNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => _sequenceNumber;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => _sequenceNumber = value;
        }

        public string Body
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => _body;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => _body = value;
        }

        /// <summary>
        /// The setter is internal, so the timestamp can be changed only from inside this assembly.
        /// </summary>
        public DateTime Timestamp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => _timestamp;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal set => _timestamp = value;
        }

        #endregion
    }
}
