/*
 * Bit flags in which DEFAULT is zero, and TAGGED and UNBLOCK combine to 3.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum ItemFlags2
    {
        DEFAULT = 0,
        TAGGED = 1,
        UNBLOCK = 2
    }
}
