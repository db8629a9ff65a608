/*
 * Enums for parameter kinds, pattern departure directions, traffic density levels, autopilot flag
 * bits, command outcome and a three-state request value. Except for the flags, these are plain
 * codes compared by equality or order.
 */
using System;

namespace AlteLin
{
    internal enum AtcParamType
    {
        SIMCONNECT_ATC_PARAMTYPE_MSGID = 0x0000,
        SIMCONNECT_ATC_PARAMTYPE_MSGSTATUS = 0x0001,
        SIMCONNECT_ATC_PARAMTYPE_AIRPORTIDENT = 0x0002,
        SIMCONNECT_ATC_PARAMTYPE_FLIGHTPLAN = 0x0003,
        SIMCONNECT_ATC_PARAMTYPE_POSITION = 0x0004,
        SIMCONNECT_ATC_PARAMTYPE_COMMFREQ = 0x0005,
        SIMCONNECT_ATC_PARAMTYPE_SQUAWKCODE = 0x0006,
        SIMCONNECT_ATC_PARAMTYPE_TAXIROUTE = 0x0007,
        SIMCONNECT_ATC_PARAMTYPE_RUNWAYINDEX = 0x0008,
        SIMCONNECT_ATC_PARAMTYPE_PARKINGINDEX = 0x0009,
        SIMCONNECT_ATC_PARAMTYPE_PATTERNDATA = 0x000A,
        SIMCONNECT_ATC_PARAMTYPE_HEADING = 0x000B,
        SIMCONNECT_ATC_PARAMTYPE_ALTITUDE = 0x000C,
        SIMCONNECT_ATC_PARAMTYPE_AIRSPEED = 0x000D,
        SIMCONNECT_ATC_PARAMTYPE_MENUITEMS = 0x000E,
        SIMCONNECT_ATC_PARAMTYPE_BOOLEAN = 0x000F,
        SIMCONNECT_ATC_PARAMTYPE_WAYPOINTID = 0x0010,
        SIMCONNECT_ATC_PARAMTYPE_INITREASON = 0x0011,
        SIMCONNECT_ATC_PARAMTYPE_QMID = 0x0012,
        SIMCONNECT_ATC_PARAMTYPE_PARKINGNAME = 0x0013,
        SIMCONNECT_ATC_PARAMTYPE_SIMTIME = 0x0014,
        SIMCONNECT_ATC_PARAMTYPE_OTHERTRAFFICID = 0x0015,
        SIMCONNECT_ATC_PARAMTYPE_APPROACHINDEX = 0x0016,
        SIMCONNECT_ATC_PARAMTYPE_ISCIRCLINGAPPROACH = 0x0017,
        SIMCONNECT_ATC_PARAMTYPE_MSGSENDER = 0x0018,
        SIMCONNECT_ATC_PARAMTYPE_MSGRECEIVER = 0x0019,
        /// <summary>
        /// MSGSTRINGS jumps to 0x8000, setting only bit 15, far above the contiguous run
        /// 0x0000–0x0019, so a loop over that run will not reach it.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MSGSTRINGS = 0x8000,
    }
    internal enum DepartureDirection
    {
        REMAIN_IN_PATTERN = 0,
        DEPART_STRAIGHT_OUT = 1,
        DEPART_NORTH = 2,
        DEPART_SOUTH = 3,
        DEPART_EAST = 4,
        DEPART_WEST = 5,
        /// <summary>
        /// NONE is 6, not 0. The zero value is REMAIN_IN_PATTERN, so a default-initialized field
        /// reads as remain in pattern.
        /// </summary>
        NONE = 6
    }
    internal enum TrafficDensity
    {
        /// <summary>
        /// Levels rise from 0 to 5, so an ordering test such as &gt;= NORMAL follows density.
        /// </summary>
        VERY_SPARSE = 0,
        SPARSE = 1,
        NORMAL = 2,
        DENSE = 3,
        VERY_DENSE = 4,
        EXTREMELY_DENSE = 5
    }
    /// <summary>
    /// Bits start at 0x4, leaving 0x1 and 0x2 unused, and the ground, reverse and wrap bits sit in
    /// a separate high range from 0x00100000. Combine them with | and test with a mask.
    /// </summary>
    [Flags]
    internal enum AutopilotFlags
    {
        NONE = 0,
        SPEED_REQUESTED = 0x00000004,
        THROTTLE_REQUESTED = 0x00000008,
        COMPUTE_VERTICAL_SPEED = 0x00000010,
        ALTITUDE_IS_AGL = 0x00000020,
        ON_GROUND = 0x00100000,
        REVERSE = 0x00200000,
        WRAP_TO_FIRST = 0x00400000
    }
    /// <summary>
    /// COMPLETED is zero, so a default CommandResult reads as completed.
    /// </summary>
    internal enum CommandResult
    {
        COMPLETED = 0,
        FAILED = 1
    }
    /// <summary>
    /// NO is zero, so an unset RequestState reads as NO.
    /// </summary>
    internal enum RequestState
    {
        NO = 0,
        REQUEST = 1,
        YES = 2
    }
}
