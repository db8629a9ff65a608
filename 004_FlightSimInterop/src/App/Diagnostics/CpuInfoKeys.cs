namespace App.Diagnostics
{
    /// <summary>
    /// Each key must match its text exactly, including case and the inner space.
    /// </summary>
    internal static class CpuInfoKeys
    {
        internal const string PhysicalIdKey = "physical id";
        internal const string CpuCoresKey = "cpu cores";
        internal const string ModelNameKey = "model name";
        internal const string MaxFreqKey = "max freq";
        internal const string MinFreqKey = "min freq";
    }
}
