/// <summary>
/// Flight phases, from PreFlight (0) to Done, in declaration order.
/// </summary>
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
