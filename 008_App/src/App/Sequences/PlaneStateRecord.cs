/*
 * Flat 56-byte aircraft state record: six doubles, then two uints, packed with no padding. Each
 * field pairs a simulation variable name with a unit through SimVarInfo.
 */
using System.Runtime.InteropServices;

namespace App.Sequences
{
    /// <summary>
    /// Pack = 1 removes padding, so field order and size fix every byte offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlaneStateRecord
    {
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
        public double HeadingMagnetic;

        /// <summary>
        /// Both remaining fields are four-byte uints, filling bytes 48 to 55. Airspeed therefore
        /// holds whole knots only.
        /// </summary>
        [SimVarInfo("Sim on ground", "bool")]
        public uint SimOnGround;

        [SimVarInfo("Airspeed indicated", "knots")]
        public uint AirspeedIndicated;
    }
}
