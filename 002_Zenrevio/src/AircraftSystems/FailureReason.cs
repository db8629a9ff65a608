/*
 * Failure reasons; Unknown is 0, so it is the default value.
 */
namespace AircraftSystems
{
    public enum FailureReason
    {
        Unknown,
        Timeout,
        ProtocolMismatch
    }
}
