/*
 * Parking spot kinds with consecutive values from 0 to 37, so range arithmetic holds: a NONE
 * default, generic and compass-direction parking, gate and dock, then the lettered gates.
 */
namespace FlightSimBridge
{
    /// <summary>A number value that specifies a parking spot type.</summary>
    internal enum ParkingType
    {
        /// <summary>
        /// Zero, so a default-initialized ParkingType reads as NONE.
        /// </summary>
        SIMCONNECT_PARKING_NONE        =   0,
        SIMCONNECT_PARKING_PARKING     =   1,
        /// <summary>
        /// The eight compass variants run N, NE, E, SE, S, SW, W, NW at values 2 through 9, going
        /// clockwise.
        /// </summary>
        SIMCONNECT_PARKING_N_PARKING   =   2,
        SIMCONNECT_PARKING_NE_PARKING  =   3,
        SIMCONNECT_PARKING_E_PARKING   =   4,
        SIMCONNECT_PARKING_SE_PARKING  =   5,
        SIMCONNECT_PARKING_S_PARKING   =   6,
        SIMCONNECT_PARKING_SW_PARKING  =   7,
        SIMCONNECT_PARKING_W_PARKING   =   8,
        SIMCONNECT_PARKING_NW_PARKING  =   9,
        SIMCONNECT_PARKING_GATE        =  10,
        SIMCONNECT_PARKING_DOCK        =  11,
        /// <summary>
        /// Lettered gates are contiguous: GATE_A is 12 and each next letter adds one, so GATE_D =
        /// 12 + 3 = 15 and GATE_Z = 12 + 25 = 37.
        /// </summary>
        SIMCONNECT_PARKING_GATE_A      =  12,
        SIMCONNECT_PARKING_GATE_B      =  13,
        SIMCONNECT_PARKING_GATE_C      =  14,
        SIMCONNECT_PARKING_GATE_D      =  15,
        SIMCONNECT_PARKING_GATE_E      =  16,
        SIMCONNECT_PARKING_GATE_F      =  17,
        SIMCONNECT_PARKING_GATE_G      =  18,
        SIMCONNECT_PARKING_GATE_H      =  19,
        SIMCONNECT_PARKING_GATE_I      =  20,
        SIMCONNECT_PARKING_GATE_J      =  21,
        SIMCONNECT_PARKING_GATE_K      =  22,
        SIMCONNECT_PARKING_GATE_L      =  23,
        SIMCONNECT_PARKING_GATE_M      =  24,
        SIMCONNECT_PARKING_GATE_N      =  25,
        SIMCONNECT_PARKING_GATE_O      =  26,
        SIMCONNECT_PARKING_GATE_P      =  27,
        SIMCONNECT_PARKING_GATE_Q      =  28,
        SIMCONNECT_PARKING_GATE_R      =  29,
        SIMCONNECT_PARKING_GATE_S      =  30,
        SIMCONNECT_PARKING_GATE_T      =  31,
        SIMCONNECT_PARKING_GATE_U      =  32,
        SIMCONNECT_PARKING_GATE_V      =  33,
        SIMCONNECT_PARKING_GATE_W      =  34,
        SIMCONNECT_PARKING_GATE_X      =  35,
        SIMCONNECT_PARKING_GATE_Y      =  36,
        SIMCONNECT_PARKING_GATE_Z      =  37,
    }
}
