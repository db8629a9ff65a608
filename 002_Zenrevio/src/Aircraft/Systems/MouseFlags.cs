/*
 * Mouse buttons and modifier keys as separate bits; for example, left plus shift is 1|8 = 9.
 */
namespace Aircraft_Systems
{
    internal enum MouseFlags
    {
        SIMCONNECT_BTN_LEFT = 1,
        SIMCONNECT_BTN_MID = 2,
        SIMCONNECT_BTN_RIGHT = 4,
        SIMCONNECT_KEY_SHIFT = 8,
        SIMCONNECT_KEY_CTRL = 16,
        SIMCONNECT_KEY_ALT = 32
    }
}
