/*
 * Parking type names numbered implicitly from NONE at 0 to VEHICLE at 13; inserting or reordering
 * members changes every value after that point.
 */
namespace App.Views
{
    internal enum ParkingType
    {
        SIMCONNECT_PARKING_TYPE_NONE,
        SIMCONNECT_PARKING_TYPE_RAMP_GA,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_SMALL,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_MEDIUM,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_LARGE,
        SIMCONNECT_PARKING_TYPE_RAMP_CARGO,
        SIMCONNECT_PARKING_TYPE_RAMP_MIL_CARGO,
        SIMCONNECT_PARKING_TYPE_RAMP_MIL_COMBAT,
        SIMCONNECT_PARKING_TYPE_GATE_SMALL,
        SIMCONNECT_PARKING_TYPE_GATE_MEDIUM,
        SIMCONNECT_PARKING_TYPE_GATE_HEAVY,
        SIMCONNECT_PARKING_TYPE_DOCK_GA,
        SIMCONNECT_PARKING_TYPE_FUEL,
        SIMCONNECT_PARKING_TYPE_VEHICLE
    }
}
