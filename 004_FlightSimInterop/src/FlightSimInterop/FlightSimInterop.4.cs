/*
 * Declares shared data shapes and contracts without any method bodies: structs with fixed field
 * order meant for marshalling to and from native memory, enums whose explicit numeric values form
 * the contract, two delegates, and small interfaces. In each struct, field order and every
 * SizeConst fix the byte offsets, so reordering a field or changing a size shifts every later
 * field. Most flag-style enums give each member its own bit so members combine with bitwise OR,
 * though a few members reuse bits or alias one another. Several enums put a named member at 0, so
 * an uninitialized field or default(T) takes that member.
 */
namespace FlightSimInterop
{
    /// <summary>
    /// With no StructLayout attribute, C# default sequential layout applies; every field is
    /// byte-aligned, so the marshalled size is 100 + 10 + 4 + 1 + 1 = 116 bytes with no padding.
    /// Each array is written inline as exactly SizeConst bytes, so each managed array must be
    /// allocated at that length, because a length mismatch makes the marshaller throw.
    /// </summary>
    internal struct BufferRecord
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 100)]
        public byte[] Payload;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Header;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Signature;

        public byte Flags;

        public byte Status;
    }

    /// <summary>
    /// Pack = 1 with one int field gives a 4-byte block. The field's width fixes the size, not the
    /// "Bool" unit string in the SimVar attribute.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct AltitudeFreezeData
    {
        [SimVar("IS ALTITUDE FREEZE ON", "Bool")]
        public int Value;
    }

    /// <summary>
    /// There is no [Flags] attribute, yet each value is a separate power of two from 1 to 128, so
    /// combinations fit in one byte. For example, aoSWITCH_LIMIT_N | aoSWITCH_HOME = 5, and
    /// ToString prints "5" rather than member names.
    /// </summary>
    internal enum SwitchFlags
    {
        aoSWITCH_LIMIT_N = 1,
        aoSWITCH_LIMIT_P = 2,
        aoSWITCH_HOME = 4,
        aoSWITCH_COMBINED_LN_H = 8,
        aoSWITCH_COMBINED_LP_H = 16,
        aoSWITCH_INVERT_LIMIT_N = 32,
        aoSWITCH_INVERT_LIMIT_P = 64,
        aoSWITCH_INVERT_HOME = 128,
    }

    /// <summary>
    /// Pack = 1 with three doubles gives 24 bytes: X at offset 0, Y at 8 and Z at 16.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct AttitudeData
    {
        public double X;

        public double Y;

        public double Z;
    }

    /// <summary>
    /// Default is 0, so an unset field of this type reads as Default.
    /// </summary>
    public enum MetadataHandling
    {
        Default = 0,
        ReadAhead = 1,
        Ignore = 2,
    }

    internal enum TestStatus
    {
        PENDING = 0,
        PASSED = 1,
        FAILED = 2,
    }

    /// <summary>
    /// Every mutating member returns an IImmutableItemList&lt;T&gt; instead of void, so callers
    /// work with the instance each call returns. The base list repeats interfaces that
    /// IReadOnlyList&lt;T&gt; already implies, which changes nothing.
    /// </summary>
    internal interface IImmutableItemList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        IImmutableItemList<T> Clear();

        /// <summary>
        /// Only comparer-taking search overloads are declared, so a caller wanting ordinary
        /// equality passes EqualityComparer&lt;T&gt;.Default.
        /// </summary>
        int IndexOf(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> comparer);

        int LastIndexOf(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> comparer);

        IImmutableItemList<T> Add(T value);

        IImmutableItemList<T> AddRange(System.Collections.Generic.IEnumerable<T> items);

        IImmutableItemList<T> Insert(int index, T element);

        IImmutableItemList<T> InsertRange(int index, System.Collections.Generic.IEnumerable<T> items);

        IImmutableItemList<T> Remove(T value, System.Collections.Generic.IEqualityComparer<T> comparer);

        IImmutableItemList<T> RemoveAll(System.Predicate<T> match);

        IImmutableItemList<T> RemoveItems(System.Collections.Generic.IEnumerable<T> items, System.Collections.Generic.IEqualityComparer<T> comparer);

        IImmutableItemList<T> RemoveRange(int index, int count);

        IImmutableItemList<T> RemoveAt(int index);

        IImmutableItemList<T> SetItem(int index, T value);

        IImmutableItemList<T> Replace(T oldValue, T newValue, System.Collections.Generic.IEqualityComparer<T> comparer);
    }

    /// <summary>
    /// The backing type is uint. StandardRights is 983040, which is 0xF0000, bits 16 through 19, so
    /// it never overlaps the low five bits (1 to 16). For example, StandardRights | MapRead |
    /// MapWrite = 983046, and the five low flags together make 31.
    /// </summary>
    [System.Flags]
    internal enum SectionAccessRights : uint
    {
        StandardRights = 983040u,
        Query = 1u,
        MapWrite = 2u,
        MapRead = 4u,
        MapExecute = 8u,
        SectionExtendSize = 16u,
    }

    /// <summary>
    /// Default sequential layout applies. The four bytes sit at offsets 0 to 3 and Extra at 4 to
    /// 11; CrcValue is 4-byte aligned at 12 to 15; the three flag bytes fill 20 to 22, and one
    /// trailing pad byte makes the struct 24 bytes.
    /// </summary>
    internal struct ZipEntryHeader
    {
        public byte VersionNeeded;

        public byte CompressionMethod;

        public byte LastModTime;

        public byte LastModDate;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Extra;

        public int CrcValue;

        public byte IsEncrypted;

        public byte IsDirectory;

        public byte IsTagged;
    }

    public enum StringEscapeMode
    {
        Default = 0,
        EscapeNonAscii = 1,
        EscapeHtml = 2,
    }

    /// <summary>
    /// Pack = 1 stores Red at offset 0 through Alpha at offset 3, so reading the 4 bytes as a
    /// little-endian uint puts Red in the lowest byte.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct RgbaPixel
    {
        public byte Red;

        public byte Green;

        public byte Blue;

        public byte Alpha;
    }

    /// <summary>
    /// TKey is contravariant ("in"), so an executor accepting object keys can be used where one
    /// accepting string keys is expected. The factory delegate yields the task.
    /// </summary>
    internal interface IAsyncExecutor<in TKey, TResult>
    {
        System.Threading.Tasks.Task<TResult> ExecuteAsync(TKey key, System.Threading.CancellationToken cancellationToken, System.Func<System.Threading.Tasks.Task<TResult>> factory);
    }

    internal enum InfraredMode
    {
        NONE = 0,
        Infrared = 1,
        IR_BLACK_HOT = 2,
        GDATA = 3,
    }

    internal interface IReportWriter
    {
        void WriteReport(System.DateTime timestamp, System.IO.TextWriter writer);
    }

    internal interface IStateToggle
    {
        bool IsEnabled();

        void Toggle();
    }

    internal interface IValueConverter
    {
        bool CanConvert(System.Type type);

        object Convert(object value);
    }

    internal interface IDelayable
    {
        void Delay(int milliseconds);
    }

    /// <summary>
    /// RANDOM is the only member and equals 0, so every default value is RANDOM.
    /// </summary>
    public enum SortOrder
    {
        RANDOM = 0,
    }

    /// <summary>
    /// None is 0, and each other member is its own bit; for example, DOS | Unix = 5.
    /// </summary>
    [System.Flags]
    internal enum HostSystemFlags
    {
        None = 0,
        DOS = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8,
    }

    internal interface IFluentNode
    {
        IFluentNode Append(IFluentNode node);
    }

    internal enum CompressionAction
    {
        Compress = 0,
        Decompress = 1,
    }

    internal enum TextureWrapMode
    {
        Tile = 0,
        TileFlipX = 1,
        TileFlipY = 2,
        TileFlipXY = 3,
        Clamp = 4,
    }

    internal enum JsonTokenType
    {
        None = 0,
        Object = 1,
        Array = 2,
        Constructor = 3,
    }

    /// <summary>
    /// Byte backing holds the contiguous codes 0 to 8. Casting any other byte to this type succeeds
    /// silently and yields an unnamed value.
    /// </summary>
    internal enum SerialErrorCode : byte
    {
        ERROR_SERIAL_SIGNAL = 0,
        ERROR_SERIAL_OVERRUN = 1,
        ERROR_SERIAL_BUFFER_FULL = 2,
        ERROR_SERIAL_CRC = 3,
        ERROR_SERIAL_PROTOCOL = 4,
        ERROR_SERIAL_TIMEOUT = 5,
        ERROR_SCRIPT_STACK = 6,
        ERROR_SCRIPT_CALL_STACK = 7,
        ERROR_SCRIPT_PROGRAM_COUNTER = 8,
    }

    /// <summary>
    /// None is 0, so an unset source reads as None.
    /// </summary>
    internal enum ArchiveSource
    {
        None = 0,
        FileSystem = 1,
        Stream = 2,
        ZipFile = 3,
        WriteDelegate = 4,
        JitStream = 5,
        ZipOutputStream = 6,
    }

    /// <summary>
    /// DEFAULT is 0, so testing TAGGED needs a bitwise AND, not equality with DEFAULT.
    /// </summary>
    [System.Flags]
    internal enum TagMode2
    {
        DEFAULT = 0,
        TAGGED = 1,
    }

    /// <summary>
    /// Every field is byte-aligned, so the size is 38 bytes: Salt at offset 4, Nonce at 20,
    /// KeyStrength at 36 and Padding at 37. Salt and Nonce must each hold exactly 16 bytes when
    /// marshalled.
    /// </summary>
    internal struct CryptoHeader
    {
        public byte MajorVersion;

        public byte MinorVersion;

        public byte Algorithm;

        public byte Mode;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Salt;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Nonce;

        public byte KeyStrength;

        public byte Padding;
    }

    /// <summary>
    /// Default and Never share the value 0, so they compare equal, and ToString on 0 may return
    /// either name. Compare these values numerically, not by name.
    /// </summary>
    internal enum InitializationPolicy
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2,
    }

    internal delegate void DataReceivedHandler(DataBlock pData, uint cbData);

    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    public enum TokenKind
    {
        String = 0,
        Symbol = 1,
        DefaultValue = 2,
    }

    /// <summary>
    /// The only member carries a fixed explicit value, so code depending on it reads the number,
    /// not the name.
    /// </summary>
    internal enum ProtocolSetting
    {
        version = 8,
    }

    internal enum LineCap
    {
        None = 0,
        Path = 1,
        AdjustableArrow = 2,
    }

    public enum GeometryCombineMode
    {
        Concat = 0,
        Union = 1,
        Replace = 2,
        Merge = 3,
    }

    /// <summary>
    /// None is 0 and each command has its own sequential value from 1 to 12. This is not a flags
    /// enum, so a value names one command.
    /// </summary>
    internal enum PathCommand
    {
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
        Transform = 12,
    }

    internal interface IMemberFilter
    {
        bool Matches(System.Reflection.MemberInfo member);
    }

    /// <summary>
    /// None (0) differs from Success, so an uninitialized result never reads as a success.
    /// </summary>
    internal enum ConversionResult
    {
        None = 0,
        Success = 1,
        Overflow = 2,
        Invalid = 3,
    }

    internal interface IXmlConfigurable
    {
        void ApplyXml(System.Xml.XmlElement element);
    }

    internal interface IStatusCheck
    {
        bool IsReady();

        bool IsBusy();
    }

    internal interface IRunnable
    {
        void Run();

        void Configure(int value);
    }

    internal enum MemoryOperation
    {
        GetState = 0,
        SetState = 1,
        ReadMemory = 2,
        WriteMemory = 3,
    }

    /// <summary>
    /// With [Flags], CHANGED | TAGGED = 3, and DEFAULT (0) means neither bit is set.
    /// </summary>
    [System.Flags]
    internal enum ChangeFlags3
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
    }

    /// <summary>
    /// UpdatedContent is 6, which is 2 | 4, so it contains the ModifyExistingContent bit.
    /// HasFlag(ModifyExistingContent) is therefore true for UpdatedContent, and no member names bit
    /// 4 alone.
    /// </summary>
    [System.Flags]
    internal enum FileAccessKind
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }

    internal enum JitCompiler
    {
        Default = 0,
        LegacyJit = 1,
        RyuJit = 2,
        Llvm = 3,
    }

    internal interface ILogFormatter
    {
        void Format(System.IO.TextWriter writer, log4net.Core.LoggingEvent loggingEvent);
    }

    /// <summary>
    /// Fourteen separate bits run from 1 to 8192, so all members together equal 16383. Clouds and
    /// particles have only a cast bit, and with no zero member an empty mask prints "0".
    /// </summary>
    [System.Flags]
    internal enum SimulationCastMask
    {
        INTERIOR_CAST = 1,
        INTERIOR_RECEIVE = 2,
        EXTERIOR_CAST = 4,
        EXTERIOR_RECEIVE = 8,
        SIMOBJECTS_CAST = 16,
        SIMOBJECTS_RECEIVE = 32,
        TERRAIN_CAST = 64,
        TERRAIN_RECEIVE = 128,
        VEGETATION_CAST = 256,
        VEGETATION_RECEIVE = 512,
        BUILDINGS_CAST = 1024,
        BUILDINGS_RECEIVE = 2048,
        CLOUDS_CAST = 4096,
        PARTICLES_CAST = 8192,
    }

    /// <summary>
    /// With Pack = 1 and the default Ansi charset, each ByValTStr field takes 48 bytes and holds at
    /// most 47 characters plus a terminator, so longer strings are truncated. The six uints follow
    /// at offset 96, making 120 bytes in total.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct ModuleRecord
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Title;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Path;

        public uint Version;

        public uint Size;

        public uint Timestamp;

        public uint Id;

        public uint Flags;

        public uint Offset;
    }

    internal interface IResettable3
    {
        void Reset();
    }

    internal interface IIdentified
    {
        int Id
        {
            get;
        }
    }

    /// <summary>
    /// Under default layout, Version and Flags take offsets 0 and 1, Reserved 2 to 9, and
    /// CompressionMethod and Tag 10 and 11. The three ints sit aligned at 12, 16 and 20, Attributes
    /// at 24, and padding rounds the struct to 28 bytes.
    /// </summary>
    internal struct ArchiveEntry
    {
        public byte Version;

        public byte Flags;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Reserved;

        public byte CompressionMethod;

        public byte Tag;

        public int CompressedSize;

        public int UncompressedSize;

        public int CrcValue;

        public byte Attributes;
    }

    internal interface IXmlTransformer
    {
        System.Xml.Linq.XElement Transform(System.Xml.Linq.XElement element);

        System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> GetElements();
    }

    internal enum TrafficPattern
    {
        NONE = 0,
        DOWNWIND = 1,
        CROSSWIND = 2,
        SHORT_FINAL = 3,
        FINAL = 4,
        BASE = 5,
        UPWIND = 6,
    }

    /// <summary>
    /// An implementer must supply Dispose and the IAircraftBridge members as well as Draw.
    /// </summary>
    internal interface IFrameSource : System.IDisposable, IAircraftBridge
    {
        void Draw(float x, float y, int frame);
    }

    /// <summary>
    /// There is no zero member, so an empty value matches no name; COCKPIT_2D | COCKPIT_VIRTUAL =
    /// 3.
    /// </summary>
    [System.Flags]
    internal enum CameraMode
    {
        COCKPIT_2D = 1,
        COCKPIT_VIRTUAL = 2,
        ORTHOGONAL = 4,
    }

    internal enum CipherDirection
    {
        Encrypt = 0,
        Decrypt = 1,
    }

    internal interface IParameterAccess
    {
        void SetParameter(Pololu.Jrk.jrkParameter parameter, uint value);

        uint GetParameter(Pololu.Jrk.jrkParameter parameter);
    }

    internal interface IIntegrator
    {
        double Integrate(StateVector state, double time, double delta);

        double EvaluateDerivative(StateVector state, double time, double delta);

        double Step
        {
            get;
        }
    }

    internal interface IAttachable : IFluentNode
    {
        void Attach(IFluentNode node);

        string Describe(string text);
    }

    /// <summary>
    /// Byte backing lets the mode be stored in one byte.
    /// </summary>
    internal enum FeedbackMode : byte
    {
        FEEDBACK_MODE_NONE = 0,
        FEEDBACK_MODE_ANALOG = 1,
        FEEDBACK_MODE_TACHOMETER = 2,
    }

    internal enum DeviceState
    {
        Inop = 0,
        StandBy = 1,
        ComInProg = 2,
    }

    internal enum SelectionKind
    {
        Primary = 0,
        Secondary = 1,
        Tertiary = 2,
    }

    /// <summary>
    /// T is contravariant, which is valid because IEqualityComparer&lt;T&gt; is itself
    /// contravariant. A source of object comparers can therefore stand in for a source of string
    /// comparers.
    /// </summary>
    internal interface IComparerSource<in T>
    {
        System.Collections.Generic.IEqualityComparer<T> Comparer
        {
            get;
        }
    }

    /// <summary>
    /// Unlike IEnumerator&lt;T&gt;, this interface declares neither Reset nor Dispose.
    /// </summary>
    internal interface IIterator<T>
    {
        T Current
        {
            get;
        }

        bool MoveNext();
    }

    /// <summary>
    /// Pack = 1 gives 7 bytes: Year at offsets 0 and 1, Month at 2 and 3, Day at 4 and 5, and Hour
    /// at 6.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct DateRecord
    {
        public ushort Year;

        public ushort Month;

        public ushort Day;

        public byte Hour;
    }

    /// <summary>
    /// Seven one-byte fields fill offsets 0 to 6 and Label fills 7 to 19. That ends on a 4-byte
    /// boundary, so Width (20 to 23) and Height (24 to 27) need no padding, for 28 bytes in total.
    /// </summary>
    internal struct SettingsRecord
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte IsEnabled;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte IsVisible;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte IsActive;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte IsDefault;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte IsHidden;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte IsReadOnly;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte AllowEdit;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] Label;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int Width;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int Height;
    }

    /// <summary>
    /// There is no [Flags] attribute, but the values are powers of two from 1 to 16. So
    /// enableKeyMapping | directKeyMapping = 3, and it prints as "3".
    /// </summary>
    internal enum KeyMappingFlags
    {
        enableKeyMapping = 1,
        directKeyMapping = 2,
        macroKeyMapping = 4,
        continuousMacroMapping = 8,
        repeatedKeyMapping = 16,
    }

    internal interface IInputHandler
    {
        void Open();

        void Subscribe(_sxT9XCuAC29AN7hCyZsWKILE3Gu listener);

        void Close();

        bool TryMatch(ReleaseInfo release, string text);
    }

    /// <summary>
    /// The codes 0 to 15 are contiguous, and the OK value 0 is the default. 999 stands alone, and
    /// 65536 to 65540 form a separate block above the 16-bit range.
    /// </summary>
    internal enum FsuipcErrorCode
    {
        FSUIPC_ERR_OK = 0,
        FSUIPC_ERR_OPEN = 1,
        FSUIPC_ERR_NOFS = 2,
        FSUIPC_ERR_REGMSG = 3,
        FSUIPC_ERR_ATOM = 4,
        FSUIPC_ERR_MAP = 5,
        FSUIPC_ERR_VIEW = 6,
        FSUIPC_ERR_VERSION = 7,
        FSUIPC_ERR_WRONGFS = 8,
        FSUIPC_ERR_NOTOPEN = 9,
        FSUIPC_ERR_NODATA = 10,
        FSUIPC_ERR_TIMEOUT = 11,
        FSUIPC_ERR_SENDMSG = 12,
        FSUIPC_ERR_DATA = 13,
        FSUIPC_ERR_RUNNING = 14,
        FSUIPC_ERR_SIZE = 15,
        FSUIPC_ERR_WRITE_OVERFLOW = 999,
        FSUIPC_KEY_SLOTS_FULL = 65536,
        FSUIPC_BUTTON_SLOTS_FULL = 65537,
        FSUIPC_PARENT_MENU_NOT_FOUND = 65538,
        FSUIPC_TYPE_NOT_SUPPORTED = 65539,
        FSUIPC_WRITE_OFFSET_NEVER_READ = 65540,
    }

    /// <summary>
    /// Values rise with severity, so a numeric test such as level &gt;= Warn selects Warn, Error
    /// and Fatal.
    /// </summary>
    internal enum LogLevel
    {
        Debug = 0,
        Info = 1,
        Warn = 2,
        Error = 3,
        Fatal = 4,
    }

    internal enum AppKind
    {
        ConsoleApplication = 0,
        WinFormsApplication = 1,
    }

    internal interface IFormatResolver
    {
        bool Exists(string name);

        string Resolve(FormatContext context);
    }

    /// <summary>
    /// Clone, Append and Reverse each return a sequence, so callers take the result from the return
    /// value.
    /// </summary>
    internal interface IPersistentSequence<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
    {
        IPersistentSequence<T> Clone();

        T Last();

        IPersistentSequence<T> Append(T item);

        IPersistentSequence<T> Reverse();
    }

    /// <summary>
    /// There is no zero member, so default(ContainerFormat) is 0, and Enum.IsDefined returns false
    /// for an unset field.
    /// </summary>
    internal enum ContainerFormat
    {
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952,
    }

    internal enum StatusKind
    {
        Undefined = 0,
    }

    /// <summary>
    /// Ignore is 0, so HasFlag(Ignore) is true for any value. Test for Ignore by equality instead.
    /// </summary>
    [System.Flags]
    public enum MergeBehavior
    {
        Ignore = 0,
        Merge = 1,
    }

    internal enum MissionElementKind
    {
        GOAL = 0,
        MISSION_OBJECTIVE = 1,
        FLIGHT_SEGMENT = 2,
        LANDING_TRIGGER = 3,
    }

    /// <summary>
    /// Ignore is 0, so an unset policy reads as Ignore.
    /// </summary>
    public enum ErrorPolicy
    {
        Ignore = 0,
        Error = 1,
    }
}
