/*
 * Aircraft position and motion snapshot laid out for marshaling; each field carries a Label
 * attribute that pairs a name with its unit.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// With Pack=1, the six doubles occupy exactly 48 bytes, in declared order with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct PlaneState
    {
        [Label("Plane Latitude", "degrees")]
        public double Latitude;
        [Label("Plane Longitude", "degrees")]
        public double Longitude;
        [Label("Plane Altitude", "feet")]
        public double Altitude;
        [Label("Vertical Speed", "feet per minute")]
        public double VerticalSpeed;
        [Label("Plane heading Degrees true", "degrees")]
        public double Heading;
        [Label("Ground velocity", "knots")]
        public double GroundVelocity;
    }
}
