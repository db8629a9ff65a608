/*
 * Gathers five CPU info field names as compile-time constants, each a lowercase key, most
 * containing a space.
 */
namespace Dispatch
{
    internal static class CpuInfoKeys
    {
        internal const string PhysicalIdKey = "physical id";
        internal const string CoreCountKey = "cpu cores";
        internal const string ModelNameKey = "model name";
        internal const string MaxFreqKey = "max freq";
        internal const string MinFreqKey = "min freq";
    }
}
