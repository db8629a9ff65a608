/*
 * Declares the shared vocabulary of the interop layer: interfaces, delegates, enums, constant
 * holders and fixed-layout structs that other files implement and use, with no behaviour of their
 * own. The structs marked Sequential with Pack = 1 lay out their fields in declaration order with
 * no padding, so they can be copied to or from raw byte buffers. Several enums and constant
 * holders give two names the same value, and their comments say which. The interfaces define call
 * shapes only, and nothing here fixes an order of calls or any shared state.
 */
using System;
using System.Collections.Generic;

namespace FlightSimInterop
{
    public interface ITypeNameResolver
    {
        /// <summary>
        /// ResolveType takes an assembly name and a type name, and GetTypeName produces that same
        /// pair from a Type through its out parameters.
        /// </summary>
        Type ResolveType(string typeAssemblyName, string typeName);
        void GetTypeName(Type type, out string typeAssemblyName, out string typeName);
    }

    internal enum ExtractOverwriteMode
    {
        Throw,
        OverwriteSilently,
        DoNotOverwrite,
        InvokeExtractProgressEvent,
    }

    internal enum OperatingSystemKind
    {
        Unknown,
        Windows,
        Linux,
        Darwin,
        FreeBSD
    }

    internal interface IObjectStringifier
    {
        string Stringify(object thing);
    }

    /// <summary>
    /// Receives a single ArmedFailureInfo describing one armed failure.
    /// </summary>
    internal delegate void ArmedFailureHandler(ArmedFailureInfo armedFailure);

    internal static class StateCodes
    {
        // ReSharper disable InconsistentNaming
            public const int None = 0;
            public const int Pending = 1;
            public const int Active = 2;
            public const int Completed = 3;
            /// <summary>
            /// Failed and Error are both 4, so a caller reading the number cannot tell which name
            /// was meant, and a switch over these constants can hold only one of them.
            /// </summary>
            public const int Failed = 4;
            public const int Error = 4;

        // ReSharper restore InconsistentNaming
    }

    /// <summary>
    /// With Pack = 1 the three floats take 12 bytes in a row.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3F
    {
        public float X;
        public float Y;
        public float Z;
    }

    /// <summary>
    /// Pack = 1 places the nested Position and Rotation structs first, followed by the counters,
    /// the masks and the floats, with no gaps between them.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct AircraftStatePacket
    {
        public GeoPosition Position;
        public AttitudeData Rotation;
        public uint GroundHitCount;
        public int GroundHitMask;
        public int AirborneMask;
        public float VelocityX;
        public float VelocityY;
        public float VelocityZ;
        public float Acceleration;
        public float AuxValue;
    }

    /// <summary>
    /// Clear, Push and Pop return a sequence rather than void, so calls can be chained as in
    /// seq.Push(a).Push(b).Pop(). Peek returns an item instead of a sequence.
    /// </summary>
    internal interface IFluentSequence<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable
    {
        IFluentSequence<T0> Clear();

        IFluentSequence<T0> Push(T0 item);

        IFluentSequence<T0> Pop();

        T0 Peek();
    }

    internal enum ParkingKind
    {
        SIMCONNECT_PARKING_TYPE_NONE,
        SIMCONNECT_PARKING_TYPE_RAMP_GA,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_SMALL,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_MEDIUM,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_LARGE,
        SIMCONNECT_PARKING_TYPE_RAMP_CARGO,
        SIMCONNECT_PARKING_TYPE_RAMP_MIL_CARGO,
        SIMCONNECT_PARKING_TYPE_RAMP_MIL_COMBAT,
        SIMCONNECT_PARKING_TYPE_GATE_SMALL,
        SIMCONNECT_PARKING_TYPE_GATE_MEDIUM,
        SIMCONNECT_PARKING_TYPE_GATE_HEAVY,
        SIMCONNECT_PARKING_TYPE_DOCK_GA,
        SIMCONNECT_PARKING_TYPE_FUEL,
        SIMCONNECT_PARKING_TYPE_VEHICLE,
    }

    /// <summary>
    /// Marked as flags, so values combine by bitwise OR, for example TERRAIN | BATHYMETRY =
    /// 0x50000.
    /// </summary>
    [Flags]
    internal enum MarineTerrainFlags
    {
        TERRAIN = 0x10000,
        PLATFORMS = 0x20000,
        BATHYMETRY = 0x40000,
        IGNORE_WAVES = 0x80000,
        /// <summary>
        /// TERRAIN_AVG has the same bit as IGNORE_WAVES (0x80000), so a value with that bit set
        /// matches both names and the two cannot be told apart.
        /// </summary>
        TERRAIN_AVG = 0x80000,
    }

    internal static class LimitConstants
    {
        /// <summary>
        /// 0x80 is 128.
        /// </summary>
        internal const int MaxSize = 0x80;
    }

    internal delegate void ObjectEventHandler(object source, ObjectEventArgs e);

    internal enum ParseResult
    {
        NeedMoreData,
        Done,
        Invalid,
        DataTooBig
    }

    /// <summary>
    /// Each read returns a nullable value, so a read can come back with null instead of a number.
    /// The SetOutput overloads choose the output type through their parameter: a mode, an indicator
    /// state with a colour, a bool or a double.
    /// </summary>
    internal interface IHardwareController : IPanelControl
    {
        IEnumerable<CyvoTor.HardwareEntry> GetHardwareEntries();

        /// <summary>
        /// Maps each HardwareGroup to an array of addresses, which the read and write methods then
        /// take one at a time.
        /// </summary>
        void SetAddressMapping(Dictionary<HardwareGroup, CyvoTor.HardwareAddress[]> addressMapping);
        bool? ReadDigital(CyvoTor.HardwareAddress hardwareAddress);
        /// <summary>
        /// This overload also takes a min and a max that the reading is given against. The overload
        /// after it has no range.
        /// </summary>
        int? ReadAnalog(CyvoTor.HardwareAddress hardwareAddress, int min, int max);
        int? ReadAnalog(CyvoTor.HardwareAddress hardwareAddress);
        int? ReadEncoder(CyvoTor.HardwareAddress hardwareAddress);
        void SetOutput(CyvoTor.HardwareAddress key, OutputMode state);

        void SetOutput(CyvoTor.HardwareAddress key, CyvoTor.IndicatorState state, BeldaLor.IndicatorColor color);

        void SetOutput(CyvoTor.HardwareAddress key, bool state);

        void SetOutput(CyvoTor.HardwareAddress key, double state);
    }

    internal interface ICaptioned
    {
        string Caption { get; set; }
    }

    /// <summary>
    /// Three doubles with Pack = 1 take 24 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct GeoPosition
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }

    internal enum RequestStatus
    {
        Pending,                // The transfer has not started
        Completed,              // The transfer completed successfully
        Error,                  // The transfer has failed
        TimedOut,               // The transfer has timed out
        Cancelled,              // The transfer was cancelled
        /// <summary>
        /// Stall, NoDevice and Overflow follow the commented values and take the ordinals 5, 6 and
        /// 7.
        /// </summary>
        Stall,
        NoDevice,
        Overflow
    }

    internal delegate void SettingChangedHandler(object o, string key, object value);

    internal enum SurfaceKind
    {
        NONE,
        PARKING,
        RUNWAY
    }

    internal enum NameCaseStyle
    {
        /// <summary>
        ///     Property names are left as-is.
        /// </summary>
        AsIs,

        /// <summary>
        ///     Property names are translated to camel case.
        /// </summary>
        /// <example>MyProperty -> myProperty</example>
        CamelCase,

        /// <summary>
        ///     Property names translated to lower case.
        /// </summary>
        /// <example>MyProperty -> myproperty</example>
        LowerCase,

        /// <summary>
        ///     Property names are translated to Pascal case.
        /// </summary>
        /// <example>myProperty -> MyProperty</example>
        PascalCase
    }

    /// <summary>
    /// init receives an ISubscriptionFilter, and Release takes no arguments.
    /// </summary>
    internal interface IFeatureAware
    {
        void init(ISubscriptionFilter featureCheck);
        void Release();
    }

    internal delegate void SenderEventHandler(object sender, NotificationEventArgs e);

    internal interface IHttpResponse
    {
        IHttpRequestBuilder Request { get; set; }
        string ContentEncoding { get; set; }
        long ContentLength { get; set; }
        string ContentType { get; set; }
        string Content { get; set; }
        System.Net.HttpStatusCode StatusCode { get; set; }
        /// <summary>
        /// IsSuccessful has only a getter, so it cannot be assigned like the other members and
        /// comes from the implementation.
        /// </summary>
        bool IsSuccessful { get; }
        string StatusDescription { get; set; }
        byte[] RawBytes { get; set; }
        Uri ResponseUri { get; set; }
        string Server { get; set; }
        System.Collections.Generic.IList<HttpHeader> Headers { get; }
        System.Collections.Generic.IList<CookieEntry> Cookies { get; }
        ClientCredentials Credentials { get; set; }
        string ErrorMessage { get; set; }
        System.Exception ErrorException { get; set; }
        Version ProtocolVersion { get; set; }
    }

    /// <summary>
    /// Takes any number of arguments as an object array and returns object. T0 does not appear in
    /// the signature.
    /// </summary>
    internal delegate object VariadicFunction<T0>(params object[] args);

    /// <summary>
    /// With Pack = 1 the layout is 3 doubles (24 bytes), a uint (4 bytes) and 2 doubles (16 bytes),
    /// 44 bytes in total. Default packing would align the last two doubles to 8 bytes and give 48.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct GeoStatePacket
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public uint Timestamp;
        public double LongitudinalVelocity;
        public double LateralVelocity;
    }

    /// <summary>
    /// Every member has an explicit value, running 0 through 59 with no gaps, so the number of a
    /// section is its position in the list.
    /// </summary>
    internal enum ConfigSection
    {
        KeyMapping = 0,
        TriggeredKeyMapping = 1,
        KeyRepeatDelay = 2,
        DigitalCounters = 3,
        JoystickButtonAxisMapping = 4,
        JoystickAnalogToDigitalMapping = 5,
        Encoders = 6,
        FastEncoders = 7,
        Macros = 8,
        MatrixKeyboard = 9,
        MatrixKeyboardTriggeredMapping = 10,
        PoNETMatrixKeyboard = 11,
        PWM = 12,
        LCD = 13,
        MatrixLED = 14,
        ConnectionSignal = 15,
        PoExtBus = 16,
        PoNET = 17,
        AnalogInputs = 18,
        AnalogFiltering = 19,
        InitOutputsStart = 20,
        protI2C = 21,
        prot1wire = 22,
        AdditionalOptions = 23,
        LoadStatus = 24,
        CustomDeviceName = 25,
        PoTLog27support = 26,
        UltraFastEncoders = 27,
        SensorList = 28,
        WebInterface = 29,
        FailSafeSettings = 30,
        JoystickHATswitch = 31,
        UniversalReportServer = 32,
        ConfigurableDevicePID = 33,
        Cosm = 34,
        DigitalIOStartupValues = 35,
        PoIL = 36,
        FastUSBInterface = 37,
        SensorFailsafeSettings = 38,
        PulseEnginev2 = 39,
        Selectable10kPullUp = 40,
        MultiFunctionAnalogInput = 41,
        EasySensors = 42,
        CustomSensorUnits = 43,
        WebInterfaceEx = 44,
        LongDeviceName = 45,
        LCDprimary = 46,
        LCDsecondary = 47,
        USBDelayedStart = 48,
        RTC = 49,
        RTC_DST = 50,
        PPM_Decode = 51,
        MCS = 52,
        PE_BacklashCompensation = 53,
        MiscUSBSettings = 54,
        PoStepInterface = 55,
        DACOutput = 56,
        Modbus = 57,
        ConfigurableUSBInterfaces = 58,
        EstopMoveable = 59,
    }

    internal interface IActivatable
    {
        bool IsActive();
        void Activate();
    }

    /// <summary>
    /// A struct that holds only const strings, so its members are used as UnitSuffixes.Signed
    /// without creating an instance.
    /// </summary>
    internal struct UnitSuffixes
    {
        // ReSharper disable InconsistentNaming
            public const string Signed = "s";
            public const string Unsigned = "u";
        // ReSharper restore InconsistentNaming
    }

    internal enum NavigationAidKind
    {
        NONE,
        AIRPORT,
        INTERSECTION,
        VOR,
        NDB,
        USER,
        ATC
    }

    internal interface IDisplayLabel
    {
        void Refresh();
        string GetLabel();
        bool Matches(string vehicleIdentifier);
    }

    internal interface IPresentable
    {
        FramePresenter GetPresenter();
    }

    /// <summary>
    /// In hex the values are 0x10001, 0x10011 and 0x10111 for IFR, 0x20000, 0x21000 and 0x21100 for
    /// full stop, and 0x40000, 0x41000 and 0x41100 for touch-and-go. Each group has its own high
    /// bit, and each later state in a group keeps the lower bits of the state before it and adds
    /// one more.
    /// </summary>
    internal enum ApproachClearanceState
    {
        NONE = 0,
        IFR_EXPECTING_APPROACH = 65537,
        IFR_CLEARED_FOR_APPROACH = 65553,
        IFR_CLEARED_TO_LAND = 65809,
        VFR_FULL_STOP_REQUEST = 131072,
        VFR_FULL_STOP_FLYING_PATTERN = 135168,
        VFR_FULL_STOP_CLEARED_TO_LAND = 135424,
        VFR_TOUCH_AND_GO_REQUEST = 262144,
        VFR_TOUCH_AND_GO_FLYING_PATTERN = 266240,
        VFR_TOUCH_AND_GO_CLEARED_TO_LAND = 266496,
    }

    internal interface IResettable2
    {
        void Reset();
    }

    /// <summary>
    /// There is no explicit StructLayout here, but the fields still line up with no padding: two
    /// bytes, two ushorts at offsets 2 and 4, then two bytes, 8 bytes in total.
    /// </summary>
    internal struct InputStatePacket
    {
        public byte Command;
        public byte SubCommand;
        public ushort Value1;
        public ushort Value2;
        public byte Option1;
        public byte Option2;
    }

    internal enum ConnectionFailure
    {
        /// <summary>
        ///     Transport failed for another reason.
        /// </summary>
        Unknown,

        /// <summary>
        ///     The message exceeded the specified timeout while being received.
        /// </summary>
        Timeout,

        /// <summary>
        ///     The sequence stage encountered an unexpected value, indicating a protocol version mismatch.
        /// </summary>
        ProtocolMismatch,
    }

    /// <summary>
    /// Every change method returns a map rather than void, so calls chain as in map.Add(k,
    /// v).Remove(k2).
    /// </summary>
    internal interface IPersistentMap<T0, T1> : System.Collections.Generic.IReadOnlyDictionary<T0, T1>, System.Collections.Generic.IEnumerable<KeyValuePair<T0, T1>>, System.Collections.Generic.IReadOnlyCollection<KeyValuePair<T0, T1>>, System.Collections.IEnumerable
    {
        IPersistentMap<T0, T1> Clear();

        IPersistentMap<T0, T1> Add(T0 key, T1 value);

        IPersistentMap<T0, T1> AddRange(IEnumerable<KeyValuePair<T0, T1>> pairs);

        IPersistentMap<T0, T1> SetItem(T0 key, T1 value);

        IPersistentMap<T0, T1> SetItems(IEnumerable<KeyValuePair<T0, T1>> pairs);

        IPersistentMap<T0, T1> RemoveRange(IEnumerable<T0> keys);

        IPersistentMap<T0, T1> Remove(T0 key);

        bool Contains(KeyValuePair<T0, T1> item);

        /// <summary>
        /// Takes a key that compares equal to a stored one and returns the stored key instance
        /// through actualKey.
        /// </summary>
        bool TryGetKey(T0 equalKey, out T0 actualKey);
    }

    /// <summary>
    /// 55 payload bytes, then Command and then Checksum, 57 bytes in total with Pack = 1.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct ConfigBlock
    {
        /// <summary>
        /// ByValArray with SizeConst = 55 marshals Payload as 55 inline bytes rather than as a
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 55)]
        public byte[] Payload;
        public byte Command;
        public byte Checksum;
    }

    /// <summary>
    /// The values have gaps, for example 3 to 10 and 16 to 20, so they cannot be used as dense
    /// array indexes. UnsupportedDevice is 255, the largest value a byte can hold.
    /// </summary>
    internal enum BoardType
    {
        PoKeys55v1 = 0,
        PoKeys55v2 = 1,
        PoKeys55v3 = 2,
        PoKeys55_Recovery = 3,
        PoKeys56U = 10,
        PoKeys56E = 11,
        PoKeys56U_recovery = 15,
        PoKeys56E_recovery = 16,
        PoTLog27U = 20,
        PoTLog27E = 21,
        PoKeys57Uv0 = 28,
        PoKeys57Ev0 = 29,
        PoKeys57U = 30,
        PoKeys57E = 31,
        PoKeys57CNC = 32,
        PoPLC57NG = 37,
        PoKeys57CNCdb25 = 38,
        PoKeys57Utest = 39,
        PoKeys58EU = 40,
        PoBootload = 41,
        PoPLC = 50,
        UnsupportedDevice = 255
    }

    /// <summary>
    /// Uses a byte as its underlying type, so each value takes one byte.
    /// </summary>
    internal enum MotorPwmFrequency : byte
    {
        MOTOR_PWM_FREQUENCY_20 = 0,
        MOTOR_PWM_FREQUENCY_5 = 1
    }

    internal enum AtcFrequencyKind
    {
        NONE,
        ATIS,
        CLEARANCEDELIVERY,
        GROUND,
        TOWER,
        CENTER,
        APPROACH,
        DEPARTURE,
        FSS,
        CTAF,
        ASOS
    }

    internal enum UpdateTriggerMode
    {
        NEVER,
        ONCE,
        VISUAL_FRAME,
        ON_SET,
        SECOND
    }

    /// <summary>
    /// Marked as flags: Include is 0 (no bits set), Ignore is 1 and Populate is 2, so
    /// IgnoreAndPopulate is 3 with both bits set.
    /// </summary>
    [Flags]
    public enum PopulationMode
    {
        Include,

        Ignore,

        Populate,

        IgnoreAndPopulate = Populate | Ignore
    }

    internal enum GoalState
    {
        GOAL_PENDING,
        GOAL_COMPLETED,
        GOAL_FAILED,
    }

    /// <summary>
    /// The out modifier makes the interface covariant, so an ICountedSequence of string can be used
    /// where one of object is expected.
    /// </summary>
    internal interface ICountedSequence<out T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable
    {
        // The count of the collection as 32-bit integer.
        int Count { get; }
    }
}
