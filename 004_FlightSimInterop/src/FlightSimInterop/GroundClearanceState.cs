/*
 * Ground clearance states numbered implicitly from NONE at 0 to OUT_OF_AREA at 4, so the default
 * is NONE.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal enum GroundClearanceState
    {
        NONE,
        HOLDSHORT,
        TAXI_AND_HOLD,
        CLEARED,
        OUT_OF_AREA
    }
}
