/*
 * Six traffic density levels ordered from VERY_SPARSE at 0 to EXTREMELY_DENSE at 5.
 */
namespace App.Views
{
    internal enum TrafficDensity
    {
        VERY_SPARSE,
        SPARSE,
        NORMAL,
        DENSE,
        VERY_DENSE,
        EXTREMELY_DENSE
    }
}
