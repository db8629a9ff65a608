/*
 * Three-step response state: NO (0), REQUEST (1) and YES (2).
 */
namespace AircraftSystems
{
    internal enum ResponseState
    {
        NO,
        REQUEST,
        YES
    }
}
