/*
 * Five event bits from 1 to 0x10, so any combination fits within 0x1F.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum ObjectEventFlags
    {
        CREATE = 1,
        DESTROY = 2,
        SIMULATE = 4,
        LOCATION_CHANGED = 8,
        EVENT = 0x10
    }
}
