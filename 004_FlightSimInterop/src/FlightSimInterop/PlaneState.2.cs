using System.Runtime.InteropServices;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    /// <summary>
    /// Plane position and related info.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlaneState
    {
        /// <summary>
        /// The plane latitude.
        /// </summary>
        [Measure("Plane Latitude", "degrees")]
        public double PlaneLatitude;

        /// <summary>
        /// The plane longitude.
        /// </summary>
        [Measure("Plane Longitude", "degrees")]
        public double PlaneLongitude;

        /// <summary>
        /// The plane altitude, in feet.
        ///</summary>  
        [Measure("Plane Altitude", "feet")]
        public double PlaneAltitude;

        /// <summary>
        /// The vertical speed of the aircraft.
        /// </summary>
        [Measure("Vertical Speed", "feet per minute")]
        public double VerticalSpeed;

        /// <summary>
        /// The heading of the aircraft.
        /// </summary>
        [Measure("Plane heading Degrees true", "degrees")]
        public double PlaneHeading;

        /// <summary>
        /// The ground speed of the plane.
        /// </summary>
        [Measure("Ground velocity", "knots")]
        public double GroundVelocity;

    }
#pragma warning restore 169

#pragma warning restore 649


}
