/*
 * Four trigger kinds numbered 0 to 3; GOAL is zero and so the default value.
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
