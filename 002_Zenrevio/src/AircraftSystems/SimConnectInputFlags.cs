/*
 * Mouse button and modifier key bits, each a distinct power of two, so they combine by OR.
 */
namespace AircraftSystems
{
    internal enum SimConnectInputFlags
    {
        SIMCONNECT_BTN_LEFT = 0x1,
        SIMCONNECT_BTN_MID = 0x2,
        SIMCONNECT_BTN_RIGHT = 0x4,
        SIMCONNECT_KEY_SHIFT = 0x8,
        SIMCONNECT_KEY_CTRL = 0x10,
        SIMCONNECT_KEY_ALT = 0x20
    }
}
