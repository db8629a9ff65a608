/*
 * Taxi clearance states; NONE is zero, so it is the default.
 */
namespace Annotations {
    internal enum TaxiClearanceState {
        NONE,
        HOLDSHORT,
        TAXI_AND_HOLD,
        CLEARED,
        OUT_OF_AREA,
    }
}
