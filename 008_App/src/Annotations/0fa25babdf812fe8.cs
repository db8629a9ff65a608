/*
 * Declarations only, with no executable logic: plain and bit-flag enums, small interfaces, a class
 * of string constants, a thread-static cache slot, and structs whose memory layout is fixed by
 * StructLayout, FieldOffset and MarshalAs so they can be marshalled to and from native memory.
 * Nothing in the file calls anything else, and the only state is the per-thread dictionary in
 * ThreadTypeCache. For the layout structs, field order, offsets and packing set the byte image, so
 * reordering or retyping a field changes what native code reads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Numerics;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Collections.Generic;
using System.Net.Sockets;
using System.ComponentModel.Design.Serialization;
using System.Management;
using Microsoft.Win32;
using System.Collections;
using System.Dynamic;
using System.Media;
using System.Drawing.Drawing2D;

namespace Annotations {
    /// <summary>
    /// Bit flags that can be combined; the second member has no initializer, so it follows the
    /// first and gets 2. A value of 5 therefore combines the first and third members.
    /// </summary>
    [Flags]
    internal enum VorListFlags : int {
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_NAV_SIGNAL = 1,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_LOCALIZER,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_GLIDE_SLOPE = 4,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_DME = 8
    }

    internal interface IStateReceiver {
        void Notify(int p0);
    }

    /// <summary>
    /// All fields overlap in one 16-byte block, so writing any field rewrites every field that
    /// shares those bytes, and reading one reinterprets the raw bits with no conversion. Setting
    /// ByteAt0 to 255 reads back as SByteAt0 = -1. On a little-endian machine, UIntAt0 = 0x01020304
    /// puts 4 in ByteAt0 and 1 in ByteAt3.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct ValueUnion {
        [FieldOffset(0)]
        internal byte ByteAt0;

        [FieldOffset(1)]
        internal byte ByteAt1;

        [FieldOffset(2)]
        internal byte ByteAt2;

        [FieldOffset(3)]
        internal byte ByteAt3;

        [FieldOffset(4)]
        internal byte ByteAt4;

        [FieldOffset(5)]
        internal byte ByteAt5;

        [FieldOffset(6)]
        internal byte ByteAt6;

        [FieldOffset(7)]
        internal byte ByteAt7;

        [FieldOffset(8)]
        internal byte ByteAt8;

        [FieldOffset(9)]
        internal byte ByteAt9;

        [FieldOffset(10)]
        internal byte ByteAt10;

        [FieldOffset(11)]
        internal byte ByteAt11;

        [FieldOffset(12)]
        internal byte ByteAt12;

        [FieldOffset(13)]
        internal byte ByteAt13;

        [FieldOffset(14)]
        internal byte ByteAt14;

        [FieldOffset(15)]
        internal byte ByteAt15;

        [FieldOffset(0)]
        internal sbyte SByteAt0;

        [FieldOffset(1)]
        internal sbyte SByteAt1;

        [FieldOffset(2)]
        internal sbyte SByteAt2;

        [FieldOffset(3)]
        internal sbyte SByteAt3;

        [FieldOffset(4)]
        internal sbyte SByteAt4;

        [FieldOffset(5)]
        internal sbyte SByteAt5;

        [FieldOffset(6)]
        internal sbyte SByteAt6;

        [FieldOffset(7)]
        internal sbyte SByteAt7;

        [FieldOffset(8)]
        internal sbyte SByteAt8;

        [FieldOffset(9)]
        internal sbyte SByteAt9;

        [FieldOffset(10)]
        internal sbyte SByteAt10;

        [FieldOffset(11)]
        internal sbyte SByteAt11;

        [FieldOffset(12)]
        internal sbyte SByteAt12;

        [FieldOffset(13)]
        internal sbyte SByteAt13;

        [FieldOffset(14)]
        internal sbyte SByteAt14;

        [FieldOffset(15)]
        internal sbyte SByteAt15;

        [FieldOffset(0)]
        internal ushort UShortAt0;

        [FieldOffset(2)]
        internal ushort UShortAt2;

        [FieldOffset(4)]
        internal ushort UShortAt4;

        [FieldOffset(6)]
        internal ushort UShortAt6;

        [FieldOffset(8)]
        internal ushort UShortAt8;

        [FieldOffset(10)]
        internal ushort UShortAt10;

        [FieldOffset(12)]
        internal ushort UShortAt12;

        [FieldOffset(14)]
        internal ushort UShortAt14;

        [FieldOffset(0)]
        internal short ShortAt0;

        [FieldOffset(2)]
        internal short ShortAt2;

        [FieldOffset(4)]
        internal short ShortAt4;

        [FieldOffset(6)]
        internal short ShortAt6;

        [FieldOffset(8)]
        internal short ShortAt8;

        [FieldOffset(10)]
        internal short ShortAt10;

        [FieldOffset(12)]
        internal short ShortAt12;

        [FieldOffset(14)]
        internal short ShortAt14;

        [FieldOffset(0)]
        internal uint UIntAt0;

        [FieldOffset(4)]
        internal uint UIntAt4;

        [FieldOffset(8)]
        internal uint UIntAt8;

        [FieldOffset(12)]
        internal uint UIntAt12;

        [FieldOffset(0)]
        internal int IntAt0;

        [FieldOffset(4)]
        internal int IntAt4;

        [FieldOffset(8)]
        internal int IntAt8;

        [FieldOffset(12)]
        internal int IntAt12;

        [FieldOffset(0)]
        internal ulong ULongAt0;

        [FieldOffset(8)]
        internal ulong ULongAt8;

        [FieldOffset(0)]
        internal long LongAt0;

        [FieldOffset(8)]
        internal long LongAt8;

        /// <summary>
        /// FloatAt0 shares its four bytes with IntAt0 and UIntAt0, so it exposes the bit pattern of
        /// those integers as a float, not their numeric value.
        /// </summary>
        [FieldOffset(0)]
        internal float FloatAt0;

        [FieldOffset(4)]
        internal float FloatAt4;

        [FieldOffset(8)]
        internal float FloatAt8;

        [FieldOffset(12)]
        internal float FloatAt12;

        [FieldOffset(0)]
        internal double DoubleAt0;

        [FieldOffset(8)]
        internal double DoubleAt8;
    }

    /// <summary>
    /// Members take 0 to 3 in declaration order; default(AtcMessageStatus) is the first member.
    /// </summary>
    internal enum AtcMessageStatus : int {
        SIMCONNECT_ATC_MSG_STATUS_SENT,
        SIMCONNECT_ATC_MSG_STATUS_ACCEPTED,
        SIMCONNECT_ATC_MSG_STATUS_REJECTED,
        SIMCONNECT_ATC_MSG_STATUS_RECEIVED,
    }

    internal enum StringEscapeMode : int {
        Default,
        EscapeNonAscii,
        EscapeHtml
    }

    internal enum ShapeKind : int {
        None,
        Rectangle,
        Path
    }

    internal enum WeatherMode : int {
        THEME,
        RWW,
        CUSTOM,
        GLOBAL
    }

    /// <summary>
    /// Pack = 1 with three doubles gives a contiguous 24-byte block, with pitch at offset 0, bank
    /// at 8 and heading at 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Attitude {
        public double PitchDegrees;

        public double BankDegrees;

        public double HeadingDegrees;
    }

    internal interface IStructReader {
        T0 ReadStructure<T0>(IUpdateResponse p0);
    }

    internal enum DistanceUnit : int {
        METERS,
        FEET
    }

    /// <summary>
    /// PENDING is 0, so a freshly defaulted CheckStatus field or array element reads as PENDING
    /// until it is set.
    /// </summary>
    internal enum CheckStatus : int {
        PENDING,
        PASSED,
        FAILED
    }

    /// <summary>
    /// Each constant's text equals its own name, so the strings can be passed wherever a property
    /// name is looked up by text.
    /// </summary>
    internal static class ProcessorQuery {
        internal const string NumberOfLogicalProcessors = "NumberOfLogicalProcessors";

        internal const string NumberOfCores = "NumberOfCores";

        internal const string Name = "Name";

        internal const string MaxClockSpeed = "MaxClockSpeed";
    }

    /// <summary>
    /// FAILED is 0, so an unassigned RunOutcome defaults to FAILED rather than SUCCEEDED.
    /// </summary>
    internal enum RunOutcome : int {
        FAILED,
        CRASHED,
        SUCCEEDED
    }

    internal enum ReportDetail : int {
        Simple,
        Full
    }

    /// <summary>
    /// Resolve takes and returns the same interface type, so results can be fed back in and calls
    /// chained.
    /// </summary>
    internal interface IPathResolver {
        IPathResolver Resolve(IPathResolver p0);
    }

    /// <summary>
    /// The explicit layout fixes the image at 11 bytes. MarshalAs U1 makes each bool one byte
    /// instead of the default four-byte Win32 BOOL, which keeps offsets 0 to 7 one byte apart.
    /// resByte sits at 8 and the two-byte resWord at 9, ending at byte 10 without alignment
    /// padding.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct AutopilotStatusBlock {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.U1)]
        public bool PbTrimDn;

        [FieldOffset(1)]
        [MarshalAs(UnmanagedType.U1)]
        public bool PbTrimUp;

        [FieldOffset(2)]
        [MarshalAs(UnmanagedType.U1)]
        public bool PbAutoPilot;

        [FieldOffset(3)]
        [MarshalAs(UnmanagedType.U1)]
        public bool PbPushToTalk;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.U1)]
        public bool autopilotOff;

        [FieldOffset(5)]
        [MarshalAs(UnmanagedType.U1)]
        public bool ReservedBit5;

        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool ReservedBit6;

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Drive_Fault;

        [FieldOffset(8)]
        public byte resByte;

        [FieldOffset(9)]
        public short resWord;
    }

    /// <summary>
    /// Each member is a distinct bit, so button and key states combine with OR; left button with
    /// Shift held is 1 | 8 = 9.
    /// </summary>
    internal enum MouseKeyModifiers : int {
        SIMCONNECT_BTN_LEFT = 1,
        SIMCONNECT_BTN_MID = 2,
        SIMCONNECT_BTN_RIGHT = 4,
        SIMCONNECT_KEY_SHIFT = 8,
        SIMCONNECT_KEY_CTRL = 16,
        SIMCONNECT_KEY_ALT = 32
    }

    /// <summary>
    /// Members run from 0 to 6 in declaration order, so inserting one in the middle shifts every
    /// later value.
    /// </summary>
    internal enum CameraColorizeMode : int {
        SIMCONNECT_CAMERA_COLORIZE_NORMAL,
        SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE,
        SIMCONNECT_CAMERA_COLORIZE_GREENSCALE,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT
    }

    /// <summary>
    /// Distinct bits, so several view types can be requested together; all three combined give 7.
    /// </summary>
    [Flags]
    internal enum CameraViewTypes : int {
        COCKPIT_2D = 1,
        COCKPIT_VIRTUAL = 2,
        ORTHOGONAL = 4
    }

    /// <summary>
    /// Pairs a method that returns a new array for an int argument with one that takes an array of
    /// the same element type back.
    /// </summary>
    internal interface IArrayStore<T0> {
        T0[] AllocateBuffer(int p0);

        void ReleaseBuffer(T0[] p0);
    }

    internal enum JsonTokenType : int {
        None,
        Object,
        Array,
        Constructor
    }

    /// <summary>
    /// ByValTStr with SizeConst 64 stores the string inline as a fixed 64-character buffer. Without
    /// a CharSet the default is Ansi, so that is 64 bytes followed directly by the uint, 68 bytes
    /// in all with Pack = 1. The marshaller keeps room for a terminating null, so at most 63
    /// characters of a longer label survive.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LabelledRecord {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Label;

        public uint Value;
    }

    /// <summary>
    /// ThreadStatic gives every thread its own copy of Entries, starting as null on each thread.
    /// Code must create the dictionary on each thread before use, and entries added on one thread
    /// are invisible to others.
    /// </summary>
    internal static class ThreadTypeCache {
        [ThreadStatic]
        internal static Dictionary<Type, object> Entries;
    }

    internal struct IntPair {
        public int First;

        public int Second;
    }

    /// <summary>
    /// NULL is 4026531840 and each following member is one greater, so OPEN is 4026531841, CLOSE
    /// 4026531842 and LAST 4026531947. Inserting or removing a member shifts every value after it,
    /// which changes the numbers sent for all later commands.
    /// </summary>
    internal enum SimConnectCommand : uint {
        NULL = 4026531840U,
        OPEN,
        CLOSE,
        TEST,
        MapClientEventToSimEvent,
        TransmitClientEvent,
        SetSystemEventState,
        AddClientEventToNotificationGroup,
        RemoveClientEvent,
        SetNotificationGroupPriority,
        ClearNotificationGroup,
        RequestNotificationGroup,
        AddToDataDefinition,
        ClearDataDefinition,
        RequestDataOnSimObject,
        RequestDataOnSimObjectType,
        SetDataOnSimObject,
        MapInputEventToClientEvent,
        SetInputGroupPriority,
        RemoveInputEvent,
        ClearInputGroup,
        SetInputGroupState,
        RequestReservedKey,
        SubscribeToSystemEvent,
        UnsubscribeFromSystemEvent,
        WeatherRequestInterpolatedObservation,
        WeatherRequestObservationAtStation,
        WeatherRequestObservationAtNearestStation,
        WeatherCreateStation,
        WeatherRemoveStation,
        WeatherSetObservation,
        WeatherSetModeServer,
        WeatherSetModeTheme,
        WeatherSetModeGlobal,
        WeatherSetModeCustom,
        WeatherSetDynamicUpdateRate,
        WeatherRequestCloudState,
        WeatherCreateThermal,
        WeatherRemoveThermal,
        AICreateParkedATCAircraft,
        AICreateEnrouteATCAircraft,
        AICreateNonATCAircraft,
        AICreateSimulatedObject,
        AIReleaseControl,
        AIRemoveObject,
        AISetAircraftFlightPlan,
        ExecuteMissionAction,
        CompleteCustomMissionAction,
        CameraSetRelative6DOF,
        MenuAddItem,
        MenuDeleteItem,
        MenuAddSubItem,
        MenuDeleteSubItem,
        RequestSystemState,
        SetSystemState,
        MapClientDataNameToID,
        CreateClientData,
        AddToClientDataDefinition,
        ClearClientDataDefinition,
        RequestClientData,
        SetClientData,
        FlightLoad,
        FlightSave,
        FlightPlanLoad,
        Text,
        SubscribeToFacilities,
        UnsubscribeToFacilities,
        RequestFacilitiesList,
        WeatherRequestInterpolatedStations,
        SceneryCreateObject,
        SceneryRemoveObject,
        SceneryMoveObject,
        SceneryDetectObject,
        CameraGetCurrentView,
        Draw3DLines,
        Draw3DText,
        CameraSetCurrentView,
        CameraRemove,
        VoiceCreate,
        QueueWaveOnVoice,
        QueueWaveDataOnVoice,
        PlayVoice,
        StopVoice,
        SetVoiceLooping,
        SetVoiceVolume,
        SetVoiceVolumeMax,
        SetVoiceVolumeMin,
        SetVoicePitch,
        SetVoicePosition,
        SetVoiceVelocity,
        SetVoiceConeOrientation,
        SetVoiceConeAngles,
        SetVoiceConeOuterVol,
        SetVoiceFlush,
        VoiceDestroy,
        GetVoiceVolume,
        GetVoicePitch,
        GetVoiceTimeRemaining,
        ATCSubscribeToMessages,
        ATCUnsubscribeToMessages,
        ATCSendTextMessage,
        ATCSendVoiceMessage,
        ATCRequestAgentList,
        ATCChooseMenuItem,
        ATCRegisterAgent,
        ATCUnregisterAgent,
        ATCGetCurrentClearance,
        LAST
    }

    /// <summary>
    /// SW_1 to SW_16 are single bits 0 to 15. MASK_SEL1 (15) covers SW_1 to SW_4 and MASK_SEL2
    /// (240) covers SW_5 to SW_8. For 53 (SW_1, SW_3, SW_5, SW_6), ANDing with MASK_SEL2 leaves 48,
    /// which is SW_5 | SW_6.
    /// </summary>
    internal enum GfefisSwitchFlags : int {
        GFEFIS_SW_1 = 1,
        GFEFIS_SW_2 = 2,
        GFEFIS_SW_3 = 4,
        GFEFIS_SW_4 = 8,
        GFEFIS_SW_5 = 16,
        GFEFIS_SW_6 = 32,
        GFEFIS_SW_7 = 64,
        GFEFIS_SW_8 = 128,
        GFEFIS_SW_9 = 256,
        GFEFIS_SW_10 = 512,
        GFEFIS_SW_11 = 1024,
        GFEFIS_SW_12 = 2048,
        GFEFIS_SW_13 = 4096,
        GFEFIS_SW_14 = 8192,
        GFEFIS_SW_15 = 16384,
        GFEFIS_SW_16 = 32768,
        GFEFIS_MASK_SEL1 = 15,
        GFEFIS_MASK_SEL2 = 240
    }

    internal enum MenuCommand : int {
        RESET,
        SHOW,
        HIDE,
        TITLE,
        OPTION,
        CHOICE
    }

    /// <summary>
    /// The two overloads differ only in the extra Type argument, which lets a caller narrow the
    /// returned list to one attribute type.
    /// </summary>
    internal interface IAttributeProvider {
        IList<Attribute> GetAttributes(bool p0);

        IList<Attribute> GetAttributes(Type p0, bool p1);
    }

    /// <summary>
    /// Reads, writes, formats and compares members of an arbitrary object, addressing members by
    /// string name rather than by static type.
    /// </summary>
    internal interface IMemberAccessor {
        object GetMember(object p0, string p1);

        string Format(object p0, object p1);

        bool AreEqual(object p0, object p1);

        void SetMember(object p0, string p1, object p2);
    }

    internal interface IDescriptionProvider {
        bool IsSupported(string p0);

        string Describe(ValueDescriptor p0);
    }

    /// <summary>
    /// Pack = 1 sequential layout: six doubles (48 bytes) then two uints, 56 bytes in all, with
    /// each field's offset set by declaration order. Each SimVarInfo pairs a variable name with a
    /// unit string, so the attribute order and the byte order move together if fields are
    /// reordered.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlaneStateData {
        [SimVarInfo("Plane Latitude", "degrees")]
        public double Latitude;

        [SimVarInfo("Plane Longitude", "degrees")]
        public double Longitude;

        [SimVarInfo("Plane Altitude", "feet")]
        public double Altitude;

        [SimVarInfo("Plane Pitch Degrees", "degrees")]
        public double PitchDegrees;

        [SimVarInfo("Plane Bank Degrees", "degrees")]
        public double BankDegrees;

        [SimVarInfo("Plane heading Degrees magnetic", "degrees")]
        public double HeadingDegrees;

        /// <summary>
        /// OnGround is read as a four-byte unsigned integer, with zero for false and nonzero for
        /// true.
        /// </summary>
        [SimVarInfo("Sim on ground", "bool")]
        public uint OnGround;

        [SimVarInfo("Airspeed indicated", "knots")]
        public uint AirspeedIndicated;
    }

    /// <summary>
    /// Auto and Pipe share the value 1, so they compare equal and ToString on 1 may return either
    /// name. IPv4 = 2 and IPv6 = 23 equal AddressFamily.InterNetwork and InterNetworkV6, so a cast
    /// between the two enums keeps the meaning.
    /// </summary>
    internal enum ConnectionTransport : int {
        Auto = 1,
        Pipe = 1,
        IPv4 = 2,
        IPv6 = 23
    }

    /// <summary>
    /// Most surfaces have a cast bit and a receive bit side by side; clouds only have a cast bit.
    /// Terrain casting and receiving together is 64 | 128 = 192.
    /// </summary>
    [Flags]
    internal enum SceneCastFlags : int {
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
        CLOUDS_CAST = 4096
    }

    /// <summary>
    /// These values equal System.Drawing.FontStyle member for member, so a cast keeps the style.
    /// Regular is 0, so ORing it into a combination changes nothing, and testing for it with a
    /// bitwise AND always gives zero.
    /// </summary>
    [Flags]
    internal enum TextStyle : int {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }

    /// <summary>
    /// USER is 0, so a defaulted SimObjectKind selects the user object rather than ALL.
    /// </summary>
    internal enum SimObjectKind : int {
        USER,
        ALL,
        AIRCRAFT,
        HELICOPTER,
        BOAT,
        GROUND
    }
}
