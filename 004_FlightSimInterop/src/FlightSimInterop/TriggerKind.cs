/*
 * Four trigger kinds, from GOAL at zero to LANDING_TRIGGER at three.
 */
namespace FlightSimInterop
{
    internal enum TriggerKind
    {
        GOAL,
        MISSION_OBJECTIVE,
        FLIGHT_SEGMENT,
        LANDING_TRIGGER
    }
}
