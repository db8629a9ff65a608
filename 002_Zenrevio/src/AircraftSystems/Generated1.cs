/*
 * Declares the shared vocabulary of the AircraftSystems namespace. It holds plain enums that name
 * modes, states and commands, and flag enums whose members combine bitwise. It holds structs whose
 * byte layout is fixed by StructLayout, FieldOffset and MarshalAs so they can be copied to or from
 * native memory or raw buffers. It also holds interfaces and delegates that other classes
 * implement or raise, and a static class of ZIP archive and AES constants. None of these types has
 * method bodies or mutable shared state, so nothing here depends on any order of calls.
 */
namespace AircraftSystems {
    internal enum TriggerKind : int {
        GOAL = 0,
        MISSION_OBJECTIVE = 1,
        FLIGHT_SEGMENT = 2,
        LANDING_TRIGGER = 3,
    }
    /// <summary>
    /// Each member has an explicit number, so a value cast from an int maps by number; reordering
    /// the names does not change what a stored number means, but renumbering does.
    /// </summary>
    internal enum ViewReference : int {
        OBJECT_PANEL = 0,
        OBJECT_VIRTUAL = 1,
        OBJECT_CENTER = 2,
        OBJECT_PILOT = 3,
        TOWER = 4,
        FIXED = 5,
        WORLD_OBJECT = 6,
        LATLONALT_ORTHOGONAL = 7,
        OBJECT_AI_VIRTUAL = 8,
    }
    internal interface IMessageHandler {
        void HandleMessage(SymbolScope scope);
        void Flush();
    }
    internal interface IStatusProvider {
        bool IsReady();
        void Reset();
    }
    /// <summary>
    /// The None member is 0, so HasFlag(ZipHostSystem.None) returns true for every value; use a
    /// comparison with None to test for no bits set.
    /// </summary>
    [System.Flags]
    internal enum ZipHostSystem : int {
        None = 0,
        DOS = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8,
    }
    /// <summary>
    /// Pack = 1 removes all padding, so the marshaled size is the 16 single bytes plus four 24-byte
    /// arrays: 16 + 4 × 24 = 112 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct ControlStatusBlock {
        public byte Byte00;
        public byte Byte01;
        public byte Byte02;
        public byte Byte03;
        public byte Byte04;
        public byte Byte05;
        public byte Byte06;
        public byte Byte07;
        public byte Byte08;
        public byte Byte09;
        public byte Byte10;
        public byte Byte11;
        public byte Byte12;
        public byte Byte13;
        public byte Byte14;
        public byte Byte15;
        /// <summary>
        /// SizeConst fixes the native size of each segment at 24 bytes, whatever the length of the
        /// managed array. A default-constructed struct leaves the array null until code assigns
        /// one.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Segment1;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Segment2;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Segment3;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Segment4;
    }
    internal enum ErrorAction : int {
        Throw = 0,
        Skip = 1,
        Retry = 2,
        InvokeErrorEvent = 3,
    }
    /// <summary>
    /// Inside this namespace the plain name IFormatProvider binds to this interface, not
    /// System.IFormatProvider, so code here that needs the framework interface must qualify it.
    /// </summary>
    internal interface IFormatProvider : INameFormatter, IValueConverter {
        string FormatValue(_r6nZ2uwN5SMRyVlxto7rsJumDfD value);
    }
    public interface IIndicatorBus : IHandler {
        /// <summary>
        /// The return type is nullable, so callers must check HasValue before reading the index.
        /// </summary>
        System.Nullable<int> GetIndicatorIndex(BeldaLor.GlobalEntityId id);
        void SetIndicatorState(BeldaLor.GlobalEntityId id, CyvoTor.IndicatorState state);
        void SetIndicatorFlag(BeldaLor.GlobalEntityId id, bool flag);
        void SetIndicatorValue(BeldaLor.GlobalEntityId id, double value);
        /// <summary>
        /// This overload takes a double while the other SetIndicatorState takes an IndicatorState,
        /// so the type of the second argument selects which one is called.
        /// </summary>
        void SetIndicatorState(BeldaLor.GlobalEntityId id, double state);
        void SetIndicatorFlags(BeldaLor.GlobalEntityId id, bool first, bool second);
    }
    /// <summary>
    /// DEFAULT is 0 and carries no bit. A value with TAGGED and UNBLOCK both set is 3.
    /// </summary>
    [System.Flags]
    internal enum TransferFlags : int {
        DEFAULT = 0,
        TAGGED = 1,
        UNBLOCK = 2,
    }
    internal interface IHttpRequestFactory {
        System.Net.HttpWebRequest CreateRequest1(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure);
        System.Net.HttpWebRequest CreateRequest2(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure);
        System.Net.HttpWebRequest CreateRequest3(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure);
        System.Net.HttpWebRequest CreateRequest4(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure);
        System.Net.HttpWebRequest CreateRequest5(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure);
        System.Net.HttpWebRequest CreateRequest6(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure);
        System.Net.HttpWebRequest CreateRequest7(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure);
        System.Net.HttpWebRequest CreateRequest8(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure);
        /// <summary>
        /// These two builders take a resource string in addition to the configure callback; the
        /// other eight take only the callback.
        /// </summary>
        System.Net.HttpWebRequest CreateRequest9(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure, string resource);
        System.Net.HttpWebRequest CreateRequest10(System.Action<_sPqJUbObICr2mOV1p04HSIf2d6N> configure, string resource);
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions1();
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions2();
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions3();
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions4();
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions5();
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions6();
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions7();
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions8();
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions9(string resource);
        _sPqJUbObICr2mOV1p04HSIf2d6N CreateOptions10(string resource);
    }
    internal enum ValidationState : int {
        Initializing = 0,
        Error = 1,
        Valid = 2,
    }
    public delegate void SerializingErrorHandler(object o, System.Runtime.Serialization.StreamingContext context, _QDJVx7eAfOCS3IccWahfColcetq errorContext);
    public enum LinkDirection : int {
        Uplink = 0,
        Downlink = 1,
    }
    /// <summary>
    /// Pack = 1 places the fields back to back: six doubles take 6 × 8 = 48 bytes, and two uints
    /// take 8 more, so the record is 56 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct PlaneStateData {
        [FieldDescriptionAttribute("Plane Latitude", "degrees")]
        public double Latitude;
        [FieldDescriptionAttribute("Plane Longitude", "degrees")]
        public double Longitude;
        [FieldDescriptionAttribute("Plane Altitude", "feet")]
        public double Altitude;
        [FieldDescriptionAttribute("Plane Pitch Degrees", "degrees")]
        public double PitchDegrees;
        [FieldDescriptionAttribute("Plane Bank Degrees", "degrees")]
        public double BankDegrees;
        [FieldDescriptionAttribute("Plane heading Degrees magnetic", "degrees")]
        public double MagneticHeading;
        /// <summary>
        /// The description calls this a bool, but it is stored as a four-byte uint, so readers
        /// compare it with zero rather than casting to bool.
        /// </summary>
        [FieldDescriptionAttribute("Sim on ground", "bool")]
        public uint OnGround;
        /// <summary>
        /// Airspeed is held as an unsigned whole number of knots, so any fractional part is lost.
        /// </summary>
        [FieldDescriptionAttribute("Airspeed indicated", "knots")]
        public uint IndicatedAirspeed;
    }
    /// <summary>
    /// There is no StructLayout attribute, so the struct uses the default sequential layout. The
    /// seven status bytes plus the 13-byte payload end at offset 7 + 13 = 20. That is a multiple of
    /// 4, so Value1 starts at 20 and Value2 at 24 with no padding, giving 28 bytes.
    /// </summary>
    internal struct SwitchPanelBlock {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte Status1;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte Status2;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte Status3;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte Status4;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte Status5;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte Status6;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public byte Status7;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] Payload;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int Value1;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int Value2;
    }
    internal interface IStateSink {
        void SetState(_2qWBYxyvA3rfIMhJfUkNsUAvvpG state, bool notify);
        _2qWBYxyvA3rfIMhJfUkNsUAvvpG GetState();
    }
    internal enum ProtocolVersion : int {
        version = 50,
    }
    /// <summary>
    /// Explicit layout with Size = 22 pins each field to a byte offset. The head field starts at 0,
    /// and the flags take one byte each from offset 6 through 21, which is why the size ends at 22.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 22)]
    public struct DriveStatusWord {
        [System.Runtime.InteropServices.FieldOffset(0)]
        private _9HQdIxSri9ARCOhOut39SbUtM5A head;
        /// <summary>
        /// MarshalAs U1 makes each bool one byte in native form instead of the four-byte default.
        /// Without it the marshaled flags would not match the one-byte FieldOffset spacing.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(6)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Ready_to_switch_on;
        [System.Runtime.InteropServices.FieldOffset(7)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Switched_on;
        [System.Runtime.InteropServices.FieldOffset(8)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Operation_enabled;
        [System.Runtime.InteropServices.FieldOffset(9)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Fault;
        [System.Runtime.InteropServices.FieldOffset(10)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Voltage_enabled;
        [System.Runtime.InteropServices.FieldOffset(11)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Quick_stop;
        [System.Runtime.InteropServices.FieldOffset(12)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Switch_on_disabled;
        [System.Runtime.InteropServices.FieldOffset(13)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Warning;
        [System.Runtime.InteropServices.FieldOffset(14)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Manufacturer_specific;
        [System.Runtime.InteropServices.FieldOffset(15)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Remote;
        [System.Runtime.InteropServices.FieldOffset(16)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Target_reached;
        [System.Runtime.InteropServices.FieldOffset(17)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Internal_Limit_active;
        [System.Runtime.InteropServices.FieldOffset(18)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Setpoint_acknowledge;
        [System.Runtime.InteropServices.FieldOffset(19)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Following_error;
        [System.Runtime.InteropServices.FieldOffset(20)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;
        /// <summary>
        /// This flag takes the last byte, offset 21. A new field would need the Size value raised
        /// to stay inside the struct.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(21)]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;
    }
    internal enum UpdateMode : int {
        Always = 0,
        OnChanged = 1,
    }
    /// <summary>
    /// The delegate follows the sender-plus-arguments event pattern, with the argument type fixed
    /// to the class named in the signature.
    /// </summary>
    internal delegate void ChangeEventHandler(object sender, _fEghyY2fnGyx84unD2QfSooZAoL e);
    internal interface IValueResolver {
        T Resolve<T>(string key);
        string ResolveString(string key);
    }
    /// <summary>
    /// Chain returns an IChainable, so calls can be written one after another, each on the result
    /// of the last.
    /// </summary>
    internal interface IChainable {
        IChainable Chain(IChainable next);
    }
    public enum FieldDisplayType : int {
        NONE = 0,
        TEXT = 1,
        TEXTHEX = 2,
        FSUIPCCOMPOUND = 3,
        DROPDOWN = 4,
        SIOCVAR = 5,
    }
    /// <summary>
    /// Every field is a byte or a byte array, so no padding is added. The marshaled size is 4 + 16
    /// + 16 + 2 = 38 bytes.
    /// </summary>
    internal struct DeviceRecordHeader {
        public byte Field1;
        public byte Field2;
        public byte Field3;
        public byte Field4;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Block1;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Block2;
        public byte Field5;
        public byte Field6;
    }
    internal enum OperationResult : int {
        None = 0,
        Completed = 1,
        Error = 2,
        TimedOut = 3,
        Aborted = 4,
    }
    /// <summary>
    /// All values are compile-time constants, so they are copied into calling code when it is
    /// built; a changed value reaches other assemblies only after those assemblies are rebuilt.
    /// </summary>
    internal static class ProtocolConstants {
        /// <summary>
        /// The four signatures above the int group are typed uint, while the entry signatures below
        /// are int, so a comparison with a value read in the other type needs a cast.
        /// </summary>
        public const uint PackedToRemovableMediaSignature = 808471376u;
        public const uint Zip64EndOfCentralDirectorySignature = 101075792u;
        public const uint Zip64EndOfCentralDirectoryLocatorSignature = 117853008u;
        public const uint EndOfCentralDirectorySignature = 101010256u;
        public const int EntrySignature = 67324752;
        /// <summary>
        /// EntryDataDescriptorSignature and SplitArchiveSignature have the same value, so one
        /// switch cannot use both as case labels, and a match cannot tell the two apart by value
        /// alone.
        /// </summary>
        public const int EntryDataDescriptorSignature = 134695760;
        public const int SplitArchiveSignature = 134695760;
        public const int DirectoryEntrySignature = 33639248;
        public const int AesKeySize = 192;
        public const int AesBlockSize = 128;
        /// <summary>
        /// The three algorithm identifiers are consecutive ushort values, one each for 128, 192 and
        /// 256.
        /// </summary>
        public const ushort AesAlgorithmId128 = 26126;
        public const ushort AesAlgorithmId192 = 26127;
        public const ushort AesAlgorithmId256 = 26128;
    }
    public enum CacheMode : int {
        Default = 0,
        ReadAhead = 1,
        Ignore = 2,
    }
    internal interface IValueHolder {
        object Value {
            get;
        }

    }
    public interface IAvailabilityCheck {
        bool IsAvailable();
        WarningGroup GetWarningGroup();
    }
    internal interface ISimulationLink {
        CyvoTor.TheData GetData();
        void WriteMessage(System.DateTime timestamp, string message);
    }
    public delegate void StreamingContextHandler(object o, System.Runtime.Serialization.StreamingContext context);
    /// <summary>
    /// The numbering starts at 1, so a zero-initialised LampColor holds 0, which matches none of
    /// the names, not even None (4).
    /// </summary>
    internal enum LampColor : int {
        Green = 1,
        Amber = 2,
        Red = 3,
        None = 4,
    }
    internal enum StartPosition : int {
        NONE = 0,
        PARKING = 1,
        RUNWAY = 2,
    }
    /// <summary>
    /// Bit n − 1 stands for switch or LED n; for example SW_5 and LED_5 are both 1 &lt;&lt; 4 = 16.
    /// A switch and an LED with the same number share a value, so a uint mask reads as a switch
    /// mask or an LED mask depending only on context.
    /// </summary>
    internal enum GfmcProPanelBit : uint {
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
        /// <summary>
        /// SW_32, LED_32 and BACKLIGHT all equal the top bit (1u &lt;&lt; 31), which is why the
        /// underlying type is uint. ToString on that value returns one of the three names and gives
        /// no control over which.
        /// </summary>
        GFMCPPRO_SW_32 = 2147483648u,
        GFMCPPRO_LED_32 = 2147483648u,
        GFMCPPRO_BACKLIGHT = 2147483648u,
    }
    internal interface IAuthenticator {
        void Authenticate(IApiClient client, ResourceSpec request);
    }
    /// <summary>
    /// Pending is 0, so a default TaskState reads as pending.
    /// </summary>
    internal enum TaskState : int {
        Pending = 0,
        Succeeded = 1,
        Faulted = 2,
        Canceled = 3,
    }
    /// <summary>
    /// AddOnly is 0 and is therefore the value of an unset WriteMode.
    /// </summary>
    internal enum WriteMode : int {
        AddOnly = 0,
        AddOrUpdate = 1,
    }
    internal interface IBufferProvider {
        System.Array Buffer {
            get;
        }

    }
    /// <summary>
    /// Without a layout attribute the struct is sequential: the 8-byte array fills offsets 0 to 7,
    /// and Length, an int, starts at offset 8 with no padding, for 12 bytes in all.
    /// </summary>
    internal struct DataPacket {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data;
        public int Length;
    }
    internal interface ITimestampSource {
        _3Dcdxhhiaa6FJuQFcYUDAHbZfrab GetTimestamp(System.DateTime time);
    }
    /// <summary>
    /// The commands run from 0 to 30 with no gaps. Casting an int to DrawCommand does not check its
    /// range, so a value outside 0 to 30 passes through unnamed unless it is checked with
    /// Enum.IsDefined.
    /// </summary>
    internal enum DrawCommand : int {
        None = 0,
        BeginControl = 1,
        EndControl = 2,
        Clear = 3,
        DrawArc = 4,
        DrawEllipse = 5,
        DrawImage = 6,
        DrawLine = 7,
        DrawLines = 8,
        DrawPath = 9,
        DrawRectangle = 10,
        DrawString = 11,
        FillEllipse = 12,
        FillPath = 13,
        FillPie = 14,
        FillPolygon = 15,
        FillRectangle = 16,
        ResetClip = 17,
        ResetTransform = 18,
        Restore = 19,
        RotateTransform = 20,
        Save = 21,
        ScaleTransform = 22,
        SetClip = 23,
        TranslateTransform = 24,
        SetTextRenderingHint = 25,
        SetSmoothingMode = 26,
        SetPixelOffsetMode = 27,
        SetInterpolationMode = 28,
        SetCompositingQuality = 29,
        SetCompositingMode = 30,
    }
    internal delegate ILogCore LoggerFactoryDelegate(_n965iCcPNDWOwaiPCVBZ7tyk4rf logger);
    /// <summary>
    /// UpdatedContent is 6, which is ModifyExistingContent (2) plus bit 4, and bit 4 has no name of
    /// its own. HasFlag(UpdatedContent) is true only when both bits are set, so a value of 2 alone
    /// does not pass.
    /// </summary>
    [System.Flags]
    internal enum FileAccessFlags : int {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }
}
