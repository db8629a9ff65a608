/*
 * Defines combinable change markers; DEFAULT is zero, and CHANGED | TAGGED gives 3.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum ChangeFlags2
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2
    }
}
