/*
 * Lookup keys held as compile-time constants; the spaces inside keys such as "cpu cores" are part
 * of the key and must appear in the text being matched.
 */
namespace AircraftSystems
{
    internal static class CpuInfoKeys
    {
        // ================ Fields ================ //

        internal const string PhysicalIdKey = "physical id";
        internal const string CpuCoresKey = "cpu cores";
        internal const string ModelNameKey = "model name";
        internal const string MaxFreqKey = "max freq";
        internal const string MinFreqKey = "min freq";

        // ================ Fields ================ //
    }
}
