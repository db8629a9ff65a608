/*
 * Vehicle filter running from USER (0) and ALL (1) to the specific kinds 2 through 5.
 */
namespace FlightSimInterop
{
    internal enum VehicleScope
    {
        USER = 0,
        ALL = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5
    }
}
