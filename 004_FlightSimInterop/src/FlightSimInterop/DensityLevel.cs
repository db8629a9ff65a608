/*
 * Six ordered density steps, 0 through 5, so larger values mean denser.
 */
namespace FlightSimInterop
{
    internal enum DensityLevel
    {
        VERY_SPARSE = 0,
        SPARSE = 1,
        NORMAL = 2,
        DENSE = 3,
        VERY_DENSE = 4,
        EXTREMELY_DENSE = 5
    }
}
