/*
 * Two outcomes: COMPLETED is 0, and therefore the default, and FAILED is 1.
 */
namespace AircraftSystems
{
    internal enum OperationResult
    {
        COMPLETED,

        FAILED,
    }
}
