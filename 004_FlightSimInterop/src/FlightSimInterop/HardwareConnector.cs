/*
 * Declares shared types for the interop layer: enums, interfaces, delegates and fixed-layout
 * structs, with no executable logic. In the structs, field order and field widths fix the byte
 * offsets used when an instance is marshalled, so any change to them moves every later field. Some
 * enums are bit sets meant to be combined with bitwise OR. Others use implicit numbering, so the
 * order of their members decides their numeric values. The hardware and indicator interfaces have
 * overloaded setters and nullable getters, so callers must pick the right overload and handle a
 * null result.
 */
using log4net.Core;
using BeldaLor;
using CyvoTor;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace FlightSimInterop
{
    /// <summary>
    /// Bit set stored as uint; apart from the implicit Readonly, every member is given its own
    /// single bit explicitly, so values combine with OR and are tested with HasFlag or a mask.
    /// </summary>
    [Flags]
    internal enum MemoryProtection : uint
    {
        NoAccess = 1U,
        /// <summary>
        /// Without an initializer this takes the previous value plus one, so it is 2, the next bit
        /// after NoAccess = 1, and it stays a distinct flag.
        /// </summary>
        Readonly,
        ReadWrite = 4U,
        WriteCopy = 8U,
        Execute = 16U,
        ExecuteRead = 32U,
        ExecuteReadWrite = 64U,
        ExecuteWriteCopy = 128U,
        Guard = 256U,
        NoCache = 512U,
        WriteCombine = 1024U
    }

    /// <summary>
    /// DEFAULT is zero, so it means no flags set; TAGGED | UNBLOCK gives 3.
    /// </summary>
    [Flags]
    internal enum ControlFlags : int
    {
        DEFAULT = 0,
        TAGGED = 1,
        UNBLOCK = 2
    }

    public delegate void SerializingCallback(object o, StreamingContext context);

    public enum DateFormatKind : int
    {
        IsoDateFormat,
        MicrosoftDateFormat
    }

    internal interface IMatcher<T0, T1>
    {
        bool Matches(T1 p0);
    }

    internal enum SwitchState : int
    {
        OFF,
        ON
    }

    internal enum ConnectionError : int
    {
        Unknown = 0,
        Timeout = 1,
        ProtocolMismatch = 2
    }

    /// <summary>
    /// Implicit numbering continues from ColdAndDark = 0, so Ready is 1 and ApuStarted is 2;
    /// inserting a member between them renumbers the later ones.
    /// </summary>
    internal enum PowerState : int
    {
        ColdAndDark = 0,
        Ready,
        ApuStarted
    }

    /// <summary>
    /// Both SetIndicator overloads share a name and differ only by the second parameter's type, so
    /// the argument type decides which one runs; GetIndicatorValue returns int?, so callers must
    /// handle null.
    /// </summary>
    internal interface IIndicatorDevice : IIndicatorPanel
    {
        int? GetIndicatorValue(GlobalEntityId p0);

        void SetIndicator(GlobalEntityId p0, IndicatorState p1);

        void SetIndicatorFlag(GlobalEntityId p0, bool p1);

        void SetIndicatorLevel(GlobalEntityId p0, double p1);

        void SetIndicator(GlobalEntityId p0, double p1);

        void SetIndicatorPair(GlobalEntityId p0, bool p1, bool p2);
    }

    internal interface ISessionStarter
    {
        void StartSession();
    }

    /// <summary>
    /// With Sequential and Pack = 1 the marshalled struct has no padding, so each field starts
    /// right where the previous one ends. Reordering fields, or changing a field's type, shifts
    /// every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedHeader
    {
        public SlotInfo PrimarySlot;

        public SlotInfo SecondarySlot;

        public SlotInfo TertiarySlot;

        public SlotInfo QuaternarySlot;

        public SlotInfo QuinarySlot;

        public ColorComponents Descriptor;

        public byte ByteField01;

        public byte ByteField02;

        public byte ByteField03;

        public byte ByteField04;

        public byte ByteField05;

        public byte ByteField06;

        public byte ByteField07;

        public byte ByteField08;

        public byte ByteField09;

        public byte ByteField10;

        public byte ByteField11;

        public byte ByteField12;

        public byte ByteField13;

        public byte ByteField14;

        public byte ByteField15;

        public byte ByteField16;

        public byte ByteField17;

        public byte ByteField18;

        public byte ByteField19;

        public byte ByteField20;

        /// <summary>
        /// Pack = 1 means this int is not padded up to a 4-byte boundary. It begins 20 bytes after
        /// ByteField01, directly after ByteField20.
        /// </summary>
        public int IntField01;

        public int IntField02;

        public int IntField03;

        public byte ByteField21;

        public byte ByteField22;

        public byte ByteField23;
    }

    /// <summary>
    /// No StructLayout is given, so the C# struct default of sequential layout applies with natural
    /// alignment: Category at 0, SubCategory at 1, WidthUnits at 2, HeightUnits at 4, Option1 at 6,
    /// Option2 at 7, for 8 bytes in total.
    /// </summary>
    internal struct PacketFlags
    {
        public byte Category;

        public byte SubCategory;

        public ushort WidthUnits;

        public ushort HeightUnits;

        public byte Option1;

        public byte Option2;
    }

    /// <summary>
    /// The out modifier makes the interface covariant, so an ICountedSequence&lt;string&gt; can be
    /// used where an ICountedSequence&lt;object&gt; is expected; Count gives the size without
    /// enumerating.
    /// </summary>
    internal interface ICountedSequence<out T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable
    {
        int Count { get; }
    }

    internal interface IValidatable
    {
        bool IsValid();

        string Describe();
    }

    internal enum OperationResult : int
    {
        Failed = 0,
        Succeeded = 1
    }

    /// <summary>
    /// Sequential with Pack = 1, so Label's character buffer follows Header directly with no
    /// padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LabeledRecord
    {
        public RecordHeader Header;

        /// <summary>
        /// ByValTStr stores the string inline as a fixed buffer of SizeConst characters rather than
        /// as a pointer, so the field always occupies that fixed size in the marshalled struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
        [PayloadTypeAttribute]
        public string Label;
    }

    /// <summary>
    /// Two ints packed with no padding, 8 bytes in all: LeftTankSelector at offset 0 and
    /// RightTankSelector at offset 4. Their label strings differ only in the trailing index.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FuelTankSelectors
    {
        [LabelAttribute("Turb eng tank selector:1", "Enum")]
        public int LeftTankSelector;

        [LabelAttribute("Turb eng tank selector:2", "Enum")]
        public int RightTankSelector;
    }

    internal delegate System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<object, object>> KeyValueExtractor(object o);

    /// <summary>
    /// Single member with an explicit value; casting ProtocolVersion.version to int yields 50.
    /// </summary>
    internal enum ProtocolVersion : int
    {
        version = 50
    }

    internal interface IValueProvider
    {
        object GetValue();
    }

    /// <summary>
    /// All members use implicit numbering from zero, so each value equals its position: KeyMapping
    /// is 0, PWM is 12 and EstopMoveable is 59. Inserting or removing a member changes the value of
    /// every member after it.
    /// </summary>
    internal enum DeviceFeature : int
    {
        KeyMapping,
        TriggeredKeyMapping,
        KeyRepeatDelay,
        DigitalCounters,
        JoystickButtonAxisMapping,
        JoystickAnalogToDigitalMapping,
        Encoders,
        FastEncoders,
        Macros,
        MatrixKeyboard,
        MatrixKeyboardTriggeredMapping,
        PoNETMatrixKeyboard,
        PWM,
        LCD,
        MatrixLED,
        ConnectionSignal,
        PoExtBus,
        PoNET,
        AnalogInputs,
        AnalogFiltering,
        InitOutputsStart,
        protI2C,
        prot1wire,
        AdditionalOptions,
        LoadStatus,
        CustomDeviceName,
        PoTLog27support,
        UltraFastEncoders,
        SensorList,
        WebInterface,
        FailSafeSettings,
        JoystickHATswitch,
        UniversalReportServer,
        ConfigurableDevicePID,
        Cosm,
        DigitalIOStartupValues,
        PoIL,
        FastUSBInterface,
        SensorFailsafeSettings,
        PulseEnginev2,
        Selectable10kPullUp,
        MultiFunctionAnalogInput,
        EasySensors,
        CustomSensorUnits,
        WebInterfaceEx,
        LongDeviceName,
        LCDprimary,
        LCDsecondary,
        USBDelayedStart,
        RTC,
        RTC_DST,
        PPM_Decode,
        MCS,
        PE_BacklashCompensation,
        MiscUSBSettings,
        PoStepInterface,
        DACOutput,
        Modbus,
        ConfigurableUSBInterfaces,
        EstopMoveable
    }

    /// <summary>
    /// Default sequential layout with byte-sized elements needs no padding. Three header bytes plus
    /// inline arrays of 8, 16 and seven times 128 bytes give 3 + 8 + 16 + 896 = 923 bytes when
    /// marshalled.
    /// </summary>
    internal struct DeviceConfigBlock
    {
        public byte HeaderByte1;

        public byte HeaderByte2;

        public byte HeaderByte3;

        /// <summary>
        /// ByValArray embeds SizeConst elements directly in the struct instead of a pointer, so the
        /// marshalled size is fixed whatever array object the field refers to.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Block8;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Block16;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Block128A;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Block128B;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Block128C;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Block128D;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Block128E;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Block128F;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Block128G;
    }

    /// <summary>
    /// Values are distinct powers of two and can be combined with OR. There is no FlagsAttribute,
    /// so ToString on a combined value prints a number rather than member names.
    /// </summary>
    internal enum ApproachFlags : int
    {
        IFR = 1,
        CHANGED_ALT = 2,
        CHANGED_HDG = 4,
        LEFTTURN = 8,
        ATCLEAREDALT = 16,
        ASSIGNALTONMISSED = 32,
        INFLIGHTIFRREQUEST = 64,
        FIRSTAPPROACHASSIGNMENT = 128,
        DECLAREDPUBLISHEDMISSED = 256,
        ARRIVALDESCENT = 512
    }

    internal interface IStateProvider
    {
        bool IsReady();

        ProviderState GetState();
    }

    /// <summary>
    /// None is zero; UseSchedulingContext | FlowExecutionContext gives 3.
    /// </summary>
    [Flags]
    internal enum ExecutionOptions : int
    {
        None = 0,
        UseSchedulingContext = 1,
        FlowExecutionContext = 2
    }

    internal interface IMessageHandler
    {
        void HandleMessage(IDrawingContext p0);
    }

    /// <summary>
    /// NONE is zero. The low members use bits 2 to 5 (values 4 to 32), and the last three use bits
    /// 20 to 22, so each member can be tested on its own with a mask.
    /// </summary>
    [Flags]
    internal enum AutopilotModes : int
    {
        NONE = 0,
        SPEED_REQUESTED = 4,
        THROTTLE_REQUESTED = 8,
        COMPUTE_VERTICAL_SPEED = 16,
        ALTITUDE_IS_AGL = 32,
        ON_GROUND = 1048576,
        REVERSE = 2097152,
        WRAP_TO_FIRST = 4194304
    }

    /// <summary>
    /// Pack = 1 layout: four ushorts fill bytes 0 to 7, three shorts bytes 8 to 13, Flag1 byte 14,
    /// Flag2 byte 15, and three ushorts bytes 16 to 21, for 22 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RawDisplayMode
    {
        public ushort Word1;

        public ushort Word2;

        public ushort Word3;

        public ushort Word4;

        /// <summary>
        /// The Offset fields are signed shorts, so unlike the Word fields they can hold negative
        /// values, from -32768 to 32767.
        /// </summary>
        public short Offset1;

        public short Offset2;

        public short Offset3;

        public byte Flag1;

        public byte Flag2;

        public ushort Word5;

        public ushort Word6;

        public ushort Word7;
    }

    internal enum ValidationState : int
    {
        Initializing,
        Error,
        Valid
    }

    internal interface ILogSink
    {
        void Flush();

        void Append(LoggingEvent p0);
    }

    internal enum UnitKind : int
    {
        RADIANS,
        DEGREES,
        METERS
    }

    internal interface IActivatable
    {
        bool IsActive();
    }

    /// <summary>
    /// Pack = 1 with no padding. Eight uints (32 bytes), three ushorts (6 bytes) and two 256-byte
    /// payloads (512 bytes) add 550 bytes to the size of Info and the two BoundsVector fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LargeRecord
    {
        public VersionTriple Info;

        public uint Value1;

        public uint Value2;

        public uint Value3;

        public uint Value4;

        public uint Value5;

        public uint Value6;

        public uint Value7;

        public uint Value8;

        public BoundsVector MinBounds;

        public BoundsVector MaxBounds;

        public ushort Count1;

        public ushort Count2;

        public ushort Count3;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Payload1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Payload2;
    }

    internal delegate void ValueChangedHandler(object sender, ValueChangedEventArgs e);

    public interface IServiceResolver
    {
        ResolvedService ResolveService(System.Type p0);
    }

    internal enum ParseStatus : int
    {
        NeedMoreData,
        Done,
        Invalid,
        DataTooBig
    }

    /// <summary>
    /// Implicit numbering: Cookie 0, GetOrPost 1, UrlSegment 2, HttpHeader 3, RequestBody 4. The
    /// explicit QueryString = 5 matches that sequence, and QueryStringWithoutEncode then becomes 6.
    /// </summary>
    internal enum ParameterSource : int
    {
        Cookie = 0,
        GetOrPost,
        UrlSegment,
        HttpHeader,
        RequestBody,
        QueryString = 5,
        QueryStringWithoutEncode
    }

    internal enum SurfaceType : int
    {
        NONE,
        PARKING,
        RUNWAY
    }

    internal interface IXmlSource
    {
        System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> LoadElements();
    }

    internal enum CompatibilityLevel : int
    {
        Pure,
        FSExtended,
        ProSimExtended
    }

    /// <summary>
    /// Apart from pinRestricted = 0, every value is a single bit, so capabilities can be combined
    /// with OR. The type has no FlagsAttribute, so a combined value's ToString is numeric.
    /// </summary>
    internal enum PinCapabilities : int
    {
        pinRestricted = 0,
        pinNotAvailable = 1,
        digitalInput = 2,
        digitalOutput = 4,
        analogInput = 8,
        analogOutput = 16,
        triggeredInput = 32,
        digitalCounter = 64,
        invertPin = 128,
        PWMoutput = 256,
        MF_AnalogInput = 512
    }

    /// <summary>
    /// Same names and values as UpdateFlags, but as separate enum types they need an explicit cast
    /// to convert from one to the other.
    /// </summary>
    [Flags]
    internal enum ChangeFlags : int
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4
    }

    internal enum TargetPlatform : int
    {
        AnyCpu,
        X86,
        X64,
        Arm,
        Arm64
    }

    [Flags]
    internal enum UpdateFlags : int
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4
    }

    internal interface IPrioritized
    {
        bool IsEnabled { get; }

        int Priority { get; }
    }

    internal enum TaskState : int
    {
        Pending,
        Succeeded,
        Faulted,
        Canceled
    }

    internal delegate void StatusChangedHandler(object sender, System.EventArgs e);

    /// <summary>
    /// Each operator's symbol lives only in its DescriptionAttribute, so code that wants the symbol
    /// must read it through reflection. The numeric values run from 0 for GreaterThan to 5 for
    /// NotEqualTo.
    /// </summary>
    internal enum ComparisonOperator : int
    {
        [Description(">")]
        GreaterThan,
        [Description(">=")]
        GreaterThanOrEqualTo,
        [Description("<")]
        LesserThan,
        [Description("<=")]
        LesserThanOrEqualTo,
        [Description("=")]
        EqualTo,
        [Description("!=")]
        NotEqualTo
    }

    /// <summary>
    /// SetOutput has four overloads that differ by parameter types, so the static argument types
    /// choose the overload. The getters return nullable values, so each caller must handle null.
    /// </summary>
    internal interface IHardwareRegistry : IIndicatorPanel
    {
        System.Collections.Generic.IEnumerable<CyvoTor.HardwareEntry> EnumerateEntries();

        void LoadAddressMap(System.Collections.Generic.Dictionary<HardwareGroup, CyvoTor.HardwareAddress[]> p0);

        bool? GetBoolState(CyvoTor.HardwareAddress p0);

        int? GetIntRange(CyvoTor.HardwareAddress p0, int p1, int p2);

        int? GetIntState(CyvoTor.HardwareAddress p0);

        int? GetDelay(CyvoTor.HardwareAddress p0);

        void SetOutput(CyvoTor.HardwareAddress p0, OutputValue p1);

        void SetOutput(CyvoTor.HardwareAddress p0, CyvoTor.IndicatorState p1, BeldaLor.IndicatorColor p2);

        void SetOutput(CyvoTor.HardwareAddress p0, bool p1);

        void SetOutput(CyvoTor.HardwareAddress p0, double p1);
    }

    internal interface IStringConverter
    {
        string ConvertToString(object p0);
    }

    internal struct ConfigRecord
    {
        public int Number;

        public int Rank;

        public int Limit;

        public byte Mode;

        public string Title;

        public string Description;

        public string Tag;

        public bool IsEnabled;

        public bool IsVisible;

        public byte Level1;

        public byte Level2;

        public byte Level3;

        public byte[] Data;

        public byte Flags1;

        public byte Flags2;

        public bool IsLocked;
    }

    internal delegate void NotificationHandler(object sender, EventArgs e);

    internal interface IRequestAuthenticator
    {
        void Authenticate(HttpApiClient client, HttpApiRequest request);
    }
}
