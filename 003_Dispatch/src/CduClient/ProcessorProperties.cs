/*
 * Holds property-name strings for processor queries. Each value equals the constant's own name, so
 * NumberOfCores holds "NumberOfCores".
 */
using System.Runtime.CompilerServices;

namespace CduClient
{
    internal static class ProcessorProperties
    {
        internal const string NumberOfLogicalProcessors = "NumberOfLogicalProcessors";

        internal const string NumberOfCores = "NumberOfCores";

        internal const string Name = "Name";

        internal const string MaxClockSpeed = "MaxClockSpeed";
    }
}
