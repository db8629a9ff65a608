/*
 * Fixed-layout record of an aircraft's identity, version, origin, destination, attitude, position,
 * fuel and an integer date and hour, laid out for marshaling to or from unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    /// <summary>
    /// Pack = 1 removes padding, so each field starts right after the previous one: Identifier
    /// takes bytes 0 to 15 and Title starts at 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AircraftRecord
    {
        public Guid Identifier;

        /// <summary>
        /// Inline fixed buffer of 32 characters, so the record's size does not vary with the
        /// title's length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Title;

        public uint VersionMajor;
        public uint VersionMinor;

        public GeoPoint Origin;
        public double OriginAltitude;

        public uint Sequence;

        public GeoPoint Destination;
        public double DestinationAltitude;

        public double Heading;
        public double Pitch;
        public double Roll;
        public double Latitude;
        public double Longitude;
        public double Altitude;

        public AttitudeVector Attitude;
        public AttitudeVector Gyro;

        public double Fuel;

        public int Year;

        public int Month;

        public int Day;

        public int Hour;
    }
}
