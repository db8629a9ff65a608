/*
 * Mirrors SimConnect value kinds, parking categories and update rates as enums, and declares
 * packed structs for positions, velocities, combined state, airport records and float vectors.
 * Pack = 1 makes each struct's bytes a contiguous run of its listed fields, so the structs can be
 * marshaled to and from native buffers directly.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    /// <summary>
    /// INVALID takes zero, which is also the value of an unset field. MAX (19) comes one past
    /// LATLONALTPBH.
    /// </summary>
    internal enum SimConnectDataType : int
    {
        INVALID = 0,
        INT32 = 1,
        INT64 = 2,
        FLOAT32 = 3,
        FLOAT64 = 4,
        STRING8 = 5,
        STRING32 = 6,
        STRING64 = 7,
        STRING128 = 8,
        STRING256 = 9,
        STRING260 = 10,
        STRINGV = 11,
        INITPOSITION = 12,
        MARKERSTATE = 13,
        WAYPOINT = 14,
        LATLONALT = 15,
        XYZ = 16,
        PBH = 17,
        LATLONALTPBH = 18,
        MAX = 19,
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
        SIMCONNECT_PARKING_TYPE_VEHICLE = 13,
    }

    public enum UpdateRate : int
    {
        NEVER = 0,
        ONCE = 1,
        VISUAL_FRAME = 2,
        SIM_FRAME = 3,
        SECOND = 4,
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PositionVector
    {
        public double PositionX;
        public double PositionY;
        public double PositionZ;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Velocity
    {
        public double VelocityX;
        public double VelocityY;
        public double VelocityZ;
    }

    /// <summary>
    /// Six doubles make 48 bytes: the first 24 bytes match the layout of PositionVector and the
    /// last 24 match Velocity.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FullState
    {
        public double PositionX;
        public double PositionY;
        public double PositionZ;
        public double VelocityX;
        public double VelocityY;
        public double VelocityZ;
    }

    /// <summary>
    /// Under the default Ansi char set, each ByValTStr field takes 260 bytes. Latitude therefore
    /// starts at 4 + 16 + 1040 = 1060, and the struct totals 1080 bytes. Longer strings are
    /// truncated to fit, along with a terminator.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AirportEntry
    {
        public uint Size;
        public Guid Uuid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string City;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Country;
        public double Latitude;
        public double Longitude;
        public uint Elevation;
    }

    /// <summary>
    /// Three floats take 12 bytes, half the size of PositionVector.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3f
    {
        public float X;
        public float Y;
        public float Z;
    }
}
