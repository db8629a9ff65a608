/*
 * Declares shared enums, delegate signatures, service interfaces and several value structs for the
 * Aircraft_Systems namespace, including fixed-size structs whose fields are laid out for
 * marshaling to unmanaged memory. No method bodies appear here, so all behavior lives in
 * implementers and callers. What this code fixes is numeric values, field order and byte sizes.
 * Those matter most in the structs that carry MarshalAs, Pack or FieldOffset attributes, where
 * moving a field or changing a SizeConst changes the binary layout. Enum members have explicit
 * values, so reordering declarations leaves the numbers alone, but renumbering changes what every
 * stored number means.
 */
namespace Aircraft_Systems {
    /// <summary>
    /// Groups a count with three System.Net values: socket flags, an EndPoint and
    /// IPPacketInformation. As a mutable struct it is copied on assignment, so a method that fills
    /// a copy leaves the caller's instance unchanged.
    /// </summary>
    internal struct SocketMessageHeader {
        public int BufferCount;
        public System.Net.Sockets.SocketFlags MessageFlags;
        public System.Net.EndPoint RemoteEndPoint;
        public System.Net.Sockets.IPPacketInformation PacketInformation;
    }

    /// <summary>
    /// Values are zero-based, so a value cast to int can index a three-element array directly;
    /// Third is 2.
    /// </summary>
    internal enum SequencePosition {
        First = 0,
        Second = 1,
        Third = 2
    }

    /// <summary>
    /// Pairs a DataBuffer with an unsigned count; because the count is uint, passing it where an
    /// int is expected needs an explicit cast, and values above int.MaxValue do not fit.
    /// </summary>
    internal delegate void DataReceivedHandler2(
        DataBuffer pData,
        uint cbData
    );

    /// <summary>
    /// The single member has the value 8, so default(ProtocolVersionKind), which is 0, matches no
    /// named member.
    /// </summary>
    internal enum ProtocolVersionKind {
        version = 8
    }

    /// <summary>
    /// These are const strings, so the compiler copies each value into every place it is used;
    /// because the class is internal, every use is inside this assembly and picks up a change on
    /// rebuild.
    /// </summary>
    internal static class ProcessorPropertyNames {
        internal const string LogicalProcessorCountName = "NumberOfLogicalProcessors";
        internal const string CoreCountName = "NumberOfCores";
        internal const string ProcessorNameProperty = "Name";
        internal const string MaxClockSpeedName = "MaxClockSpeed";
    }

    internal struct DeviceIdentity {
        /// <summary>
        /// ByValArray with SizeConst 8 places each array inline as 8 bytes when marshaled, giving
        /// 16 bytes in all. The attribute does not allocate the arrays, so new DeviceIdentity()
        /// holds two null references until arrays of 8 elements are assigned.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PrimaryBytes;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] SecondaryBytes;
    }

    internal interface ITypeConverter {
        bool CanConvert(System.Type type);
        object ConvertValue(object value, System.Type targetType);
    }

    /// <summary>
    /// HasSymbolAndMatch equals HasSymbol | HasMatch (1 | 2 = 3), so the values combine as bits
    /// even without [Flags], and ToString on that combination prints the declared name.
    /// </summary>
    internal enum SymbolMatchFlags {
        HasSymbol = 1,
        HasMatch = 2,
        HasSymbolAndMatch = 3
    }

    internal interface IRepositoryPlugin {
        void Configure(ILogRepository repository);
        void Shutdown();
    }

    internal interface ITextTransformer : INodeBase {
        void Attach(INodeBase node);
        string Transform(string text);
    }

    /// <summary>
    /// DEFAULT is 0, so flags.HasFlag(AccessFlags.DEFAULT) is true for every value. The meaningful
    /// test is on the READ_ONLY bit: (flags &amp; AccessFlags.READ_ONLY) == 0 means that bit is
    /// clear.
    /// </summary>
    [System.Flags]
    internal enum AccessFlags {
        DEFAULT = 0,
        READ_ONLY = 1
    }

    internal interface IPositionSetter {
        void SetPosition(int position);
    }

    internal enum PatternLeg {
        DOWNWIND = 0,
        BASE = 1,
        STRAIGHT_IN = 2
    }

    internal interface IServiceTarget {
        System.Windows.Forms.TreeNode CreateTreeNode();
        System.Collections.Generic.IEnumerable<string> GetPropertyNames();
        bool HasChanges();
        void SetIndicatorColors(System.Collections.Generic.Dictionary<BeldaLor.IndicatorColor, int[]> colors);
        void SetEnabled(bool enabled);
        void BindAddress(CyvoTor.HardwareAddress address, bool enable, bool update);
        void SetReadOnly(bool readOnly);
        void Refresh();
        void ResetState();
        void ClearDisplay();
    }

    internal enum ConnectionKind {
        USBDevice = 0,
        NetworkDevice = 1
    }

    /// <summary>
    /// No StructLayout is given, so the C# default of sequential layout applies. All fields are
    /// bytes, so there is no padding: 1 + 1 + 7 + 10 + 6 = 25 bytes, with Segment7 at offset 2,
    /// Segment10 at 9 and Segment6 at 19. Each array must be assigned with its SizeConst length
    /// before marshaling.
    /// </summary>
    internal struct FrameHeader {
        public byte Flags;
        public byte Version;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 7)]
        public byte[] Segment7;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Segment10;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Segment6;
    }

    internal enum RequestResponse {
        Accepted = 0,
        Declined = 1,
        Postponed = 2,
        NotAvailable = 3,
        DecliningPermanently = 4
    }

    public enum StringEscapeMode {
        Default = 0,
        EscapeNonAscii = 1,
        EscapeHtml = 2
    }

    internal enum SerializationFormat {
        Json = 0,
        Xml = 1
    }

    public interface IWorker {
        System.Xml.Linq.XElement MapElement(System.Xml.Linq.XElement element);
        System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> GetElements();
    }

    /// <summary>
    /// Route is the only member and has the value 0, so it is also what default(TransportKind)
    /// yields.
    /// </summary>
    internal enum TransportKind {
        Route = 0
    }

    internal interface ILogErrorHandler {
        void Error(string message, System.Exception exception, log4net.Core.ErrorCode errorCode);
        void Error(string message, System.Exception exception);
        void Error(string message);
    }

    /// <summary>
    /// Error is 0, so an uninitialized ReaderState field reads as Error rather than Start, which is
    /// 6.
    /// </summary>
    public enum ReaderState {
        Error = 0,
        Closed = 1,
        Object = 2,
        Array = 3,
        Constructor = 4,
        Property = 5,
        Start = 6
    }

    internal interface IStatusProvider {
        bool IsActive();
        bool IsReady();
    }

    internal interface ITypeMapper {
        bool CanMap(System.Type type);
        object MapValue(object value);
    }

    /// <summary>
    /// A call with a single ILogSink binds to the first overload, because C# prefers a method
    /// applicable in its normal form over the expanded params form. The params overload receives an
    /// array.
    /// </summary>
    internal interface IAppenderContainer2 {
        void Configure(ILogSink sink);
        void Configure(params ILogSink[] sinks);
    }

    internal enum LineCapKind {
        None = 0,
        Path = 1,
        AdjustableArrow = 2
    }

    /// <summary>
    /// The names overlap with ReaderState but the numbers differ: Object is 1 here and 2 there.
    /// Converting between the two enums therefore needs a mapping by name, not a numeric cast.
    /// </summary>
    internal enum ContainerKind {
        None = 0,
        Object = 1,
        Array = 2,
        Constructor = 3
    }

    /// <summary>
    /// Pack = 1 removes padding, giving 4 + 8 + 1 + 1 + 1 = 15 bytes, with Token at offset 4 and
    /// Flags1, Flags2 and Flags3 at 12, 13 and 14. With default packing, the 4-byte alignment of
    /// Length would round the size up to 16.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TokenRecord {
        public uint Length;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Token;
        public byte Flags1;
        public byte Flags2;
        public byte Flags3;
    }

    internal enum UsageReportingMode {
        OptOut = 0,
        OptIn = 1,
        Fields = 2
    }

    /// <summary>
    /// Inop is 0, so a newly created or zeroed field of this type starts as Inop.
    /// </summary>
    internal enum OperatingState {
        Inop = 0,
        StandBy = 1,
        ComInProg = 2
    }

    internal interface ILevelSetter {
        void SetLevel(int level);
    }

    internal interface IIndexChecker {
        bool IsValidIndex(int index);
    }

    public enum NumericKind {
        Double = 0,
        Decimal = 1
    }

    /// <summary>
    /// Pack = 1 gives 2 + 2 + 2 + 1 + 1 = 8 bytes, with Year at offset 0, Bias at 2, Offset at 4,
    /// Hour at 6 and Minute at 7. Bias and Offset are signed, so they can carry negative values.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TimeRecord {
        public ushort Year;
        public short Bias;
        public short Offset;
        public byte Hour;
        public byte Minute;
    }

    /// <summary>
    /// The values split into a low byte and a group above it. The eight colors run 0 to 7 in the
    /// same order in the SCROLL and PRINT groups, and PRINT adds 256. For example, PRINT_RED is 258
    /// = 256 + 2, so (mode &amp; 0xFF) is 2, matching SCROLL_RED, and (mode &gt;&gt; 8) is 1. MENU
    /// (512) gives group 2 and MESSAGE_WINDOW (768) gives group 3, both with low byte 0.
    /// </summary>
    internal enum DisplayMode {
        SCROLL_BLACK = 0,
        SCROLL_WHITE = 1,
        SCROLL_RED = 2,
        SCROLL_GREEN = 3,
        SCROLL_BLUE = 4,
        SCROLL_YELLOW = 5,
        SCROLL_MAGENTA = 6,
        SCROLL_CYAN = 7,
        PRINT_BLACK = 256,
        PRINT_WHITE = 257,
        PRINT_RED = 258,
        PRINT_GREEN = 259,
        PRINT_BLUE = 260,
        PRINT_YELLOW = 261,
        PRINT_MAGENTA = 262,
        PRINT_CYAN = 263,
        MENU = 512,
        MESSAGE_WINDOW = 768
    }

    /// <summary>
    /// None is 0, so a status that has not been assigned reads as None rather than Success.
    /// </summary>
    internal enum CalcStatus {
        None = 0,
        Success = 1,
        Overflow = 2,
        Invalid = 3
    }

    /// <summary>
    /// ConvertAll, GetRange and FindAllMatches return the concrete TypedList type, not this
    /// interface. The BinarySearch overloads give meaningful results only when the list, or the
    /// searched range, is sorted by the same ordering the search uses.
    /// </summary>
    internal interface ITypedList<T> : System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T> {
        TypedList<TResult> ConvertAll<TResult>(System.Func<T, TResult> converter);
        void ForEach(System.Action<T> action);
        TypedList<T> GetRange(int index, int count);
        void AddRange(T[] items);
        void CopyTo(
            T[] array,
            int arrayIndex
        );
        void CopyRangeTo(
            int index,
            T[] array,
            int arrayIndex,
            int count
        );
        bool ContainsMatch(System.Predicate<T> match);
        T FindFirst(System.Predicate<T> match);
        TypedList<T> FindAllMatches(System.Predicate<T> match);
        int FindIndex(System.Predicate<T> match);
        int FindIndex(
            int startIndex,
            System.Predicate<T> match
        );
        int FindIndex(
            int startIndex,
            int count,
            System.Predicate<T> match
        );
        T FindLastMatch(System.Predicate<T> match);
        int FindLastIndex(System.Predicate<T> match);
        int FindLastIndex(
            int startIndex,
            System.Predicate<T> match
        );
        int FindLastIndex(
            int startIndex,
            int count,
            System.Predicate<T> match
        );
        bool AllMatch(System.Predicate<T> match);
        int BinarySearch(T item);
        int BinarySearch(
            T item,
            System.Collections.Generic.IComparer<T> comparer
        );
        int BinarySearch(
            int index,
            int count,
            T item,
            System.Collections.Generic.IComparer<T> comparer
        );
    }

    public enum DetailLevel {
        Simple = 0,
        Full = 1
    }

    internal enum CompressionKind {
        Uncompressed = 0,
        Static = 1,
        Dynamic = 2
    }

    internal enum PromptAnswer {
        NO = 0,
        REQUEST = 1,
        YES = 2
    }

    public enum CombineMode {
        Concat = 0,
        Union = 1,
        Replace = 2,
        Merge = 3
    }

    internal enum OwnerKind {
        Unknown = 0,
        Object = 1,
        Client = 2
    }

    /// <summary>
    /// The byte underlying type means each value is stored in one byte, so a field of this type
    /// adds one byte to a containing sequential struct.
    /// </summary>
    internal enum FeedbackMode : byte {
        FEEDBACK_MODE_NONE = 0,
        FEEDBACK_MODE_ANALOG = 1,
        FEEDBACK_MODE_TACHOMETER = 2
    }

    /// <summary>
    /// This has the same shape as Func&lt;T&gt;, but delegate types are not interchangeable, so a
    /// Func&lt;T&gt; instance has to be wrapped before it can be passed where a
    /// ValueFactory&lt;T&gt; is expected.
    /// </summary>
    internal delegate T ValueFactory<T>();

    internal interface ILogRepository {
        ILogDispatcher Exists(string name);
        ILogDispatcher[] GetCurrentLoggers();
        ILogDispatcher GetLogger(string name);
        void Shutdown();
        void ResetConfiguration();
        void Log(log4net.Core.LoggingEvent logEvent);
        ILogSink[] GetAppenders();
    }

    internal enum RegionKind {
        None = 0,
        Rectangle = 1,
        Path = 2
    }

    /// <summary>
    /// Pack = 1 and no CharSet, so the strings marshal as ANSI: 48 + 48 + 6 × 4 = 120 bytes, with
    /// Value1 at offset 96. ByValTStr reserves room for a terminating null, so a string longer than
    /// 47 characters is cut off when marshaled.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceInfo {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Description;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Manufacturer;
        public uint Value1;
        public uint Value2;
        public uint Value3;
        public uint Value4;
        public uint Value5;
        public uint Value6;
    }

    internal enum PathOperation {
        None = 0,
        AddArc = 1,
        AddCurve = 2,
        AddEllipse = 3,
        AddLine = 4,
        AddLines = 5,
        AddPath = 6,
        AddPie = 7,
        AddPolygon = 8,
        AddRectangle = 9,
        CloseFigure = 10,
        StartFigure = 11,
        Transform = 12
    }

    /// <summary>
    /// AIRCRAFT and AIRPLANE share the value 2, so parsing either name gives the same value, but
    /// ToString or Enum.GetName on 2 may return either name. Comparisons should use the value, not
    /// the string.
    /// </summary>
    internal enum TargetCategory {
        USER = 0,
        ALL = 1,
        AIRCRAFT = 2,
        AIRPLANE = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        WEAPON = 6
    }

    /// <summary>
    /// Each value is a separate bit from 1 to 0x80, so the values fit in one byte and combine with
    /// |. The enum lacks [Flags], so ToString on a combination such as aoSWITCH_LIMIT_N |
    /// aoSWITCH_LIMIT_P prints "3" rather than the names.
    /// </summary>
    internal enum LimitSwitchFlags {
        aoSWITCH_LIMIT_N = 1,
        aoSWITCH_LIMIT_P = 2,
        aoSWITCH_HOME = 4,
        aoSWITCH_COMBINED_LN_H = 8,
        aoSWITCH_COMBINED_LP_H = 0x10,
        aoSWITCH_INVERT_LIMIT_N = 0x20,
        aoSWITCH_INVERT_LIMIT_P = 0x40,
        aoSWITCH_INVERT_HOME = 0x80
    }

    internal enum LinePattern {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5
    }

    internal interface IXmlConfigurable {
        void Configure(System.Xml.XmlElement element);
    }

    internal interface IParameterStore {
        void SetParameter(
            Pololu.Jrk.jrkParameter parameter,
            uint value
        );
        uint GetParameter(Pololu.Jrk.jrkParameter parameter);
    }

    /// <summary>
    /// Every field overlaps the same 16 bytes, so writing one field changes all fields that share
    /// its bytes. Multi-byte fields follow the machine's byte order: on little-endian hardware,
    /// setting UShortAt0 to 0x1234 leaves ByteAt0 at 0x34 and ByteAt1 at 0x12.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    internal struct ValueOverlay {
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal byte ByteAt0;
        [System.Runtime.InteropServices.FieldOffset(1)]
        internal byte ByteAt1;
        [System.Runtime.InteropServices.FieldOffset(2)]
        internal byte ByteAt2;
        [System.Runtime.InteropServices.FieldOffset(3)]
        internal byte ByteAt3;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal byte ByteAt4;
        [System.Runtime.InteropServices.FieldOffset(5)]
        internal byte ByteAt5;
        [System.Runtime.InteropServices.FieldOffset(6)]
        internal byte ByteAt6;
        [System.Runtime.InteropServices.FieldOffset(7)]
        internal byte ByteAt7;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal byte ByteAt8;
        [System.Runtime.InteropServices.FieldOffset(9)]
        internal byte ByteAt9;
        [System.Runtime.InteropServices.FieldOffset(10)]
        internal byte ByteAt10;
        [System.Runtime.InteropServices.FieldOffset(11)]
        internal byte ByteAt11;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal byte ByteAt12;
        [System.Runtime.InteropServices.FieldOffset(13)]
        internal byte ByteAt13;
        [System.Runtime.InteropServices.FieldOffset(14)]
        internal byte ByteAt14;
        [System.Runtime.InteropServices.FieldOffset(15)]
        internal byte ByteAt15;
        /// <summary>
        /// Each signed byte shares storage with the unsigned byte at the same offset, so setting
        /// ByteAt0 to 0xFF makes SByteAt0 read -1.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal sbyte SByteAt0;
        [System.Runtime.InteropServices.FieldOffset(1)]
        internal sbyte SByteAt1;
        [System.Runtime.InteropServices.FieldOffset(2)]
        internal sbyte SByteAt2;
        [System.Runtime.InteropServices.FieldOffset(3)]
        internal sbyte SByteAt3;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal sbyte SByteAt4;
        [System.Runtime.InteropServices.FieldOffset(5)]
        internal sbyte SByteAt5;
        [System.Runtime.InteropServices.FieldOffset(6)]
        internal sbyte SByteAt6;
        [System.Runtime.InteropServices.FieldOffset(7)]
        internal sbyte SByteAt7;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal sbyte SByteAt8;
        [System.Runtime.InteropServices.FieldOffset(9)]
        internal sbyte SByteAt9;
        [System.Runtime.InteropServices.FieldOffset(10)]
        internal sbyte SByteAt10;
        [System.Runtime.InteropServices.FieldOffset(11)]
        internal sbyte SByteAt11;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal sbyte SByteAt12;
        [System.Runtime.InteropServices.FieldOffset(13)]
        internal sbyte SByteAt13;
        [System.Runtime.InteropServices.FieldOffset(14)]
        internal sbyte SByteAt14;
        [System.Runtime.InteropServices.FieldOffset(15)]
        internal sbyte SByteAt15;
        /// <summary>
        /// The index in each name counts elements of that field's width, not bytes: UShortAt1
        /// starts at byte 2, and UShortAt7 covers bytes 14 and 15.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal ushort UShortAt0;
        [System.Runtime.InteropServices.FieldOffset(2)]
        internal ushort UShortAt1;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal ushort UShortAt2;
        [System.Runtime.InteropServices.FieldOffset(6)]
        internal ushort UShortAt3;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal ushort UShortAt4;
        [System.Runtime.InteropServices.FieldOffset(10)]
        internal ushort UShortAt5;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal ushort UShortAt6;
        [System.Runtime.InteropServices.FieldOffset(14)]
        internal ushort UShortAt7;
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal short ShortAt0;
        [System.Runtime.InteropServices.FieldOffset(2)]
        internal short ShortAt1;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal short ShortAt2;
        [System.Runtime.InteropServices.FieldOffset(6)]
        internal short ShortAt3;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal short ShortAt4;
        [System.Runtime.InteropServices.FieldOffset(10)]
        internal short ShortAt5;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal short ShortAt6;
        [System.Runtime.InteropServices.FieldOffset(14)]
        internal short ShortAt7;
        /// <summary>
        /// UIntAt3 starts at byte 12. Because the integer fields share bits with FloatAt0 through
        /// FloatAt3, setting FloatAt0 to 1.0f makes UIntAt0 read 0x3F800000, the IEEE 754 bit
        /// pattern of 1.0.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal uint UIntAt0;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal uint UIntAt1;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal uint UIntAt2;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal uint UIntAt3;
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal int IntAt0;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal int IntAt1;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal int IntAt2;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal int IntAt3;
        /// <summary>
        /// The 8-byte fields split the block into two halves: ULongAt0, LongAt0 and DoubleAt0 cover
        /// bytes 0 to 7, and the fields ending in 1 cover bytes 8 to 15.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal ulong ULongAt0;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal ulong ULongAt1;
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal long LongAt0;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal long LongAt1;
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal float FloatAt0;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal float FloatAt1;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal float FloatAt2;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal float FloatAt3;
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal double DoubleAt0;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal double DoubleAt1;
    }

    public interface IDynamicAccessor {
        object GetMember(
            object target,
            string name
        );
        string DescribeValue(
            object target,
            object value
        );
        bool AreEqual(
            object left,
            object right
        );
        void SetMember(
            object target,
            string name,
            object value
        );
    }

    internal interface IHardwareAddressProvider {
        System.Collections.Generic.IEnumerable<CyvoTor.HardwareAddress> GetAddresses();
    }

    /// <summary>
    /// The numbers 0 to 5 match TargetCategory, so a numeric cast from TargetCategory keeps those
    /// meanings. TargetCategory.WEAPON (6) becomes an unnamed TrackCategory value, and the cast
    /// raises no error.
    /// </summary>
    internal enum TrackCategory {
        USER = 0,
        ALL = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5
    }
}
