/*
 * Key strings for fields in CPU information text. Matching needs these exact spellings, including
 * the inner spaces, such as "cpu cores".
 */
namespace App.Sequences
{
    internal static class CpuInfoKeys
    {
        internal const string PhysicalId = "physical id";
        internal const string CpuCores = "cpu cores";
        internal const string ModelName = "model name";
        internal const string MaxFreq = "max freq";
        internal const string MinFreq = "min freq";
    }
}
