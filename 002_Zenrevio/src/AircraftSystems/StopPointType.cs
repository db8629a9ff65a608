/*
 * Three stop-point types; ANY is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum StopPointType
    {
        ANY,
        FULL_STOP,
        TOUCHDOWN
    }
}
