/*
 * Lists clearance states; NONE is 0, so it is the default value.
 */
namespace AircraftSystems
{
    internal enum ClearanceState2
    {
        NONE,

        HOLDSHORT,

        TAXI_AND_HOLD,

        CLEARED,

        OUT_OF_AREA,
    }
}
