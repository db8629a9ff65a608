/*
 * Gives mouse buttons and modifier keys one bit each so they combine; left button plus shift gives
 * 1 + 8 = 9.
 */
namespace FlightSimInterop
{
    internal enum MouseKeyModifiers
    {
        SIMCONNECT_BTN_LEFT = 1,
        SIMCONNECT_BTN_MID = 2,
        SIMCONNECT_BTN_RIGHT = 4,
        SIMCONNECT_KEY_SHIFT = 8,
        SIMCONNECT_KEY_CTRL = 16,
        SIMCONNECT_KEY_ALT = 32,
    }
}
