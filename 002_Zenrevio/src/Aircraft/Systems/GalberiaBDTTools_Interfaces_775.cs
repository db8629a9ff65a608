/*
 * Declares the shared contracts and data shapes for the aircraft systems code. These are device
 * session and status interfaces, and enums for device models, update and refresh modes,
 * serialization options and SimConnect surface types. There are also fixed-layout structs for
 * device packets, firmware blocks, vectors and panel layouts. Structs marked sequential with Pack
 * = 1 have no padding between fields, so their field order and field types fix their marshalled
 * byte image, and reordering or retyping a field changes it. No member here has a body, so all
 * behaviour comes from implementing types and callers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Aircraft_Systems
{
    internal interface IDeviceSession
    {
        void Close();

        string GetName();

        bool Open(string p0);
    }
    /// <summary>
    /// Values are explicit and leave gaps (0–3, 10–11, 15–16, 20–21, 28–32, 37–41, 50, 255).
    /// Casting an arbitrary integer can therefore yield a value no member names, and Enum.IsDefined
    /// tells those apart.
    /// </summary>
    internal enum DeviceType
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
    /// Marshalled size is 22 bytes: four ushorts (8), three shorts (6), two bytes (2) and three
    /// ushorts (6), packed with no padding.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct DataPacket
    {
        public ushort Timestamp;

        public ushort Sequence;

        public ushort Length;

        public ushort Checksum;

        /// <summary>
        /// The offsets are signed shorts, ranging from -32768 to 32767, unlike the unsigned header
        /// fields before them.
        /// </summary>
        public short OffsetX;

        public short OffsetY;

        public short OffsetZ;

        public byte Flags;

        public byte Status;

        public ushort Reserved;

        public ushort Index;

        public ushort Total;
    }
    public interface IDeviceStatus2
    {
        bool IsOnline();

        DeviceSnapshot GetSnapshot();
    }
    internal interface IDeviceInfo
    {
        // Properties
        string Name { get; }
        bool IsConnected { get; }
        string Revision { get; }
    }
    internal enum PowerState
    {
        OFF = 0,
        ON = 1,
    }

    internal interface IHasChanges
    {
        bool HasChanges();
    }


    /// <summary>
    /// Both key and value come back typed as object, so consumers must cast each pair themselves.
    /// </summary>
    internal delegate IEnumerable<KeyValuePair<object, object>> ObjectEnumerator(object o);

    /// <summary>
    /// This struct has no StructLayout attribute, so the default sequential layout applies.
    /// SizeConst only governs marshalling, where Payload fills exactly 8 inline bytes after Size.
    /// In managed code the array stays null until assigned.
    /// </summary>
    internal struct ByteArrayHeader
    {
        public byte Size;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Payload;
    }
    /// <summary>
    /// No member has an explicit value, so the members number 0 to 4 in declaration order, and
    /// inserting one renumbers every member after it.
    /// </summary>
    internal enum UpdateMode
    {
        NEVER,
        ONCE,
        VISUAL_FRAME,
        SIM_FRAME,
        SECOND
    }
    /// <summary>
    /// With default packing, the seven byte fields take offsets 0–6 and Duration is aligned to
    /// offset 8, giving a marshalled size of 12.
    /// </summary>
    internal struct ColorSample
    {
        public byte Red;

        public byte Green;

        public byte Blue;

        public byte Alpha;

        public byte Brightness;

        public byte Contrast;

        public byte Gamma;

        public int Duration;
    }

    /// <summary>
    /// Three packed uints make a 12-byte record.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3UInt
    {
        public uint X;

        public uint Y;

        public uint Z;
    }
    internal interface ILogger
    {
        void Log(string p0, string p1);

        void Log(string p0, Exception p1);
    }
    /// <summary>
    /// Include is 0, so testing it with HasFlag is always true. IgnoreAndPopulate (3) equals Ignore
    /// | Populate, and a check for both bits needs (mode &amp; IgnoreAndPopulate) ==
    /// IgnoreAndPopulate.
    /// </summary>
    [Flags]
    public enum SerializeMode
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = 3,
    }
    public enum SimulatorKind
    {
        MSFS,
        XPlane,
        Embedded,
        SimConnect,
    }

    public enum NullHandling
    {
        Error = 0,
        Ignore = 1,
        Serialize = 2,
    }
    internal enum LicenseLevel
    {
        ACADEMIC,
        PROFESSIONAL,
        PROFESSIONAL_PLUS,
        UNKNOWN
    }
    /// <summary>
    /// The only member carries the value 50, so (int)ProtocolVersion.version yields 50.
    /// </summary>
    internal enum ProtocolVersion
    {
        version = 50,
    }
    public enum ConstructorMode
    {
        Default = 0,
        AllowNonPublicDefaultConstructor = 1,
    }
    /// <summary>
    /// Marshalled size is 57 bytes: 55 data bytes followed by Flags and then Checksum, with no
    /// padding.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FirmwareBlock
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 55)]
        public byte[] Data;

        public byte Flags;

        public byte Checksum;
    }
    /// <summary>
    /// The values start at 12, so default(PanelKind) is 0 and matches no named member.
    /// </summary>
    internal enum PanelKind
    {
        MCP_PRO = 12,
        EFIS = 13
    }
    internal interface IAircraftSource
    {
        int GetValueCount();
        ControlGroups GetValueInfo();
        string GetTitle();
    }
    internal enum ConnectionOption
    {
        First,
        Second,
        Third,
    }
    /// <summary>
    /// Field order is the marshalled byte order. The sizes of the custom-typed fields decide the
    /// offsets of every field after them, and Surface, as an int-based enum, takes 4 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct SurfaceInfo
    {
        public SurfaceCoordinate Position;

        public UInt32 Latitude;

        public UInt32 Longitude;

        public Int32 Altitude;

        public SurfaceAngle Heading;

        public SurfaceRatio Pitch;

        public UInt32 Speed;

        public SurfaceDistance Bank;

        public SurfaceLevel Kind;

        public SurfaceType Surface;
    }
    internal interface IIndicatorController : IServiceTarget
    {
        /// <summary>
        /// The nullable return lets an implementation report the absence of a value as null instead
        /// of a sentinel number.
        /// </summary>
        int? GetIndicatorValue(BeldaLor.GlobalEntityId entity);

        void SetIndicatorState(BeldaLor.GlobalEntityId entity, CyvoTor.IndicatorState state);

        void SetIndicatorFlag(BeldaLor.GlobalEntityId entity, bool boolean);

        void SetIndicatorLevel(BeldaLor.GlobalEntityId entity, double value);

        void SetIndicatorLevel2(BeldaLor.GlobalEntityId entity, double value);

        void SetIndicatorPair(BeldaLor.GlobalEntityId entity, bool force, bool writeback);
    }
    /// <summary>
    /// Title, Description, Path and Data are references. Copying the struct therefore copies the
    /// references, so two copies share one Data array, and writing into it is visible through both.
    /// </summary>
    internal struct ProfileRecord
    {
        public int Id;

        public int ParentId;

        public int SortOrder;

        public byte Level;

        public string Title;

        public string Description;

        public string Path;

        public bool IsVisible;

        public bool IsLocked;

        public byte Red;

        public byte Green;

        public byte Blue;

        public byte[] Data;

        public byte Kind;

        public byte Align;

        public bool IsEnabled;
    }
    /// <summary>
    /// Itself aliases Default (1) and WithMembers is 1 | 2 = 3. Because no member is 0,
    /// default(ExportScope) names nothing.
    /// </summary>
    [Flags]
    internal enum ExportScope
    {
        Default = 1,
        Itself = ExportScope.Default,
        Members = 2,
        WithMembers = ExportScope.Itself | ExportScope.Members
    }
    public interface IXmlSettings
    {
        bool IsEnabled();

        object GetValue();
        XElement GetElement(string p0, XElement p1);
    }
    public enum TimeKind
    {
        Local = 0,
        Utc = 1,
        Unspecified = 2,
        RoundtripKind = 3,
    }
    /// <summary>
    /// The cursor type is constrained to a struct, so GetEnumerator hands it back by value. Callers
    /// using T1 directly avoid boxing it behind an interface.
    /// </summary>
    internal interface IProvider<out T0, T1> where T1 : struct, ICursor<T0>
    {
        T1 GetEnumerator();
    }
    internal struct TextTriple
    {
        public string Primary;

        public string Secondary;

        public string Tertiary;
    }
    /// <summary>
    /// Three packed floats make a 12-byte record.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3
    {
        public float X;

        public float Y;

        public float Z;
    }
    /// <summary>
    /// Each BitN member is the single bit 1 &lt;&lt; N, and Bits1And2 is 2 | 4 = 6. CompositeA
    /// works out to 512 + 1024 + 2048 + 32768 = 36352. CompositeD is 256 + 131072 + 33554432 =
    /// 33685760. Every bit of CompositeD also lies in CompositeB, so (CompositeB &amp; CompositeD)
    /// == CompositeD.
    /// </summary>
    [Flags]
    internal enum ObjectFlags : uint
    {
        None = 0u,
        Bit0 = 1u,
        Bit1 = 2u,
        Bit2 = 4u,
        Bits1And2 = 6u,
        Bit3 = 8u,
        Bit4 = 16u,
        Bit5 = 32u,
        Bit6 = 64u,
        Bit7 = 128u,
        Bit8 = 256u,
        Bit9 = 512u,
        Bit10 = 1024u,
        Bit11 = 2048u,
        Bit12 = 4096u,
        Bit13 = 8192u,
        Bit14 = 16384u,
        Bit15 = 32768u,
        Bit16 = 65536u,
        Bit17 = 131072u,
        Bit18 = 262144u,
        Bit19 = 524288u,
        Bit20 = 1048576u,
        Bit21 = 2097152u,
        Bit22 = 4194304u,
        Bit23 = 8388608u,
        Bit24 = 16777216u,
        Bit25 = 33554432u,
        Bit26 = 67108864u,
        Bit27 = 134217728u,
        Bit28 = 268435456u,
        Bit29 = 536870912u,
        Bit30 = 1073741824u,
        Bit31 = 2147483648u,
        CompositeA = Bit9 | Bit10 | Bit11 | Bit15,
        CompositeB = Bit6 | Bit8 | Bit12 | Bit13 | Bit14 | Bit15 | Bit17 | Bit25 | Bit28,
        CompositeC = Bit22 | Bit25 | Bit26 | Bit29,
        CompositeD = Bit8 | Bit17 | Bit25
    }
    internal interface IEnumerableSource<T0>
    {
        System.Collections.Generic.IEnumerator<T0> GetEnumerator();
    }
    /// <summary>
    /// The implicit values run from CONCRETE at 0 to WRIGHT_FLYER_TRACK at 24, with LAST at 25.
    /// UNKNOWN is set to 254, so UNDEFINED follows at 255.
    /// </summary>
    internal enum SurfaceType
    {
        SIMCONNECT_SURFACE_TYPE_CONCRETE,
        SIMCONNECT_SURFACE_TYPE_GRASS,
        SIMCONNECT_SURFACE_TYPE_WATER,
        SIMCONNECT_SURFACE_TYPE_GRASS_BUMPY,
        SIMCONNECT_SURFACE_TYPE_ASPHALT,
        SIMCONNECT_SURFACE_TYPE_SHORT_GRASS,
        SIMCONNECT_SURFACE_TYPE_LONG_GRASS,
        SIMCONNECT_SURFACE_TYPE_HARD_TURF,
        SIMCONNECT_SURFACE_TYPE_SNOW,
        SIMCONNECT_SURFACE_TYPE_ICE,
        SIMCONNECT_SURFACE_TYPE_URBAN,
        SIMCONNECT_SURFACE_TYPE_FOREST,
        SIMCONNECT_SURFACE_TYPE_DIRT,
        SIMCONNECT_SURFACE_TYPE_CORAL,
        SIMCONNECT_SURFACE_TYPE_GRAVEL,
        SIMCONNECT_SURFACE_TYPE_OIL_TREATED,
        SIMCONNECT_SURFACE_TYPE_STEEL_MATS,
        SIMCONNECT_SURFACE_TYPE_BITUMINUS,
        SIMCONNECT_SURFACE_TYPE_BRICK,
        SIMCONNECT_SURFACE_TYPE_MACADAM,
        SIMCONNECT_SURFACE_TYPE_PLANKS,
        SIMCONNECT_SURFACE_TYPE_SAND,
        SIMCONNECT_SURFACE_TYPE_SHALE,
        SIMCONNECT_SURFACE_TYPE_TARMAC,
        SIMCONNECT_SURFACE_TYPE_WRIGHT_FLYER_TRACK,
        SIMCONNECT_SURFACE_TYPE_LAST,
        SIMCONNECT_SURFACE_TYPE_UNKNOWN = 254,
        SIMCONNECT_SURFACE_TYPE_UNDEFINED,
    }
    internal enum AngleUnit
    {
        RADIANS,
        DEGREES,
        METERS,
    }
    /// <summary>
    /// TryTake returns whether an item came out, and its out value is meaningful only when the
    /// result is true. IndexOf accepts any object rather than T0.
    /// </summary>
    internal interface ICollectionSink<T0> : System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<T0>
    {
        void Add(T0 p0);
        bool TryTake(out T0 p0);
        int IndexOf(object p0);
    }
    internal enum JobResult
    {
        COMPLETED = 0,
        FAILED = 1,
    }
    /// <summary>
    /// A const is substituted at each use site, so 128 is fixed at compile time rather than read at
    /// run time.
    /// </summary>
    internal static class LimitConstants
    {
        internal const int MaxItems = 128;
    }
    /// <summary>
    /// Three packed doubles make a 24-byte record.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3Double
    {
        public double X;

        public double Y;

        public double Z;
    }
    public interface ITypeResolver
    {
        TypeHandler Resolve(Type p0);
    }

    /// <summary>
    /// The signature matches EventHandler, but delegate types are distinct. An EventHandler
    /// instance cannot be assigned here without wrapping it.
    /// </summary>
    internal delegate void EventNotifier(object sender, EventArgs e);
    /// <summary>
    /// Each member is a single bit from 1 to 1024 and none is 0, so combinations must be built with
    /// | and checked with &amp;.
    /// </summary>
    [Flags]
    internal enum MemoryProtection : uint
    {
        NoAccess = 1u,
        Readonly = 2u,
        ReadWrite = 4u,
        WriteCopy = 8u,
        Execute = 16u,
        ExecuteRead = 32u,
        ExecuteReadWrite = 64u,
        ExecuteWriteCopy = 128u,
        Guard = 256u,
        NoCache = 512u,
        WriteCombine = 1024u
    }
    internal enum RefreshMode
    {
        Always,
        OnChanged,
    }
    internal interface IHasTertiary
    {
        object Tertiary { get; }
    }

    [Flags]
    internal enum TagFlags3 : int
    {
        DEFAULT = 0x00000000,
        TAGGED = 0x00000001
    }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct VersionTriple
    {
        public uint Major;

        public uint Minor;

        public uint Revision;
    }
    internal interface ITimestampSource
    {
        long GetTicks();
    }
    public interface IPanelController
    {
        void Attach(IFilterable p0);
        void Detach();
        // Properties
        string Title { get; }
    }
    /// <summary>
    /// With params, callers may list arguments inline. An explicit null passes a null array rather
    /// than an empty one.
    /// </summary>
    internal delegate T1 InvokeDelegate<T0, T1>(T0 target, params object[] args);
    /// <summary>
    /// FAST_REPEAT_TIMER | SLOW_REPEAT_TIMER gives 3. GROUPID_IS_PRIORITY sits at 0x10, leaving 0x4
    /// and 0x8 unnamed.
    /// </summary>
    [Flags]
    internal enum TimerFlags : int
    {
        DEFAULT = 0x00000000,
        FAST_REPEAT_TIMER = 0x00000001,
        SLOW_REPEAT_TIMER = 0x00000002,
        GROUPID_IS_PRIORITY = 0x00000010
    }

    /// <summary>
    /// After Group come 20 button bytes, then three ints and three trailing bytes, 35 bytes in all.
    /// Pack = 1 leaves the ints unaligned straight after Button20.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct ControlLayout
    {
        public ControlSpec Top;

        public ControlSpec Bottom;

        public ControlSpec Left;

        public ControlSpec Right;

        public ControlSpec Center;

        public ControlGroup2 Group;

        public byte Button1;

        public byte Button2;

        public byte Button3;

        public byte Button4;

        public byte Button5;

        public byte Button6;

        public byte Button7;

        public byte Button8;

        public byte Button9;

        public byte Button10;

        public byte Button11;

        public byte Button12;

        public byte Button13;

        public byte Button14;

        public byte Button15;

        public byte Button16;

        public byte Button17;

        public byte Button18;

        public byte Button19;

        public byte Button20;

        public int LedMask;

        public int EncoderMask;

        public int DisplayMask;

        public byte Brightness;

        public byte Contrast;

        public byte Flags;
    }
    /// <summary>
    /// With default packing every field is already naturally aligned (bytes at 0 and 1, ushorts at
    /// 2 and 4, bytes at 6 and 7), so the struct is 8 bytes with no padding.
    /// </summary>
    internal struct AxisState2
    {
        public byte Flags;

        public byte Kind;

        public ushort RawValue;

        public ushort Calibration;

        public byte Deadzone;

        public byte Reserved;
    }
}
