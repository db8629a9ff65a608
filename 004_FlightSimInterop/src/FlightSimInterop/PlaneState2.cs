/*
 * Lays out six doubles then two uints, 56 packed bytes, each field tagged with a measure name and
 * unit; field order fixes every byte offset.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlaneState2
    {
        [Measure("Plane Latitude", "degrees")]
        public double Latitude;
        [Measure("Plane Longitude", "degrees")]
        public double Longitude;
        [Measure("Plane Altitude", "feet")]
        public double Altitude;
        [Measure("Plane Pitch Degrees", "degrees")]
        public double Pitch;
        [Measure("Plane Bank Degrees", "degrees")]
        public double Bank;
        [Measure("Plane heading Degrees magnetic", "degrees")]
        public double Heading;
        [Measure("Sim on ground", "bool")]
        public uint OnGround;
        /// <summary>
        /// Held as a 4-byte uint at offset 52, unlike the double that AirspeedData uses for the
        /// same measure.
        /// </summary>
        [Measure("Airspeed indicated", "knots")]
        public uint Airspeed;
    }
}
