/*
 * Three run outcomes; FAILED is zero, so an unset value reads as failed.
 */
namespace AircraftSystems
{
    internal enum RunOutcome
    {
        FAILED,
        CRASHED,
        SUCCEEDED
    }
}
