/*
 * Constant lookup keys; each value is lowercase and contains a space, so lookups must match these
 * exact strings.
 */
namespace App.Errors
{
    internal static class CpuInfoKeys
    {
        internal const string PhysicalId = "physical id";
        internal const string CpuCores = "cpu cores";
        internal const string ModelName = "model name";
        internal const string MaxFrequency = "max freq";
        internal const string MinFrequency = "min freq";
    }
}
