/*
 * Holds processor property names as constants, so each string is written once and compared
 * exactly.
 */
namespace DictionaryViews
{
    internal static class ProcessorProperties
    {
        internal const string NumberOfLogicalProcessors = "NumberOfLogicalProcessors";

        internal const string NumberOfCores = "NumberOfCores";

        internal const string Name = "Name";

        internal const string MaxClockSpeed = "MaxClockSpeed";
    }
}
