/*
 * Flight phases numbered 0 to 7; a default-initialized value is PreFlight.
 */
namespace Annotations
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
