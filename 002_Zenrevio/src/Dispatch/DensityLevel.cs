/*
 * Density levels ordered from very sparse to extremely dense, valued zero through five.
 */
namespace Dispatch
{
    enum DensityLevel
    {
        VERY_SPARSE,
        SPARSE,
        NORMAL,
        DENSE,
        VERY_DENSE,
        EXTREMELY_DENSE
    }
}
