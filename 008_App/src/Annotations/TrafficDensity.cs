/*
 * Density levels from 0 to 5, so numeric order follows density.
 */
namespace Annotations {
    internal enum TrafficDensity {
        VERY_SPARSE,
        SPARSE,
        NORMAL,
        DENSE,
        VERY_DENSE,
        EXTREMELY_DENSE,
    }
}
