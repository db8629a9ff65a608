/*
 * Parking categories following SimConnect's naming, with explicit values 0 to 13; because every
 * value is written out, reordering members does not change any number.
 */
namespace AircraftSystems
{
    internal enum ParkingType : int
    {
        /// <summary>
        /// NONE is zero, which is also what an unassigned field of this type holds.
        /// </summary>
        SIMCONNECT_PARKING_TYPE_NONE = 0,
        SIMCONNECT_PARKING_TYPE_RAMP_GA = 1,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_SMALL = 2,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_MEDIUM = 3,
        SIMCONNECT_PARKING_TYPE_RAMP_GA_LARGE = 4,
        SIMCONNECT_PARKING_TYPE_RAMP_CARGO = 5,
        SIMCONNECT_PARKING_TYPE_RAMP_MIL_CARGO = 6,
        SIMCONNECT_PARKING_TYPE_RAMP_MIL_COMBAT = 7,
        SIMCONNECT_PARKING_TYPE_GATE_SMALL = 8,
        SIMCONNECT_PARKING_TYPE_GATE_MEDIUM = 9,
        SIMCONNECT_PARKING_TYPE_GATE_HEAVY = 10,
        SIMCONNECT_PARKING_TYPE_DOCK_GA = 11,
        SIMCONNECT_PARKING_TYPE_FUEL = 12,
        SIMCONNECT_PARKING_TYPE_VEHICLE = 13,
    }
}
