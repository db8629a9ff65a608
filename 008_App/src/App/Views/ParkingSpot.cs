/*
 * Parking spot names numbered implicitly from zero: NONE is 0, plain PARKING is 1, the eight
 * compass parkings from N through NW take 2 to 9, GATE is 10 and DOCK is 11. Inserting or
 * reordering members shifts every later value.
 */
namespace App.Views
{
    internal enum ParkingSpot
    {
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
        /// GATE_A is 12 and each later letter adds one, so GATE_C is 14 and GATE_Z is 37.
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
        SIMCONNECT_PARKING_GATE_Z
    }
}
