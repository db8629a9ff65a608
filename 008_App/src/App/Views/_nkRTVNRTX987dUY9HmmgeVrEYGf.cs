/*
 * Declares shared contracts and constants with no executable logic. IFlightData reads and sets
 * aircraft, engine, navigation, autopilot and simulation state through methods. Many small
 * int-backed enums encode modes and kinds. Pack=1 and explicit-layout structs fix a byte-exact
 * shape for marshalling, and generic interfaces describe linked nodes and a read-only list. The
 * types refer to one another only where a member names another type, such as ILinkedNode<T>
 * extending ILinkedNode.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace App.Views
{
    /// <summary>
    /// Every reading is a method rather than a property. Per-engine, per-radio and per-index
    /// members take a plain int, and EngineCount is the only member here that reports how many
    /// engines exist.
    /// </summary>
    public interface IFlightData : ILevelControl
    {
        double ElevatorPosition();
        double AileronPosition();
        double RudderPosition();
        double Throttle();
        double Airspeed();
        double Altitude();
        double Heading();
        double Pitch();
        double Bank();
        double VerticalSpeed();
        double FuelQuantity();
        bool IsOnGround();
        /// <summary>
        /// The numeric types vary by member: thrust and temperature are float, while RPM and fuel
        /// flow are double.
        /// </summary>
        float GetEngineThrust(int engine);
        /// <summary>
        /// FlapsIndex returns short, but SetFlapsIndex takes int and SetFlapsDetent takes short, so
        /// values read here and written back pass through different widths.
        /// </summary>
        short FlapsIndex();
        double GetEngineRpm(int engine);
        bool IsEngineRunning(int engine);
        double GetEngineFuelFlow(int engine);
        float GetEngineTemperature(int engine);
        int EngineCount();
        ulong SimulationTicks();
        int FrameCount();
        /// <summary>
        /// TransponderCode returns uint, while SetTransponder takes ushort. A value read here above
        /// 65535 cannot be written back unchanged.
        /// </summary>
        uint TransponderCode();
        /// <summary>
        /// The index comes back together with an isValid flag through the out parameter, so callers
        /// should check the flag before using the returned index.
        /// </summary>
        int GetNavigationIndex(out bool isValid);
        int WaypointCount();
        double GetNavDeviation(int radio);
        double GetNavBearing(int radio);
        float GetNavDistance(int radio);
        byte GetAnnunciator(int index);
        int GetLightState(int index);
        double WindSpeed();
        double WindDirection();
        double MagneticVariation();
        double ConvertToFeet(double value);
        bool IsSwitchOn(int switchIndex);
        double TrueAirspeed();
        double MachNumber();
        double GroundSpeed();
        int GetRoundedBucket(double value);
        double VerticalAcceleration();
        double LateralAcceleration();
        double LongitudinalAcceleration();
        float[] TrimValues();
        bool IsWarningActive(int index);
        bool IsAlarmActive(int index);
        bool IsPaused();
        string GetLabel(int index);
        bool IsSimulationRunning();
        bool IsConnected();
        double PitchRate();
        double BankRate();
        bool IsOnApproach();
        double YawRate();
        double CourseDeviation();
        bool HasTerrainWarning();
        int ActiveRadioIndex();
        void SetElevator(double value);
        void SetAileron(double value);
        void SetRudder(double value);
        double GetTrim();
        void SetParkingBrake(bool engaged);
        void SetLandingGear(bool down);
        void SetFlapsIndex(int index);
        void SetThrottleSetting(double value);
        void SetBrakes(bool left, bool right);
        void SetTransponder(ushort code);
        void SetSwitch(int switchIndex, bool on);
        void SetFlapsDetent(short detent);
        void SetEngineLever(int engine, short position);
        void SetMixture(float value);
        void SetEngineThrottle(int engine, float value);
        void SetEngineTrim(int engine, float value);
        bool IsAutopilotEngaged();
        void SetAutopilotMode(byte mode);
        void SetHeadingBug(double heading);
        float GetVolume(int channel);
        double AutopilotAltitude();
        double AutopilotHeading();
        double AutopilotSpeed();
        double AutopilotVerticalSpeed();
        void SetAutopilotAltitude(double altitude);
        void SetAutopilotHeading(double heading);
        double NavCourse();
        double NavFrequency();
        void SetNavCourse(double course);
        void SetNavFrequency(double frequency);
        void SetPause(bool paused);
        double Temperature();
        bool IsStallWarning();
        bool IsOverspeed();
        double PressureAltitude();
        double Interpolate(double value, double min, double max, double scale);
        int DisplayMode();
        float Brightness();
        double BarometricPressure();
        double Visibility();
    }

    /// <summary>
    /// None is 0, so a default-initialised field reads as None rather than as a path kind.
    /// </summary>
    internal enum PathKind : int
    {
        None = default,
        Path = 1,
        AdjustableArrow = 2
    }

    /// <summary>
    /// The members have no explicit values, so they run 0 to 6 in declaration order. Reordering
    /// them changes every value.
    /// </summary>
    internal enum CameraColorizeMode : int
    {
        SIMCONNECT_CAMERA_COLORIZE_NORMAL,
        SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE,
        SIMCONNECT_CAMERA_COLORIZE_GREENSCALE,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT
    }

    internal interface IRefreshable
    {
        void Refresh();
    }

    internal enum PathOperation : int
    {
        None = default,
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
    /// With Pack=1 there is no padding. Under the default Ansi struct charset each ByValTStr field
    /// takes 48 bytes, the six UInt32 fields follow at offsets 96 to 116, and the struct is 120
    /// bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AircraftRecord
    {
        /// <summary>
        /// Marshalling writes at most 48 characters into this field, so longer names do not fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Path;
        public UInt32 Code;
        public UInt32 Revision;
        public UInt32 Size;
        public UInt32 Offset;
        public UInt32 Stride;
        public UInt32 Depth;
    }

    /// <summary>
    /// Packed layout: 64 bytes of label under the default Ansi charset, then Identifier at offset
    /// 64, for 68 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FacilityRecord
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Label;
        public UInt32 Identifier;
    }

    internal enum RegionKind : int
    {
        None = default,
        Rectangle = 1,
        Path = 2
    }

    internal enum DashStyle : int
    {
        Solid = default,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5
    }

    internal enum TimestampKind : int
    {

        None = default,
        DateTime = 1,
        DateTimeOffset = 2
    }

    internal static class ProcessorQueryNames
    {
        internal const string LogicalProcessorsProperty = "NumberOfLogicalProcessors";
        internal const string CoresProperty = "NumberOfCores";
        internal const string NameProperty = "Name";
        internal const string MaxClockSpeedProperty = "MaxClockSpeed";
    }

    /// <summary>
    /// The values are implicit, 0 to 5 in order, with the _NONE constant at 0.
    /// </summary>
    internal enum AtcTextType : int
    {
        SIMCONNECT_ATC_TEXT_NONE,
        SIMCONNECT_ATC_TEXT_ATC_USER,
        SIMCONNECT_ATC_TEXT_USER_ATC,
        SIMCONNECT_ATC_TEXT_ATC_AI,
        SIMCONNECT_ATC_TEXT_AI_ATC,
        SIMCONNECT_ATC_TEXT_ATIS
    }

    internal interface ILinkedNode
    {
        ILinkedNode Previous { get; }
        ILinkedNode Next { get; }
    }

    /// <summary>
    /// T is covariant (out), so an ILinkedNode&lt;Derived&gt; can be used as an
    /// ILinkedNode&lt;Base&gt;. The new properties hide the non-generic pair, so an implementer
    /// supplies both, and code holding only ILinkedNode sees the base properties.
    /// </summary>
    internal interface ILinkedNode<out T> : ILinkedNode
    {
        new ILinkedNode<T> Previous { get; }
        new ILinkedNode<T> Next { get; }
    }

    internal enum TextTrimming : int
    {
        None = default,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }

    /// <summary>
    /// Seven UInt32 counters take bytes 0 to 27. Because Pack=1 adds no alignment padding,
    /// StartTicks sits at offset 28 and LastTicks at 36, for 44 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SystemCounters
    {
        public UInt32 Reads;
        public UInt32 Writes;
        public UInt32 Errors;
        public UInt32 Retries;
        public UInt32 Bytes;
        public UInt32 Hits;
        public UInt32 Misses;

        public Int64 StartTicks;
        public Int64 LastTicks;
    }

    internal enum AvionicsPanel : int
    {
        MCP_PRO = 12,
        EFIS = 13
    }

    /// <summary>
    /// AIRPLANE is an alias of AIRCRAFT, both equal to 2. The members after it count on from the
    /// alias: HELICOPTER=3, BOAT=4, GROUND=5, WEAPON=6. Enum.GetName on 2 may return either name.
    /// </summary>
    internal enum SimObjectType : int
    {
        USER = default,
        ALL = 1,
        AIRCRAFT = 2,
        AIRPLANE = AIRCRAFT,
        HELICOPTER,
        BOAT,
        GROUND,
        WEAPON
    }

    /// <summary>
    /// These values match SimObjectType for 0 to 5, but there is no WEAPON member, so casting
    /// SimObjectType.WEAPON (6) here yields an unnamed value.
    /// </summary>
    internal enum SimObjectKind : int
    {
        USER = default,
        ALL = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5
    }

    internal enum SetCombineMode : int
    {
        Concat = default,
        Union = 1,
        Replace = 2,
        Merge = 3
    }

    internal delegate T ValueFactory<T>();

    internal enum ReadBehavior : int
    {
        Default = default,
        ReadAhead = 1,
        Ignore = 2
    }

    internal enum CameraImageMode : int
    {
        NONE = default,
        IR = 1,
        IR_BLACK_HOT = 2,
        GDATA = 3
    }

    /// <summary>
    /// Pipe is an alias of Auto, both equal to 1. No member is 0, so default(ConnectionProtocol)
    /// and an uninitialised field hold an unnamed value.
    /// </summary>
    internal enum ConnectionProtocol : int
    {
        Auto = 1,
        Pipe = Auto,
        IPv4 = 2,
        IPv6 = 23
    }

    /// <summary>
    /// Double is 0 and Decimal is implicitly 1.
    /// </summary>
    internal enum NumericType : int
    {
        Double = default,
        Decimal
    }

    internal enum ConversionResult : int
    {
        None = default,
        Success = 1,
        Overflow = 2,
        Invalid = 3
    }

    internal enum NavigationAidType : int
    {
        VOR = default,
        ADF,
        Locator,
        ILS,
    }

    internal interface IOrdered
    {
        int Order { get; }
    }
    internal enum TestStatus : int
    {
        PENDING = default,
        PASSED = 1,
        FAILED = 2
    }
    /// <summary>
    /// The layout is explicit with a total size of 59 bytes and no alignment, so the int and float
    /// fields sit at odd offsets 19 to 55, each 4 bytes wide and back to back.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 59)]
    public struct ForceFeedbackPacket
    {
        [FieldOffset(0)]
        public EffectHeader head;
        /// <summary>
        /// bits starts at 6 and TrimSpeed at 17, so EffectBits must fit in 11 bytes or it overlaps
        /// TrimSpeed. Likewise head must fit in 6 bytes.
        /// </summary>
        [FieldOffset(6)]
        public EffectBits bits;
        [FieldOffset(17)]
        public short TrimSpeed;
        [FieldOffset(19)]
        public float TorqueScale;
        [FieldOffset(23)]
        public int PositionSetpoint;
        [FieldOffset(27)]
        public int TargetVelocity;
        [FieldOffset(31)]
        public float Frequency;
        [FieldOffset(35)]
        public float T_Amplitude;
        [FieldOffset(39)]
        public int T_DifferenceWeakener;
        [FieldOffset(43)]
        public int P_Amplitude;
        [FieldOffset(47)]
        public float TorqueCoefficient;
        [FieldOffset(51)]
        public int static_band;
        /// <summary>
        /// dynamic_band occupies bytes 55 to 58, ending exactly at the declared Size of 59. Adding
        /// a field after it requires a larger Size.
        /// </summary>
        [FieldOffset(55)]
        public int dynamic_band;
    }

    internal interface IFormattableText : IStringConverter, ILocalizable
    {
        string Format(FormatStyle style);
    }

    /// <summary>
    /// The numeric order is not the order of legs around the pattern: BASE is 5 while FINAL is 4.
    /// Comparing values does not give leg sequence.
    /// </summary>
    internal enum TrafficPatternLeg : int
    {
        NONE = default,
        DOWNWIND = 1,
        CROSSWIND = 2,
        SHORT_FINAL = 3,
        FINAL = 4,
        BASE = 5,
        UPWIND = 6
    }

    internal enum StringEscapeMode : int
    {
        Default = default,
        EscapeNonAscii,
        EscapeHtml
    }

    /// <summary>
    /// The members are single bits and can be combined. For example, a station with a nav signal
    /// and DME is 0b1001, which is 9.
    /// </summary>
    [Flags]
    internal enum VorListSignals : int
    {
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_NAV_SIGNAL = 0b0000_0001,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_LOCALIZER = 0b0000_0010,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_GLIDE_SLOPE = 0b0000_0100,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_DME = 0b0000_1000
    }

    internal enum JsonTokenKind : int
    {
        None = default,
        Object = 1,
        Array = 2,
        Constructor = 3
    }

    internal enum KeyKind : int
    {
        String,
        Symbol,
        DefaultValue
    }

    internal enum BrushWrapMode : int
    {
        Tile = default,
        TileFlipX,
        TileFlipY,
        TileFlipXY,
        Clamp
    }

    /// <summary>
    /// CHANGED|TAGGED gives 3. DEFAULT is 0, so HasFlag(DEFAULT) is true for every value.
    /// </summary>
    [Flags]
    internal enum ChangeState : int
    {
        DEFAULT = default,
        CHANGED = 1,
        TAGGED = 2
    }

    /// <summary>
    /// TAGGED is 1 here but 2 in ChangeState, so casting between the two enums does not carry the
    /// tag bit over.
    /// </summary>
    [Flags]
    internal enum TagState : int
    {
        DEFAULT = default,
        TAGGED = 1
    }

    internal enum ValueKind : int
    {
        Unknown = default,
        Float64 = 1,
        Int32 = 2,
        String = 3
    }

    /// <summary>
    /// TOUCHDOWN is implicitly 2, one past FULL_STOP.
    /// </summary>
    internal enum LandingCheckpoint : int
    {
        ANY = default,
        FULL_STOP = 1,
        TOUCHDOWN
    }

    /// <summary>
    /// This is a uint bit set. SMTO_NORMAL is 0 and adds nothing when combined, and values 1, 2 and
    /// 8 can be OR-ed together, for example BLOCK|ABORTIFHUNG gives 3.
    /// </summary>
    [Flags]
    internal enum SendMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = default,
        SMTO_BLOCK = 1,
        SMTO_ABORTIFHUNG = 2,
        SMTO_NOTIMEOUTIFNOTHUNG = 8
    }

    /// <summary>
    /// Json is 0, so an uninitialised field means Json rather than None, which is 2.
    /// </summary>
    internal enum SerializationFormat : int
    {
        Json,
        Xml,
        None
    }

    internal enum FillKind : int
    {
        None = default,
        Solid = 1,
        Hatch = 2,
        Texture = 3
    }

    /// <summary>
    /// The member set mirrors List&lt;T&gt; search, copy and conversion methods. Methods that
    /// produce a sublist or projection return ListView&lt;T&gt; rather than an array or
    /// List&lt;T&gt;.
    /// </summary>
    internal interface IExtendedList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        ListView<TOutput> ConvertAll<TOutput>(System.Func<T, TOutput> converter);
        void ForEach(System.Action<T> action);
        ListView<T> GetRange(int index, int count);
        void CopyTo3(T[] array);
        void CopyTo(T[] array, int arrayIndex);
        void CopyTo2(int index, T[] array, int arrayIndex, int count);
        bool Exists(System.Predicate<T> match);
        T Find(System.Predicate<T> match);
        ListView<T> FindAll(System.Predicate<T> match);
        int FindIndex(System.Predicate<T> match);
        int FindIndex(int startIndex, System.Predicate<T> match);
        int FindIndex(int startIndex, int count, System.Predicate<T> match);
        T FindLast(System.Predicate<T> match);
        int FindLastIndex(System.Predicate<T> match);
        int FindLastIndex(int startIndex, System.Predicate<T> match);
        int FindLastIndex(int startIndex, int count, System.Predicate<T> match);
        bool TrueForAll(System.Predicate<T> match);
        /// <summary>
        /// As with List&lt;T&gt;.BinarySearch, the items must already be sorted by the same
        /// comparer or the result is unreliable.
        /// </summary>
        int BinarySearch(T item);
        int BinarySearch(T item, System.Collections.Generic.IComparer<T> comparer);
        int BinarySearch(int index, int count, T item, System.Collections.Generic.IComparer<T> comparer);
    }
}
