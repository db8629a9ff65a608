/*
 * Flags enum whose CHANGED (1) and TAGGED (2) bits can combine to give 3.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum ChangeFlags3
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2
    }
}
