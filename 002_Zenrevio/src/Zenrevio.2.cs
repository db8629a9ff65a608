/*
 * Declares the enums, delegates, interfaces and fixed-layout structs that other parts of the
 * program share. None of these types has a method body, so there is no control flow here, only
 * contracts and data shapes. Several structs use sequential layout with Pack = 1 or explicit field
 * offsets, so their marshalled byte layout is fixed exactly. The flag enums and some value sets
 * rely on specific numeric values, so renumbering or reordering members changes what existing
 * stored or exchanged numbers mean.
 */
using AlteLin;
using System.Threading.Tasks.Dataflow;
internal enum InitStartState
{
    INIT_PARKED,
    INIT_ENROUTE
}

internal interface IClientAuthenticator
{
    void Authenticate(RestSharp.IRestClient client, RestSharp.IRestRequest request);
}

/// <summary>
/// NEVER, ONCE and VISUAL_FRAME have the same ordinals (0 to 2) as in ClientEventId2, but slot 3
/// differs: casting SIM_FRAME to ClientEventId2 yields ON_SET.
/// </summary>
public enum UpdatePeriod
{
    NEVER,
    ONCE,
    VISUAL_FRAME,
    SIM_FRAME,
    SECOND
}

/// <summary>
/// With Pack = 1 the struct is exactly 8 bytes, with FirstId at offset 0 and SecondId at offset 4.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct IdentifierPair
{
    public uint FirstId;
    public uint SecondId;
}


/// <summary>
/// Values come from declaration order, 0 for ChaseViewDistanceAdd through 50 for ZoomOutFine, so
/// inserting a member shifts the number of every member after it.
/// </summary>
public enum AircraftSource
{
    ChaseViewDistanceAdd,
    ChaseViewDistanceSub,
    ChaseViewNext,
    ChaseViewPrev,
    ChaseViewToggle,
    EyepointBack,
    EyepointDown,
    EyepointForward,
    EyepointLeft,
    EyepointReset,
    EyepointRight,
    EyepointUp,
    PanDown,
    PanLeft,
    PanLeftDown,
    PanLeftUp,
    PanReset,
    PanResetCockpit,
    PanRight,
    PanRightDown,
    PanRightUp,
    PanTiltLeft,
    PanTiltRight,
    PanUp,
    ViewCockpitForward,
    ViewDown,
    ViewForward,
    ViewForwardLeft,
    ViewForwardLeftUp,
    ViewForwardRight,
    ViewForwardRightUp,
    ViewForwardUp,
    ViewLeft,
    ViewLeftUp,
    ViewMode,
    ViewModeRev,
    ViewRear,
    ViewRearLeft,
    ViewRearLeftUp,
    ViewRearRight,
    ViewRearRightUp,
    ViewRearUp,
    ViewReset,
    ViewRight,
    ViewRightUp,
    ViewUp,
    ViewVirtualCockpitForward,
    ZoomIn,
    ZoomMinus,
    ZoomOut,
    ZoomOutFine
}

/// <summary>
/// Bits 4 and 8 are unused; combined values are sums, e.g. FAST_REPEAT_TIMER | GROUPID_IS_PRIORITY
/// is 17.
/// </summary>
[System.Flags]
public enum RepeatFlags
{
    DEFAULT = 0,
    FAST_REPEAT_TIMER = 1,
    SLOW_REPEAT_TIMER = 2,
    GROUPID_IS_PRIORITY = 16
}

/// <summary>
/// The nullable return gives three outcomes (true, false, null), so callers must handle null
/// separately from false.
/// </summary>
public delegate bool? NullableBoolCallback();

internal delegate void NotifyEventHandler(object sender, System.EventArgs e);

public enum ClientEventId2
{
    NEVER,
    ONCE,
    VISUAL_FRAME,
    ON_SET,
    SECOND
}

public enum ViewDistance
{
    Near,
    Center,
    Far
}

/// <summary>
/// The out variance on T compiles only while ITargetBlock&lt;T&gt; stays contravariant in T.
/// </summary>
internal interface IObservableChannel<out T> : IDataflowBlock
{
    /// <summary>
    /// Returns an IDisposable for the subscription made with the given link options.
    /// </summary>
    System.IDisposable Subscribe(ITargetBlock<T> observer, DataflowLinkOptions options);
    /// <summary>
    /// found reports whether a value was actually returned, so the returned T should only be used
    /// when found is true.
    /// </summary>
    T Fetch(DataflowMessageHeader context, ITargetBlock<T> observer, out bool found);
    bool CanFetch(DataflowMessageHeader context, ITargetBlock<T> observer);
    /// <summary>
    /// Takes the same header and observer as Fetch and CanFetch, so all three identify one message
    /// by its DataflowMessageHeader.
    /// </summary>
    void Release(DataflowMessageHeader context, ITargetBlock<T> observer);
}

internal struct ByteArrayRecord
{
    public byte Index;
    /// <summary>
    /// Data marshals as an inline block of 8 bytes after Index instead of as a pointer to an array.
    /// </summary>
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] Data;
}

internal enum SyncState
{
    None,
    Partial,
    Sync,
    Full,
    Finish
}

internal struct IndexedEntry
{
    public int Index;
    public PackedStatusRecord Entry;
}

/// <summary>
/// Without an explicit layout, natural alignment still gives 8 bytes with no padding: Type 0,
/// Subtype 1, Count 2, Length 4, Code 6, Checksum 7.
/// </summary>
internal struct StatusRecord
{
    public byte Type;
    public byte Subtype;
    public ushort Count;
    public ushort Length;
    public byte Code;
    public byte Checksum;
}

/// <summary>
/// TAGGED is 2 here but 1 in MappingData, so casting a value between the two flag enums changes its
/// meaning.
/// </summary>
[System.Flags]
internal enum DataFlags2
{
    DEFAULT = 0,
    CHANGED = 1,
    TAGGED = 2,
    BLOCK = 4
}

internal enum ClearanceState
{
    NONE = 0,
    HOLDSHORT,
    TAXI_AND_HOLD,
    CLEARED,
    OUT_OF_AREA
}

public interface IMessageHandler
{
    DataLink.DataLinkMessage GetEntry(int index);
    string GetName();
    void SetPair(string key, string value);
}

public enum CoordinateUnit
{
    World = 0,
    Display,
    Pixel,
    Point,
    Inch,
    Document,
    Millimeter
}

internal enum SignalFormat
{
    U10_8A = 0,
    U8,
    U13
}

/// <summary>
/// Takes the target object explicitly, together with the serialization StreamingContext.
/// </summary>
public delegate void SerializationCallback(object o, System.Runtime.Serialization.StreamingContext context);

internal enum WaypointKind
{
    NONE = 0,
    AIRPORT,
    INTERSECTION,
    VOR,
    NDB,
    USER,
    ATC
}

internal interface IRouteProvider
{
    IResettable GetRoute();
}

/// <summary>
/// Not a [Flags] enum, but the values share bit patterns: members named IFR set 0x10000,
/// VFR_FULL_STOP members 0x20000 and VFR_TOUCH_AND_GO members 0x40000, and later members keep
/// earlier members' low bits, e.g. 65809 (0x10111) contains 65553 (0x10011).
/// </summary>
internal enum ApproachStatus
{
    NONE,
    IFR_EXPECTING_APPROACH = 65537,
    IFR_CLEARED_FOR_APPROACH = 65553,
    IFR_CLEARED_TO_LAND = 65809,
    VFR_FULL_STOP_REQUEST = 131072,
    VFR_FULL_STOP_FLYING_PATTERN = 135168,
    VFR_FULL_STOP_CLEARED_TO_LAND = 135424,
    VFR_TOUCH_AND_GO_REQUEST = 262144,
    VFR_TOUCH_AND_GO_FLYING_PATTERN = 266240,
    VFR_TOUCH_AND_GO_CLEARED_TO_LAND = 266496
}

/// <summary>
/// Both members work with the same assemblyName and typeName pair; one takes it in and the other
/// produces it from a Type.
/// </summary>
public interface ITypeResolver2
{
    System.Type ResolveType(string assemblyName, string typeName);
    void SplitTypeName(System.Type type, out string assemblyName, out string typeName);
}

/// <summary>
/// Byte-backed, with values 0 for ERROR_AWAITING_COMMAND through 12 for ERROR_SERIAL_TIMEOUT, so a
/// value fits in a single byte.
/// </summary>
internal enum MotorErrorCode : byte
{
    ERROR_AWAITING_COMMAND = 0,
    ERROR_NO_POWER,
    ERROR_MOTOR_DRIVER,
    ERROR_INPUT_INVALID,
    ERROR_INPUT_DISCONNECT,
    ERROR_FEEDBACK_DISCONNECT,
    ERROR_MAXIMUM_CURRENT_EXCEEDED,
    ERROR_SERIAL_SIGNAL,
    ERROR_SERIAL_OVERRUN,
    ERROR_SERIAL_BUFFER_FULL,
    ERROR_SERIAL_CRC,
    ERROR_SERIAL_PROTOCOL,
    ERROR_SERIAL_TIMEOUT
}

internal enum PacketType
{
    PKTTYPE_INITREQUEST,
    PKTTYPE_DELETENOTIFY,
    PKTTYPE_FLIGHTPLANFILE,
    PKTTYPE_AUTOTUNE,
    PKTTYPE_MENUUPDATE,
    PKTTYPE_SELECTAIRPORT,
    PKTTYPE_SELECTRUNWAY,
    PKTTYPE_RADIOMESSAGE
}

public interface IDeviceNotifier : IPanelView
{
    /// <summary>
    /// Returns a nullable int, so a caller has to handle the case where no value is available.
    /// </summary>
    int? GetIndicatorValue(BeldaLor.GlobalEntityId id);
    void SetIndicatorState(BeldaLor.GlobalEntityId id, CyvoTor.IndicatorState state);
    void SetFlag(BeldaLor.GlobalEntityId id, bool value);
    void SetLevel(BeldaLor.GlobalEntityId id, double level);
    /// <summary>
    /// Overloads the earlier SetIndicatorState on a double instead of IndicatorState, so the
    /// argument's static type chooses which one is called.
    /// </summary>
    void SetIndicatorState(BeldaLor.GlobalEntityId id, double state);
    void SetDualFlags(BeldaLor.GlobalEntityId id, bool first, bool second);
}

/// <summary>
/// Packed layout gives 57 bytes: NameBytes fills offsets 0 to 54, Flags is at 55 and Mode at 56.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct KeyMaterial
{
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 55)]
    public byte[] NameBytes;
    public byte Flags;
    public byte Mode;
}

/// <summary>
/// The sbyte base type lets MinKey hold the byte 0xFF as -1 while MaxKey is 127, the largest sbyte.
/// </summary>
internal enum BsonType : sbyte
{
    Number = 1,
    String = 2,
    Object = 3,
    Array = 4,
    Binary = 5,
    Undefined = 6,
    Oid = 7,
    Boolean = 8,
    Date = 9,
    Null = 10,
    Regex = 11,
    Reference = 12,
    Code = 13,
    Symbol = 14,
    CodeWScope = 15,
    Integer = 16,
    TimeStamp = 17,
    Long = 18,
    MinKey = -1,
    MaxKey = 127
}

/// <summary>
/// Each SW_n and LED_n pair shares the value 1 &lt;&lt; (n - 1), and BACKLIGHT equals the 32nd bit,
/// so names are aliases. Enum.ToString on such a value can return any one of its names. The uint
/// base type is needed because 2147483648 exceeds int.MaxValue.
/// </summary>
internal enum ControlBinding : uint
{
    GFMCPPRO_SW_1 = 1u,
    GFMCPPRO_LED_1 = 1u,
    GFMCPPRO_SW_2 = 2u,
    GFMCPPRO_LED_2 = 2u,
    GFMCPPRO_SW_3 = 4u,
    GFMCPPRO_LED_3 = 4u,
    GFMCPPRO_SW_4 = 8u,
    GFMCPPRO_LED_4 = 8u,
    GFMCPPRO_SW_5 = 16u,
    GFMCPPRO_LED_5 = 16u,
    GFMCPPRO_SW_6 = 32u,
    GFMCPPRO_LED_6 = 32u,
    GFMCPPRO_SW_7 = 64u,
    GFMCPPRO_LED_7 = 64u,
    GFMCPPRO_SW_8 = 128u,
    GFMCPPRO_LED_8 = 128u,
    GFMCPPRO_SW_9 = 256u,
    GFMCPPRO_LED_9 = 256u,
    GFMCPPRO_SW_10 = 512u,
    GFMCPPRO_LED_10 = 512u,
    GFMCPPRO_SW_11 = 1024u,
    GFMCPPRO_LED_11 = 1024u,
    GFMCPPRO_SW_12 = 2048u,
    GFMCPPRO_LED_12 = 2048u,
    GFMCPPRO_SW_13 = 4096u,
    GFMCPPRO_LED_13 = 4096u,
    GFMCPPRO_SW_14 = 8192u,
    GFMCPPRO_LED_14 = 8192u,
    GFMCPPRO_SW_15 = 16384u,
    GFMCPPRO_LED_15 = 16384u,
    GFMCPPRO_SW_16 = 32768u,
    GFMCPPRO_LED_16 = 32768u,
    GFMCPPRO_SW_17 = 65536u,
    GFMCPPRO_LED_17 = 65536u,
    GFMCPPRO_SW_18 = 131072u,
    GFMCPPRO_LED_18 = 131072u,
    GFMCPPRO_SW_19 = 262144u,
    GFMCPPRO_LED_19 = 262144u,
    GFMCPPRO_SW_20 = 524288u,
    GFMCPPRO_LED_20 = 524288u,
    GFMCPPRO_SW_21 = 1048576u,
    GFMCPPRO_LED_21 = 1048576u,
    GFMCPPRO_SW_22 = 2097152u,
    GFMCPPRO_LED_22 = 2097152u,
    GFMCPPRO_SW_23 = 4194304u,
    GFMCPPRO_LED_23 = 4194304u,
    GFMCPPRO_SW_24 = 8388608u,
    GFMCPPRO_LED_24 = 8388608u,
    GFMCPPRO_SW_25 = 16777216u,
    GFMCPPRO_LED_25 = 16777216u,
    GFMCPPRO_SW_26 = 33554432u,
    GFMCPPRO_LED_26 = 33554432u,
    GFMCPPRO_SW_27 = 67108864u,
    GFMCPPRO_LED_27 = 67108864u,
    GFMCPPRO_SW_28 = 134217728u,
    GFMCPPRO_LED_28 = 134217728u,
    GFMCPPRO_SW_29 = 268435456u,
    GFMCPPRO_LED_29 = 268435456u,
    GFMCPPRO_SW_30 = 536870912u,
    GFMCPPRO_LED_30 = 536870912u,
    GFMCPPRO_SW_31 = 1073741824u,
    GFMCPPRO_LED_31 = 1073741824u,
    GFMCPPRO_SW_32 = 2147483648u,
    GFMCPPRO_LED_32 = 2147483648u,
    GFMCPPRO_BACKLIGHT = 2147483648u
}

internal interface ILogSink2
{
    void Log(System.Type callerType, log4net.Core.Level level, object message, System.Exception exception);
    void Log(log4net.Core.LoggingEvent loggingEvent);
    /// <summary>
    /// Lets a caller check a level before building the message for Log.
    /// </summary>
    bool IsEnabledFor(log4net.Core.Level level);
}

internal interface ISearchableSource<T> : IObservableChannel<T>, IDataflowBlock
{
    /// <summary>
    /// Returns the first match through result together with a success flag, instead of throwing
    /// when nothing matches.
    /// </summary>
    bool TryFind(System.Predicate<T> match, out T result);
    bool TryGetAll(out System.Collections.Generic.IList<T> items);
}

internal interface IDescribed
{
    string Description
    {
        get;
        set;
    }
}

/// <summary>
/// Every modifying member (Add, SetItem, Remove and their range forms) returns an IPersistentMap
/// instead of void.
/// </summary>
internal interface IPersistentMap<TKey, TValue> : System.Collections.Generic.IReadOnlyDictionary<TKey, TValue>, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>>, System.Collections.Generic.IReadOnlyCollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>, System.Collections.IEnumerable
{
    IPersistentMap<TKey, TValue> Empty();
    IPersistentMap<TKey, TValue> Add(TKey key, TValue value);
    IPersistentMap<TKey, TValue> AddRange(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>> pairs);
    IPersistentMap<TKey, TValue> SetItem(TKey key, TValue value);
    IPersistentMap<TKey, TValue> SetItems(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>> items);
    IPersistentMap<TKey, TValue> RemoveRange(System.Collections.Generic.IEnumerable<TKey> keys);
    IPersistentMap<TKey, TValue> Remove(TKey key);
    bool Contains(System.Collections.Generic.KeyValuePair<TKey, TValue> pair);
    /// <summary>
    /// Returns through actualKey the key held in the map that compares equal to equalKey, which can
    /// be a different instance from the one passed in.
    /// </summary>
    bool TryGetKey(TKey equalKey, out TKey actualKey);
}

[System.Flags]
internal enum MappingData
{
    DEFAULT = 0,
    TAGGED = 1,
    UNBLOCK = 2
}

internal enum ParameterSource
{
    Cookie,
    GetOrPost,
    UrlSegment,
    HttpHeader,
    RequestBody,
    QueryString,
    QueryStringWithoutEncode
}

/// <summary>
/// Initializing is 0, so a default-initialized field of this type starts as Initializing.
/// </summary>
internal enum DataRefState
{
    Initializing,
    Error,
    Valid
}

/// <summary>
/// For each level there are the same overloads; the one-, two- and three-argument Format forms let
/// callers pass arguments without allocating a params array.
/// </summary>
internal interface ILogWriter : log4net.Core.ILoggerWrapper
{
    void LogDebug(object message);
    void LogDebug(object message, System.Exception exception);
    void LogDebugFormat(string format, params object[] args);
    void LogDebugFormat(string format, object arg0);
    void LogDebugFormat(string format, object arg0, object arg1);
    void LogDebugFormat(string format, object arg0, object arg1, object arg2);
    void LogDebugFormat(System.IFormatProvider provider, string format, params object[] args);
    void LogInfo(object message);
    void LogInfo(object message, System.Exception exception);
    void LogInfoFormat(string format, params object[] args);
    void LogInfoFormat(string format, object arg0);
    void LogInfoFormat(string format, object arg0, object arg1);
    void LogInfoFormat(string format, object arg0, object arg1, object arg2);
    void LogInfoFormat(System.IFormatProvider provider, string format, params object[] args);
    void LogWarn(object message);
    void LogWarn(object message, System.Exception exception);
    void LogWarnFormat(string format, params object[] args);
    void LogWarnFormat(string format, object arg0);
    void LogWarnFormat(string format, object arg0, object arg1);
    void LogWarnFormat(string format, object arg0, object arg1, object arg2);
    void LogWarnFormat(System.IFormatProvider provider, string format, params object[] args);
    void LogError(object message);
    void LogError(object message, System.Exception exception);
    void LogErrorFormat(string format, params object[] args);
    void LogErrorFormat(string format, object arg0);
    void LogErrorFormat(string format, object arg0, object arg1);
    void LogErrorFormat(string format, object arg0, object arg1, object arg2);
    void LogErrorFormat(System.IFormatProvider provider, string format, params object[] args);
    void LogFatal(object message);
    void LogFatal(object message, System.Exception exception);
    void LogFatalFormat(string format, params object[] args);
    void LogFatalFormat(string format, object arg0);
    void LogFatalFormat(string format, object arg0, object arg1);
    void LogFatalFormat(string format, object arg0, object arg1, object arg2);
    void LogFatalFormat(System.IFormatProvider provider, string format, params object[] args);
}

public interface MenuItemBase
{
    bool IsActive();
    string GetStatusText();
}

/// <summary>
/// Max and Limit are both 4. Because these are const, their values are copied into calling code at
/// compile time, so changing one needs callers to be rebuilt.
/// </summary>
public static class LevelSetting
{
    public const int Off = (0);
    public const int Low = (1);
    public const int Medium = (2);
    public const int High = (3);
    public const int Max = (4);
    public const int Limit = (4);
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct SettingPair
{
    public AtcParamType Primary;
    public AtcParamValue Secondary;
}

/// <summary>
/// Packed into 12 bytes, with the three words at offsets 0, 4 and 8.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct StructureDefinition
{
    public uint FirstWord;
    public uint SecondWord;
    public uint ThirdWord;
}

/// <summary>
/// Packed layout gives 22 bytes: Word0 to Word3 at 0 to 6, Offset0 to Offset2 at 8 to 12, Flag0 at
/// 14, Flag1 at 15, and Word4 to Word6 at 16 to 20.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct PackedStatusRecord
{
    public ushort Word0;
    public ushort Word1;
    public ushort Word2;
    public ushort Word3;
    public short Offset0;
    public short Offset1;
    public short Offset2;
    public byte Flag0;
    public byte Flag1;
    public ushort Word4;
    public ushort Word5;
    public ushort Word6;
}

/// <summary>
/// The explicit Size of 59 matches the end of the last field: dynamic_band starts at 55 and takes 4
/// bytes. From TrimSpeed onward, each field starts where the previous one ends (17, 19, 23, ...
/// 55), so most fields sit at odd, unaligned offsets.
/// </summary>
[System.Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 59)]
public struct MotorControlBlock
{
    [System.Runtime.InteropServices.FieldOffset(0)]
    public Interop.ModuleHeader head;

    /// <summary>
    /// bits starts at 6 and TrimSpeed at 17, which leaves 6 bytes for head and 11 for bits.
    /// </summary>
    [System.Runtime.InteropServices.FieldOffset(6)]
    public ControlFlags bits;

    [System.Runtime.InteropServices.FieldOffset(17)]
    public short TrimSpeed;

    [System.Runtime.InteropServices.FieldOffset(19)]
    public float TorqueScale;

    [System.Runtime.InteropServices.FieldOffset(23)]
    public int PositionSetpoint;

    [System.Runtime.InteropServices.FieldOffset(27)]
    public int TargetVelocity;

    [System.Runtime.InteropServices.FieldOffset(31)]
    public float Frequency;

    [System.Runtime.InteropServices.FieldOffset(35)]
    public float T_Amplitude;

    [System.Runtime.InteropServices.FieldOffset(39)]
    public int T_DifferenceWeakener;

    [System.Runtime.InteropServices.FieldOffset(43)]
    public int P_Amplitude;

    [System.Runtime.InteropServices.FieldOffset(47)]
    public float TorqueCoefficient;

    [System.Runtime.InteropServices.FieldOffset(51)]
    public int static_band;

    [System.Runtime.InteropServices.FieldOffset(55)]
    public int dynamic_band;
}

/// <summary>
/// Packed layout gives 1032 bytes: the two counters at offsets 0 and 4, then Payload as an inline
/// 1024-byte block from offset 8.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct BufferRecord
{
    public uint FirstCounter;
    public uint SecondCounter;
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1024)]
    public byte[] Payload;
}
