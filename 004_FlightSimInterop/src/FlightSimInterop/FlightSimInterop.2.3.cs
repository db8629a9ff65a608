/*
 * Declares the data shapes shared by the interop layer: fixed-layout structs whose field order and
 * MarshalAs sizes set their native byte layout, enums used as codes or bit masks, and the
 * interfaces and delegates that plugins, hardware providers, loggers and request handlers
 * implement. Nothing here holds state or runs logic, so there is no call order to keep. Changes
 * are risky mainly where layout is fixed: reordering, resizing or retyping a field in a marshaled
 * struct moves every later offset.
 */
namespace FlightSimInterop
{
    using CyvoTor;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// Pack=1 places each field right after the previous one with no alignment padding, so the
    /// native block must use exactly this field order and these field types.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct SimulationState
    {
        public uint FrameCounter;
        public uint SequenceNumber;
        public uint StatusFlags;
        public ClearanceFlags NavigationData;
        public NavigationMode NavigationMode;
        public AtcAircraftState AutopilotState;
        public int AltitudeFeet;
        public int HeadingDegrees;
        public uint AirspeedKnots;
        public double VerticalSpeed;
        public uint ClearanceId;
        public ClearanceState ClearanceState;
        public double FuelQuantity;
        public double FuelFlow;
        public DepartureMode GearState;
        public SimObjectClass FlapState;
        public SpoilerMode SpoilerState;
        public TrafficPattern BrakeState;
        public int ElevatorTrim;
        public int AileronTrim;
        public int RudderTrim;
        public int LightsMask;
        public int TransponderCode;
        public int ComFrequency;
        public int NavFrequency;
        public double PressureAltitude;
        public double GroundSpeed;
        public double WindSpeed;
        public int WindDirection;
        public SimObjectRecord CockpitSwitches;
        public PromptAnswer PanelSwitches;
        public PromptResponse PromptResponse;
        public GroundStatus WarningLights;
        public int ActiveAlarmCount;
        public double AmbientPressure;
        public double CabinPressure;
        public double CabinAltitude;
        /// <summary>
        /// CountFieldName is a plain string naming AirspeedKnots, so renaming that field breaks the
        /// link without any compile error; the MarshalAs attribute declares a by-value inline array
        /// of one element.
        /// </summary>
        [VariableArray(CountFieldName="AirspeedKnots", ElementType=typeof(NavDataRecord))]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1, ArraySubType=UnmanagedType.Struct)]
        public object[] ExtraValues;
    }

    public enum ConflictResolution
    {
        Replace,
        Ignore,
        Error
    }

    /// <summary>
    /// The values are the Win32 SendMessageTimeout flag constants, backed by uint to match the
    /// native parameter; combine them with OR, for example SMTO_BLOCK | SMTO_ABORTIFHUNG gives 3.
    /// </summary>
    [Flags]
    internal enum SendMessageTimeoutFlags : uint
    {
        SMTO_ABORTIFHUNG = 2,
        SMTO_BLOCK = 1,
        SMTO_NORMAL = 0,
        SMTO_NOTIMEOUTIFNOTHUNG = 8
    }

    /// <summary>
    /// With default sequential layout and only byte-sized elements there is no padding, so the
    /// marshaled size is 4 + 16 + 16 + 2 = 38 bytes, with Signature at offset 4 and Checksum at
    /// offset 20.
    /// </summary>
    internal struct RawIdentifier
    {
        public byte MajorVersion;
        public byte MinorVersion;
        public byte BuildNumber;
        public byte RevisionNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public byte[] Signature;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public byte[] Checksum;
        public byte Reserved1;
        public byte Reserved2;
    }

    internal interface ITypeConverter
    {
        bool CanConvert(Type type);
        object Convert(object value, Type targetType);
    }

    internal interface IAddressBinding
    {
        void BindAddresses(HardwareAddress source, HardwareAddress target, double value);
        void Reset();
        void SetState(HardwareAddress address, int state);
    }

    /// <summary>
    /// The marshaled layout is 1 + 1 + 7 + 10 + 6 = 25 bytes, with NameBytes at offset 2, Payload
    /// at offset 9 and Trailer at offset 19.
    /// </summary>
    internal struct DeviceHeader
    {
        public byte Flags;
        public byte Kind;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=7)]
        public byte[] NameBytes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
        public byte[] Payload;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
        public byte[] Trailer;
    }

    /// <summary>
    /// Pack=1 keeps Payload directly at offset 4 after the int Tag, whatever the alignment of
    /// ApproachType.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct TaggedValue
    {
        public int Tag;
        public ApproachType Payload;
    }

    /// <summary>
    /// The first overload's new() constraint lets an implementation build the form through its
    /// parameterless constructor; the second overload takes a factory, for form types that lack
    /// such a constructor.
    /// </summary>
    internal interface IFormFactory
    {
        void ShowForm<TForm>(string key) where TForm: Form, new();
        void ShowForm<TForm>(string key, Func<TForm> factory) where TForm: Form;
    }

    internal enum JitCompilerKind
    {
        Default,
        LegacyJit,
        RyuJit,
        Llvm
    }

    internal interface IStatefulComponent
    {
        bool IsEnabled();
        void Toggle();
    }

    internal delegate void DataReceivedHandler(RecvData pData, uint cbData);

    /// <summary>
    /// ByValTStr counts characters including the terminating null, and a struct without a CharSet
    /// marshals strings as Ansi, one byte each. PilotName therefore keeps at most 15 characters and
    /// Code at most 9. Longer strings are cut off.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct NavDataRecord
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x10)]
        public string PilotName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x10)]
        public string CopilotName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string Remarks;
        public NavaidType Category;
        public MeasureUnit Status;
        public int Day;
        public int RecordIndex;
        public uint Crc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
        public string Code;
    }

    internal interface IValueConverter2
    {
        bool CanHandle(Type type);
        object Process(object value);
    }

    /// <summary>
    /// Three doubles at offsets 0, 8 and 16 make a 24-byte block; each SimVar attribute pairs its
    /// field with a variable name and a unit string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct FuelTankLevels
    {
        [SimVar("Fuel Tank Left Main Level", "Percent Over 100")]
        public double LeftMainFuelLevel;
        [SimVar("Fuel Tank Center Level", "Percent Over 100")]
        public double CenterFuelLevel;
        [SimVar("Fuel Tank Right Main Level", "Percent Over 100")]
        public double RightMainFuelLevel;
    }

    internal interface ILogEventFormatter2
    {
        void Format(TextWriter writer, log4net.Core.LoggingEvent loggingEvent);
    }

    internal interface IEntityProvider
    {
        System.Windows.Forms.TreeNode CreateTreeNode();
        IEnumerable<string> GetLabels();
        bool HasChanges();
        void ApplyColors(Dictionary<BeldaLor.IndicatorColor, int[]> colors);
        void SetVisible(bool visible);
        void SetOutput(HardwareAddress address, bool value, bool force);
        void SetEnabled(bool enabled);
        void Initialize();
        void Shutdown();
        void Refresh();
    }

    /// <summary>
    /// Default sequential layout puts the int Length at offset 8, right after the 8-byte Data
    /// array, for a marshaled size of 12 bytes.
    /// </summary>
    internal struct CommandPacket
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] Data;
        public int Length;
    }

    internal interface IBufferingAppender : IEventAppender
    {
        void SendBuffer(log4net.Core.LoggingEvent[] events);
    }

    public enum ErrorAction
    {
        Ignore,
        Error
    }

    /// <summary>
    /// Two 8-byte inline arrays, 16 bytes in all; KeyMaterial occupies offsets 0 to 7 and
    /// InitVector offsets 8 to 15.
    /// </summary>
    internal struct CryptoBlockPair
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] KeyMaterial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] InitVector;
    }

    /// <summary>
    /// Four single bytes in the order red, green, blue, alpha; the marshaled size is 4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct NativeHeader
    {
        public byte Red;
        public byte Green;
        public byte Blue;
        public byte Alpha;
    }

    /// <summary>
    /// Each of the 14 members is a distinct single bit, from 1 up to 0x2000, so the values can be
    /// ORed into a mask. Without [Flags], though, ToString shows a combined value as a number
    /// rather than as a list of names.
    /// </summary>
    internal enum AccessFlags2
    {
        access_analogIn = 2,
        access_Counters = 0x200,
        access_Encoders = 0x100,
        access_I2CMatrixKB = 0x10,
        access_I2CMatrixKBLED = 0x20,
        access_IO = 1,
        access_LCD = 0x400,
        access_LEDMatrix = 0x40,
        access_MatrixKB = 8,
        access_PoExtBus = 0x80,
        access_PoIL = 0x1000,
        access_PoILcore = 0x2000,
        access_PWMOut = 4,
        access_Sensors = 0x800
    }

    /// <summary>
    /// None is 0 and each host is its own bit, so a mask such as DOS | Unix is 5.
    /// </summary>
    [Flags]
    internal enum ZipHostSystem
    {
        DOS = 1,
        InfoZip1 = 8,
        None = 0,
        Unix = 4,
        Windows = 2
    }

    /// <summary>
    /// TRequest is contravariant, so a handler for a base request type can stand in where a handler
    /// for a derived request is expected; the constraint ties each request type to its response
    /// type.
    /// </summary>
    internal interface IAsyncRequestHandler<in TRequest, TResponse> where TRequest: IRequest<TResponse>
    {
        Task<TResponse> HandleAsync(TRequest request, CancellationToken cancellationToken);
    }

    internal interface IPollable
    {
        void Poll();
        void SetInterval(int interval);
    }

    /// <summary>
    /// All is 3, the OR of Objects (1) and Arrays (2), so testing All against either bit succeeds.
    /// </summary>
    [Flags]
    public enum JsonContainerTypes
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct VersionInfo
    {
        public uint Major;
        public uint Minor;
        public uint Build;
    }

    /// <summary>
    /// Data lies at offsets 4 to 11, Length at 12 and the three trailing bytes at 16 to 18; the
    /// struct is then padded to a 4-byte boundary for the int, giving 20 bytes.
    /// </summary>
    internal struct ExtendedRecord
    {
        public byte RecordType;
        public byte Subtype;
        public byte Option;
        public byte Mode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] Data;
        public int Length;
        public byte Checksum;
        public byte Extra1;
        public byte Extra2;
    }

    public enum ModuleLoadMode
    {
        Ignore,
        Load
    }

    internal enum ContractType
    {
        None,
        Object,
        Array,
        Primitive,
        String,
        Dictionary,
        Dynamic,
        Serializable,
        Linq
    }

    internal interface IMemberFilter
    {
        bool IsMatch(System.Reflection.MemberInfo member);
    }

    public enum OperationMode
    {
        NORMAL,
        SETUP,
        LIGHTTEST
    }

    /// <summary>
    /// The Obsolete attribute makes every use of this enum raise a compiler warning.
    /// </summary>
    [Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
    internal enum TypeNameMode
    {
        None,
        UseTypeName,
        UseAssemblyQualifiedName
    }

    /// <summary>
    /// Default and Never share the value 0, so they compare equal and Enum.ToString on 0 may return
    /// either name.
    /// </summary>
    internal enum ReferenceMode
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2
    }

    /// <summary>
    /// UpdatedContent is 6, that is ModifyExistingContent (2) plus bit 4, which has no name of its
    /// own, so HasFlag(ModifyExistingContent) is true for UpdatedContent and a bare 4 prints as a
    /// number.
    /// </summary>
    [Flags]
    internal enum ContentAccess
    {
        None = 0,
        Read = 1,
        UpdatedContent = 6,
        ModifyExistingContent = 2,
    }

    internal interface IScheduleResolver
    {
        ScheduleEntry ResolveSchedule(DateTime time);
    }

    internal enum BufferOverflowPolicy
    {
        Wait,
        DropNewest,
        DropOldest,
        DropWrite
    }

    /// <summary>
    /// The values are implicit positions starting at None = 0 (Clear is 3, SetCompositingMode is
    /// 30), so inserting a member anywhere but the end renumbers every member after it.
    /// </summary>
    internal enum GraphicsRecordType
    {
        None,
        BeginControl,
        EndControl,
        Clear,
        DrawArc,
        DrawEllipse,
        DrawImage,
        DrawLine,
        DrawLines,
        DrawPath,
        DrawRectangle,
        DrawString,
        FillEllipse,
        FillPath,
        FillPie,
        FillPolygon,
        FillRectangle,
        ResetClip,
        ResetTransform,
        Restore,
        RotateTransform,
        Save,
        ScaleTransform,
        SetClip,
        TranslateTransform,
        SetTextRenderingHint,
        SetSmoothingMode,
        SetPixelOffsetMode,
        SetInterpolationMode,
        SetCompositingQuality,
        SetCompositingMode
    }

    /// <summary>
    /// Under default sequential Ansi layout, the 21 ints take offsets 0 to 83 and ModelCode (4
    /// usable characters) and SerialNumber (8 usable characters) fill bytes 84 to 97. Padding then
    /// moves StatusCode to offset 100 and Checksum to 104, for 108 bytes in all.
    /// </summary>
    internal struct DisplayConfig
    {
        public int ScreenWidth;
        public int ScreenHeight;
        public int ColorDepth;
        public int RefreshRate;
        public int Brightness;
        public int Contrast;
        public int Gamma;
        public int OffsetX;
        public int OffsetY;
        public int Rotation;
        public int BezelLeft;
        public int BezelRight;
        public int BezelTop;
        public int BezelBottom;
        public int PanelId;
        public int PanelRevision;
        public int Zone;
        public int Segment;
        public int Orientation;
        public int Layer;
        public int Priority;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)]
        public string ModelCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=9)]
        public string SerialNumber;
        public int StatusCode;
        public int Checksum;
    }

    internal interface ISelectable
    {
        void SetSelection(int index);
    }

    internal interface IHardwarePlugin
    {
        string PluginKey { get; }
        string PluginName { get; }
        string PluginDescription { get; }

        /// <summary>
        /// Both createImplementor and getControls take an instance number, so a single plugin can
        /// serve several instances; loadConfig reads XElements of the kind that createConfig
        /// produces.
        /// </summary>
        IEntityProvider createImplementor(int instance);
        void loadConfig(System.Xml.Linq.XElement element);
        IEnumerable<System.Xml.Linq.XElement> createConfig();
        bool updateFromControls();
        Control[] getControls(int instance);
        WidgetType needGateSelector(HardwareEntry entry);
        bool IsElementSupported(HardwareAddress address, IOElementType elementType);
        bool IsAddressValid(HardwareAddress address);
        string FormatAddress(bool output, int index, IOElementType elementType);
        IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool output, IOElementType elementType);
        void ResetState();
    }

    /// <summary>
    /// The values are explicit and not contiguous (0, 1, 2, 5, 10 to 16, 20, 30); casting an
    /// integer outside these gives an unnamed AxisState rather than an error.
    /// </summary>
    internal enum AxisState
    {
        axBUFFER = 5,
        axERROR = 20,
        axHOME = 10,
        axHOMINGBACK = 13,
        axHOMINGSEARCH = 12,
        axHOMINGSTART = 11,
        axLIMIT = 30,
        axPROBED = 14,
        axPROBESEARCH = 0x10,
        axPROBESTART = 15,
        axREADY = 1,
        axRUNNING = 2,
        axSTOPPED = 0
    }

    /// <summary>
    /// Extending IDisposable means every range indicator must also release its resources through
    /// Dispose.
    /// </summary>
    internal interface IRangeIndicator : IDisposable, ISimulatorBridge
    {
        void UpdateRange(float minimum, float maximum, int steps);
    }

    internal interface IEntryWriter
    {
        void WriteEntry(DateTime timestamp, TextWriter writer);
    }

    /// <summary>
    /// The byte backing keeps each value to one byte: 0, 1 and 2 in declaration order.
    /// </summary>
    internal enum PeriodErrorKind : byte
    {
        PERROR_ADVANCED_UPDATE,
        PERROR_BASIC_UPDATE,
        PERROR_PERIOD
    }

    public delegate void SerializationErrorCallback(object o, System.Runtime.Serialization.StreamingContext context, ErrorContext errorContext);

    internal interface IAsyncRetryHandler<in TRequest, TResponse>
    {
        Task<TResponse> HandleAsyncWithFallback(TRequest request, CancellationToken cancellationToken, Func<Task<TResponse>> fallback);
    }

    /// <summary>
    /// The values are the Win32 section access rights; StandardRights spans four bits (0xf0000),
    /// and ORing every member gives 0xf001f.
    /// </summary>
    [Flags]
    internal enum SectionAccess : uint
    {
        MapExecute = 8,
        MapRead = 4,
        MapWrite = 2,
        Query = 1,
        SectionExtendSize = 0x10,
        StandardRights = 0xf0000
    }

    internal enum SettingsScope
    {
        THEME,
        RWW,
        CUSTOM,
        GLOBAL
    }

    public enum PluginLoadMode
    {
        Ignore,
        Load
    }

    internal enum NavigationMode
    {
        NONE,
        OWNNAV,
        VECTORS_ROUTE,
        VECTORS_INTERCEPT_LEFT,
        VECTORS_INTERCEPT_RIGHT
    }

    internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);

    /// <summary>
    /// Each Description attribute holds the operator's symbol, which is read through reflection on
    /// the enum field rather than from the value, which runs 0 to 5.
    /// </summary>
    internal enum ComparisonOperator
    {
        [System.ComponentModel.Description(">")]
        GreaterThan,
        [System.ComponentModel.Description(">=")]
        GreaterThanOrEqualTo,
        [System.ComponentModel.Description("<")]
        LesserThan,
        [System.ComponentModel.Description("<=")]
        LesserThanOrEqualTo,
        [System.ComponentModel.Description("=")]
        EqualTo,
        [System.ComponentModel.Description("!=")]
        NotEqualTo,
    }

    internal struct LocalizedLabels
    {
        public string Title;
        public string Subtitle;
        public string Caption;
    }

    internal interface AppenderBase
    {
        void ActivateOptions();
    }

    /// <summary>
    /// Every field starts at offset 0, so they all share the same storage and writing one
    /// overwrites the rest. For example, setting SignedValue to -1 makes UnsignedValue read
    /// 4294967295, and IndexValue is the same four bytes as SignedValue. The struct's size is that
    /// of its largest member.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack=8)]
    internal struct ValueUnion
    {
        [FieldOffset(0)]
        public uint UnsignedValue;
        [FieldOffset(0)]
        public int SignedValue;
        [FieldOffset(0)]
        public int IndexValue;
        [FieldOffset(0)]
        public float SingleValue;
        [FieldOffset(0)]
        public double DoubleValue;
        [FieldOffset(0)]
        public ColorData ColorValue;
        [FieldOffset(0)]
        public BoundingVolume BlobValue;
        [FieldOffset(0)]
        public TaggedValue TaggedValue;
        [FieldOffset(0)]
        public VersionInfo VersionValue;
        [FieldOffset(0)]
        public SimObjectRecord CockpitValue;
    }
}
