/*
 * Mouse button and modifier-key bits; each is a distinct power of two, so they combine with OR.
 */
namespace AlteLin
{
    enum MouseButtonFlags
    {
        SIMCONNECT_BTN_LEFT = 1,
        SIMCONNECT_BTN_MID = 2,
        SIMCONNECT_BTN_RIGHT = 4,
        SIMCONNECT_KEY_SHIFT = 8,
        SIMCONNECT_KEY_CTRL = 16,
        SIMCONNECT_KEY_ALT = 32
    }
}
