/*
 * Numbers the phases of a flight from PreFlight at 0 through Done at 7.
 */
namespace FlightSimInterop
{
    internal enum FlightPhase
    {
        PreFlight = 0,
        Takeoff = 1,
        Climb = 2,
        Cruise = 3,
        Descent = 4,
        Approach = 5,
        GA = 6,
        Done = 7,
    }
}
