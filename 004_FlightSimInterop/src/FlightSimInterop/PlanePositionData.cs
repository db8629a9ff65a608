/*
 * Packed record of aircraft position, attitude, ground state and airspeed, with each field tagged
 * by a simulation variable name and unit. Pack = 1 keeps the fields in declared order with no
 * padding, so field order fixes byte positions.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlanePositionData
    {
        [SimVar("Plane Latitude", "degrees")]
        public double Latitude;
        [SimVar("Plane Longitude", "degrees")]
        public double Longitude;
        [SimVar("Plane Altitude", "feet")]
        public double Altitude;
        [SimVar("Plane Pitch Degrees", "degrees")]
        public double Pitch;
        [SimVar("Plane Bank Degrees", "degrees")]
        public double Bank;
        [SimVar("Plane heading Degrees magnetic", "degrees")]
        public double Heading;
        /// <summary>
        /// A 4-byte uint; the six doubles before it take 48 bytes, so it starts at offset 48.
        /// </summary>
        [SimVar("Sim on ground", "bool")]
        public uint OnGround;
        /// <summary>
        /// Another 4-byte uint at offset 52, making the record 56 bytes.
        /// </summary>
        [SimVar("Airspeed indicated", "knots")]
        public uint AirspeedIndicated;
    }
}
