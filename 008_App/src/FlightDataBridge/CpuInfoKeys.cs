/*
 * Literal key strings for CPU information entries; a lookup must match the exact spelling, spaces
 * and lower case.
 */
namespace FlightDataBridge {
    internal static class CpuInfoKeys {
        internal const string PhysicalIdKey = "physical id";
        internal const string CpuCoresKey = "cpu cores";
        internal const string ModelNameKey = "model name";
        internal const string MaxFreqKey = "max freq";
        internal const string MinFreqKey = "min freq";
    }
}
