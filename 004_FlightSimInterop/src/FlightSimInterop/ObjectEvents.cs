/*
 * Flags that combine the bits 1, 2, 4, 8 and 16, so CREATE with DESTROY gives 3.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum ObjectEvents
    {
        CREATE = 1,
        DESTROY = 2,
        SIMULATE = 4,
        LOCATION_CHANGED = 8,
        EVENT = 0x10
    }
}
