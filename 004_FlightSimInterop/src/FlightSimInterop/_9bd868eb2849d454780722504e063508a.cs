/*
 * Describes the fixed binary shapes and numeric codes used when exchanging data through interop
 * marshalling. The enums give each command, ATC parameter type and aircraft state its integer
 * code. The structs use sequential layout, with byte packing where declared, together with
 * MarshalAs sizes, so every field lands at a predictable offset in unmanaged memory. One
 * thread-static dictionary holds per-thread objects keyed by Type. The two interfaces expose
 * conversion and aircraft lookups whose behaviour belongs to implementers.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimInterop {
    /// <summary>
    /// The underlying type is uint because every code sets the high bits at 0xF0000000. Each member
    /// is the previous one plus one, so NULL is 0xF0000000, OPEN is 0xF0000001, and so on up to
    /// RequestFacilitiesList at 0xF0000043.
    /// </summary>
    internal enum SimConnectCommand : uint {
        NULL = 0xF0000000,
        OPEN = 0xF0000001,
        CLOSE = 0xF0000002,
        TEST = 0xF0000003,
        MapClientEventToSimEvent = 0xF0000004,
        TransmitClientEvent = 0xF0000005,
        SetSystemEventState = 0xF0000006,
        AddClientEventToNotificationGroup = 0xF0000007,
        RemoveClientEvent = 0xF0000008,
        SetNotificationGroupPriority = 0xF0000009,
        ClearNotificationGroup = 0xF000000A,
        RequestNotificationGroup = 0xF000000B,
        AddToDataDefinition = 0xF000000C,
        ClearDataDefinition = 0xF000000D,
        RequestDataOnSimObject = 0xF000000E,
        RequestDataOnSimObjectType = 0xF000000F,
        SetDataOnSimObject = 0xF0000010,
        MapInputEventToClientEvent = 0xF0000011,
        SetInputGroupPriority = 0xF0000012,
        RemoveInputEvent = 0xF0000013,
        ClearInputGroup = 0xF0000014,
        SetInputGroupState = 0xF0000015,
        RequestReservedKey = 0xF0000016,
        SubscribeToSystemEvent = 0xF0000017,
        UnsubscribeFromSystemEvent = 0xF0000018,
        WeatherRequestInterpolatedObservation = 0xF0000019,
        WeatherRequestObservationAtStation = 0xF000001A,
        WeatherRequestObservationAtNearestStation = 0xF000001B,
        WeatherCreateStation = 0xF000001C,
        WeatherRemoveStation = 0xF000001D,
        WeatherSetObservation = 0xF000001E,
        WeatherSetModeServer = 0xF000001F,
        WeatherSetModeTheme = 0xF0000020,
        WeatherSetModeGlobal = 0xF0000021,
        WeatherSetModeCustom = 0xF0000022,
        WeatherSetDynamicUpdateRate = 0xF0000023,
        WeatherRequestCloudState = 0xF0000024,
        WeatherCreateThermal = 0xF0000025,
        WeatherRemoveThermal = 0xF0000026,
        AICreateParkedATCAircraft = 0xF0000027,
        AICreateEnrouteATCAircraft = 0xF0000028,
        AICreateNonATCAircraft = 0xF0000029,
        AICreateSimulatedObject = 0xF000002A,
        AIReleaseControl = 0xF000002B,
        AIRemoveObject = 0xF000002C,
        AISetAircraftFlightPlan = 0xF000002D,
        ExecuteMissionAction = 0xF000002E,
        CompleteCustomMissionAction = 0xF000002F,
        CameraSetRelative6DOF = 0xF0000030,
        MenuAddItem = 0xF0000031,
        MenuDeleteItem = 0xF0000032,
        MenuAddSubItem = 0xF0000033,
        MenuDeleteSubItem = 0xF0000034,
        RequestSystemState = 0xF0000035,
        SetSystemState = 0xF0000036,
        MapClientDataNameToID = 0xF0000037,
        CreateClientData = 0xF0000038,
        AddToClientDataDefinition = 0xF0000039,
        ClearClientDataDefinition = 0xF000003A,
        RequestClientData = 0xF000003B,
        SetClientData = 0xF000003C,
        FlightLoad = 0xF000003D,
        FlightSave = 0xF000003E,
        FlightPlanLoad = 0xF000003F,
        Text = 0xF0000040,
        SubscribeToFacilities = 0xF0000041,
        UnsubscribeToFacilities = 0xF0000042,
        RequestFacilitiesList = 0xF0000043,
        /// <summary>
        /// LAST is one above the highest command, so it marks the end of the range rather than
        /// naming a command.
        /// </summary>
        LAST = 0xF0000044
    }

    /// <summary>
    /// The members are numbered implicitly from 0 to 25 in declaration order, so inserting one
    /// would renumber everything after it.
    /// </summary>
    internal enum AtcParameterType {
        SIMCONNECT_ATC_PARAMTYPE_MSGID,
        SIMCONNECT_ATC_PARAMTYPE_MSGSTATUS,
        SIMCONNECT_ATC_PARAMTYPE_AIRPORTIDENT,
        SIMCONNECT_ATC_PARAMTYPE_FLIGHTPLAN,
        SIMCONNECT_ATC_PARAMTYPE_POSITION,
        SIMCONNECT_ATC_PARAMTYPE_COMMFREQ,
        SIMCONNECT_ATC_PARAMTYPE_SQUAWKCODE,
        SIMCONNECT_ATC_PARAMTYPE_TAXIROUTE,
        SIMCONNECT_ATC_PARAMTYPE_RUNWAYINDEX,
        SIMCONNECT_ATC_PARAMTYPE_PARKINGINDEX,
        SIMCONNECT_ATC_PARAMTYPE_PATTERNDATA,
        SIMCONNECT_ATC_PARAMTYPE_HEADING,
        SIMCONNECT_ATC_PARAMTYPE_ALTITUDE,
        SIMCONNECT_ATC_PARAMTYPE_AIRSPEED,
        SIMCONNECT_ATC_PARAMTYPE_MENUITEMS,
        SIMCONNECT_ATC_PARAMTYPE_BOOLEAN,
        SIMCONNECT_ATC_PARAMTYPE_WAYPOINTID,
        SIMCONNECT_ATC_PARAMTYPE_INITREASON,
        SIMCONNECT_ATC_PARAMTYPE_QMID,
        SIMCONNECT_ATC_PARAMTYPE_PARKINGNAME,
        SIMCONNECT_ATC_PARAMTYPE_SIMTIME,
        SIMCONNECT_ATC_PARAMTYPE_OTHERTRAFFICID,
        SIMCONNECT_ATC_PARAMTYPE_APPROACHINDEX,
        SIMCONNECT_ATC_PARAMTYPE_ISCIRCLINGAPPROACH,
        SIMCONNECT_ATC_PARAMTYPE_MSGSENDER,
        SIMCONNECT_ATC_PARAMTYPE_MSGRECEIVER,
        /// <summary>
        /// MSGSTRINGS is set apart at 0x8000 (32768) instead of following on as 26.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MSGSTRINGS = 0x00008000
    }

    /// <summary>
    /// Every state takes its value from its position, starting at NONE = 0, so the order of members
    /// is the encoding and must not change.
    /// </summary>
    internal enum AtcAircraftState {
        SIMCONNECT_ATC_ACSTATE_NONE,
        SIMCONNECT_ATC_ACSTATE_PRETAXI_CLEARANCE,
        SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_READBACK,
        SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD,
        SIMCONNECT_ATC_ACSTATE_CTAF_TAKEOFF,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_TAKEOFF,
        SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_ATIS,
        SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_NOATIS,
        SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_IFR,
        SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_READBACK,
        SIMCONNECT_ATC_ACSTATE_TAXIING_OUT,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI,
        SIMCONNECT_ATC_ACSTATE_TOWER_HOLDSHORT_ACKNOWLEDGE,
        SIMCONNECT_ATC_ACSTATE_TAKEOFF_POSITION_AND_HOLD_ACKNOWLEDGE,
        SIMCONNECT_ATC_ACSTATE_TAKEOFF_CLEARANCE_READBACK,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_TAKEOFF,
        SIMCONNECT_ATC_ACSTATE_TOWER_DEPARTING,
        SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE_CONTACT,
        SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_SQUAWK,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_FF,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_TRANSITION,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_LEAVING_AIRSPACE_NOFF,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_BC,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_D,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_INFLIGHT_IFR_CLEARANCE,
        SIMCONNECT_ATC_ACSTATE_INFLIGHT_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD,
        SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT,
        SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_CANCEL_IFR,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_VECTOR,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_EXPECT,
        SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_INCREASE,
        SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_DECREASE,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL_EXPECT,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL_EXPECT,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL_EXPECT,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED_FULL_PROCEDURE,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_AIRPORT_LANDING,
        SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER,
        SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT,
        SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT_IFR,
        SIMCONNECT_ATC_ACSTATE_TOWER_TRANSITION,
        SIMCONNECT_ATC_ACSTATE_TOWER_PATTERN_ENTRY,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_PATTERN_ENTRY,
        SIMCONNECT_ATC_ACSTATE_TOWER_LANDING,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_LANDING,
        SIMCONNECT_ATC_ACSTATE_TOWER_HANDOFF_GROUND,
        SIMCONNECT_ATC_ACSTATE_TOWER_CLEARED_TO_LAND,
        SIMCONNECT_ATC_ACSTATE_GO_AROUND_ACKNOWLEDGE,
        SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER_MISSED_APPROACH,
        SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT_MISSED_APPROACH,
        SIMCONNECT_ATC_ACSTATE_CTAF_LANDING_TYPE,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING_TYPE,
        SIMCONNECT_ATC_ACSTATE_CTAF_LANDING,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING,
        SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_IN,
        SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_IN_READBACK,
        SIMCONNECT_ATC_ACSTATE_TAXIING_IN,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION_IN,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI_IN
    }

    /// <summary>
    /// Pack = 1 removes padding, so the header is exactly 8 bytes: Version at offset 0, Offset at
    /// 2, Length at 4, Kind at 6 and Reserved at 7.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedRecordHeader {
        public ushort Version;
        public short Offset;
        public short Length;
        public byte Kind;
        public byte Reserved;
    }

    /// <summary>
    /// Both arrays are marshalled inline as fixed 8-byte blocks, making the unmanaged struct 16
    /// bytes, with Primary first.
    /// </summary>
    internal struct KeyBlockPair {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Primary;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Secondary;
    }

    /// <summary>
    /// All fields are single bytes or byte arrays, so sequential layout adds no padding. The
    /// unmanaged form is 25 bytes: Mode, Flags, then 7, 10 and 6 inline bytes.
    /// </summary>
    internal struct RawStatusBlock {
        public byte Mode;
        public byte Flags;

        /// <summary>
        /// As a managed field this is only an array reference; the 7 bytes become inline data only
        /// when the struct is marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public byte[] Payload;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Checksum;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Address;
    }

    /// <summary>
    /// With Pack = 1, Value follows Index directly at offset 4, with no alignment padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct IndexedValue {
        public int Index;
        public TrafficLegKind Value;
    }

    /// <summary>
    /// The [ThreadStatic] attribute gives each thread its own Instances field, so objects cached on
    /// one thread are never seen by another.
    /// </summary>
    internal static class ThreadTypeCache {
        /// <summary>
        /// No initializer is given, and the field starts as null on every thread, so code on each
        /// thread must create the dictionary before adding to it.
        /// </summary>
        [ThreadStatic] internal static System.Collections.Generic.Dictionary<Type, object> Instances;
    }

    /// <summary>
    /// CanConvertFrom lets a caller check a source type before calling ConvertFrom with a value.
    /// </summary>
    internal interface ITypeConverter {
        bool CanConvertFrom(Type sourceType);
        object ConvertFrom(object value);
    }

    /// <summary>
    /// The record exposes its id, details and name only through methods, so implementers may
    /// compute them on each call.
    /// </summary>
    internal interface IAircraftRecord {
        int GetId();
        AircraftDetails GetInfo();
        string GetName();
    }

    /// <summary>
    /// Pack = 1 places each field directly after the one before it. The four strings are marshalled
    /// as fixed inline character buffers of 16, 16, 64 and 10 characters, in bytes under the
    /// default ANSI character set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AtcAircraftInfo {
        /// <summary>
        /// A string longer than its buffer cannot be marshalled whole into this fixed 16-character
        /// slot.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Identifier;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Callsign;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Description;

        /// <summary>
        /// Location and Orientation are nested structs marshalled inline, so their own layouts set
        /// the offsets of Altitude, Speed, Squawk and Code.
        /// </summary>
        public NavigationPointType Location;
        public AttitudeData Orientation;
        public int Altitude;
        public int Speed;
        public uint Squawk;

        /// <summary>
        /// Code comes last, so its 10-character buffer ends the marshalled struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string Code;
    }
}
