/*
 * Compression strategy choice; Default is 0, so a zeroed value means Default.
 */
namespace AircraftSystems {
    internal enum CompressionStrategy : int {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }
}
