/*
 * Ordered levels from 0 to 5, so numeric comparison follows the declared order.
 */
namespace AircraftSystems
{
    internal enum CoverageDensity : int
    {
        VERY_SPARSE = 0,
        SPARSE = 1,
        NORMAL = 2,
        DENSE = 3,
        VERY_DENSE = 4,
        EXTREMELY_DENSE = 5,
    }
}
