/*
 * Six cloud density levels, rising from VERY_SPARSE (0) to EXTREMELY_DENSE (5).
 */
namespace Annotations
{
    internal enum CloudDensity
    {
        VERY_SPARSE = 0,
        SPARSE = 1,
        NORMAL = 2,
        DENSE = 3,
        VERY_DENSE = 4,
        EXTREMELY_DENSE = 5,
    }
}
