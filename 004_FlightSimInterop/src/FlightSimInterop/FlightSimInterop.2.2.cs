using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using log4net.Core;

namespace FlightSimInterop
{
    /// <summary>
    /// Default and Itself share the value 1, so formatting 1 may print either name; WithMembers is
    /// Itself | Members (1 | 2 = 3).
    /// </summary>
    [Flags]
    internal enum MemberScope
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3
    }

    internal interface ITimeConverter
    {
        _HL1GR1MqZInDjpWm8dcDlepM1er Convert(double value);
        _HL1GR1MqZInDjpWm8dcDlepM1er Convert(DateTime value);
    }

    internal interface ILogEventFilter
    {
        bool Accepts(LoggingEvent loggingEvent);
    }

    /// <summary>
    /// Values rise from 0 to 5 with density, so keep this order wherever levels are compared.
    /// </summary>
    internal enum SparsityLevel
    {
        VERY_SPARSE,
        SPARSE,
        NORMAL,
        DENSE,
        VERY_DENSE,
        EXTREMELY_DENSE
    }

    /// <summary>
    /// Every option is a single bit and may be combined with |; bit 64 has no name.
    /// </summary>
    internal enum AxisOptions
    {
        aoENABLED = 1,
        aoINVERTED = 2,
        aoINTERNAL_PLANNER = 4,
        aoPOSITION_MODE = 8,
        aoINVERTED_HOME = 16,
        aoSOFT_LIMIT_ENABLED = 32,
        aoENABLED_MASKED = 128
    }

    internal delegate void ArmedFailureHandler(_crsVceQgQXLYA3W65ZLhG6CJsMm armedFailure);

    internal interface IEventRecorder
    {
        _uXLcBtpJrExpcDPd2JJCBxKzEyV GetSnapshot();
        void Record(DateTime timestamp, string message);
    }

    /// <summary>
    /// Each code is one distinct bit (2^0, 2^10, 2^20, 2^30, 2^8), so no two codes share a bit.
    /// </summary>
    internal enum DeviceControlCode
    {
        GetDeviceConfiguration = 1,
        GetDeviceInputStatus = 1024,
        SetDeviceOutputStatus = 1048576,
        SetLEDPWMduty = 1073741824,
        ReadLightSensor = 256
    }

    /// <summary>
    /// Pack = 1 with six doubles gives a 48-byte block whose field order is the wire order, so
    /// fields must not be reordered or inserted.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AircraftPosition
    {
        /// <summary>
        /// Latitudr of the airplane
        /// </summary>
        public double Latitude;
        /// <summary>
        /// Longitude of the airplane
        /// </summary>
        public double Longitude;
        public double Altitude;
        public double Pitch;
        public double Roll;
        public double Heading;
    }

    [Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
    internal delegate void SchemaValidationHandler(object sender, _xcIE8QF7B0H6YTHqHwZ2xbMBxgP e);

    /// <summary>
    /// The sbyte base keeps every value in one signed byte; MinKey -1 and MaxKey 127
    /// (sbyte.MaxValue) sit at the two ends of that range.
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

    internal struct DeviceHeader
    {
        public byte ReportId;
        public byte Length;
        public byte Channel;
        /// <summary>
        /// Payload is marshaled as a fixed inline block of 8 bytes, so the struct occupies 3 + 8 =
        /// 11 bytes.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Payload;
    }

    /// <summary>
    /// Every changing member returns a sequence, so keep the result of each call rather than the
    /// receiver.
    /// </summary>
    internal interface IPersistentSequence<T> : IEnumerable<T>, IReadOnlyCollection<T>, IEnumerable
    {
        IPersistentSequence<T> Clear();
        bool Contains(T value);
        IPersistentSequence<T> Add(T value);
        IPersistentSequence<T> Remove(T value);
        bool TryGetValue(T equalValue, out T actualValue);
        IPersistentSequence<T> AddRange(IEnumerable<T> other);
        IPersistentSequence<T> RemoveRange(IEnumerable<T> other);
        IPersistentSequence<T> Reset(IEnumerable<T> other);
        IPersistentSequence<T> Intersect(IEnumerable<T> other);
        bool IsSubsetOf(IEnumerable<T> other);
        bool IsSupersetOf(IEnumerable<T> other);
        bool Overlaps(IEnumerable<T> other);
        bool SetEquals(IEnumerable<T> other);
        bool IsProperSubsetOf(IEnumerable<T> other);
        bool IsProperSupersetOf(IEnumerable<T> other);
    }

    /// <summary>
    /// The same short token ties together CreateTask, Schedule and Cancel for one task.
    /// </summary>
    internal interface IPacketScheduler
    {
        TaskState CreateTask(short token);
        void Schedule(Action<object> continuation, object state, short token, ExecutionOptions options);
        void Cancel(short token);
    }

    /// <summary>
    /// Covariant in T, because T appears only as the return type of Cancel.
    /// </summary>
    internal interface IPacketScheduler<out T>
    {
        TaskState CreateTask(short token);
        void Schedule(Action<object> continuation, object state, short token, ExecutionOptions options);
        T Cancel(short token);
    }

    internal struct SwitchBank
    {
        /// <summary>
        /// Marshaled inline as exactly 27 SizedBuffer elements.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 27)]
        public SizedBuffer[] Switches;
    }

    /// <summary>
    /// MENU_SELECT_1 to MENU_SELECT_10 take the values 0 to 9; the status events start at 65536 so
    /// they never overlap a selection value.
    /// </summary>
    internal enum PopupEvent
    {
        MENU_SELECT_1,
        MENU_SELECT_2,
        MENU_SELECT_3,
        MENU_SELECT_4,
        MENU_SELECT_5,
        MENU_SELECT_6,
        MENU_SELECT_7,
        MENU_SELECT_8,
        MENU_SELECT_9,
        MENU_SELECT_10,
        /// <summary>
        /// The user_event will be sent to the client when the menu or help window is displayed.
        /// </summary>
        DISPLAYED = 65536,
        /// <summary>
        /// The user_event will be sent to the client when the menu or help window is queued.
        /// </summary>
        QUEUED = 65537,
        /// <summary>
        /// The user_event will be sent to the client when another menu is forces off the screen.
        /// </summary>
        REMOVED = 65538,
        /// <summary>
        /// The user_event will be sent to the client when another menu, on another screen ID replaces this screen. 
        /// In this case the screen ID of the replacement menu will be returned in the user_event
        /// </summary>
        REPLACED = 65539,
        /// <summary>
        /// The user_event will be sent to the client when the message time expires.
        /// </summary>
        TIMEOUT = 65540
    }

    /// <summary>
    /// Values after NONE are implicit: PARKING is 1, GATE is 10, DOCK is 11, GATE_A is 12 and
    /// GATE_Z is 37. Inserting a member shifts every later value.
    /// </summary>
    internal enum ParkingType
    {
        /// <summary>
        /// Undefine parking type
        /// </summary>
        SIMCONNECT_PARKING_NONE = 0,
        /// <summary>
        /// Uncategorized parking type
        /// </summary>
        SIMCONNECT_PARKING_PARKING,
        /// <summary>
        /// North parking type
        /// </summary>
        SIMCONNECT_PARKING_N_PARKING,
        /// <summary>
        /// North East parking type
        /// </summary>
        SIMCONNECT_PARKING_NE_PARKING,
        /// <summary>
        /// East parking type
        /// </summary>
        SIMCONNECT_PARKING_E_PARKING,
        /// <summary>
        /// South East parking type
        /// </summary>
        SIMCONNECT_PARKING_SE_PARKING,
        /// <summary>
        /// South parking type
        /// </summary>
        SIMCONNECT_PARKING_S_PARKING,
        /// <summary>
        /// South West parking type
        /// </summary>
        SIMCONNECT_PARKING_SW_PARKING,
        /// <summary>
        /// West parking type
        /// </summary>
        SIMCONNECT_PARKING_W_PARKING,
        /// <summary>
        /// North West parking type
        /// </summary>
        SIMCONNECT_PARKING_NW_PARKING,
        /// <summary>
        /// Uncategorized parking type (gate)
        /// </summary>
        SIMCONNECT_PARKING_GATE,
        /// <summary>
        /// Dock parking type
        /// </summary>
        SIMCONNECT_PARKING_DOCK,
        /// <summary>
        /// Gate A parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_A,
        /// <summary>
        /// Gate B parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_B,
        /// <summary>
        /// Gate C parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_C,
        /// <summary>
        /// Gate D parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_D,
        /// <summary>
        /// Gate E parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_E,
        /// <summary>
        /// Gate F parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_F,
        /// <summary>
        /// Gate G parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_G,
        /// <summary>
        /// Gate H parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_H,
        /// <summary>
        /// Gate I parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_I,
        /// <summary>
        /// Gate J parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_J,
        /// <summary>
        /// Gate K parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_K,
        /// <summary>
        /// Gate L parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_L,
        /// <summary>
        /// Gate M parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_M,
        /// <summary>
        /// Gate N parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_N,
        /// <summary>
        /// Gate O parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_O,
        /// <summary>
        /// Gate P parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_P,
        /// <summary>
        /// Gate Q parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_Q,
        /// <summary>
        /// Gate R parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_R,
        /// <summary>
        /// Gate S parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_S,
        /// <summary>
        /// Gate T parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_T,
        /// <summary>
        /// Gate U parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_U,
        /// <summary>
        /// Gate V parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_V,
        /// <summary>
        /// Gate W parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_W,
        /// <summary>
        /// Gate X parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_X,
        /// <summary>
        /// Gate Y parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_Y,
        /// <summary>
        /// Gate Z parking type
        /// </summary>
        SIMCONNECT_PARKING_GATE_Z
    }

    internal interface IMessageLogger
    {
        void Log(string source, string message);
        void Log(string source, Exception exception);
    }

    internal enum NullabilityMode
    {
        Default = 0,
        AllowNull = 1,
        Always = 2,
        DisallowNull = 3
    }

    /// <summary>
    /// With no Pack setting, the seven bytes are followed by one byte of padding so the int
    /// Duration lands at offset 8, giving a 12-byte struct.
    /// </summary>
    internal struct ConfigRecord2
    {
        public byte Mode;
        public byte Level;
        public byte Flags;
        public byte Index;
        public byte Offset;
        public byte Threshold;
        public byte Hold;
        public int Duration;
    }

    internal delegate void ArchiveEntryHandler(string entryName, Stream stream);

    internal enum SerialResult
    {
        Success = 0,
        Failed = 1,
        NotASerial = 2
    }

    /// <summary>
    /// Keys contain spaces and are compared as written.
    /// </summary>
    internal static class CpuInfoKeys
    {
        internal const string PhysicalIdKey = "physical id";
        internal const string CpuCoresKey = "cpu cores";
        internal const string ModelNameKey = "model name";
        internal const string MaxFreqKey = "max freq";
        internal const string MinFreqKey = "min freq";
    }

    internal interface IObjectConverter
    {
        void Store(object key, object value);
        object Load(object key);
    }

    // Define the IStartStop interface
    internal interface IStartStop
    {
        void Start();
        void Stop();
    }
    internal enum StorageMode
    {
        Store,
        Fast,
        Slow
    }

    public enum MissingMemberAction
    {
        Error,
        Ignore,
        Serialize
    }

    /// <summary>
    /// Pack = 1 leaves no padding: 4 × 4 + 3 × 2 + 4 × 1 = 26 bytes, in field order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceIdentifier
    {
        public UInt32 Low1;
        public UInt32 Low2;
        public UInt32 Low3;
        public UInt32 Low4;
        public UInt16 Short1;
        public UInt16 Short2;
        public UInt16 Short3;
        public Byte Byte1;
        public Byte Byte2;
        public Byte Byte3;
        public Byte Byte4;
    }

    public enum ControlCategory
    {
        Switches,
        SwitchMCP,
        Indicators,
        IndicatorMCP,
        Gauges,
        Displays,
        Gates,
        Numerical,
        Audio,
        Analog,
        Encoders,
        Levers,
        CircuitBreakers
    }

    /// <summary>
    /// HIDE is -1 and SHOW is 0, so OPTION_01 to OPTION_10 equal their own numbers.
    /// </summary>
    internal enum MenuOption
    {
        OPTION_HIDE = -1,
        OPTION_SHOW = 0,
        OPTION_01 = 1,
        OPTION_02 = 2,
        OPTION_03 = 3,
        OPTION_04 = 4,
        OPTION_05 = 5,
        OPTION_06 = 6,
        OPTION_07 = 7,
        OPTION_08 = 8,
        OPTION_09 = 9,
        OPTION_10 = 10
    }

    internal enum CryptoMode
    {
        RSA,
        Compatible,
        None
    }

    internal interface IMapItem
    {
        BeldaLor.MapItem.MapItemType ItemType();
        double Latitude();
        double Longitude();
        string Name();
    }

    /// <summary>
    /// Pack = 1 gives exactly 8 bytes: First, then Second.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct UIntPair
    {
        public UInt32 First;
        public UInt32 Second;
    }

    internal interface IRefreshable2
    {
        void Refresh();
    }

    internal struct TimeUnits
    {
        public const string Seconds = "s";
        public const string Microseconds = "u";
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LatLonFreezeBinding
    {
        /// <summary>
        /// Boolean.  Whether freeze is on or off.
        /// </summary>
        [Unit("IS LATITUDE LONGITUDE FREEZE ON", "Bool")]
        public int LatLonFreezeFlag;
    }

    internal delegate object VariadicCallback<T>(params object[] args);

    internal interface IRequestBuilder
    {
        _JO8RGRzylbE7wj9hlvDIRj35OdE Build(Type type, HttpRequestMessage request,
            IEnumerable<_jdEumvyoB8jChMBXCEvXSGMVGGQ> items);
    }

    internal enum NavigationPointType
    {
        NONE,
        AIRPORT,
        INTERSECTION,
        VOR,
        NDB,
        USER,
        ATC
    }

    /// <summary>
    /// Numbering starts at 1, so default(SignalState), which is 0, matches no named member.
    /// </summary>
    internal enum SignalState
    {
        Green = 1,
        Amber = 2,
        Red = 3,
        None = 4
    }

    internal partial class PluginSerializationBinder : SerializationBinder, ITypeResolver
    {
        public PluginSerializationBinder()
        {
            // The field wraps LoadTypeCore, and lookups keyed by a pair of strings go through it.
            this._2XPFJw9DZn3hfgEcNbnkzEb01MJ = new _fOI9geBdL2FPdwYrAwv1NjpxRCj<_BPEOs0pbAKYDvpTgWMMY9gMqbz7<string, string>, Type>(this.LoadTypeCore);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Type GetCachedType(_BPEOs0pbAKYDvpTgWMMY9gMqbz7<string, string> e)
        {
            // Types are resolved through the field built in the constructor, not by calling
            // LoadTypeCore directly.
            return this._2XPFJw9DZn3hfgEcNbnkzEb01MJ._odtrfwabbMM27bcNeuZCpw31Dcw(e);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static PluginSerializationBinder()
        {
            // The static field holds one shared binder, created when the type is first used.
            _owG9JPQiPx1YiJSyJT5opEvdxLD = new PluginSerializationBinder();
        }
    }
}
