#pragma warning disable 1591

namespace FlightSimInterop
{
    internal enum JitCompilerKind : int
    {
        Default = 0,
        LegacyJit = 1,
        RyuJit = 2,
        Llvm = 3,
    }

    internal enum DistanceUnit : int
    {
        METERS = 0,
        FEET = 1,
    }

    /// <summary>
    /// Codes 0 through 15 are contiguous, then 999 stands alone and the codes from 65536 up form a
    /// separate range, so a range check such as "code &lt;= 15" covers only the first group.
    /// </summary>
    internal enum FsuipcErrorCode : int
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
    /// The byte underlying type keeps each value to one byte wherever it is stored or marshaled.
    /// </summary>
    internal enum SerialMode : byte
    {
        SERIAL_MODE_USB_DUAL_PORT = 0,
        SERIAL_MODE_USB_CHAINED = 1,
        SERIAL_MODE_UART_DETECT_BAUD_RATE = 2,
        SERIAL_MODE_UART_FIXED_BAUD_RATE = 3,
    }

    /// <summary>
    /// Every member is a distinct power of two, so members combine freely; for example,
    /// TERRAIN_CAST | TERRAIN_RECEIVE is 192. No member is 0, so an empty combination has no name,
    /// and clouds have only a cast bit.
    /// </summary>
    [System.Flags]
    internal enum EnvironmentFilterFlags : int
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
    }

    /// <summary>
    /// With Pack = 1 the fields sit back to back in declaration order with no padding, so offsets
    /// depend on the exact sizes of Position3D and PositionPoint as well.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FacilityRecord
    {
        public global::System.Guid Id;

        /// <summary>
        /// ByValTStr inlines a fixed 32-character buffer, which is 32 bytes with the default Ansi
        /// character set. One slot goes to the terminator, so at most 31 characters survive
        /// marshaling.
        /// </summary>
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Name;

        public uint Category;

        public uint Rank;

        public Position3D PrimaryFrequency;

        public double Latitude;

        public uint Flags;

        public Position3D SecondaryFrequency;

        public double Longitude;

        public double Bearing;

        public double MagneticVariation;

        public double Length;

        public double Width;

        public double Heading;

        public double Slope;

        public PositionPoint StartPoint;

        public PositionPoint EndPoint;

        public double Altitude;

        public int Priority;

        public int Sequence;

        public int Tier;

        public int Weight;
    }

    internal enum FeedbackMode : byte
    {
        FEEDBACK_MODE_NONE = 0,
        FEEDBACK_MODE_ANALOG = 1,
        FEEDBACK_MODE_TACHOMETER = 2,
    }

    internal interface IDeviceState
    {
        bool IsActive();

        void Refresh();
    }

    internal interface IXmlConfigurable
    {
        void ApplyXmlConfig(global::System.Xml.XmlElement element);
    }

    /// <summary>
    /// The values are explicit and not contiguous, so a raw number other than 0, 8 or 12 cast to
    /// this type gives an unnamed value.
    /// </summary>
    internal enum CompressionMethod : int
    {
        None = 0,
        Deflate = 8,
        BZip2 = 12,
    }

    internal enum CompressionStrategy : int
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }

    internal enum ZipFormatVersion : int
    {
        version = 8,
    }

    internal enum MissionMarkerType : int
    {
        GOAL = 0,
        MISSION_OBJECTIVE = 1,
        FLIGHT_SEGMENT = 2,
        LANDING_TRIGGER = 3,
    }

    /// <summary>
    /// DEFAULT is the empty set, and CHANGED | TAGGED gives 3.
    /// </summary>
    [System.Flags]
    internal enum DirtyFlags : int
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
    }

    internal interface IConfigValueProvider
    {
        bool IsKnownKey(string key);

        string ResolveValue(CompatibilityLevel level);
    }

    internal enum AtcMessageStatus : int
    {
        SIMCONNECT_ATC_MSG_STATUS_SENT = 0,
        SIMCONNECT_ATC_MSG_STATUS_ACCEPTED = 1,
        SIMCONNECT_ATC_MSG_STATUS_REJECTED = 2,
        SIMCONNECT_ATC_MSG_STATUS_RECEIVED = 3,
    }

    /// <summary>
    /// SMTO_NORMAL is 0, so HasFlag(SMTO_NORMAL) is true for any value. Bit 4 has no member.
    /// </summary>
    [System.Flags]
    internal enum MessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0u,
        SMTO_BLOCK = 1u,
        SMTO_ABORTIFHUNG = 2u,
        SMTO_NOTIMEOUTIFNOTHUNG = 8u,
    }

    internal static class TypeInstanceCache
    {
        /// <summary>
        /// ThreadStatic gives each thread its own field. With no initializer, the field starts null
        /// on every thread, so each thread must create its dictionary before use.
        /// </summary>
        [global::System.ThreadStatic]
        internal static global::System.Collections.Generic.Dictionary<global::System.Type, object> Instances;
    }

    /// <summary>
    /// Regular is 0 and means no style bits, so it cannot be tested with HasFlag. The other members
    /// are single bits, for example Bold | Italic is 3.
    /// </summary>
    [System.Flags]
    internal enum FontStyleFlags : int
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8,
    }

    internal enum LicenseViewMode : int
    {
        EvaluationInfo = 0,
        EnterLicense = 1,
    }

    internal enum StorageProfile : int
    {
        GENERIC_V2 = 0,
        AWS = 1,
        RDOnly = 2,
    }

    internal interface IStepHandler
    {
        void ApplyStep(int step);
    }

    internal interface IChainableHandler : IChainable
    {
        void SetNext(IChainable next);

        string Handle(string input);
    }

    /// <summary>
    /// No StructLayout is given, so the default sequential layout applies. All fields are bytes, so
    /// there is no padding: 4 + 16 + 16 + 2 gives 38 marshaled bytes.
    /// </summary>
    internal struct CipherBlock
    {
        public byte Code;

        public byte Mode;

        public byte Level;

        public byte Status;

        /// <summary>
        /// ByValArray places the 16 bytes inline in the struct rather than as a pointer, and the
        /// same holds for Nonce.
        /// </summary>
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Data;

        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Nonce;

        public byte Checksum;

        public byte Reserved;
    }

    internal enum ClientKind : int
    {
        Unknown = 0,
        Object = 1,
        Client = 2,
    }

    internal enum ValueShapeKind : int
    {
        None = 0,
        Object = 1,
        Array = 2,
        Constructor = 3,
    }

    /// <summary>
    /// UpdatedContent is 6, which is ModifyExistingContent (2) plus bit 4, so any UpdatedContent
    /// value also reports HasFlag(ModifyExistingContent) as true. Bit 4 alone has no name.
    /// </summary>
    [System.Flags]
    internal enum AccessFlags : int
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }

    internal delegate bool ConditionPredicate();

    internal enum LineCapStyle : int
    {
        None = 0,
        Path = 1,
        AdjustableArrow = 2,
    }

    internal interface ISelectionHost
    {
        void SetItemSelected(DisplayItem item, bool selected);

        DisplayItem GetSelectedItem();
    }

    internal enum NavaidType3 : int
    {
        VOR = 0,
        ADF = 1,
        Locator = 2,
        ILS = 3,
    }

    /// <summary>
    /// Under the default packing, the 4 byte fields and the 8-byte Identifier put Offset at byte
    /// 12, already 4-aligned. The last three bytes end at 19, which pads to a 20-byte size.
    /// </summary>
    internal struct ChannelDescriptor
    {
        public byte Kind;

        public byte Subkind;

        public byte Index;

        public byte Reserved;

        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Identifier;

        public int Offset;

        public byte Channel;

        public byte Group;

        public byte Extra;
    }

    /// <summary>
    /// Each member is a single bit, so several host systems can be combined in one value.
    /// </summary>
    [System.Flags]
    internal enum ArchiveHostSystem : int
    {
        None = 0,
        DOS = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8,
    }

    internal interface IStampConverter
    {
        TimeStamp ToTimeStamp(global::System.DateTime value);
    }

    /// <summary>
    /// AIRCRAFT and AIRPLANE share the value 2, so ToString on 2 may return either name and both
    /// compare equal.
    /// </summary>
    internal enum SimObjectType : int
    {
        USER = 0,
        ALL = 1,
        AIRCRAFT = 2,
        AIRPLANE = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        WEAPON = 6,
    }

    /// <summary>
    /// Each Measure attribute pairs a field with a variable name and unit text. The two ints pack
    /// into 8 bytes in declaration order.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct NavObsRecord
    {
        [Measure("NAV OBS:1", "Degrees")]
        public int ObsCourse1;

        [Measure("NAV OBS:2", "Degrees")]
        public int ObsCourse2;
    }

    /// <summary>
    /// Pack = 1 lets the longs start at byte 28, directly after the seven uints, so Ticks is at 28,
    /// Reference at 36 and the total is 44 bytes with no alignment padding.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct ClockRecord
    {
        public uint Seconds;

        public uint Minutes;

        public uint Hours;

        public uint Days;

        public uint Months;

        public uint Years;

        public uint Flags;

        public long Ticks;

        public long Reference;
    }

    internal interface ILogRepository
    {
        ILogWriter Exists(string name);

        ILogWriter[] GetCurrentLoggers();

        ILogWriter GetLogger(string name);

        void Shutdown();

        void Configure();

        void Log(global::log4net.Core.LoggingEvent logEvent);

        ILogAppender[] GetAppenders();
    }

    internal enum PatternLeg : int
    {
        DOWNWIND = 0,
        BASE = 1,
        STRAIGHT_IN = 2,
    }

    internal delegate T0 ValueProvider<T0>();

    /// <summary>
    /// The in modifier makes T0 contravariant, so an IEqualityProvider&lt;object&gt; can be used
    /// where an IEqualityProvider&lt;string&gt; is expected.
    /// </summary>
    internal interface IEqualityProvider<in T0>
    {
        global::System.Collections.Generic.IEqualityComparer<T0> Comparer { get; }
    }

    [System.Flags]
    internal enum ReadOnlyFlags : int
    {
        DEFAULT = 0,
        READ_ONLY = 1,
    }

    internal interface IHardwareModule
    {
        string DisplayName { get; }

        string Description { get; }

        string ConfigFileName { get; }

        HardwareImplementor createImplementor(int instance);

        void loadConfig(global::System.Xml.Linq.XElement element);

        global::System.Collections.Generic.IEnumerable<global::System.Xml.Linq.XElement> createConfig();

        bool updateFromControls();

        global::System.Windows.Forms.Control[] getControls(int instance);

        OffsetFieldKind needGateSelector(global::CyvoTor.HardwareEntry entry);

        bool Supports(global::CyvoTor.HardwareAddress address, global::CyvoTor.IOElementType elementType);

        bool IsAssignable(global::CyvoTor.HardwareAddress address);

        string FormatLabel(bool output, int index, global::CyvoTor.IOElementType elementType);

        global::System.Collections.Generic.IEnumerable<global::CyvoTor.PortOption> GetPortOptions(global::CyvoTor.HardwareEntry entry, bool output, global::CyvoTor.IOElementType elementType);

        void ClearBindings();
    }

    internal enum PerrorUpdateMode : byte
    {
        PERROR_ADVANCED_UPDATE = 0,
        PERROR_BASIC_UPDATE = 1,
        PERROR_PERIOD = 2,
    }

    /// <summary>
    /// Packed with no padding: a 4-byte Length, 8 inline Padding bytes, then three bytes, giving 15
    /// bytes.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct DispatchHeader
    {
        public uint Length;

        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Padding;

        public byte Dispatch;

        public byte Priority;

        public byte Status;
    }

    internal interface IAddressSource
    {
        global::System.Collections.Generic.IEnumerable<global::CyvoTor.HardwareAddress> GetAddresses();
    }

    internal enum CryptoDirection : int
    {
        Encrypt = 0,
        Decrypt = 1,
    }

    internal interface IJrkDevice
    {
        void SetParameter(global::Pololu.Jrk.jrkParameter parameter, uint value);

        uint GetParameter(global::Pololu.Jrk.jrkParameter parameter);
    }

    /// <summary>
    /// With default sequential layout, the 21 ints fill bytes 0 to 83. The Ansi strings take 5 and
    /// 9 bytes, ending at 98, so Revision is padded to 100 and the total is 108 bytes.
    /// </summary>
    internal struct FlightStateRecord
    {
        public int Mode;

        public int Altitude;

        public int Heading;

        public int Airspeed;

        public int VerticalSpeed;

        public int Throttle;

        public int Flaps;

        public int Gear;

        public int Trim;

        public int Brakes;

        public int Spoiler;

        public int Autopilot;

        public int Transponder;

        public int Lights;

        public int Fuel;

        public int Weight;

        public int Pressure;

        public int Temperature;

        public int Visibility;

        public int Wind;

        public int Ceiling;

        /// <summary>
        /// A 5-byte inline buffer holds at most 4 characters plus the terminator; Registration
        /// likewise holds at most 8.
        /// </summary>
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 5)]
        public string AircraftType;

        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 9)]
        public string Registration;

        public int Revision;

        public int Serial;
    }

    internal enum RadioState : int
    {
        Inop = 0,
        StandBy = 1,
        ComInProg = 2,
    }

    internal enum BufferOverflowPolicy : int
    {
        Wait = 0,
        DropNewest = 1,
        DropOldest = 2,
        DropWrite = 3,
    }

    /// <summary>
    /// Default and Never are both 0, so they are interchangeable and a zero value prints as either
    /// name.
    /// </summary>
    internal enum RetryPolicy : int
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2,
    }

    internal enum ConfirmationAnswer : int
    {
        NO = 0,
        REQUEST = 1,
        YES = 2,
    }

    internal interface IXmlTransformer
    {
        global::System.Xml.Linq.XElement Transform(global::System.Xml.Linq.XElement element);

        global::System.Collections.Generic.IEnumerable<global::System.Xml.Linq.XElement> EnumerateElements();
    }

    /// <summary>
    /// All is 3, exactly Objects | Arrays, so it tests true for each single scope.
    /// </summary>
    [global::System.Flags]
    public enum FormattingScope : int
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
    }

    internal enum LinePattern : int
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }

    internal interface IScreenController
    {
        void Open();

        void Navigate(ScreenContext context);

        void Close();

        bool TryHandleKey(KeyBinding binding, string value);
    }

    internal interface ITimerControl
    {
        void Start();

        void Pause(int milliseconds);
    }

    public enum FeatureLoadMode : int
    {
        Ignore = 0,
        Load = 1,
    }

    /// <summary>
    /// Packed to 8 bytes: Version, Top and Left take two bytes each, followed by the two
    /// single-byte fields.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct ScreenRegion
    {
        public ushort Version;

        public short Top;

        public short Left;

        public byte Flags;

        public byte Style;
    }

    public delegate void SerializationErrorHandler(object o, global::System.Runtime.Serialization.StreamingContext context, _oFIkDoleFWinAJS3MQLsa9ngGEw errorContext);

    /// <summary>
    /// Each constant's text equals its identifier, matching the property names of the WMI
    /// Win32_Processor class.
    /// </summary>
    internal static class ProcessorPropertyNames
    {
        internal const string NumberOfLogicalProcessors = "NumberOfLogicalProcessors";

        internal const string NumberOfCores = "NumberOfCores";

        internal const string Name = "Name";

        internal const string MaxClockSpeed = "MaxClockSpeed";
    }

    /// <summary>
    /// Reverse, Push and Sort return the list type, so calls can be chained, while Pop returns an
    /// element.
    /// </summary>
    internal interface IChainableList2<T0> : global::System.Collections.Generic.IEnumerable<T0>, global::System.Collections.IEnumerable
    {
        IChainableList2<T0> Reverse();

        T0 Pop();

        IChainableList2<T0> Push(T0 item);

        IChainableList2<T0> Sort();
    }

    /// <summary>
    /// Leg has an int underlying type, so the record is two 4-byte values, 8 bytes packed.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct PatternWaypoint
    {
        public int Index;

        public PatternLeg Leg;
    }
}

#pragma warning restore 1591
