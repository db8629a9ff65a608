/*
 * Bit flags for object lifecycle and update events, combinable with OR.
 */
using System;

namespace App.Sequences
{
    [Flags]
    internal enum SimObjectEventFlags
    {
        CREATE = 1,
        DESTROY = 2,
        SIMULATE = 4,
        LOCATION_CHANGED = 8,
        EVENT = 16,
    }
}
