/*
 * Four WMI property names, such as NumberOfCores and MaxClockSpeed, held as compile-time constants
 * so each is spelled in one place.
 */
namespace Dispatch
{
    internal static class WmiPropertyNames
    {
        internal const string LogicalProcessorCountProperty = "NumberOfLogicalProcessors";
        internal const string CoreCountProperty = "NumberOfCores";
        internal const string NameProperty = "Name";
        internal const string MaxClockSpeedProperty = "MaxClockSpeed";
    }
}
