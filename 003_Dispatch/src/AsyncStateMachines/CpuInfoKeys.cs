namespace AsyncStateMachines
{
    /// <summary>
    /// Each value equals its constant's name, so nameof gives the same string.
    /// </summary>
    internal static class CpuInfoKeys
    {
        internal const string NumberOfLogicalProcessors = "NumberOfLogicalProcessors";

        internal const string NumberOfCores = "NumberOfCores";

        internal const string Name = "Name";

        internal const string MaxClockSpeed = "MaxClockSpeed";
    }
}
