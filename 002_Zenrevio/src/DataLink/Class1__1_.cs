namespace DataLink
{
    using System;
    using System.IO.Ports;
    using System.Net.Sockets;
    using System.Resources;
    using System.Runtime.CompilerServices;

    #region Class Datalink

    /// <summary>
    /// Holds the shared lookup state for datalink items. The report field is static, so every
    /// instance and every channel shares it.
    /// </summary>
    internal class DatalinkRegistry
    {
        public string Name;
        /// <summary>
        /// Nullable, so null means no reply has been recorded yet. This is kept apart from the
        /// first enum value.
        /// </summary>
        public UplinkMessage.ResponseType? LastResponse;
        private static CpdlcReport report;

        public static void Initialize()
        {
            try { ((Initializer)Module1.Invoke.Invoke(15484))(); } catch { throw; }
        }

        public static Snippet LookupItem(string key)
        {
            try { return ((ItemLookup)Module1.Invoke.Invoke(15485))(key); } catch { throw; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatalinkRegistry()
        {
        }

        /// <summary>
        /// A single-key predicate used when searching Snippet items. Key must be set before Matches
        /// is called.
        /// </summary>
        private sealed class ItemFilter
        {
            public string Key;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ItemFilter()
            {
            }

            internal bool Matches(Snippet snippet)
            {
                try { return ((Matcher)Module1.Invoke.Invoke(15486))(this, snippet); } catch { throw; }
            }

            private delegate bool Matcher(ItemFilter filter, Snippet snippet);
        }

        private delegate void Initializer();
        private delegate Snippet ItemLookup(string key);
    }

    #endregion Class Datalink

    #region Class CPDLC

    /// <summary>
    /// The controller channel, queued under the fixed name "CPDLC".
    /// </summary>
    public class CpdlcChannel : MessageQueue<UplinkMessage>
    {
        private string currentText;
        private string currentStation;
        private int messageCount;
        /// <summary>
        /// A compile-time constant, so changing it needs a rebuild of every assembly that reads it.
        /// </summary>
        private const int MaxCount = 1000;

        private bool connected;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CpdlcChannel() : base("CPDLC")
        {
            // Runs on every construction, before any Send. Creating several channels therefore
            // initializes the shared registry more than once.
            DatalinkRegistry.Initialize();
        }

        public override void Send(string address, string message)
        {
            try { ((MessageHandler)Module1.Invoke.Invoke(15487))(this, address, message); } catch { throw; }
        }

        private int GetCount()
        {
            try { return ((CountGetter)Module1.Invoke.Invoke(15488))(this); } catch { throw; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnReceive(string message)
        {
        }

        private delegate void MessageHandler(CpdlcChannel channel, string address, string message);
        private delegate int CountGetter(CpdlcChannel channel);
    }

    #endregion Class CPDLC

    #region Class CPDLC/ATSUMessage

    /// <summary>
    /// An uplink message together with the pilot's reply.
    /// </summary>
    public class UplinkMessage : DataLinkMessage
    {
        private string body;
        private string subject;
        private int priority;
        private int sequence;
        /// <summary>
        /// Until a reply is assigned, this holds the enum's zero value, which is Wilco. Use
        /// DatalinkRegistry.LastResponse to tell whether a reply has really been given.
        /// </summary>
        private ResponseType response;
        private DatalinkRegistry registry;
        private string[] lines;

        public string Body2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return body;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                body = value;
            }
        }

        public string Subject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return subject;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                subject = value;
            }
        }

        public int Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return priority;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                priority = value;
            }
        }

        public int Sequence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sequence;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                sequence = value;
            }
        }

        public ResponseType Response
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return response;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                response = value;
            }
        }

        private DatalinkRegistry Registry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return registry;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                registry = value;
            }
        }

        private string[] Lines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lines;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                lines = value;
            }
        }

        public override string ToString()
        {
            try { return ((TextGetter)Module1.Invoke.Invoke(15489))(this); } catch { throw; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UplinkMessage()
        {
        }

        #region Enums

        /// <summary>
        /// The numeric values follow declaration order, from Wilco = 0 up to No = 5. Reordering or
        /// inserting members changes any stored or compared numbers.
        /// </summary>
        public enum ResponseType
        {
            Wilco,
            Affirm,
            Roger,
            Negative,
            Yes,
            No
        }

        #endregion Enums

        private delegate string TextGetter(UplinkMessage message);
    }

    #endregion Class CPDLC/ATSUMessage

    #region Class AOC/ACARS

    /// <summary>
    /// The company message type. It adds no members to DataLinkMessage.
    /// </summary>
    public class AocMessage : DataLinkMessage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AocMessage()
        {
        }
    }

    #endregion Class AOC/ACARS

    #region Class AOC

    /// <summary>
    /// The company channel, queued under the fixed name "AOC".
    /// </summary>
    public class AocChannel : MessageQueue<AocMessage>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AocChannel() : base("AOC")
        {
        }

        public override void Send(string address, string message)
        {
            try { ((DispatchHandler)Module1.Invoke.Invoke(15490))(this, address, message); } catch { throw; }
        }

        private delegate void DispatchHandler(AocChannel channel, string address, string message);
    }

    #endregion Class AOC

    #region Class Static Methods

    /// <summary>
    /// Frequency helpers that take and return whole integers.
    /// </summary>
    public static class FrequencyChecks
    {
        public static int CalculateOffset(int d, int e)
        {
            try { return ((OffsetCalculator)Module1.Invoke.Invoke(15491))(d, e); } catch { throw; }
        }

        public static bool IsInBand(int frequency)
        {
            try { return ((BandTest)Module1.Invoke.Invoke(15492))(frequency); } catch { throw; }
        }

        public static bool IsGuardFrequency(int frequency)
        {
            try { return ((GuardTest)Module1.Invoke.Invoke(15493))(frequency); } catch { throw; }
        }

        /// <summary>
        /// Each inner array is one band, lower bound first and upper bound second. Static
        /// initializers run before these fields are first used.
        /// </summary>
        private static int[][] guardBands = new int[][] { new int[] { 121400, 121600 }, new int[] { 123050, 123150 } };
        private static int spacing = 5;
        private static int divisor = 1000;

        /// <summary>
        /// Compares one band entry against the current Index. Index must be assigned before Matches
        /// runs.
        /// </summary>
        private sealed class RangeFilter
        {
            public int Index;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RangeFilter()
            {
            }

            internal bool Matches(int[] band)
            {
                try { return ((RangeMatcher)Module1.Invoke.Invoke(15494))(this, band); } catch { throw; }
            }

            private delegate bool RangeMatcher(RangeFilter filter, int[] band);
        }

        private delegate int OffsetCalculator(int d, int e);
        private delegate bool BandTest(int frequency);
        private delegate bool GuardTest(int frequency);
    }

    #endregion Class Static Methods

    /// <summary>
    /// Turns an address string into an unsigned 32-bit value. All of the parsing happens in the
    /// dispatched handler.
    /// </summary>
    internal sealed class AddressParser
    {
        internal static uint ParseAddress(string address)
        {
            try { return ((ParseHandler)Module1.Invoke.Invoke(15495))(address); } catch { throw; }
        }

        private delegate uint ParseHandler(string address);
    }
}
