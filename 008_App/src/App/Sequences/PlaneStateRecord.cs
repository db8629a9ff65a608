using System.Runtime.InteropServices;

namespace App.Sequences
{
    /// <summary>
    /// Pack = 1 with sequential layout puts the fields back to back in the order the data
    /// definition registers them; reordering fields breaks the mapping.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlaneStateRecord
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

        /// <summary>
        /// Requested as bool but stored in four bytes, so nonzero means on the ground.
        /// </summary>
        [SimVar("Sim on ground", "bool")]
        public uint SimOnGround;

        /// <summary>
        /// Read as an unsigned integer, so the knots value arrives without any fractional part.
        /// </summary>
        [SimVar("Airspeed indicated", "knots")]
        public uint AirspeedIndicated;
    }
}
