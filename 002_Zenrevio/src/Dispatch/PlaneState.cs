/*
 * Packed record of aircraft position, attitude, an on-ground value and indicated airspeed, with
 * each field tagged by a simulator variable name and unit. Pack = 1 gives a 56-byte layout: six
 * doubles followed by two uints, in declaration order.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1,
        CharSet = CharSet.Ansi)]
    public struct PlaneState
    {
        [SimVar("Plane Latitude", "degrees")]
        public double Latitude;
        [SimVar("Plane Longitude", "degrees")]
        public double Longitude;
        [SimVar("Plane Altitude", "feet")]
        public double Altitude;
        [SimVar("Plane Pitch Degrees", "degrees")]
        public double PitchDegrees;
        [SimVar("Plane Bank Degrees", "degrees")]
        public double BankDegrees;
        [SimVar("Plane heading Degrees magnetic", "degrees")]
        public double HeadingMagnetic;
        [SimVar("Sim on ground", "bool")]
        public uint OnGround;
        [SimVar("Airspeed indicated", "knots")]
        public uint AirspeedIndicated;
    }
}
