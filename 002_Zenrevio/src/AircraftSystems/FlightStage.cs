/*
 * Numbers flight phases consecutively from 0 through 7, with GA placed between Approach and Done.
 */
namespace AircraftSystems
{
    public enum FlightStage
    {
        PreFlight = 0x0,
        Takeoff = 0x1,
        Climb = 0x2,
        Cruise = 0x3,
        Descent = 0x4,
        Approach = 0x5,
        GA = 0x6,
        Done = 0x7
    }
}
