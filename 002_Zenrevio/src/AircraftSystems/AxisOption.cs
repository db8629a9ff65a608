/*
 * Each option is a distinct power of two, so several options can be combined with bitwise OR.
 */
namespace AircraftSystems
{
    internal enum AxisOption : int
    {
        aoENABLED = 1,
        aoINVERTED = 2,
        aoINTERNAL_PLANNER = 4,
        aoPOSITION_MODE = 8,
        aoINVERTED_HOME = 16,
        aoSOFT_LIMIT_ENABLED = 32,
        aoENABLED_MASKED = 128,
    }
}
