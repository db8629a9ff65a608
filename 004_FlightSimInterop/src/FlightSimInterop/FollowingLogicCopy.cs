/*
 * Declares option enums for refresh policy, serialization scope, merging, timestamp kind,
 * formatting and opt-in mode.
 */
using System;

namespace FlightSimInterop
{
    /// <summary>
    /// Default and Never both equal 0, so a zero value compares equal to either, and ToString may
    /// print either name.
    /// </summary>
    internal enum RefreshPolicy
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2
    }

    /// <summary>
    /// All is Objects | Arrays (1 | 2 = 3). Auto is a separate bit, so All | Auto = 7.
    /// </summary>
    [Flags]
    public enum SerializationScope : int
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
        Auto = 4,
    }

    public enum MergeMode : int
    {
        Concat = 0,
        Union = 1,
        Replace = 2,
        Merge = 3,
    }

    public enum TimestampKind : int
    {
        None = 0,
        DateTime = 1,
        DateTimeOffset = 2,
    }

    public enum FormattingMode : int
    {
        None = 0,
        Indented = 1,
    }

    internal enum OptInMode : int
    {
        OptOut = 0,
        OptIn = 1,
        Fields = 2,
    }
}
