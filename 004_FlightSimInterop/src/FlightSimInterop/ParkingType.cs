/*
 * Parking spot kinds with implicit values: NONE 0, PARKING 1, eight compass-direction spots 2 to
 * 9, GATE 10, DOCK 11, then lettered gates GATE_A 12 through GATE_Z 37.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169

    internal enum ParkingType
    {
        /// <summary>
        /// Values come only from declaration order, so inserting or reordering a member shifts
        /// every later number and changes the meaning of any value kept or exchanged as a number.
        /// </summary>
        SIMCONNECT_PARKING_NONE,
        SIMCONNECT_PARKING_PARKING,
        SIMCONNECT_PARKING_N_PARKING,
        SIMCONNECT_PARKING_NE_PARKING,
        SIMCONNECT_PARKING_E_PARKING,
        SIMCONNECT_PARKING_SE_PARKING,
        SIMCONNECT_PARKING_S_PARKING,
        SIMCONNECT_PARKING_SW_PARKING,
        SIMCONNECT_PARKING_W_PARKING,
        SIMCONNECT_PARKING_NW_PARKING,
        SIMCONNECT_PARKING_GATE,
        SIMCONNECT_PARKING_DOCK,
        /// <summary>
        /// A lettered gate's letter index is its value minus 12; for example GATE_C is 14, giving
        /// index 2.
        /// </summary>
        SIMCONNECT_PARKING_GATE_A,
        SIMCONNECT_PARKING_GATE_B,
        SIMCONNECT_PARKING_GATE_C,
        SIMCONNECT_PARKING_GATE_D,
        SIMCONNECT_PARKING_GATE_E,
        SIMCONNECT_PARKING_GATE_F,
        SIMCONNECT_PARKING_GATE_G,
        SIMCONNECT_PARKING_GATE_H,
        SIMCONNECT_PARKING_GATE_I,
        SIMCONNECT_PARKING_GATE_J,
        SIMCONNECT_PARKING_GATE_K,
        SIMCONNECT_PARKING_GATE_L,
        SIMCONNECT_PARKING_GATE_M,
        SIMCONNECT_PARKING_GATE_N,
        SIMCONNECT_PARKING_GATE_O,
        SIMCONNECT_PARKING_GATE_P,
        SIMCONNECT_PARKING_GATE_Q,
        SIMCONNECT_PARKING_GATE_R,
        SIMCONNECT_PARKING_GATE_S,
        SIMCONNECT_PARKING_GATE_T,
        SIMCONNECT_PARKING_GATE_U,
        SIMCONNECT_PARKING_GATE_V,
        SIMCONNECT_PARKING_GATE_W,
        SIMCONNECT_PARKING_GATE_X,
        SIMCONNECT_PARKING_GATE_Y,
        SIMCONNECT_PARKING_GATE_Z,
    }
#pragma warning restore 169

#pragma warning restore 649
}
