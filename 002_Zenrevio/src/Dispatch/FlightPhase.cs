/*
 * Public flight phases in order, from PreFlight to Done, with GA before Done.
 */
namespace Dispatch
{
    public enum FlightPhase
    {
        PreFlight,
        Takeoff,
        Climb,
        Cruise,
        Descent,
        Approach,
        GA,
        Done
    }
}
