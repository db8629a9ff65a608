/*
 * Flags choosing whether to merge or ignore.
 */
using System;

namespace FlightSimInterop
{
    /// <summary>
    /// Because Ignore is 0, HasFlag(Ignore) returns true for every value, Merge included.
    /// </summary>
    [Flags]
    public enum MergeBehavior
    {
        Ignore = 0,
        Merge = 1,
    }
}
