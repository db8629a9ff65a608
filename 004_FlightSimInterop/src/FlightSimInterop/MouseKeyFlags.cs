/*
 * Six single-bit values, three mouse buttons followed by three modifier keys. They combine by OR,
 * so Shift plus left gives 9.
 */
namespace FlightSimInterop
{
    internal enum MouseKeyFlags
    {
        SIMCONNECT_BTN_LEFT = 1,
        SIMCONNECT_BTN_MID = 2,
        SIMCONNECT_BTN_RIGHT = 4,
        SIMCONNECT_KEY_SHIFT = 8,
        SIMCONNECT_KEY_CTRL = 0x10,
        SIMCONNECT_KEY_ALT = 0x20
    }
}
