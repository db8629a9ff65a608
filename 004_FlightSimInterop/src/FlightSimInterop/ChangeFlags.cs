/*
 * Bit flags marking an item as changed, tagged or both; DEFAULT at 0 means neither, and both
 * together equal 3.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum ChangeFlags
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
    }
}
