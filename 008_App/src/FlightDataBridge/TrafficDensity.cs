/*
 * Traffic density levels from VERY_SPARSE at 0 to EXTREMELY_DENSE at 5, so numeric comparison
 * ranks density.
 */
namespace FlightDataBridge {
    internal enum TrafficDensity {
        VERY_SPARSE = 0,

        SPARSE = 1,

        NORMAL = 2,

        DENSE = 3,

        VERY_DENSE = 4,

        EXTREMELY_DENSE = 5
    }
}
