/*
 * Declares shared data types for the aircraft systems code: enums of state, request and category
 * codes, interfaces for validation, logging, message handling, resource lookup and service
 * responses, and structs whose field order and packing are fixed so they can be copied to and from
 * native memory. Only declarations appear here, with no method bodies, so any behaviour comes from
 * whatever types implement or consume them. The fixed-layout structs and the numeric enum values
 * act as contracts: reordering fields or renumbering members changes what other code reads and
 * writes.
 */
using AircraftSystems;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;

namespace AircraftSystems {
    /// <summary>
    /// NONE is 0, so a zero-initialised field or a default value reads as NONE, not as an airport.
    /// </summary>
    internal enum NavaidType2 : int
    {
        NONE = 0,
        AIRPORT = 1,
        INTERSECTION = 2,
        VOR = 3,
        NDB = 4,
        USER = 5,
        ATC = 6,
    }

    public interface IValidatable
    {
        bool Validate();

        void Reset();
    }
    /// <summary>
    /// Level4 and Level4Alias are both 4, so a switch over these constants cannot use both as case
    /// labels, and neither can be told apart from the other at run time.
    /// </summary>
    public static class LevelCodes
    {
        public const int Level0 = 0;
        public const int Level1 = 1;
        public const int Level2 = 2;
        public const int Level3 = 3;
        public const int Level4 = 4;
        public const int Level4Alias = 4;
    }
    /// <summary>
    /// Values run 0 to 3 in processing order, so a comparison such as state &gt;= FinishStarted
    /// selects both finishing states.
    /// </summary>
    internal enum CompressionState : int
    {
        NeedMore = 0,
        BlockDone = 1,
        FinishStarted = 2,
        FinishDone = 3,
    }

    /// <summary>
    /// Sequential with Pack = 1 and six doubles gives a 48-byte block with no padding; field order
    /// is the byte order, so each FieldDescription label and unit is tied to its slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct AircraftData
    {
        [FieldDescription("Plane Latitude", "degrees")]
        public double Latitude;
        [FieldDescription("Plane Longitude", "degrees")]
        public double Longitude;
        [FieldDescription("Plane Altitude", "feet")]
        public double Altitude;
        [FieldDescription("Vertical Speed", "feet per minute")]
        public double VerticalSpeed;
        [FieldDescription("Plane heading Degrees true", "degrees")]
        public double Heading;
        [FieldDescription("Ground velocity", "knots")]
        public double GroundSpeed;
    }

    public interface IStreamState
    {
        bool Accept();

        bool Accept(int p0);

        bool IsRunning();

        bool IsStalled();

        bool HasData();
    }

    internal interface IPlanProvider
    {
        IMessageHandler GetPlan();
    }

    /// <summary>
    /// In hex the groups are 0x10000 for the IFR states, 0x20000 for full stop and 0x40000 for
    /// touch and go, and each later stage keeps the earlier bits: 0x10111 contains 0x10011, so a
    /// mask test for cleared-for-approach is also true for cleared-to-land.
    /// </summary>
    internal enum ClearanceState : int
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
    /// <summary>
    /// StructLayout defaults to Ansi, so each ByValTStr field is a 260-byte buffer: 4 + 16 + 4 ×
    /// 260 + 8 + 8 + 4 = 1080 bytes with Pack = 1, and longer strings are cut to fit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DeviceRecord
    {
        public uint Flags;
        public Guid Identifier;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Model;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Manufacturer;
        public double Width;
        public double Height;
        public uint Status;
    }

    /// <summary>
    /// Values are grouped in tens: 0 to 3 for run states, 10s for jogging, 20s for homing, 30s for
    /// probing and 100 and up for stop reasons, so a cast from an unlisted number gives an unnamed
    /// value.
    /// </summary>
    internal enum MachineState : int
    {
        peSTOPPED = 0,
        peINTERNAL = 1,
        peBUFFER = 2,
        peRUNNING = 3,
        peJOGGING = 10,
        peSTOPPING = 11,
        peHOME = 20,
        peHOMING = 21,
        pePROBECOMPLETE = 30,
        pePROBE = 31,
        pePROBEERROR = 32,
        peSTOP_LIMIT = 100,
        peSTOP_EMERGENCY = 101,
        peSTOP_BUFFER_UNDERFLOW = 102,
        peSTOP_NOT_READY = 110,
    }

    internal interface IResourceResolver
    {
        SymbolScope Resolve(Assembly p0);
        SymbolScope Resolve(string p0);
        SymbolScope ResolveAs(Assembly p0, Type p1);
        SymbolScope ResolveAs(string p0, Type p1);
        bool Exists(string p0);
        SymbolScope[] GetAll();
    }

    /// <summary>
    /// Takes an opaque pointer and an int flag; a delegate of this type handed to native code must
    /// stay referenced for as long as that code may call it.
    /// </summary>
    internal delegate void TimerWaitCallback(IntPtr lpParameter, int TimerOrWaitFired);

    /// <summary>
    /// Codes are not contiguous (133, 136 to 143 and 145 to 254 are unused) and the highest is 255,
    /// so every code fits in one byte.
    /// </summary>
    internal enum RequestCode : int
    {
        REQUEST_GET_PARAMETER = 129,
        REQUEST_SET_PARAMETER = 130,
        REQUEST_GET_VARIABLES = 131,
        REQUEST_SET_TARGET = 132,
        REQUEST_CLEAR_ERRORS = 134,
        REQUEST_MOTOR_OFF = 135,
        REQUEST_REINITIALIZE = 144,
        REQUEST_START_BOOTLOADER = 255
    }

    public interface IMessageHandler2
    {
        void Handle(HandlerMessage p0);
    }

    internal interface ILabeled
    {
        string Label { get; set; }
    }

    internal delegate Stream EntryStreamFactory(string entryName);

    internal enum AtcFacility : int
    {
        NONE = 0,
        ATIS = 1,
        CLEARANCEDELIVERY = 2,
        GROUND = 3,
        TOWER = 4,
        CENTER = 5,
        APPROACH = 6,
        DEPARTURE = 7,
        FSS = 8,
        CTAF = 9,
        ASOS = 10,
    }

    /// <summary>
    /// Phases are numbered in flight order from 0 to 7, so ordered comparisons such as phase &lt;
    /// Cruise depend on these values staying in sequence.
    /// </summary>
    public enum FlightPhase : int
    {
        PreFlight = 0,
        Takeoff = 1,
        Climb = 2,
        Cruise = 3,
        Descent = 4,
        Approach = 5,
        GA = 6,
        Done = 7
    }

    internal enum LandingSide : int
    {
        NONE = 0,
        LEFT = 1,
        RIGHT = 2,
        CENTER = 3,
        WATER = 4,
        ZoneA = 5,
        ZoneB = 6,
    }

    internal delegate void StatusChangedHandler2(object sender, StatusChangedEventArgs e);

    /// <summary>
    /// IsComplete, Warnings and Headers have no setters, so implementations own those lists and
    /// callers add to them rather than replacing them.
    /// </summary>
    internal interface IServiceResponse
    {
        ResourceSpec Status { get; set; }
        string Token { get; set; }
        long Timestamp { get; set; }
        string Subject { get; set; }
        string Title { get; set; }
        HttpStatusCode ResponseCode { get; set; }
        bool IsComplete { get; }
        string ContentType { get; set; }
        byte[] Payload { get; set; }
        Uri Endpoint { get; set; }
        string Body { get; set; }
        IList<ResponseWarning> Warnings { get; }
        IList<ResponseHeader> Headers { get; }
        ResponseResult Result { get; set; }
        string Reason { get; set; }
        Exception Error { get; set; }
        Version ProtocolVersion { get; set; }
    }

    public interface ILogger2
    {
        void Log(TraceLevel p0, string p1, Exception p2);
    }

    /// <summary>
    /// The in modifier makes the handler contravariant: a handler for a base request type can be
    /// used where a handler for a derived request type is expected.
    /// </summary>
    internal interface IRequestHandler<in TRequest> : ILockable
    {
        InvitationResponse Handle(RequestContext p0, TRequest p1, IEventChannel<TRequest> p2, bool p3);
    }

    internal enum ParkingType : int
    {
        SIMCONNECT_PARKING_TYPE_NONE = 0,
        SIMCONNECT_PARKING_TYPE_RAMP_GA = 1,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_SMALL = 2,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_MEDIUM = 3,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_LARGE = 4,
        SIMCONNECT_PARKING_TYPE_RAMP_CARGO = 5,
        SIMCONNECT_PARKING_TYPE_RAMP_MIL_CARGO = 6,
        SIMCONNECT_PARKING_TYPE_RAMP_MIL_COMBAT = 7,
        SIMCONNECT_PARKING_TYPE_GATE_SMALL = 8,
        SIMCONNECT_PARKING_TYPE_GATE_MEDIUM = 9,
        SIMCONNECT_PARKING_TYPE_GATE_HEAVY = 10,
        SIMCONNECT_PARKING_TYPE_DOCK_GA = 11,
        SIMCONNECT_PARKING_TYPE_FUEL = 12,
        SIMCONNECT_PARKING_TYPE_VEHICLE = 13
    }

    internal enum GoalState : int
    {
        GOAL_PENDING = 0,
        GOAL_COMPLETED = 1,
        GOAL_FAILED = 2
    }

    /// <summary>
    /// Eight bytes, four single-byte flags and two shorts give 16 bytes; the shorts land on even
    /// offsets, so the default packing adds no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct PacketHeader2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Bytes;
        public byte Flag1;
        public byte Flag2;
        public byte Flag3;
        public byte Flag4;
        public short Offset;
        public short Count;
    }

    /// <summary>
    /// Every field starts at offset 0, so the struct is as large as its largest member and writing
    /// one field overwrites the others; IntValue and AltIntValue always read the same four bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Ansi, Pack = 8)]
    struct ValueUnion
    {
        [FieldOffset(0)]
        public uint UIntValue;
        [FieldOffset(0)]
        public int IntValue;
        [FieldOffset(0)]
        public int AltIntValue;
        [FieldOffset(0)]
        public float FloatValue;
        [FieldOffset(0)]
        public double DoubleValue;
        [FieldOffset(0)]
        public StructPayload StructValue;
        [FieldOffset(0)]
        public PointerPayload PointerValue;
        [FieldOffset(0)]
        public IndexedPayload HandleValue;
        [FieldOffset(0)]
        public UIntTriple RefValue;
        [FieldOffset(0)]
        public BlobPayload BlobValue;
    }

    /// <summary>
    /// Pack = 1 removes padding, so each field sits right after the one before it, whatever its
    /// size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MotionSample
    {
        public AxisKind Position;
        public AxisVelocity Velocity;
        public uint Timestamp;
        public int X;
        public int Y;
        public float Pitch;
        public float Roll;
        public float Yaw;
        public float Throttle;
        public float Flaps;
    }

    /// <summary>
    /// Each new member hides the IChainable member with the same signature: calls through an
    /// IQueryBuilder reference bind here, calls through IChainable bind to the base members, and an
    /// implementation must supply both.
    /// </summary>
    internal interface IQueryBuilder : IChainable
    {
        new IChainable WithName(string p0);
        new IChainable WithPrefix(string p0);
        new IChainable WithSuffix(string p0);
        new IChainable WithType(string p0);
        new IChainable WithTag(string p0);
        new IChainable WithRange(string p0, string p1, string p2);
        new IChainable WithFilter(string p0, string p1, string p2, string p3);
        new IChainable WithValue(string p0, string p1);
        new IComponentWriter Select(string p0);
        new IComponentWriter Select(string p0, string p1);
        new IChainable Limit(string p0, string p1);
        new IChainable Limit(string p0, string p1, string p2);
    }
    /// <summary>
    /// All is Objects | Arrays (0x1 | 0x2 = 0x3), while Auto is a separate bit, so All &amp; Auto
    /// is 0 and HasFlag(All) is true only when both low bits are set.
    /// </summary>
    [Flags]
    public enum TokenKinds : int
    {
        None = 0x0, // 0
        Objects = 0x1, // 1
        Arrays = 0x2, // 2
        All = 0x3, // 3
        Auto = 0x4, // 4
    }
}
