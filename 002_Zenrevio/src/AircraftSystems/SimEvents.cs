/*
 * Declares the shared vocabulary of the AircraftSystems namespace: enums, delegates, interfaces
 * for converters, filters, request building, device and map data, and fixed-layout structs. It
 * holds no logic and no state. The structs marked Sequential with Pack = 1 have no padding between
 * fields, and ByValArray fields are inlined at a fixed length. This means their unmanaged sizes
 * can be worked out from the field list alone. Numeric enum values are written out explicitly
 * wherever the numbers matter.
 */
using AircraftSystems;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    public enum ConstructorPolicy
    {
        Default = 0,
        AllowNonPublicDefaultConstructor = 1
    }

    /// <summary>
    /// Uses default sequential layout with only byte-sized elements, so the unmanaged form is 1
    /// byte of Command plus 8 inline Payload bytes, 9 in total. A default instance leaves Payload
    /// null.
    /// </summary>
    internal struct PacketHeader4
    {
        public byte Command;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Payload;
    }

    internal enum SyncStage
    {
        None = 0,
        Partial = 1,
        Sync = 2,
        Full = 3,
        Finish = 4
    }

    /// <summary>
    /// With Pack = 1, the three doubles are laid end to end in 24 bytes. This is the same layout as
    /// Coordinate3D.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PositionVector
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }

    /// <summary>
    /// Has no Pack setting, so default alignment applies. The seven bytes occupy offsets 0 to 6,
    /// and Counter is aligned to offset 8, giving 12 bytes rather than 11.
    /// </summary>
    internal struct ChannelEntry
    {
        public byte StatusByte1;
        public byte StatusByte2;
        public byte StatusByte3;
        public byte StatusByte4;
        public byte StatusByte5;
        public byte StatusByte6;
        public byte StatusByte7;
        public int Counter;
    }

    public interface IConverterProvider
    {
        ValueConverter GetConverter(Type type);
    }

    public interface IContractFilter
    {
        bool Matches(PropertyFilter filter);
    }

    /// <summary>
    /// The returned FilterDecision is the enum declared in this namespace, not the log4net type of
    /// the same name.
    /// </summary>
    internal interface ILogFilter : IFilterBase
    {
        FilterDecision Decide(log4net.Core.LoggingEvent loggingEvent);
    }

    /// <summary>
    /// Every builder method returns ResourceSpec, so calls can be chained, with Execute ending the
    /// chain. The AddOrUpdateParameter overloads mirror AddParameter one for one. AddGzipFile
    /// defaults its content type to application/x-gzip.
    /// </summary>
    internal interface ResourceSpec
    {
        ResourceSpec AddFile(string name, string path, string contentType = null);
        ResourceSpec AddFile(string name, byte[] bytes, string fileName, string contentType = null);
        ResourceSpec AddFile(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);
        ResourceSpec AddGzipFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
        ResourceSpec AddBody(object body, string xmlNamespace);
        ResourceSpec AddBody(object body);
        ResourceSpec AddHeader(object value);
        ResourceSpec AddXmlBody(object body);
        ResourceSpec AddXmlBody(object body, string xmlNamespace);
        ResourceSpec AddObject(object obj, params string[] includedProperties);
        ResourceSpec AddObject(object obj);
        ResourceSpec AddParameter(RequestSpec parameter);
        ResourceSpec AddParameter(string name, object value);
        ResourceSpec AddParameter(string name, object value, ParameterSource type);
        ResourceSpec AddParameter(string name, object value, string contentType, ParameterSource type);
        ResourceSpec AddOrUpdateParameter(RequestSpec parameter);
        ResourceSpec AddOrUpdateParameter(string name, object value);
        ResourceSpec AddOrUpdateParameter(string name, object value, ParameterSource type);
        ResourceSpec AddOrUpdateParameter(string name, object value, string contentType, ParameterSource type);
        ResourceSpec AddCookie(string name, string value);
        ResourceSpec AddAccept(string name, string value);
        ResourceSpec AddAuthorization(string name, string value);
        ResourceSpec AddQueryParameter(string name, string value);
        ResourceSpec AddQueryParameter(string name, string value, bool encode);
        /// <summary>
        /// DecompressionMethods is a System.Net flags enum, so several methods can be combined in
        /// one value.
        /// </summary>
        ResourceSpec SetDecompression(DecompressionMethods method);
        void Execute();
    }

    internal interface ITimestampFormatter
    {
        FormattedValue Format(double value);
        FormattedValue Format(DateTime value);
    }

    /// <summary>
    /// The signature is a plain source/args pair, and callers must supply a ChangeEventArgs.
    /// </summary>
    internal delegate void ChangeHandler(object source, ChangeEventArgs e);

    /// <summary>
    /// Pack = 1 and a single int field give exactly 4 bytes. The field is an int even though its
    /// FieldDescription tags it as Bool.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AttitudeFreezeRecord
    {
        [FieldDescription("IS ATTITUDE FREEZE ON", "Bool")]
        public int IsAttitudeFreezeOn;
    }

    /// <summary>
    /// The six doubles are packed without padding into 48 bytes: position in X, Y, Z, then Pitch,
    /// Bank, Heading.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StateVector
    {
        public double X;
        public double Y;
        public double Z;
        public double Pitch;
        public double Bank;
        public double Heading;
    }

    /// <summary>
    /// Values are explicit and leave gaps (3 to 10, 11 to 15, 21 to 28 and others). Casting an
    /// unlisted number yields an unnamed value, not UnsupportedDevice. Member order can change
    /// without changing any value.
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
    /// Only 12 and 13 are named. Any other integer cast to this enum is valid but has no name.
    /// </summary>
    internal enum CockpitPanel2
    {
        MCP_PRO = 12,
        EFIS = 13
    }

    /// <summary>
    /// No values are given, so members are numbered from 0 in declaration order. Inserting or
    /// reordering a member shifts the number of every later member, which matters wherever these
    /// are stored or sent as integers.
    /// </summary>
    public enum ViewCommand { ChaseViewDistanceAdd, ChaseViewDistanceSub, ChaseViewNext, ChaseViewPrev, ChaseViewToggle, EyepointBack, EyepointDown, EyepointForward, EyepointLeft, EyepointReset, EyepointRight, EyepointUp, PanDown, PanLeft, PanLeftDown, PanLeftUp, PanReset, PanResetCockpit, PanRight, PanRightDown, PanRightUp, PanTiltLeft, PanTiltRight, PanUp, ViewCockpitForward, ViewDown, ViewForward, ViewForwardLeft, ViewForwardLeftUp, ViewForwardRight, ViewForwardRightUp, ViewForwardUp, ViewLeft, ViewLeftUp, ViewMode, ViewModeRev, ViewRear, ViewRearLeft, ViewRearLeftUp, ViewRearRight, ViewRearRightUp, ViewRearUp, ViewReset, ViewRight, ViewRightUp, ViewUp, ViewVirtualCockpitForward, ZoomIn, ZoomMinus, ZoomOut, ZoomOutFine }

    internal enum OperatingSystemKind
    {
        Unknown = 0,
        Windows = 1,
        Linux = 2,
        Darwin = 3,
        FreeBSD = 4
    }

    /// <summary>
    /// Has the same shape as System.EventHandler but is a distinct delegate type. The two do not
    /// convert implicitly.
    /// </summary>
    internal delegate void NotifyHandler3(object sender, EventArgs e);

    internal enum EncryptionMode
    {
        RSA = 0,
        Compatible = 1,
        None = 2
    }

    public interface IDeviceInfo
    {
        int GetCount();
        AnnunciatorPanel GetState();
        string GetName();
    }

    /// <summary>
    /// These are const members, so their values are copied into referencing code at compile time. A
    /// change here only reaches code that is recompiled.
    /// </summary>
    internal struct UnitSymbols
    {
        public const string Seconds = "s";
        public const string Unit = "u";
    }

    /// <summary>
    /// This is a Flags enum in which IgnoreAndPopulate equals Ignore | Populate, that is 1 | 2 = 3.
    /// Include is 0, the absence of flags, so HasFlag(Include) is true for every value.
    /// </summary>
    [Flags]
    public enum DefaultValueHandling
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = 3
    }

    /// <summary>
    /// Pack = 1 places each field directly after the previous one. Offsets follow from each field's
    /// size in declaration order: Sequence and Length are 4-byte uints, and the others take the
    /// sizes of their own types.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RecordHeader
    {
        public RecordKind Kind;
        public uint Sequence;
        public uint Length;
        public int Offset;
        public ParkingType Timestamp;
        public ParkingSpotType Source;
        public uint Checksum;
        public TargetInfo Target;
        public LandingSide Route;
        public SurfaceKind Trailer;
    }

    public interface IRefreshable3
    {
        void Refresh();
    }

    public enum ScanMode
    {
        Include = 0,
        Ignore = 1
    }

    internal enum PatternDeparture
    {
        REMAIN_IN_PATTERN = 0,
        DEPART_STRAIGHT_OUT = 1,
        DEPART_NORTH = 2,
        DEPART_SOUTH = 3,
        DEPART_EAST = 4,
        DEPART_WEST = 5,
        NONE = 6
    }

    internal delegate object DynamicInvoker<T>(params object[] args);

    public interface IStatusReporter
    {
        void Reset();
        string GetMessage();
        bool TryValidate(string value);
    }

    internal struct ColorRgb
    {
        public byte R;
        public byte G;
        public byte B;
    }

    internal interface ISessionChannel
    {
        void Subscribe(ChannelRequest request, ChannelResponse response);
        void Unsubscribe(ChannelNotice notice);
        void Connect();
        void Close();
        bool IsOpen();
        void SetEnabled(bool enabled);
        /// <summary>
        /// The nullable result lets an implementation return a third outcome besides true and
        /// false.
        /// </summary>
        bool? Confirm(bool value);
    }

    /// <summary>
    /// Deny is -1, so default(FilterDecision) is Neutral (0), not Deny.
    /// </summary>
    internal enum FilterDecision
    {
        Deny = -1,
        Neutral = 0,
        Accept = 1
    }

    internal interface ILogSink
    {
        void Write(string source, string message);
        void Write(string source, Exception exception);
    }

    /// <summary>
    /// ALL and ALL_CRAFT share value 1. They compare equal, and ToString on 1 may produce either
    /// name.
    /// </summary>
    internal enum EntityCategory
    {
        USER = 0,
        ALL = 1,
        ALL_CRAFT = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        MISSION = 6,
        MOBILE_SCENERY = 7
    }

    internal delegate void PairHandler<T1, T2>(T1 first, T2 second);

    /// <summary>
    /// T is contravariant, so a provider for a base type can be used where a provider for a derived
    /// type is expected.
    /// </summary>
    internal interface IComparerProvider<in T>
    {
        IComparer<T> Comparer { get; }
    }

    /// <summary>
    /// All elements are byte-sized, so default layout gives 3 header bytes plus 8 inline Data
    /// bytes, 11 in total.
    /// </summary>
    internal struct DeviceCommand
    {
        public byte Version;
        public byte Mode;
        public byte Code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data;
    }

    internal enum ConfirmationState
    {
        NO = 0,
        REQUEST = 1,
        YES = 2
    }

    public enum SetOperation
    {
        Replace = 0,
        Intersect = 1,
        Union = 2,
        Xor = 3,
        Exclude = 4,
        Complement = 5
    }

    public interface ICduPageSource
    {
        CduPage[] getCDUPage();
    }

    /// <summary>
    /// The underlying type is byte, so the enum marshals as one byte. Its numbers are 0 and 1 and
    /// are not the frequencies in the names.
    /// </summary>
    internal enum MotorPwmFrequency : byte
    {
        MOTOR_PWM_FREQUENCY_20 = 0,
        MOTOR_PWM_FREQUENCY_5 = 1
    }

    internal interface IValueMatcher<TSource, TValue>
    {
        bool Accepts(TValue value);
    }

    /// <summary>
    /// With Pack = 1 the size is 4 + 4 + 1024 = 1032 bytes. Content is always inlined as exactly
    /// 1024 bytes, whatever Length holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SystemTimeBlock
    {
        public uint Offset;
        public uint Length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] Content;
    }

    /// <summary>
    /// Uses a packed 24-byte layout identical to PositionVector but is public.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Coordinate3D
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }

    public interface IMapItem
    {
        double GetLatitude();
        double GetLongitude();
        BeldaLor.MapItem.MapItemType GetItemType();
        string GetName();
    }

    internal enum PacketType
    {
        PKTTYPE_INITREQUEST = 0,
        PKTTYPE_DELETENOTIFY = 1,
        PKTTYPE_FLIGHTPLANFILE = 2,
        PKTTYPE_AUTOTUNE = 3,
        PKTTYPE_MENUUPDATE = 4,
        PKTTYPE_SELECTAIRPORT = 5,
        PKTTYPE_SELECTRUNWAY = 6,
        PKTTYPE_RADIOMESSAGE = 7
    }

    /// <summary>
    /// Values run 0 to 25 in sequence, and MSGSTRINGS stands apart at 32768 (0x8000). Numbers from
    /// 26 to 32767 have no name.
    /// </summary>
    internal enum AtcParamType
    {
        SIMCONNECT_ATC_PARAMTYPE_MSGID = 0,
        SIMCONNECT_ATC_PARAMTYPE_MSGSTATUS = 1,
        SIMCONNECT_ATC_PARAMTYPE_AIRPORTIDENT = 2,
        SIMCONNECT_ATC_PARAMTYPE_FLIGHTPLAN = 3,
        SIMCONNECT_ATC_PARAMTYPE_POSITION = 4,
        SIMCONNECT_ATC_PARAMTYPE_COMMFREQ = 5,
        SIMCONNECT_ATC_PARAMTYPE_SQUAWKCODE = 6,
        SIMCONNECT_ATC_PARAMTYPE_TAXIROUTE = 7,
        SIMCONNECT_ATC_PARAMTYPE_RUNWAYINDEX = 8,
        SIMCONNECT_ATC_PARAMTYPE_PARKINGINDEX = 9,
        SIMCONNECT_ATC_PARAMTYPE_PATTERNDATA = 10,
        SIMCONNECT_ATC_PARAMTYPE_HEADING = 11,
        SIMCONNECT_ATC_PARAMTYPE_ALTITUDE = 12,
        SIMCONNECT_ATC_PARAMTYPE_AIRSPEED = 13,
        SIMCONNECT_ATC_PARAMTYPE_MENUITEMS = 14,
        SIMCONNECT_ATC_PARAMTYPE_BOOLEAN = 15,
        SIMCONNECT_ATC_PARAMTYPE_WAYPOINTID = 16,
        SIMCONNECT_ATC_PARAMTYPE_INITREASON = 17,
        SIMCONNECT_ATC_PARAMTYPE_QMID = 18,
        SIMCONNECT_ATC_PARAMTYPE_PARKINGNAME = 19,
        SIMCONNECT_ATC_PARAMTYPE_SIMTIME = 20,
        SIMCONNECT_ATC_PARAMTYPE_OTHERTRAFFICID = 21,
        SIMCONNECT_ATC_PARAMTYPE_APPROACHINDEX = 22,
        SIMCONNECT_ATC_PARAMTYPE_ISCIRCLINGAPPROACH = 23,
        SIMCONNECT_ATC_PARAMTYPE_MSGSENDER = 24,
        SIMCONNECT_ATC_PARAMTYPE_MSGRECEIVER = 25,
        SIMCONNECT_ATC_PARAMTYPE_MSGSTRINGS = 32768
    }

    internal interface ILifecycle2
    {
        void Start();
        void Fail(Exception exception);
    }

    /// <summary>
    /// Packs to 8 bytes: Status and Reserved at 0 and 1, Lower at 2, Upper at 4, Group and Subgroup
    /// at 6 and 7. Each ushort already falls on a 2-byte boundary, so Pack = 1 does not change the
    /// layout here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceReport2
    {
        public byte Status;
        public byte Reserved;
        public ushort Lower;
        public ushort Upper;
        public byte Group;
        public byte Subgroup;
    }
}
