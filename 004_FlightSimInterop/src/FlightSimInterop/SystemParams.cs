/*
 * Declares object categories, populate-mode flags, CPU property key strings and a profile kind.
 */
using System;

namespace FlightSimInterop
{
    /// <summary>
    /// AIRCRAFT and AIRPLANE share the value 2, so they are interchangeable.
    /// </summary>
    internal enum ObjectCategory2 : int
    {
        USER = 0,
        ALL = 1,
        AIRCRAFT = 2,
        AIRPLANE = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        WEAPON = 6,
    }

    /// <summary>
    /// The implicit values are 0 to 3, so IgnoreAndPopulate equals Ignore | Populate. Include is 0,
    /// so HasFlag(Include) is true for every value.
    /// </summary>
    [Flags]
    public enum PopulateMode
    {
        Include = 0,
        Ignore,
        Populate,
        IgnoreAndPopulate,
    }

    /// <summary>
    /// Property names are looked up by these exact strings, so spelling and case must match the
    /// source of the properties.
    /// </summary>
    internal static class CpuPropertyNames
    {
        internal const string LogicalProcessorCountKey = "NumberOfLogicalProcessors";
        internal const string CoreCountKey = "NumberOfCores";
        internal const string NameKey = "Name";
        internal const string MaxClockSpeedKey = "MaxClockSpeed";
    }

    internal enum ProfileKind : int
    {
        Standard = 0,
    }
}
