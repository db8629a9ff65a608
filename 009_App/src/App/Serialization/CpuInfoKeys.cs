/*
 * Constant key strings for CPU fields, each holding its inner space exactly, so any lookup must
 * match that text.
 */
namespace App.Serialization
{
    static class CpuInfoKeys
    {
        internal const string PhysicalId = "physical id";
        internal const string CpuCores = "cpu cores";
        internal const string ModelName = "model name";
        internal const string MaxFreq = "max freq";
        internal const string MinFreq = "min freq";
    }
}
