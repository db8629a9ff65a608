/*
 * Six ordered density levels, from VERY_SPARSE at 0 up to EXTREMELY_DENSE at 5.
 */
namespace AircraftSystems
{
    internal enum Density
    {
        VERY_SPARSE,
        SPARSE,
        NORMAL,
        DENSE,
        VERY_DENSE,
        EXTREMELY_DENSE
    }
}
