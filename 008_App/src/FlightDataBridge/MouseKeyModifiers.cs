/*
 * Mouse button and modifier key bits. Each is a distinct power of two, so CTRL plus LEFT makes 17.
 */
namespace FlightDataBridge {
    internal enum MouseKeyModifiers {
        SIMCONNECT_BTN_LEFT = 1,

        SIMCONNECT_BTN_MID = 2,

        SIMCONNECT_BTN_RIGHT = 4,

        SIMCONNECT_KEY_SHIFT = 8,

        SIMCONNECT_KEY_CTRL = 16,

        SIMCONNECT_KEY_ALT = 32
    }
}
